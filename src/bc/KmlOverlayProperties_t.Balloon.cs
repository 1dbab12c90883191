namespace bc
{
   internal partial class KmlOverlayProperties_t
   {
      /// <summary>
      /// Where the balloon points: the overlay's extent on the map is the engine's, which gives
      /// none here, so the balloon stays where it is (an empty position before it has one).
      /// </summary>
      private PositionTag_t CalculateBalloonPosition()
      {
         return mPosition ?? new PositionTag_t();
      }

      /// <summary>
      /// Leaves the overlay's and the map's events and unbinds the name box.
      /// </summary>
      private void Cleanup()
      {
         if (mOverlay != null)
         {
            mOverlay.DownloadChanged -= new System.EventHandler(HandleDownloadChanged);
         }
         MapEvents_t lEvents = Module1.GetMainForm().Events();
         lEvents.ScreenSizeChanged -= new ScreenSizeHandler_t(HandleScreenSizeChanged);
         lEvents.ScaleUpdated -= new ScaleUpdatedHandler_t(HandleScaleUpdated);
         lEvents.MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
         if (mName != null)
         {
            Module1.GetDelayedBinding().Unregister(mName);
            mName.DataBindings.Clear();
         }
      }
   }
}
