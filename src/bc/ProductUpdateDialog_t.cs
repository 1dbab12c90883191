/*
 * Shows a dialog with a link, a list box and an OK button; however it closes, a reminder date is
 * stored in the user database for each product id given to the constructor. Clicking the link
 * opens the URL held in its link data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace bc
{
    unsafe class ProductUpdateDialog_t : BaseAppForm_t
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button mOK;
        private System.Windows.Forms.LinkLabel mLink;
        private System.Windows.Forms.ListBox mMapList;
        private List<UInt32> mProductIds;

        /// <summary>
        /// The products whose reminder date is set when the dialog closes.
        /// </summary>
        public ProductUpdateDialog_t(List<UInt32> aProductIds)
        {
            InitializeComponent();
            // Keeps the caller's list by reference, so products added to it before closing also
            // get a date.
            mProductIds = aProductIds;
        }

        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (disposing == true)
                    if (components != null)
                    {
                        components.Dispose();
                    }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Escape both close the dialog
        /// with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductUpdateDialog_t));

            theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            mLink = new System.Windows.Forms.LinkLabel();
            mOK = new System.Windows.Forms.Button();
            mMapList = new System.Windows.Forms.ListBox();
            theTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(theTableLayoutPanel, "theTableLayoutPanel");
            theTableLayoutPanel.Controls.Add(this.mLink, 0, 0);
            theTableLayoutPanel.Controls.Add(this.mOK, 0, 2);
            theTableLayoutPanel.Controls.Add(this.mMapList, 0, 1);
            theTableLayoutPanel.Name = "theTableLayoutPanel";
            resources.ApplyResources(mLink, "mLink");
            mLink.MaximumSize = new System.Drawing.Size(243, 0);
            mLink.Name = "mLink";
            mLink.UseCompatibleTextRendering = true;
            mLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(HandleLinkClicked);
            resources.ApplyResources(mOK, "mOK");
            mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            mOK.Name = "mOK";
            mOK.UseVisualStyleBackColor = true;
            resources.ApplyResources(mMapList, "mMapList");
            mMapList.FormattingEnabled = true;
            mMapList.Name = "mMapList";
            AcceptButton = mOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = mOK;
            Controls.Add(theTableLayoutPanel);
            Name = "ProductUpdateDialog_t";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(HandleFormClosed);
            theTableLayoutPanel.ResumeLayout(false);
            theTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        private void SetNagDate()
        {
            foreach (UInt32 theProductId in mProductIds)
            {
                Module1.SetProductNagDate(Module1.GetUserDb(), theProductId);
            }
        }

        private void HandleFormClosed(System.Object aSender, System.Windows.Forms.FormClosedEventArgs aArgs)
        {
            SetNagDate();
        }

        private void HandleLinkClicked(System.Object aSender, System.Windows.Forms.LinkLabelLinkClickedEventArgs aArgs)
        {
            string theLink = null;
            // LinkData that is missing or not a string gives null here, which the check below
            // skips.
            theLink = aArgs.Link.LinkData as string;
            if (!string.IsNullOrEmpty(theLink))
            {
                Module1.OpenUrl(theLink);
            }
        }
    }
}
