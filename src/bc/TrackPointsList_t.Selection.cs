using System.Collections.Generic;
using System.Windows.Forms;
using Native;

namespace bc
{
   /// <summary>
   /// The selection part of the track points list: the list's rows follow the active track's sub
   /// selection (a range of points from a begin point up to, not including, an end point) and the
   /// other way round, and the map is centred or zoomed on the selected points.
   /// </summary>
   partial class TrackPointsList_t
   {
      /// <summary>
      /// The active track, or null when there is none (or the database holds none).
      /// </summary>
      private unsafe gdb.Track_t* ActiveTrack()
      {
         return Module1.FindTrack( Module1.GetActiveDataInstance().ActiveTrackId() );
      }

      /// <summary>
      /// The index of a point of the track, or -1 when it is not one of its points.
      /// </summary>
      private unsafe int PointIndex( gdb.Track_t* aTrack, gdb.Trackpoint_t* aPoint )
      {
         uint lCount = Module1.GetTrackFlags( aTrack );
         for ( uint i = 0; i < lCount; ++i )
         {
            if ( Module1.GetTrackPoint( aTrack, i ) == aPoint )
            {
               return ( int )i;
            }
         }
         return -1;
      }

      /// <summary>
      /// Selects the rows of the active track's sub selection (none when it has none) and, with
      /// auto centre on, centres the map on them.
      /// </summary>
      private unsafe void HandleActiveTrackSubSelectionChanged()
      {
         gdb.Track_t* lTrack = ActiveTrack();
         ActiveData_t lActiveData = Module1.GetActiveDataInstance();

         mUpdatingSelection = true;
         try
         {
            if ( lTrack == null || !lActiveData.TrackHasSubSelection() )
            {
               SelectedIndices.Clear();
            }
            else
            {
               int lFirst = PointIndex( lTrack, lActiveData.TrackSubSelectionBegin() );
               int lEnd = PointIndex( lTrack, lActiveData.TrackSubSelectionEnd() );
               // an end that is no point of the track is the end of the track
               int lLast = ( lEnd < 0 ? VirtualListSize : lEnd ) - 1;
               if ( lFirst >= 0 && lLast >= lFirst )
               {
                  SetSelection( lFirst, lLast );
               }
               else
               {
                  SelectedIndices.Clear();
               }
            }
         }
         finally
         {
            mUpdatingSelection = false;
         }

         if ( mAutoCenterMap )
         {
            CenterOnSelection();
         }
      }

      /// <summary>
      /// A change of the rows selected by the user becomes the active track's sub selection: the
      /// points from the first to the last selected row.
      /// </summary>
      protected override void OnSelectedIndexChanged( System.EventArgs e )
      {
         base.OnSelectedIndexChanged( e );
         UpdateSubSelectionFromRows();
      }

      /// <summary>
      /// A range of rows selected at once (shift click) in the virtual list.
      /// </summary>
      protected override void OnVirtualItemsSelectionRangeChanged( ListViewVirtualItemsSelectionRangeChangedEventArgs e )
      {
         base.OnVirtualItemsSelectionRangeChanged( e );
         UpdateSubSelectionFromRows();
      }

      private unsafe void UpdateSubSelectionFromRows()
      {
         if ( mUpdatingSelection )
         {
            return;
         }

         gdb.Track_t* lTrack = ActiveTrack();
         if ( lTrack == null || SelectedIndices.Count == 0 )
         {
            if ( Module1.GetActiveDataInstance().TrackHasSubSelection() )
            {
               Module1.GetActiveDataInstance().ClearTrackSubSelection();
            }
            return;
         }

         uint lFirst = ( uint )SelectedIndices[ 0 ];
         uint lLast = ( uint )SelectedIndices[ SelectedIndices.Count - 1 ];
         gdb.Trackpoint_t* lBegin = Module1.GetTrackPoint( lTrack, lFirst );
         gdb.Trackpoint_t* lEnd = lLast + 1 < Module1.GetTrackFlags( lTrack )
            ? Module1.GetTrackPoint( lTrack, lLast + 1 )
            : Module1.GetTrackPoint( lTrack, lLast ) + 1;
         if ( lBegin != null )
         {
            Module1.GetActiveDataInstance().SetTrackSubSelection( lBegin, lEnd );
         }
      }

      /// <summary>
      /// The positions of the selected points.
      /// </summary>
      private unsafe List<PositionTag_t> SelectedPositions()
      {
         List<PositionTag_t> lPositions = new List<PositionTag_t>();
         gdb.Track_t* lTrack = ActiveTrack();
         if ( lTrack == null )
         {
            return lPositions;
         }
         foreach ( int lIndex in SelectedIndices )
         {
            gdb.Trackpoint_t* lPoint = Module1.GetTrackPoint( lTrack, ( uint )lIndex );
            if ( lPoint != null )
            {
               // a trackpoint begins with its position
               lPositions.Add( new PositionTag_t( ( geo.Position_t* )lPoint ) );
            }
         }
         return lPositions;
      }

      /// <summary>
      /// Moves the map to the selected points, keeping its scale.
      /// </summary>
      private void CenterOnSelection()
      {
         List<PositionTag_t> lPositions = SelectedPositions();
         if ( lPositions.Count > 0 )
         {
            Module1.ShowPositionsOnMap( lPositions, false );
         }
      }

      /// <summary>
      /// Zooms the map to show the selected points.
      /// </summary>
      private void ZoomToSelection()
      {
         List<PositionTag_t> lPositions = SelectedPositions();
         if ( lPositions.Count > 0 )
         {
            Module1.ShowPositionsOnMap( lPositions, true );
         }
      }

      /// <summary>
      /// Selects every point.
      /// </summary>
      private void OnSelectAll()
      {
         if ( VirtualListSize > 0 )
         {
            SetSelection( 0, VirtualListSize - 1 );
         }
      }

      /// <summary>
      /// Copies the selected points (for pasting into a track) and their rows as text to the
      /// clipboard; false when nothing is selected or the clipboard can't be set.
      /// </summary>
      private bool SetSelectionToClipboard()
      {
         if ( SelectedIndices.Count == 0 )
         {
            return false;
         }
         try
         {
            Module1.GetUserDataEditor().Copy( GetSelectedText() );
            return true;
         }
         catch ( System.Runtime.InteropServices.ExternalException )
         {
            return false;
         }
      }

      /// <summary>
      /// Divides the active track at the one selected point.
      /// </summary>
      private unsafe void HandleDivideClicked( object aSender, System.EventArgs aArgs )
      {
         gdb.Track_t* lTrack = ActiveTrack();
         if ( lTrack != null && SelectedIndices.Count == 1 )
         {
            Module1.DivideActiveTrack( ( uint )SelectedIndices[ 0 ] );
         }
      }

      /// <summary>
      /// Sizes each shown column to its contents (or its header when wider) and keeps hidden
      /// columns at no width.
      /// </summary>
      private void AdjustColumnsWidth()
      {
         foreach ( ColumnHeader lColumn in Columns )
         {
            Native.PersistentColumnHeader_t.ColumnHeaderTag lTag = lColumn.Tag as Native.PersistentColumnHeader_t.ColumnHeaderTag;
            if ( lTag != null && lTag.IsHidden )
            {
               lColumn.Width = 0;
            }
            else if ( lColumn.Width == 0 )
            {
               lColumn.Width = -2;
            }
         }
      }

      /// <summary>
      /// Releases what the list registered for and owns.
      /// </summary>
      private void ReleaseResources()
      {
         Singleton_t< UnitsEvents_t >.Instance.UnitsUpdated -= HandleUnitsUpdated;
         Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t( HandleGeoSettingsChanged );
         mCache.BeforeDisplayCacheChanged -= new TrackPointsCacheChangedHandler( HandleBeforeDisplayCacheChanged );
         mCache.DisplayCacheChanged -= new TrackPointsCacheChangedHandler( HandleDisplayCacheChanged );
         mCache.Dispose();
         mHeader.Dispose();
         if ( components != null )
         {
            components.Dispose();
         }
      }
   }
}
