namespace bc
{
    class LockedMapsDetectedDialog_t
        : global::bc.BaseAppForm_t
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mSkip;
        private System.Windows.Forms.Button mUnlock;
        private System.Windows.Forms.Label mExplanation;
        private System.Windows.Forms.ListBox mMapList;
        private System.Windows.Forms.ToolTip mToolTip;

        /// <summary>
        /// Unlock only closes the dialog with OK; no unlock is made here.
        /// </summary>
        public LockedMapsDetectedDialog_t()
        {
            InitializeComponent();
        }

        private void ReleaseManagedResources()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theButtonLayout;
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockedMapsDetectedDialog_t));
            this.components = new System.ComponentModel.Container();
            this.mUnlock = new System.Windows.Forms.Button();
            this.mSkip = new System.Windows.Forms.Button();
            this.mExplanation = new System.Windows.Forms.Label();
            this.mMapList = new System.Windows.Forms.ListBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mUnlock, 0, 0);
            theButtonLayout.Controls.Add(this.mSkip, 1, 0);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mUnlock
            // 
            resources.ApplyResources(this.mUnlock, "mUnlock");
            this.mUnlock.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mUnlock.Name = "mUnlock";
            this.mToolTip.SetToolTip(this.mUnlock, resources.GetString("mUnlock.ToolTip"));
            this.mUnlock.UseVisualStyleBackColor = true;
            // 
            // mSkip
            // 
            resources.ApplyResources(this.mSkip, "mSkip");
            this.mSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mSkip.Name = "mSkip";
            this.mSkip.UseVisualStyleBackColor = true;
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mExplanation, 0, 0);
            theMainLayout.Controls.Add(this.mMapList, 0, 1);
            theMainLayout.Controls.Add(theButtonLayout, 0, 2);
            theMainLayout.Name = "theMainLayout";
            // 
            // mExplanation
            // 
            resources.ApplyResources(this.mExplanation, "mExplanation");
            this.mExplanation.MaximumSize = new System.Drawing.Size(280, 0);
            this.mExplanation.Name = "mExplanation";
            // 
            // mMapList
            // 
            resources.ApplyResources(this.mMapList, "mMapList");
            this.mMapList.FormattingEnabled = true;
            this.mMapList.Name = "mMapList";
            // 
            // $this
            // 
            this.AcceptButton = this.mUnlock;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mSkip;
            this.Controls.Add(theMainLayout);
            this.Name = "LockedMapsDetectedDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
