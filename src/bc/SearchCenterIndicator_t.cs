using Native;
using instance_ptr_t = mpl.UnsafeIntPointer_t;
using unsafe_nint = mpl.IntPointer_t;
using System;
using clr;
using poi = clr.PointDescriptor_t;

namespace bc
{
	internal partial class SearchCenterIndicator_t : IDisposable
	{
		private ToolOverlayControl_t mOverlayControl;
		private WorldOverlayIntf_t mOverlay;
		
		private readonly poi mSearchCenter;
		
		/// <summary>
		/// The search-centre object is released even if DestroyIndicator throws.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DestroyIndicator();
				}
				finally
				{
					((IDisposable)mSearchCenter).Dispose();
				}
			}
		}
		
		/// <summary>
		/// Takes the indicator off the map: the overlay is let go (disposed, when it holds
		/// resources) and the control forgotten.
		/// </summary>
		private void DestroyIndicator()
		{
			IDisposable lOverlay = mOverlay as IDisposable;
			mOverlay = null;
			mOverlayControl = null;
			if (lOverlay != null)
			{
				lOverlay.Dispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
