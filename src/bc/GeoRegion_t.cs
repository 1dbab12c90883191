/*
 * Every map change it hears about (scale, screen size, finished drawing) redraws the overlay;
 * Dispose releases its own part, then the base's region, then mAreaOverlay.
 */
namespace bc
{
	unsafe internal partial class GeoRegion_t : Native.GeoRegionIntf_t
	{
		private void HandleScaleUpdated()
		{
			UpdateOverlay();
		}
		
		private void HandleScreenSizeChanged()
		{
			UpdateOverlay();
		}
	
		private void MapFinishedDrawing()
		{
			UpdateOverlay();
		}
		
		protected override void Dispose(bool disposing)
		{
			if	(disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						// Nested finally blocks make sure the overlay is freed even when the steps
						// before it throw.
						mAreaOverlay.Dispose();
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private readonly Native.AreaOverlay mAreaOverlay;		
		private map.GeoProjectorIntf_t* mProjector;
	}
}
