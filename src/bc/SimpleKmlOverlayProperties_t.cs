/*
 * A balloon for a KML overlay. Its disposal runs ReleaseResources and then the base disposal, even
 * if the first step throws.
 */
using System.Windows.Forms;

namespace bc
{
	partial class SimpleKmlOverlayProperties_t : SimpleBalloonControl_t
	{
		KmlOverlayTag_t mOverlay;
		public KmlOverlayTag_t Overlay
		{
			get { return mOverlay; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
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
