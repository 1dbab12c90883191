/*
 * Dispose runs OnDispose and then frees the native overlay in mOverlay; the finally makes the free
 * happen even if OnDispose throws.
 */
using System;

namespace bc
{
	unsafe internal partial class Overlay_t : Native.OverlayIntf_t, IDisposable
	{
		protected virtual void Dispose(bool disposing)
		{
			if	(disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					mOverlay.Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
				
		private readonly Native.OverlayHandle mOverlay;
	}
}
