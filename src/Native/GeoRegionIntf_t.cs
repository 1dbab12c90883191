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

		protected readonly RegionHandle mRegion;
	}
}
