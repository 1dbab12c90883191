namespace bc {
    internal partial class DataTypeFilterControl_t {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTypeFilterControl_t));
            mToolStrip = new Native.ClickThroughToolStrip_t();
            mAllType = new System.Windows.Forms.ToolStripButton();
            mWaypoint = new System.Windows.Forms.ToolStripButton();
            mAutoRoute = new System.Windows.Forms.ToolStripButton();
            mTrack = new System.Windows.Forms.ToolStripButton();
            mBirdsEye = new System.Windows.Forms.ToolStripButton();
            mKML = new System.Windows.Forms.ToolStripButton();
            mGeoCache = new System.Windows.Forms.ToolStripButton();
            mGeoTagPhoto = new System.Windows.Forms.ToolStripButton();
            mToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // mToolStrip
            //
            mToolStrip.AllowItemReorder = true;
            resources.ApplyResources(mToolStrip, "mToolStrip");
            mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            mAllType,
            mWaypoint,
            mAutoRoute,
            mTrack,
            mBirdsEye,
            mKML,
            mGeoCache,
            mGeoTagPhoto});
            mToolStrip.Name = "mToolStrip";
            //
            // mAllType
            //
            mAllType.Checked = true;
            mAllType.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(mAllType, "mAllType");
            mAllType.Name = "mAllType";
            mAllType.Click += new System.EventHandler(HandleButtonClick);
            //
            // mWaypoint
            //
            resources.ApplyResources(mWaypoint, "mWaypoint");
            mWaypoint.Name = "mWaypoint";
            mWaypoint.Click += new System.EventHandler(HandleButtonClick);
            //
            // mAutoRoute
            //
            resources.ApplyResources(mAutoRoute, "mAutoRoute");
            mAutoRoute.Name = "mAutoRoute";
            mAutoRoute.Click += new System.EventHandler(HandleButtonClick);
            //
            // mTrack
            //
            resources.ApplyResources(mTrack, "mTrack");
            mTrack.Name = "mTrack";
            mTrack.Click += new System.EventHandler(HandleButtonClick);
            //
            // mBirdsEye
            //
            resources.ApplyResources(mBirdsEye, "mBirdsEye");
            mBirdsEye.Name = "mBirdsEye";
            mBirdsEye.Click += new System.EventHandler(HandleButtonClick);
            //
            // mKML
            //
            resources.ApplyResources(mKML, "mKML");
            mKML.Name = "mKML";
            mKML.Click += new System.EventHandler(HandleButtonClick);
            //
            // mGeoCache
            //
            resources.ApplyResources(mGeoCache, "mGeoCache");
            mGeoCache.Name = "mGeoCache";
            mGeoCache.Click += new System.EventHandler(HandleButtonClick);
            //
            // mGeoTagPhoto
            //
            resources.ApplyResources(mGeoTagPhoto, "mGeoTagPhoto");
            mGeoTagPhoto.Name = "mGeoTagPhoto";
            mGeoTagPhoto.Click += new System.EventHandler(HandleButtonClick);
            //
            // DataTypeFilterControl_t
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(mToolStrip);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(0, 25);
            this.Name = "DataTypeFilterControl_t";
            mToolStrip.ResumeLayout(false);
            mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Native.ClickThroughToolStrip_t mToolStrip;
        private System.Windows.Forms.ToolStripButton mAllType;
        private System.Windows.Forms.ToolStripButton mWaypoint;
        private System.Windows.Forms.ToolStripButton mAutoRoute;
        private System.Windows.Forms.ToolStripButton mTrack;
        private System.Windows.Forms.ToolStripButton mBirdsEye;
        private System.Windows.Forms.ToolStripButton mKML;
        private System.Windows.Forms.ToolStripButton mGeoCache;
        private System.Windows.Forms.ToolStripButton mGeoTagPhoto;
        private System.Windows.Forms.ToolStripSeparator mSeparator;
    }
}
