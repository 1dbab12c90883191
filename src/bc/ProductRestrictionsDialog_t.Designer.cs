using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class ProductRestrictionsDialog_t : BaseAppForm_t
    {
        uint mProductId;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private System.Windows.Forms.Label mExplanation;
        private System.Windows.Forms.Button mOK;
        private ListBox mRestrictionsList;
        private Button mCancel;

        public unsafe ProductRestrictionsDialog_t(Form aOwner, tdb.Product_t* aProduct)
            : base(aOwner)
        {
            mProductId = Module1.GetProductField156(aProduct);

            string productName = null;
            bool success = false;
            try
            {
                InitializeComponent();

                // Setup UI strings
                productName = Module1.ToManagedString(Module1.GetProductName(aProduct));
                mExplanation.Text = String.Format(mExplanation.Text, productName);

                // Fill in the listbox
                AddProductRestrictions(aProduct);

                success = true;
            }
            finally
            {
                if (!success) Dispose();
            }
        }

        /// <summary>
        /// One line per limitation of the product.
        /// </summary>
        private unsafe void AddProductRestrictions(tdb.Product_t* aProduct)
        {
            mRestrictionsList.BeginUpdate();
            foreach (string lRestriction in Module1.GetProductRestrictionTexts(aProduct))
            {
                mRestrictionsList.Items.Add(lRestriction);
            }
            mRestrictionsList.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductRestrictionsDialog_t));
            this.mExplanation = new System.Windows.Forms.Label();
            this.mOK = new System.Windows.Forms.Button();
            this.mRestrictionsList = new ListBox();
            this.mTableLayoutPanel = new TableLayoutPanel();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExplanation
            // 
            resources.ApplyResources(this.mExplanation, "mExplanation");
            this.mExplanation.MaximumSize = new Size(325, 0);
            this.mExplanation.Name = "mExplanation";
            // 
            // mOK
            //  
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.DialogResult = DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            // 
            // mRestrictionsList
            //   
            resources.ApplyResources(this.mRestrictionsList, "mRestrictionsList");
            this.mRestrictionsList.FormattingEnabled = true;
            this.mRestrictionsList.Name = "mRestrictionsList";
            this.mRestrictionsList.TabStop = false;
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mExplanation, 0, 0); 
            this.mTableLayoutPanel.Controls.Add(this.mOK, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mRestrictionsList, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";

            // ProductRestrictionsDialog_t

            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ProductRestrictionsDialog_t";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
