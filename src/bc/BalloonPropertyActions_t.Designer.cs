namespace bc
{
	partial class BalloonPropertyActions_t
	{
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.BalloonPropertyActions_t));
            this.mCreateWaypointButton = new System.Windows.Forms.Button();
            this.mCreateRouteFromNamedTrailButton = new System.Windows.Forms.Button();
            this.mAddNamedTrailToSelectedRouteButton = new System.Windows.Forms.Button();
            this.mCreateRouteFromResultButton = new System.Windows.Forms.Button();
            this.mAddToSelectedRouteButton = new System.Windows.Forms.Button();
            this.mPrintButton = new System.Windows.Forms.Button();
            this.mTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.mMoreInfoButton = new System.Windows.Forms.Button();
            this.mAddToTripButton = new System.Windows.Forms.Button();
            this.mDeleteMarkerButton = new System.Windows.Forms.Button();
            this.mMoveMarkerButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mCreateWaypointButton
            // 
            resources.ApplyResources(this.mCreateWaypointButton, "mCreateWaypointButton");
            this.mCreateWaypointButton.Name = "mCreateWaypointButton";
            this.mTooltip.SetToolTip(this.mCreateWaypointButton, resources.GetString("mCreateWaypointButton.ToolTip"));
            this.mCreateWaypointButton.UseVisualStyleBackColor = true;
            // 
            // mCreateRouteFromNamedTrailButton
            // 
            resources.ApplyResources(this.mCreateRouteFromNamedTrailButton, "mCreateRouteFromNamedTrailButton");
            this.mCreateRouteFromNamedTrailButton.Name = "mCreateRouteFromNamedTrailButton";
            this.mTooltip.SetToolTip(this.mCreateRouteFromNamedTrailButton, resources.GetString("mCreateRouteFromNamedTrailButton.ToolTip"));
            this.mCreateRouteFromNamedTrailButton.UseVisualStyleBackColor = true;
            // 
            // mAddNamedTrailToSelectedRouteButton
            // 
            resources.ApplyResources(this.mAddNamedTrailToSelectedRouteButton, "mAddNamedTrailToSelectedRouteButton");
            this.mAddNamedTrailToSelectedRouteButton.Name = "mAddNamedTrailToSelectedRouteButton";
            this.mTooltip.SetToolTip(this.mAddNamedTrailToSelectedRouteButton, resources.GetString("mAddNamedTrailToSelectedRouteButton.ToolTip"));
            this.mAddNamedTrailToSelectedRouteButton.UseVisualStyleBackColor = true;
            // 
            // mCreateRouteFromResultButton
            // 
            resources.ApplyResources(this.mCreateRouteFromResultButton, "mCreateRouteFromResultButton");
            this.mCreateRouteFromResultButton.Name = "mCreateRouteFromResultButton";
            this.mTooltip.SetToolTip(this.mCreateRouteFromResultButton, resources.GetString("mCreateRouteFromResultButton.ToolTip"));
            this.mCreateRouteFromResultButton.UseVisualStyleBackColor = true;
            // 
            // mAddToSelectedRouteButton
            // 
            resources.ApplyResources(this.mAddToSelectedRouteButton, "mAddToSelectedRouteButton");
            this.mAddToSelectedRouteButton.Name = "mAddToSelectedRouteButton";
            this.mTooltip.SetToolTip(this.mAddToSelectedRouteButton, resources.GetString("mAddToSelectedRouteButton.ToolTip"));
            this.mAddToSelectedRouteButton.UseVisualStyleBackColor = true;
            // 
            // mPrintButton
            // 
            resources.ApplyResources(this.mPrintButton, "mPrintButton");
            this.mPrintButton.Name = "mPrintButton";
            this.mTooltip.SetToolTip(this.mPrintButton, resources.GetString("mPrintButton.ToolTip"));
            this.mPrintButton.UseVisualStyleBackColor = true;
            //   
            // mMoreInfoButton
            // 
            resources.ApplyResources(this.mMoreInfoButton, "mMoreInfoButton");
            this.mMoreInfoButton.Name = "mMoreInfoButton";
            this.mTooltip.SetToolTip(this.mMoreInfoButton, resources.GetString("mMoreInfoButton.ToolTip"));
            this.mMoreInfoButton.UseVisualStyleBackColor = true;  
            // 
            // mAddToTripButton
            // 
            resources.ApplyResources(this.mAddToTripButton, "mAddToTripButton");
            this.mAddToTripButton.Name = "mAddToTripButton";
            this.mAddToTripButton.UseVisualStyleBackColor = true;
            // 
            // mDeleteMarkerButton
            // 
            resources.ApplyResources(this.mDeleteMarkerButton, "mDeleteMarkerButton");
            this.mDeleteMarkerButton.Name = "mDeleteMarkerButton";
            this.mDeleteMarkerButton.UseVisualStyleBackColor = true;
            //           
            // mMoveMarkerButton
            // 
            resources.ApplyResources(this.mMoveMarkerButton, "mMoveMarkerButton");            
            this.mMoveMarkerButton.Name = "mMoveMarkerButton";
            this.mMoveMarkerButton.UseVisualStyleBackColor = true;  
            // 
            // BalloonPropertyActions_t
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mCreateWaypointButton);
            this.Controls.Add(this.mAddToTripButton);
            this.Controls.Add(this.mCreateRouteFromNamedTrailButton);
            this.Controls.Add(this.mAddNamedTrailToSelectedRouteButton);
            this.Controls.Add(this.mCreateRouteFromResultButton); 
            this.Controls.Add(this.mAddToSelectedRouteButton);
            this.Controls.Add(this.mMoreInfoButton);
            this.Controls.Add(this.mPrintButton);
            this.Controls.Add(this.mDeleteMarkerButton);            
            this.Controls.Add(this.mMoveMarkerButton);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion          

        private System.Windows.Forms.Button mCreateWaypointButton;
        private System.Windows.Forms.Button mCreateRouteFromNamedTrailButton;
        private System.Windows.Forms.Button mAddNamedTrailToSelectedRouteButton;
        private System.Windows.Forms.Button mCreateRouteFromResultButton;
        private System.Windows.Forms.Button mAddToSelectedRouteButton;
        private System.Windows.Forms.Button mMoreInfoButton;
        private System.Windows.Forms.Button mPrintButton;
        private System.Windows.Forms.Button mDeleteMarkerButton;
        private System.Windows.Forms.Button mMoveMarkerButton;
        private System.Windows.Forms.ToolTip mTooltip;
        private System.Windows.Forms.Button mAddToTripButton;
	}
}
