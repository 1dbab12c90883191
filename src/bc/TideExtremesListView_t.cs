/*
 * Lists the extreme predictions of a tide or current in a details list view. The constructor
 * creates five localized column headers but adds none of them to the view. Each Display picks the
 * headers for its kind of station and passes them, with rows from Module1, to Fill. Fill rebuilds
 * the columns and items in a single update.
 */
namespace bc
{
	using System;
	using System.Windows.Forms;
	
	/// <summary>
	/// A ListView for display extreme tide predictions in a list
	/// </summary>
	internal class TideExtremesListView_t : System.Windows.Forms.ListView
	{
		#region Member Variables

		#region Gui Variables

		// Columns

		// Height
		private System.Windows.Forms.ColumnHeader mHeightHeader = null;
		// Date
		private System.Windows.Forms.ColumnHeader mDateHeader = null;
		// Type of Tide
		private System.Windows.Forms.ColumnHeader mTypeHeader = null;

		private System.Windows.Forms.ColumnHeader mSpeedHeader = null;

		private System.Windows.Forms.ColumnHeader mAngleHeader = null;
		#endregion // Gui Variables

		#endregion // Member Variables

		#region Public Interface

		/// <summary>
		/// extreme tide predictions are displayed in a list
		/// </summary>
		public TideExtremesListView_t()
		{
		    // Height
		    this.mHeightHeader = new ColumnHeader();
		    // The headers live in fields and are reused: every Display adds these same header
		    // objects again after clearing them.
		    this.mHeightHeader.Text = Module1.GetResManager().GetString("Height");

            this.mSpeedHeader = new ColumnHeader();
            this.mSpeedHeader.Text = Module1.GetResManager().GetString("Speed");

            this.mAngleHeader = new ColumnHeader();
            this.mAngleHeader.Text = Module1.GetResManager().GetString("Angle");

		    // Date
		    this.mDateHeader = new ColumnHeader();
		    this.mDateHeader.Text = Module1.GetResManager().GetString("Date");
		    
		    // Type
		    this.mTypeHeader = new ColumnHeader();
		    this.mTypeHeader.Text = Module1.GetResManager().GetString("Type");

		    this.HeaderStyle = ColumnHeaderStyle.Nonclickable;

		    this.FullRowSelect = true;

		    this.DoubleBuffered = true;
		}


		/// <summary>
		/// Lists a tide's extremes: date, type and height.
		/// </summary>
		public unsafe void Display(TideTag_t aTideTag)
		{
			// Three columns in this order, so each row's strings must follow it: date, type,
			// height.
			Fill(new ColumnHeader[] { mDateHeader, mTypeHeader, mHeightHeader }, Module1.GetTideExtremeRows(aTideTag.TideStats));
		}

		/// <summary>
		/// Lists a current's extremes: date, type, speed and angle.
		/// </summary>
		public unsafe void Display(CurrentTag_t aCurrentTag)
		{
			// Four columns (date, type, speed, angle), so a current row carries one more entry
			// than a tide row.
			Fill(new ColumnHeader[] { mDateHeader, mTypeHeader, mSpeedHeader, mAngleHeader }, Module1.GetCurrentExtremeRows(aCurrentTag.CurrentStats));
		}

		private void Fill(ColumnHeader[] aColumns, string[][] aRows)
		{
			// BeginUpdate is paired with EndUpdate in finally, so redrawing resumes even if adding
			// a row throws.
			this.BeginUpdate();
			try
			{
				this.Items.Clear();
				// Clearing the columns detaches the reused headers so that AddRange can attach
				// them again.
				this.Columns.Clear();
				this.Columns.AddRange(aColumns);
				foreach (string[] lRow in aRows)
				{
					// The row's first string becomes the item text and the rest become subitems,
					// lining up with the order of aColumns.
					this.Items.Add(new ListViewItem(lRow));
				}
				// With rows present, columns fit their contents. With no rows there is nothing to
				// measure, so columns fit their header text instead.
				this.AutoResizeColumns(this.Items.Count > 0 ? ColumnHeaderAutoResizeStyle.ColumnContent : ColumnHeaderAutoResizeStyle.HeaderSize);
			}
			finally
			{
				this.EndUpdate();
			}
		}

        #endregion // Public Interface

        #region Private Helper Methods

        private void ReleaseComponents()
        {
        }

        #endregion // Private Helper Methods

        #region Dispose Method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
            {
                base.Dispose(false);
            }
        }
        #endregion // Dispose Method
    }
}
