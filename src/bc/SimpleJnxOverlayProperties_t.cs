/*
 * A balloon for a JNX overlay that also owns a SelectionObserver2. Nested finally blocks make sure
 * the base and the observer are both disposed even if an earlier step throws.
 */
using System.Windows.Forms;

using Native;

namespace bc
{
	partial class SimpleJnxOverlayProperties_t : SimpleBalloonControl_t
	{
		JnxOverlayTag_t mOverlay;
		readonly SelectionObserver2 mSelectionObserver;
		Label mWarningLabel;

		public JnxOverlayTag_t JnxOverlay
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
					try
					{
						base.Dispose(disposing);
					}
					finally
					{
						mSelectionObserver.Dispose();
					}
				}
			}
			else
			{
				// On the finalizer path the observer is left to its own finalizer, which releases
				// its native object.
				base.Dispose(disposing);
			}
		}
	}
}
