/*
 * Each of the map callbacks for scale, screen size and finished drawing redraws the trail by
 * calling UpdateOverlay. An explicit dispose detaches the trail from the map view, then lets the
 * base release the segments, and then disposes the overlay handle.
 */
using map;
namespace bc;
internal partial class Trail_t : Native.TrailIntf_t
{
   readonly Native.NativeTrailHandle mTrailOverlay;
   unsafe GeoProjectorIntf_t* mProjector;
   void HandleScaleUpdated()
   {
      this.UpdateOverlay();
   }
   void HandleScreenSizeChanged()
   {
      this.UpdateOverlay();
   }
   void MapFinishedDrawing()
   {
      this.UpdateOverlay();
   }
   /// <summary>
   /// The nested finally blocks run each later release even if an earlier one throws. The finalizer
   /// path only calls the base.
   /// </summary>
   protected override void Dispose(bool aIsDisposing)
   {
      if (aIsDisposing)
      {
         try
         {
            DetachTrailFromMapView();
         }
         finally
         {
            try
            {
               base.Dispose(true);
            }
            finally
            {
               mTrailOverlay.Dispose();
            }
         }
      }
      else
      {
         base.Dispose(false);
      }
   }
} // bc.Trail_t
