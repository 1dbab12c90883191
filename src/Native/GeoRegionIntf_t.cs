using System;

namespace Native
{
	internal abstract partial class GeoRegionIntf_t : IDisposable
	{
		/// <summary>
		/// mRegion is disposed in finally, so the native region is released even if OnDispose
		/// throws.
		/// </summary>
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
					mRegion.Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// The interface's own destructor: it holds nothing but mRegion, which Dispose releases
		/// after it; derived classes tear down their own parts in their Dispose.
		/// </summary>
		private void OnDispose()
		{
		}

		/// <summary>
		/// A region starts with an empty region handle; the view's region class keeps the shape it
		/// shows.
		/// </summary>
		protected GeoRegionIntf_t()
		{
			mRegion = new RegionHandle();
		}

		protected readonly RegionHandle mRegion;
	}
}
