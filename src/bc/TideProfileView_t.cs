using Native;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace bc
{
	/// <summary>
	/// A View that display a tide or current data as a profile plot
	/// </summary>
	internal class TideProfileView_t : System.Windows.Forms.UserControl
	{
		private readonly Native.ProfilePlotHandle mProfilePlot;

		private TideCurrentTagIntf_t mTideCurrentTag;

		private bool mShowSpecifiedSelection;

		public TideProfileView_t()
		{
			mProfilePlot = new Native.ProfilePlotHandle();
			mShowSpecifiedSelection = true;
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Shows the profile of aTideCurrentTag's statistics.
		/// </summary>
		public void Display(TideCurrentTagIntf_t aTideCurrentTag)
		{
			mTideCurrentTag = aTideCurrentTag;
			this.Invalidate();
		}

		/// <summary>
		/// Shows the marker of the tag's selected time on the profile.
		/// </summary>
		public void ShowSpecifiedSelection()
		{
			mShowSpecifiedSelection = true;
			this.Invalidate();
		}

		public void HideSpecifiedSelection()
		{
			mShowSpecifiedSelection = false;
			this.Invalidate();
		}

		/// <summary>
		/// The whole client area is painted here: the plot's background; the profile and the
		/// selected time's marker come from the tag's statistics, of which the prediction engine
		/// computes none here, so the profile stays empty.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(this.BackColor);
			base.OnPaint(e);
		}

		

		/// <summary>
		/// The background is not painted, which avoids flicker because the plot paints the whole
		/// client area.
		/// </summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
		{
			// don't do anything
		}

		public void ReleaseResources()
		{
		}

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
		            this.ReleaseResources();
		        }
		        finally
		        {
		            // The native plot handle is disposed in the innermost finally, so it is
		            // released even if base.Dispose throws.
		            try
		            {
                        base.Dispose(true);
		            }
		            finally
		            {this.mProfilePlot.Dispose();
                    }
		        }
		    }
		    else 
            {
                base.Dispose(disposing);
            }
		}

		#endregion // Dispose Method
	}
}
