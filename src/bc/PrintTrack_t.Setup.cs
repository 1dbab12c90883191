using System.Collections.Generic;
using System.Drawing;

namespace bc
{
   /// <summary>
   /// The making of the printed section of a track: one line per track point, its columns, its
   /// elevation profile.
   /// </summary>
   partial class PrintTrack_t
   {
      public unsafe PrintTrack_t(PrintController_t aController, TrackTag_t aTrackTag)
         : base(aController)
      {
         mTrackTag = aTrackTag;
         mTrackDescription = aTrackTag.Name;
         Notes = aTrackTag.Notes;
         Statistics = GetStatistics(aTrackTag);

         mListOfDirections = new List<TrackLineItem_t>();
         gdb.Track_t* lTrack = Module1.FindTrack(aTrackTag.Id);
         uint lCount = lTrack != null ? Module1.GetTrackFlags(lTrack) : 0u;
         for (uint i = 0; i < lCount; ++i)
         {
            mListOfDirections.Add(new TrackLineItem_t(lTrack, i));
         }

         mColumnWidthsKnown = false;
         mInterLineSpaceSize = 0.05f;
         mLinePaddingLeft = 0.05f;
         mTextFont = new Native.FontHandle(new Font(FontName, 10, FontStyle.Regular));
         SetColumns();
      }

      /// <summary>
      /// The track's statistics as its properties page shows them; none when no point is stored.
      /// </summary>
      private static unsafe string GetStatistics(TrackTag_t aTrackTag)
      {
         gdb.TrackSegment_t.Stats_t lStats;
         double lArea = 0.0;
         Globals.CoordinateSlot lAscent, lDescent;
         Module1.ResetDoubleValue(&lAscent);
         Module1.ResetDoubleValue(&lDescent);
         if (!Module1.ComputeTrackStats(aTrackTag.Id, &lStats, &lArea, &lAscent, &lDescent))
         {
            return null;
         }
         using (TrackStatsPanel_t lPanel = new TrackStatsPanel_t())
         {
            lPanel.Display(&lStats, &lArea, &lAscent, &lDescent);
            return lPanel.GetStatisticsText();
         }
      }

      /// <summary>
      /// The plotter of the track's profile, sized to the profile rectangle; it stays empty when
      /// no track is stored under the tag's id.
      /// </summary>
      protected override unsafe void GetProfilePlotter(ref Native.ProfilePlotHandle aProfilePlotter, gdi.Rect_t aProfileRect)
      {
         gdb.Track_t* lTrack = Module1.FindTrack(mTrackTag.Id);
         aProfilePlotter.Reset(lTrack != null ? Module1.CreateTrackProfilePlot(lTrack, &aProfileRect) : null);
      }

      /// <summary>
      /// The lines go; the text font is disposed after this.
      /// </summary>
      private void OnDispose()
      {
         mListOfDirections.Clear();
      }

      private partial class Column_t
      {
         /// <summary>
         /// A column headed by the string resource aLabelId; it shows only once a value is found.
         /// </summary>
         public Column_t(uint aLabelId)
         {
            mHeading = Module1.GetStringById(aLabelId);
            mShowColumn = false;
         }
      }
   }
}
