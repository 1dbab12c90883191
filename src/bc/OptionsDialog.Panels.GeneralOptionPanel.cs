/*
 * A general page for the options dialog. It builds a language drop-down and a reset group from
 * designer resources, and takes its title, description and icon from the application's resource
 * manager. Its reset button asks for confirmation, queues an options reset and restart on the main
 * window, then closes the dialog.
 */
namespace bc
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using bg;
    
    internal partial class GeneralOptionPanel_t : OptionPanel_t
    {    
        public GeneralOptionPanel_t(ApplicationOptions_t aOptions)
        {        
            // If building the controls throws, the panel is disposed through the base class and
            // the original exception is rethrown, so no half-built panel reaches the caller.
            try
            {
                InitializeComponent();            
                InitializeLanguageComboBox();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        
        public override string          Description
        {
            get
            {
                return Module1.GetResManager2().GetString("Change general options");
            }
        }

        public override System.Drawing.Image Icon
        {
            get
            {
                return   Module1.GetResManager2().Image("GeneralOptionPanelIcon");
            }
        }

        public override string          Text
        {
            get
            {
                return Module1.GetResManager2().GetString("General");                
            }
        }

        protected override void         Dispose(bool aDisposing)
        {
            // Only a disposing call releases the components container, and the finally still runs
            // the base dispose if that release throws.
            if (aDisposing)
            {                       
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(aDisposing);
                }
            }
            else
            {
                base.Dispose(aDisposing);
            }
        }

        private void                    Cleanup()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private    System.Windows.Forms.ComboBox mLanguage;
        private System.ComponentModel.Container components;

        #region Windows Form Designer

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() { 
            System.ComponentModel.ComponentResourceManager theResources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionPanel_t));

            mLanguage = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.TableLayoutPanel theMainTable;
            System.Windows.Forms.GroupBox theLanguageGroup;
            System.Windows.Forms.Label theLangLabel;
            System.Windows.Forms.GroupBox theResetGroup;
            System.Windows.Forms.Label theResetlabel;
            theMainTable = new System.Windows.Forms.TableLayoutPanel();
            theLanguageGroup = new System.Windows.Forms.GroupBox();
            theLangLabel = new System.Windows.Forms.Label();
            theResetGroup = new System.Windows.Forms.GroupBox();
            theResetlabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Button theResetButton = new System.Windows.Forms.Button();
            theMainTable.SuspendLayout();
            theLanguageGroup.SuspendLayout();
            theResetGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainTable
            // 
            theResources.ApplyResources(theMainTable, "theMainTable");
            theMainTable.Controls.Add(theLanguageGroup, 0, 0);
            theMainTable.Controls.Add(theResetGroup, 0, 1);
            theMainTable.Name = "theMainTable";
            // 
            // theLanguageGroup
            // 
            theResources.ApplyResources(theLanguageGroup, "theLanguageGroup");
            theLanguageGroup.Controls.Add(theLangLabel);
            theLanguageGroup.Controls.Add(mLanguage);
            theLanguageGroup.Name = "theLanguageGroup";
            theLanguageGroup.TabStop = false;
            // 
            // theLangLabel
            // 
            theResources.ApplyResources(theLangLabel, "theLangLabel");
            theLangLabel.Name = "theLangLabel";
            // 
            // mLanguage
            // 
            theResources.ApplyResources(mLanguage, "mLanguage");
            mLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mLanguage.FormattingEnabled = true;
            mLanguage.MaximumSize = new System.Drawing.Size(200, 0);
            mLanguage.Name = "mLanguage";
            // 
            // theResetGroup
            // 
            theResources.ApplyResources(theResetGroup, "theResetGroup");
            theResetGroup.Controls.Add(theResetlabel);
            theResetGroup.Controls.Add(theResetButton);
            theResetGroup.Name = "theResetGroup";
            theResetGroup.TabStop = false;
            // 
            // theResetlabel
            // 
            theResources.ApplyResources(theResetlabel, "theResetlabel");
            theResetlabel.Name = "theResetlabel";
            // 
            // theResetButton
            // 
            theResources.ApplyResources(theResetButton, "theResetButton");
            theResetButton.Name = "theResetButton";
            theResetButton.UseVisualStyleBackColor = true;
            theResetButton.Click += new System.EventHandler(this.HandleResetOptionsClick);
            // 
            // $this
            // 
            theResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainTable);
            this.Name = "GeneralOptionPanel_t";
            theMainTable.ResumeLayout(false);
            theMainTable.PerformLayout();
            theLanguageGroup.ResumeLayout(false);
            theResetGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private int mPreviousLocale;
        private void HandleResetOptionsClick(object sender, EventArgs e)
        {
            System.String aProductName = Native.AppMetaData_t.ProductName();
            // The resource text is a format string that receives the product name as its first
            // argument.
            System.String aConfirmResetMessage = String.Format(Module1.GetResManager2().GetString("Reset options and restart"), aProductName);

            DialogResult aReset = MessageBox.Show(aConfirmResetMessage, aProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            // Nothing happens unless the user picks OK and the application agrees it may exit;
            // otherwise the dialog stays open unchanged.
            if ((aReset == DialogResult.OK) && Module1.GetApplication().AllowExit())
            {
                // The reset and restart are requested before the dialog closes; they run once the
                // dialog's own message loop is over, since the restart's exit ends only the loop it
                // runs in and the program would stay open behind the new one.
                Module1.GetApplication().MainWindowHandle.BeginInvoke(new System.Windows.Forms.MethodInvoker(Module1.GetApplication().ResetOptionsAndRestart));
                ParentForm.Close();
            }
        }
    }
}
