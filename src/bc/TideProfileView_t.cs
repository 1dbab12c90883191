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
