/*
 * Shows the extremes of a tide or current in one list view filling the tab. Display chooses the
 * list view's overload by the tag's concrete type.
 */
namespace bc
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// UserControl for data tab contents
	/// </summary>
	internal class TideDataTab_t : System.Windows.Forms.UserControl
	{
		#region Tide Display Variables

        private TideExtremesListView_t mTideExtremesListView;

		#endregion // Tide Display Variables

        #region Cleanup 

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion // Cleanup 
        /// <summary>
		/// A GUI used to contain and display the tide extremes
		/// </summary>
		public TideDataTab_t()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
		/// <summary>
		/// Display a tide's or current's extreme predictions.
        /// </summary>
        /// <param name="aTideCurrentTag"></param>
		public void Display(TideCurrentTagIntf_t aTideCurrentTag)
		{
			TideTag_t aTidePredictionTag = null;
			CurrentTag_t aCurrentPredictionTag = null;
		    
			// "as" yields null for a null tag or a mismatched type instead of throwing, so both
			// casts can be tried safely in turn.
			aTidePredictionTag = aTideCurrentTag as TideTag_t;
			
			aCurrentPredictionTag = aTideCurrentTag as CurrentTag_t;
			// A tide tag is checked first. A tag of neither type, or a null tag, leaves the list
			// showing its previous contents.
			if( aTidePredictionTag != null)
			{
                mTideExtremesListView.Display(aTidePredictionTag);
            }
			else if ( aCurrentPredictionTag != null)
			{
                mTideExtremesListView.Display(aCurrentPredictionTag);
			}
		}




		#region Class Constructor and Destructor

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
			// Components are released inside try so base.Dispose(true) still runs if that throws;
			// finalization only calls the base.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel = null;

            this.mTideExtremesListView = new TideExtremesListView_t();

            theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel.SuspendLayout();

            this.SuspendLayout();
            // 
            // theTableLayoutPanel
            // 
            theTableLayoutPanel.ColumnCount = 1;
            theTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            theTableLayoutPanel.Controls.Add(this.mTideExtremesListView, 0, 0);
            theTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            theTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            theTableLayoutPanel.Name = "theTableLayoutPanel";
            theTableLayoutPanel.RowCount = 1;
            theTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            theTableLayoutPanel.Size = new System.Drawing.Size(624, 342);
            theTableLayoutPanel.TabIndex = 0;
            // 
            // mTideExtremesListView
            // 
            this.mTideExtremesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTideExtremesListView.Location = new System.Drawing.Point(3, 3);
            this.mTideExtremesListView.Name = "mTideExtremesListView";
            this.mTideExtremesListView.Size = new System.Drawing.Size(618, 336);
            this.mTideExtremesListView.TabIndex = 1;
            this.mTideExtremesListView.UseCompatibleStateImageBehavior = false;
            this.mTideExtremesListView.View = System.Windows.Forms.View.Details;

            this.Controls.Add(theTableLayoutPanel);

            this.Name = "TideDataTab_t";
            this.Size = new System.Drawing.Size(624, 342);
            theTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
