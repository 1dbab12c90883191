namespace bc
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// UserControl for profile tab contents
	/// </summary>
	internal class TideProfileTab_t : System.Windows.Forms.UserControl
	{
		#region Cleanup 

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion // Cleanup 

		private TideProfileView_t mTideGraphControl;

        /// <summary>
		/// A GUI used to contain and display the tide's profile
		/// </summary>
		public TideProfileTab_t()
		{


			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Shows the marker for the prediction time on the profile graph; HideSelectedTime removes
        /// it.
        /// </summary>
        public void ShowSelectedTime()
        {
            mTideGraphControl.ShowSpecifiedSelection();
        }

        public void HideSelectedTime()
        {
            mTideGraphControl.HideSpecifiedSelection();
        }

        /// <summary>
        /// Shows the profile of aTideCurrentTag, with the marker of the selected time when
        /// aShowSelectedTime is set.
        /// </summary>
        public void Display(TideCurrentTagIntf_t aTideCurrentTag, bool aShowSelectedTime)
        {
            mTideGraphControl.Display(aTideCurrentTag);
            if (aShowSelectedTime)
            {
                ShowSelectedTime();
            }
            else
            {
                HideSelectedTime();
            }
        }

		#region Class Constructor and Destructor

		/// <summary>
		/// components is never assigned in the shown designer code, so this usually does nothing.
		/// </summary>
		private void ReleaseComponents()
		{
			if( components != null )
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					this.ReleaseComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mTideGraphControl = new TideProfileView_t();
            this.SuspendLayout();
            // 
            // mTideGraphControl
            // 
            this.mTideGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTideGraphControl.Location = new System.Drawing.Point(3, 3);
            this.mTideGraphControl.Margin = new System.Windows.Forms.Padding(0);
            this.mTideGraphControl.Name = "mTideGraphControl";
            this.mTideGraphControl.TabIndex = 2;
            // 
            // TideProfileTab_t
            // 
            this.Controls.Add(this.mTideGraphControl);
            this.Name = "TideProfileTab_t";
            this.Size = new System.Drawing.Size(967, 463);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
