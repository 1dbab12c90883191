using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class ProfileUpperView_t : ProfileControl_t
	{
		public ProfileUpperView_t()
		{
		}

		private void ReleaseResources()
		{
		}

		/// <summary>
		/// After a scroll-bar drag ends and capture is released, route profiles zoom to the
		/// selection once more; pin profiles do not.
		/// </summary>
		protected override void HandleScrollBarMouseCaptureChanged(object sender, EventArgs e)
		{
			if (!this.mHScrollBar.Capture && plt.Module1.GetController().ProfileType() == ProfileController_t.ProfileInputType_t.eRoute)
			{
				this.ZoomSelection();
			}
		}

		protected override void HandleScrollBarScroll(object sender, ScrollEventArgs e)
		{
			// Pin and route profiles zoom on every scroll event, so a route drag also zooms while
			// scrolling.
			if (plt.Module1.GetController().ProfileType() == ProfileController_t.ProfileInputType_t.ePin || plt.Module1.GetController().ProfileType() == ProfileController_t.ProfileInputType_t.eRoute)
			{
				this.ZoomSelection();
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources();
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
