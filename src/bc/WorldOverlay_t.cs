/*
 * Keeps the overlay at its map position by calling UpdatePosition on scale, screen size and
 * finished-drawing callbacks. An explicit dispose detaches from the map view first, then disposes
 * the position holder, then the overlay handle, each in a finally.
 */
using Native;
using System;
using System.Drawing;
using System.Windows;
namespace bc;
internal partial class WorldOverlay_t : Native.WorldOverlayIntf_t, IDisposable
{
   MapView2d_t mMapView;
   readonly Native.OverlayHandle mOverlay;
   readonly Native.NativePositionHolder mPosition;
   System.Drawing.Size mImageOffset;
   void ScaleUpdated()
   {
      this.UpdatePosition();
   }
   void ScreenSizeChanged()
   {
      this.UpdatePosition();
   }
   void MapFinishedDrawing()
   {
      this.UpdatePosition();
   }
   /// <summary>
   /// When called from a finalizer (false), nothing is released here.
   /// </summary>
   protected virtual void Dispose(bool aIsDisposing)
   {
      if (aIsDisposing)
      {
         try
         {
            DetachWorldOverlayFromMapView();
         }
         finally
         {
            try
            {
               mPosition.Dispose();
            }
            finally
            {
               try
               {
                  mOverlay.Dispose();
               }
               finally
               {
               }
            }
         }
      }
   }
   public void Dispose ()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
} // bc.WorldOverlay_t
