namespace bc {
    partial class UserDatumDialog_t {

        void DisposeComponents() {
            if (components != null) { components.Dispose(); }
        }

        void InitializeComponent() {

            System.Windows.Forms.Label theHintLabel;
            System.Windows.Forms.Label theDeltaFlatnessLabel;
            System.Windows.Forms.Label theDeltaSemimajorLabel;
            System.Windows.Forms.Label theDeltaXLabel;
            System.Windows.Forms.Label theDeltaYLabel;
            System.Windows.Forms.Label theDeltaZLabel;
            System.Windows.Forms.Label theMeters1Label;
            System.Windows.Forms.Label theMeters2Label;
            System.Windows.Forms.Label theMeters3Label;
            System.Windows.Forms.Label theMeters4Label;
            System.Windows.Forms.Label theMeters5Label;

            System.Windows.Forms.TableLayoutPanel theLayout;
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel2;
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel3;

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDatumDialog_t));

            this.mDeltaFlatnessText = new System.Windows.Forms.TextBox();
            this.mDeltaXText = new System.Windows.Forms.TextBox();
            this.mDeltaSemimajorText = new System.Windows.Forms.TextBox();
            this.mDeltaZText = new System.Windows.Forms.TextBox();
            this.mDeltaYText = new System.Windows.Forms.TextBox();
            this.mOK = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.mDeltaXError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mDeltaYError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mDeltaZError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mSemimajorError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mFlatnessError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theHintLabel = new System.Windows.Forms.Label();
            theDeltaFlatnessLabel = new System.Windows.Forms.Label();
            theDeltaSemimajorLabel = new System.Windows.Forms.Label();
            theDeltaXLabel = new System.Windows.Forms.Label();
            theDeltaYLabel = new System.Windows.Forms.Label();
            theDeltaZLabel = new System.Windows.Forms.Label();
            theMeters1Label = new System.Windows.Forms.Label();
            theMeters2Label = new System.Windows.Forms.Label();
            theMeters3Label = new System.Windows.Forms.Label();
            theMeters4Label = new System.Windows.Forms.Label();
            theMeters5Label = new System.Windows.Forms.Label();
            theLayout = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            theLayout.SuspendLayout();
            theTableLayoutPanel2.SuspendLayout();
            theTableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDeltaXError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeltaYError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeltaZError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSemimajorError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFlatnessError)).BeginInit();
            this.SuspendLayout();
            // 
            // theHintLabel
            // 
            resources.ApplyResources(theHintLabel, "label1");
            theHintLabel.Name = "label1";
            // 
            // theDeltaFlatnessLabel
            // 
            resources.ApplyResources(theDeltaFlatnessLabel, "theDeltaFlatnessLabel");
            theDeltaFlatnessLabel.Name = "theDeltaFlatnessLabel";
            // 
            // theDeltaSemimajorLabel
            // 
            resources.ApplyResources(theDeltaSemimajorLabel, "theDeltaSemimajorLabel");
            theDeltaSemimajorLabel.Name = "theDeltaSemimajorLabel";
            // 
            // theDeltaXLabel
            // 
            resources.ApplyResources(theDeltaXLabel, "theDeltaXLabel");
            theDeltaXLabel.Name = "theDeltaXLabel";
            // 
            // theDeltaYLabel
            // 
            resources.ApplyResources(theDeltaYLabel, "theDeltaYLabel");
            theDeltaYLabel.Name = "theDeltaYLabel";
            // 
            // theDeltaZLabel
            // 
            resources.ApplyResources(theDeltaZLabel, "theDeltaZLabel");
            theDeltaZLabel.Name = "theDeltaZLabel";
            // 
            // theMeters1Label
            // 
            resources.ApplyResources(theMeters1Label, "theMeters1Label");
            theMeters1Label.Name = "theMeters1Label";
            // 
            // theMeters2Label
            // 
            resources.ApplyResources(theMeters2Label, "theMeters2Label");
            theMeters2Label.Name = "theMeters2Label";
            // 
            // theMeters3Label
            // 
            resources.ApplyResources(theMeters3Label, "theMeters3Label");
            theMeters3Label.Name = "theMeters3Label";
            // 
            // theMeters4Label
            // 
            resources.ApplyResources(theMeters4Label, "theMeters4Label");
            theMeters4Label.Name = "theMeters4Label";
            // 
            // theMeters5Label
            // 
            resources.ApplyResources(theMeters5Label, "theMeters5Label");
            theMeters5Label.Name = "theMeters5Label";
            // 
            // theLayout
            // 
            resources.ApplyResources(theLayout, "tableLayoutPanel1");
            theLayout.Controls.Add(theDeltaXLabel, 0, 0);
            theLayout.Controls.Add(theMeters5Label, 2, 4);
            theLayout.Controls.Add(this.mDeltaFlatnessText, 1, 4);
            theLayout.Controls.Add(this.mDeltaXText, 1, 0);
            theLayout.Controls.Add(this.mDeltaSemimajorText, 1, 3);
            theLayout.Controls.Add(theDeltaFlatnessLabel, 0, 4);
            theLayout.Controls.Add(theMeters4Label, 2, 3);
            theLayout.Controls.Add(theMeters1Label, 2, 0);
            theLayout.Controls.Add(this.mDeltaZText, 1, 2);
            theLayout.Controls.Add(theDeltaYLabel, 0, 1);
            theLayout.Controls.Add(theMeters3Label, 2, 2);
            theLayout.Controls.Add(theDeltaSemimajorLabel, 0, 3);
            theLayout.Controls.Add(this.mDeltaYText, 1, 1);
            theLayout.Controls.Add(theMeters2Label, 2, 1);
            theLayout.Controls.Add(theDeltaZLabel, 0, 2);
            theLayout.Name = "tableLayoutPanel1";
            // 
            // mDeltaFlatnessText
            // 
            resources.ApplyResources(this.mDeltaFlatnessText, "mDeltaFlatnessText");
            this.mDeltaFlatnessText.Name = "mDeltaFlatnessText";
            this.mToolTip.SetToolTip(this.mDeltaFlatnessText, resources.GetString("mDeltaFlatnessText.ToolTip"));
            // 
            // mDeltaXText
            // 
            resources.ApplyResources(this.mDeltaXText, "mDeltaXText");
            this.mDeltaXText.Name = "mDeltaXText";
            this.mToolTip.SetToolTip(this.mDeltaXText, resources.GetString("mDeltaXText.ToolTip"));
            // 
            // mDeltaSemimajorText
            // 
            resources.ApplyResources(this.mDeltaSemimajorText, "mDeltaSemimajorText");
            this.mDeltaSemimajorText.Name = "mDeltaSemimajorText";
            this.mToolTip.SetToolTip(this.mDeltaSemimajorText, resources.GetString("mDeltaSemimajorText.ToolTip"));
            // 
            // mDeltaZText
            // 
            resources.ApplyResources(this.mDeltaZText, "mDeltaZText");
            this.mDeltaZText.Name = "mDeltaZText";
            this.mToolTip.SetToolTip(this.mDeltaZText, resources.GetString("mDeltaZText.ToolTip"));
            // 
            // mDeltaYText
            // 
            resources.ApplyResources(this.mDeltaYText, "mDeltaYText");
            this.mDeltaYText.Name = "mDeltaYText";
            this.mToolTip.SetToolTip(this.mDeltaYText, resources.GetString("mDeltaYText.ToolTip"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(theTableLayoutPanel2, "tableLayoutPanel2");
            theTableLayoutPanel2.Controls.Add(theTableLayoutPanel3, 0, 2);
            theTableLayoutPanel2.Controls.Add(theHintLabel, 0, 0);
            theTableLayoutPanel2.Controls.Add(theLayout, 0, 1);
            theTableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(theTableLayoutPanel3, "tableLayoutPanel3");
            theTableLayoutPanel3.Controls.Add(this.mOK, 0, 0);
            theTableLayoutPanel3.Controls.Add(this.mCancel, 1, 0);
            theTableLayoutPanel3.Name = "tableLayoutPanel3";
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
            // mDeltaXError
            // 
            this.mDeltaXError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mDeltaXError.ContainerControl = this;
            // 
            // mDeltaYError
            // 
            this.mDeltaYError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mDeltaYError.ContainerControl = this;
            // 
            // mDeltaZError
            // 
            this.mDeltaZError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mDeltaZError.ContainerControl = this;
            // 
            // mSemimajorError
            // 
            this.mSemimajorError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mSemimajorError.ContainerControl = this;
            // 
            // mFlatnessError
            // 
            this.mFlatnessError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mFlatnessError.ContainerControl = this;
            // 
            // UserDatumDialog_t
            // 
            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(theTableLayoutPanel2);
            this.Name = "UserDatumDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            theLayout.ResumeLayout(false);
            theLayout.PerformLayout();
            theTableLayoutPanel2.ResumeLayout(false);
            theTableLayoutPanel2.PerformLayout();
            theTableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mDeltaXError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeltaYError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeltaZError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSemimajorError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFlatnessError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mCancel;
        private System.Windows.Forms.Button mOK;
        private System.Windows.Forms.ErrorProvider mDeltaXError;
        private System.Windows.Forms.ErrorProvider mDeltaYError;
        private System.Windows.Forms.ErrorProvider mDeltaZError;
        private System.Windows.Forms.ErrorProvider mFlatnessError;
        private System.Windows.Forms.ErrorProvider mSemimajorError;
        private System.Windows.Forms.TextBox mDeltaFlatnessText;
        private System.Windows.Forms.TextBox mDeltaSemimajorText;
        private System.Windows.Forms.TextBox mDeltaXText;
        private System.Windows.Forms.TextBox mDeltaYText;
        private System.Windows.Forms.TextBox mDeltaZText;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
