namespace bc {
    partial class UserGridDialog_t {

        void DisposeComponents() {
            if (components != null) { components.Dispose(); }
        }

        void InitializeComponent() {
            System.Windows.Forms.Label theLonOriginLabel;
            System.Windows.Forms.Label theScaleFactorLabel;
            System.Windows.Forms.Label theFalseEastingLabel;
            System.Windows.Forms.Label theFalseNorthingLabel;
            System.Windows.Forms.Label theLonDegreesLabel;
            System.Windows.Forms.Label theEastingMetersLabel;
            System.Windows.Forms.Label theNorthingMetersLabel;


            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel1;
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel2;

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserGridDialog_t));
            this.mOK = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.mLonOriginText = new System.Windows.Forms.TextBox();
            this.mFalseEastingText = new System.Windows.Forms.TextBox();
            this.mScaleFactorText = new System.Windows.Forms.TextBox();
            this.mFalseNorthingText = new System.Windows.Forms.TextBox();
            this.mLonError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mScaleError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mEastingError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mNorthingError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theLonOriginLabel = new System.Windows.Forms.Label();
            theScaleFactorLabel = new System.Windows.Forms.Label();
            theFalseEastingLabel = new System.Windows.Forms.Label();
            theFalseNorthingLabel = new System.Windows.Forms.Label();
            theLonDegreesLabel = new System.Windows.Forms.Label();
            theEastingMetersLabel = new System.Windows.Forms.Label();
            theNorthingMetersLabel = new System.Windows.Forms.Label();
            theTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel1.SuspendLayout();
            theTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLonError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mScaleError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEastingError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNorthingError)).BeginInit();
            this.SuspendLayout();
            // 
            // theLonOriginLabel
            // 
            resources.ApplyResources(theLonOriginLabel, "theLonOriginLabel");
            theLonOriginLabel.Name = "theLonOriginLabel";
            // 
            // theScaleFactorLabel
            // 
            resources.ApplyResources(theScaleFactorLabel, "theScaleFactorLabel");
            theScaleFactorLabel.Name = "theScaleFactorLabel";
            // 
            // theFalseEastingLabel
            // 
            resources.ApplyResources(theFalseEastingLabel, "theFalseEastingLabel");
            theFalseEastingLabel.Name = "theFalseEastingLabel";
            // 
            // theFalseNorthingLabel
            // 
            resources.ApplyResources(theFalseNorthingLabel, "theFalseNorthingLabel");
            theFalseNorthingLabel.Name = "theFalseNorthingLabel";
            // 
            // theLonDegreesLabel
            // 
            resources.ApplyResources(theLonDegreesLabel, "theLonDegreesLabel");
            theLonDegreesLabel.Name = "theLonDegreesLabel";
            // 
            // theEastingMetersLabel
            // 
            resources.ApplyResources(theEastingMetersLabel, "theEastingMetersLabel");
            theEastingMetersLabel.Name = "theEastingMetersLabel";
            // 
            // theNorthingMetersLabel
            // 
            resources.ApplyResources(theNorthingMetersLabel, "theNorthingMetersLabel");
            theNorthingMetersLabel.Name = "theNorthingMetersLabel";
            // 
            // theTableLayoutPanel1
            // 
            resources.ApplyResources(theTableLayoutPanel1, "theTableLayoutPanel1");
            theTableLayoutPanel1.Controls.Add(theTableLayoutPanel2, 0, 4);
            theTableLayoutPanel1.Controls.Add(theFalseNorthingLabel, 0, 3);
            theTableLayoutPanel1.Controls.Add(this.mFalseNorthingText, 1, 3);
            theTableLayoutPanel1.Controls.Add(theLonOriginLabel, 0, 0);
            theTableLayoutPanel1.Controls.Add(theLonDegreesLabel, 2, 0);
            theTableLayoutPanel1.Controls.Add(this.mLonOriginText, 1, 0);
            theTableLayoutPanel1.Controls.Add(this.mScaleFactorText, 1, 1);
            theTableLayoutPanel1.Controls.Add(theScaleFactorLabel, 0, 1);
            theTableLayoutPanel1.Controls.Add(theFalseEastingLabel, 0, 2);
            theTableLayoutPanel1.Controls.Add(this.mFalseEastingText, 1, 2);
            theTableLayoutPanel1.Controls.Add(theNorthingMetersLabel, 2, 3);
            theTableLayoutPanel1.Controls.Add(theEastingMetersLabel, 2, 2);
            theTableLayoutPanel1.Name = "theTableLayoutPanel1";
            // 
            // theTableLayoutPanel2
            // 
            resources.ApplyResources(theTableLayoutPanel2, "theTableLayoutPanel2");
            theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel2, 3);
            theTableLayoutPanel2.Controls.Add(this.mOK, 0, 0);
            theTableLayoutPanel2.Controls.Add(this.mCancel, 1, 0);
            theTableLayoutPanel2.Name = "theTableLayoutPanel2";
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            // 
            // mCancel
            // 
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            // 
            // mLonOriginText
            // 
            resources.ApplyResources(this.mLonOriginText, "mLonOriginText");
            this.mLonOriginText.Name = "mLonOriginText";
            this.mToolTip.SetToolTip(this.mLonOriginText, resources.GetString("mLonOriginText.ToolTip"));
            // 
            // mFalseEastingText
            // 
            resources.ApplyResources(this.mFalseEastingText, "mFalseEastingText");
            this.mFalseEastingText.Name = "mFalseEastingText";
            this.mToolTip.SetToolTip(this.mFalseEastingText, resources.GetString("mFalseEastingText.ToolTip"));
            // 
            // mScaleFactorText
            // 
            resources.ApplyResources(this.mScaleFactorText, "mScaleFactorText");
            this.mScaleFactorText.Name = "mScaleFactorText";
            this.mToolTip.SetToolTip(this.mScaleFactorText, resources.GetString("mScaleFactorText.ToolTip"));
            // 
            // mFalseNorthingText
            // 
            resources.ApplyResources(this.mFalseNorthingText, "mFalseNorthingText");
            this.mFalseNorthingText.Name = "mFalseNorthingText";
            this.mToolTip.SetToolTip(this.mFalseNorthingText, resources.GetString("mFalseNorthingText.ToolTip"));
            // 
            // mLonError
            // 
            this.mLonError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mLonError.ContainerControl = this;
            // 
            // mScaleError
            // 
            this.mScaleError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mScaleError.ContainerControl = this;
            // 
            // mEastingError
            // 
            this.mEastingError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mEastingError.ContainerControl = this;
            // 
            // mNorthingError
            // 
            this.mNorthingError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mNorthingError.ContainerControl = this;
            // 
            // UserGridDialog_t
            // 
            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(theTableLayoutPanel1);
            this.Name = "UserGridDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            theTableLayoutPanel1.ResumeLayout(false);
            theTableLayoutPanel1.PerformLayout();
            theTableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mLonError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mScaleError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEastingError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNorthingError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mCancel;
        private System.Windows.Forms.Button mOK;
        private System.Windows.Forms.ErrorProvider mEastingError;
        private System.Windows.Forms.ErrorProvider mLonError;
        private System.Windows.Forms.ErrorProvider mNorthingError;
        private System.Windows.Forms.ErrorProvider mScaleError;
        private System.Windows.Forms.TextBox mFalseEastingText;
        private System.Windows.Forms.TextBox mFalseNorthingText;
        private System.Windows.Forms.TextBox mLonOriginText;
        private System.Windows.Forms.TextBox mScaleFactorText;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
