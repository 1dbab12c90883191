namespace bc {
    internal partial class DataSearchControl_t {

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSearchControl_t));
            mToolStrip = new Native.ClickThroughToolStrip_t();
            mItems = new UserDataComboBox_t();
            mToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // mToolStrip
            //
            mToolStrip.AllowItemReorder = true;
            resources.ApplyResources(mToolStrip, "mToolStrip");
            mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            mItems});
            mToolStrip.Name = "mToolStrip";
            //
            // mItems
            //
            mItems.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            mItems.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            mItems.DropDownWidth = 250;
            mItems.Name = "mItems";
            mItems.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(mItems, "mItems");
            //
            // DataSearchControl_t
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(mToolStrip);
            this.MinimumSize = new System.Drawing.Size(0, 25);
            this.Name = "DataSearchControl_t";
            mToolStrip.ResumeLayout(false);
            mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Native.ClickThroughToolStrip_t mToolStrip;
        private UserDataComboBox_t mItems;
    }
}
