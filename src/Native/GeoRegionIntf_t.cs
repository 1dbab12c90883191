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
		
		protected readonly RegionHandle mRegion;
	}
}
