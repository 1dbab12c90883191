/*
 * Manages the column headers of a folder data ListView. Each kind of data (all data, waypoint,
 * route, track, geocache, geotagged photo, Kml and BirdsEye) has its own set of ColumnHeader
 * objects, whose widths and display order are loaded from and saved to
 * FolderDataListHeaderOptions_t. Initialize applies the saved settings and builds a SortedList per
 * kind keyed by display index; if a setting is rejected, it falls back to the defaults.
 * DisplayFilter, SimpleView and DetailsView then rebuild the ListView's columns through
 * UpdateColumns. In detail view, switching filters first re-reads the outgoing filter's display
 * order, so a header the user drags keeps its place. Dispose writes the current widths and indexes
 * back through SaveColumns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  internal partial class FolderDataListHeader_t : IDisposable
  {
    public enum ColumnType_t
    {
      eSymbol, eName, eComment, ePosition, eElevation, eDepth,
      eProximity, eTemperature, eDisplayMode, eDateModified, eDateCreated,
      eLength, eTime, eCourse, eViaPoints, eColor, ePoints, eStartTime, eElapsedTime,
      eArea, eAvgSpeed, eType, eAwesomeness, eDifficulty, eTerrain,
      eContainer, eLocation, ePlacedBy, eCode, eDownloadStatus, eDownloadDate,
      eProvider, eDrawOrder, eActivityProfileType, eDataType, eImageCount,
      eImageResolution, eLargestFile, eFoundStatus
    };

    /// <summary>
    /// Chooses between the three fixed columns that UpdateColumns builds (eSimple) and the full
    /// cached column set of the current filter (eDetail).
    /// </summary>
    public enum ViewType_t
    {
      eSimple, eDetail
    };

    /// <summary>
    /// Full column set for each data kind, in the order AddRange puts them into the ListView;
    /// GetColumns picks one of these by filter.
    /// </summary>
    private ColumnHeader[]
      mAllDataColumns, mBirdsEyeColumns, mGeoCacheColumns, mGeotaggedPhotoColumns,
      mKmlColumns, mRouteColumns, mTrackColumns, mWaypointColumns;
    /// <summary>
    /// The same headers per kind, keyed by DisplayIndex, so Values lists them in display order.
    /// CreateColumnsCache fills these lists and UpdateColumns renumbers the headers from them. Keys
    /// within one list must be unique.
    /// </summary>
    private SortedList<int, ColumnHeader>
      mSortedAllDataColumns, mSortedBirdsEyeColumns, mSortedGeoCacheColumns,
      mSortedGeotaggedPhotoColumns, mSortedKmlColumns, mSortedRouteColumns,
      mSortedTrackColumns, mSortedWaypointColumns;
    /// <summary>
    /// Filter whose columns are currently shown; DisplayFilter reads it to re-cache the outgoing
    /// filter before it is replaced, and UpdateColumns reads it to choose the columns.
    /// </summary>
    private FolderDataListCache_t.FilterType_t mPrevFilter;
    /// <summary>
    /// Individual headers whose Width and DisplayIndex are copied one by one from the options by
    /// InitColumns and to the options by SaveColumns, so a new column needs a line in both methods.
    /// </summary>
    private ColumnHeader
      mHiddenDataTypeCol, mAllDataNameCol, mAllDataSymbolCol, mAllDataTypeCol,
      mBirdsEyeAreaCol, mBirdsEyeDownloadDateCol, mBirdsEyeDownloadStatusCol,
      mBirdsEyeNameCol, mBirdsEyeProviderCol, mBirdsEyeSymbolCol, mBirdsEyeDrawOrderCol,
      mGeoCacheAwesomenessCol, mGeoCacheContainerCol, mGeoCacheDifficultyCol,
      mGeoCacheCodeCol, mGeoCacheLocationCol, mGeoCacheNameCol, mGeoCachePlacedByCol,
      mGeoCachePositionCol, mGeoCacheSymbolCol, mGeoCacheTerrainCol, mGeoCacheTypeCol,
      mGeoCacheFoundStatusCol, mGeotaggedPhotoDateModifiedCol, mGeotaggedPhotoDateCreatedCol,
      mGeotaggedPhotoDisplayModeCol, mGeotaggedPhotoNameCol, mGeotaggedPhotoPositionCol,
      mGeotaggedPhotoSymbolCol, mKmlNameCol, mKmlSymbolCol, mKmlDrawOrderCol,
      mKmlImageCountCol, mKmlImageResolutionCol, mKmlLargestFileCol,
      mRouteProfileTypeCol, mRouteColorCol, mRouteCourseCol, mRouteLengthCol,
      mRouteNameCol, mRouteSymbolCol, mRouteTimeCol, mRouteViaPointsCol,
      mTrackAreaCol, mTrackAvgSpeedCol, mTrackColorCol, mTrackElapsedTimeCol,
      mTrackLengthCol, mTrackNameCol, mTrackPointsCol, mTrackStartTimeCol,
      mTrackSymbolCol, mWaypointCommentCol, mWaypointDateModifiedCol, mWaypointDateCreatedCol,
      mWaypointDepthCol, mWaypointDisplayModeCol, mWaypointElevationCol, mWaypointNameCol,
      mWaypointPositionCol, mWaypointProximityCol, mWaypointSymbolCol, mWaypointTemperatureCol;
    /// <summary>
    /// ListView whose Columns collection this class replaces; set by Initialize and released by
    /// Dispose.
    /// </summary>
    private ListView
      mParent;
    /// <summary>
    /// Starts as eSimple, the enum's zero value, so a new instance begins in simple view and
    /// DisplayFilter skips re-caching until DetailsView is called.
    /// </summary>
    private ViewType_t
      mCurrentViewType;

    /// <summary>
    /// Must run before the view methods, since they all use mParent. Saved settings go into the
    /// columns first. If they are rejected with ArgumentException, the settings are reset to
    /// defaults and applied again. For example, two waypoint columns stored with the same display
    /// index make SortedList.Add throw inside CreateColumnsCache. Finally the all-data filter is
    /// shown.
    /// </summary>
    public void Initialize(ListView aParent)
    {
      mParent = aParent;

      var options = new FolderDataListHeaderOptions_t();

      try
      {
        InitColumns(options);
      }
      catch (ArgumentException)
      {
        // Badly formed or invalid settings in config file
        ResetColumnSettings(options);
      }
      
      DisplayFilter(FolderDataListCache_t.FilterType_t.eAll);
    }

    /// <summary>
    /// In detail view the ListView holds the outgoing filter's header objects, and their
    /// DisplayIndex values change when the user drags headers. Rebuilding that filter's sorted
    /// cache before switching keeps the new order for the next time the filter is shown. In simple
    /// view those headers are not in the ListView, so their cache is left alone.
    /// </summary>
    public void DisplayFilter(FolderDataListCache_t.FilterType_t aFilter)
    {
      if (mCurrentViewType == ViewType_t.eDetail)
      {
        // While headers sit in the ListView their display indexes are the positions 0 to n-1, so
        // the rebuilt keys cannot collide.
        CreateColumnsCache(mPrevFilter);
      }

      // Set before UpdateColumns, which reads mPrevFilter to decide which columns to add.
      mPrevFilter = aFilter;
      UpdateColumns();
    }

    /// <summary>
    /// Does nothing when already simple, so repeated calls do not rebuild the fixed columns. Unlike
    /// DisplayFilter, it does not re-cache the detail columns' order before they are removed.
    /// </summary>
    public void SimpleView()
    {
      if (mCurrentViewType != ViewType_t.eSimple)
      {
        mCurrentViewType = ViewType_t.eSimple;
        UpdateColumns();
      }
    }

    /// <summary>
    /// Does nothing when already in detail view; otherwise shows the current filter's cached
    /// columns in their cached order.
    /// </summary>
    public void DetailsView()
    {
      if (mCurrentViewType != ViewType_t.eDetail)
      {
        mCurrentViewType = ViewType_t.eDetail;
        UpdateColumns();
      }
    }

    /// <summary>
    /// Restores default widths and order for every kind and redraws. BeginUpdate and EndUpdate
    /// bracket the clear and rebuild so the ListView repaints once. The columns are cleared first,
    /// so the default display indexes are assigned to headers that no longer belong to the
    /// ListView.
    /// </summary>
    public void Reset()
    {
      mParent.BeginUpdate();
      mParent.Columns.Clear();
      mHiddenDataTypeCol.DisplayIndex = 99;

      var options = new FolderDataListHeaderOptions_t();
      // Clears all eight sorted lists and reapplies the defaults. UpdateColumns then shows the
      // current filter in the current view, which is not changed.
      ResetColumnSettings(options);
      UpdateColumns();
      mParent.EndUpdate();
    }
    
    /// <summary>
    /// Copies the saved widths and display indexes into every column, then rebuilds each kind's
    /// sorted cache. The caches come last because their keys are the DisplayIndex values just
    /// assigned. A repeated index within one kind throws ArgumentException from SortedList.Add,
    /// which propagates to the caller.
    /// </summary>
    private void InitColumns(FolderDataListHeaderOptions_t aOptions)
    {
      mAllDataNameCol.Width = aOptions.AllDataNameColWidth;
      mAllDataSymbolCol.Width = aOptions.AllDataSymbolColWidth;
      mAllDataTypeCol.Width = aOptions.AllDataTypeColWidth;
      
      mWaypointCommentCol.Width = aOptions.WaypointCommentColWidth;
      mWaypointDateModifiedCol.Width = aOptions.WaypointDateModifiedColWidth;
      mWaypointDateCreatedCol.Width = aOptions.WaypointDateCreatedColWidth;
      mWaypointDepthCol.Width = aOptions.WaypointDepthColWidth;
      mWaypointDisplayModeCol.Width = aOptions.WaypointDisplayModeColWidth;
      mWaypointElevationCol.Width = aOptions.WaypointElevationColWidth;
      mWaypointNameCol.Width = aOptions.WaypointNameColWidth;
      mWaypointPositionCol.Width = aOptions.WaypointPositionColWidth;
      mWaypointProximityCol.Width = aOptions.WaypointProximityColWidth;
      mWaypointSymbolCol.Width = aOptions.WaypointSymbolColWidth;
      mWaypointTemperatureCol.Width = aOptions.WaypointTemperatureColWidth;

      mRouteProfileTypeCol.Width = aOptions.RouteProfileTypeColWidth;
      mRouteColorCol.Width = aOptions.RouteColorColWidth;
      mRouteCourseCol.Width = aOptions.RouteCourseColWidth;
      mRouteLengthCol.Width = aOptions.RouteLengthColWidth;
      mRouteNameCol.Width = aOptions.RouteNameColWidth;
      mRouteSymbolCol.Width = aOptions.RouteSymbolColWidth;
      mRouteTimeCol.Width = aOptions.RouteTimeColWidth;
      mRouteViaPointsCol.Width = aOptions.RouteViaPointsColWidth;

      mTrackAreaCol.Width = aOptions.TrackAreaColWidth;
      mTrackAvgSpeedCol.Width = aOptions.TrackAvgSpeedColWidth;
      mTrackColorCol.Width = aOptions.TrackColorColWidth;
      mTrackElapsedTimeCol.Width = aOptions.TrackElapsedTimeColWidth;
      mTrackLengthCol.Width = aOptions.TrackLengthColWidth;
      mTrackNameCol.Width = aOptions.TrackNameColWidth;
      mTrackPointsCol.Width = aOptions.TrackPointsColWidth;
      mTrackStartTimeCol.Width = aOptions.TrackStartTimeColWidth;
      mTrackSymbolCol.Width = aOptions.TrackSymbolColWidth;

      mBirdsEyeAreaCol.Width = aOptions.BirdsEyeAreaColWidth;
      mBirdsEyeDownloadDateCol.Width = aOptions.BirdsEyeDownloadDateColWidth;
      mBirdsEyeDownloadStatusCol.Width = aOptions.BirdsEyeDownloadStatusColWidth;
      mBirdsEyeNameCol.Width = aOptions.BirdsEyeNameColWidth;
      mBirdsEyeProviderCol.Width = aOptions.BirdsEyeProviderColWidth;
      mBirdsEyeSymbolCol.Width = aOptions.BirdsEyeSymbolColWidth;
      mBirdsEyeDrawOrderCol.Width = aOptions.BirdsEyeDrawOrderColWidth;

      mKmlNameCol.Width = aOptions.KmlNameColWidth;
      mKmlSymbolCol.Width = aOptions.KmlSymbolColWidth;
      mKmlDrawOrderCol.Width = aOptions.KmlDrawOrderColWidth;
      mKmlImageCountCol.Width = aOptions.KmlImageCountColWidth;
      mKmlImageResolutionCol.Width = aOptions.KmlImageResolutionColWidth;
      mKmlLargestFileCol.Width = aOptions.KmlLargestFileColWidth;

      mGeoCacheContainerCol.Width = aOptions.GeoCacheContainerColWidth;
      mGeoCacheAwesomenessCol.Width = aOptions.GeoCacheAwesomenessColWidth;
      mGeoCacheDifficultyCol.Width = aOptions.GeoCacheDifficultyColWidth;
      // The geocache code column is stored under the GeoCacheGCCode settings, both here and in
      // SaveColumns.
      mGeoCacheCodeCol.Width = aOptions.GeoCacheGCCodeColWidth;
      mGeoCacheLocationCol.Width = aOptions.GeoCacheLocationColWidth;
      mGeoCacheNameCol.Width = aOptions.GeoCacheNameColWidth;
      mGeoCachePlacedByCol.Width = aOptions.GeoCachePlacedByColWidth;
      mGeoCachePositionCol.Width = aOptions.GeoCachePositionColWidth;
      mGeoCacheSymbolCol.Width = aOptions.GeoCacheSymbolColWidth;
      mGeoCacheTerrainCol.Width = aOptions.GeoCacheTerrainColWidth;
      mGeoCacheTypeCol.Width = aOptions.GeoCacheTypeColWidth;
      mGeoCacheFoundStatusCol.Width = aOptions.GeoCacheFoundStatusColWidth;

      mGeotaggedPhotoDateModifiedCol.Width = aOptions.GeoTaggedPhotoDateModifiedColWidth;
      mGeotaggedPhotoDateCreatedCol.Width = aOptions.GeoTaggedPhotoDateCreatedColWidth;
      mGeotaggedPhotoDisplayModeCol.Width = aOptions.GeoTaggedPhotoDisplayModeColWidth;
      mGeotaggedPhotoNameCol.Width = aOptions.GeoTaggedPhotoNameColWidth;
      mGeotaggedPhotoPositionCol.Width = aOptions.GeoTaggedPhotoPositionColWidth;
      mGeotaggedPhotoSymbolCol.Width = aOptions.GeoTaggedPhotoSymbolColWidth;

      //These need to be in order starting at 0 without gaps
      mAllDataNameCol.DisplayIndex = aOptions.AllDataNameColIndex;
      mAllDataSymbolCol.DisplayIndex = aOptions.AllDataSymbolColIndex;
      mAllDataTypeCol.DisplayIndex = aOptions.AllDataTypeColIndex;
      
      mWaypointCommentCol.DisplayIndex = aOptions.WaypointCommentColIndex;
      mWaypointDateModifiedCol.DisplayIndex = aOptions.WaypointDateModifiedColIndex;
      mWaypointDateCreatedCol.DisplayIndex = aOptions.WaypointDateCreatedColIndex;
      mWaypointDepthCol.DisplayIndex = aOptions.WaypointDepthColIndex;
      mWaypointDisplayModeCol.DisplayIndex = aOptions.WaypointDisplayModeColIndex;
      mWaypointElevationCol.DisplayIndex = aOptions.WaypointElevationColIndex;
      mWaypointNameCol.DisplayIndex = aOptions.WaypointNameColIndex;
      mWaypointPositionCol.DisplayIndex = aOptions.WaypointPositionColIndex;
      mWaypointProximityCol.DisplayIndex = aOptions.WaypointProximityColIndex;
      mWaypointSymbolCol.DisplayIndex = aOptions.WaypointSymbolColIndex;
      mWaypointTemperatureCol.DisplayIndex = aOptions.WaypointTemperatureColIndex;

      mRouteProfileTypeCol.DisplayIndex = aOptions.RouteProfileTypeColIndex;
      mRouteColorCol.DisplayIndex = aOptions.RouteColorColIndex;
      mRouteCourseCol.DisplayIndex = aOptions.RouteCourseColIndex;
      mRouteLengthCol.DisplayIndex = aOptions.RouteLengthColIndex;
      mRouteNameCol.DisplayIndex = aOptions.RouteNameColIndex;
      mRouteSymbolCol.DisplayIndex = aOptions.RouteSymbolColIndex;
      mRouteTimeCol.DisplayIndex = aOptions.RouteTimeColIndex;
      mRouteViaPointsCol.DisplayIndex = aOptions.RouteViaPointsColIndex;

      mTrackAreaCol.DisplayIndex = aOptions.TrackAreaColIndex;
      mTrackAvgSpeedCol.DisplayIndex = aOptions.TrackAvgSpeedColIndex;
      mTrackColorCol.DisplayIndex = aOptions.TrackColorColIndex;
      mTrackElapsedTimeCol.DisplayIndex = aOptions.TrackElapsedTimeColIndex;
      mTrackLengthCol.DisplayIndex = aOptions.TrackLengthColIndex;
      mTrackNameCol.DisplayIndex = aOptions.TrackNameColIndex;
      mTrackPointsCol.DisplayIndex = aOptions.TrackPointsColIndex;
      mTrackStartTimeCol.DisplayIndex = aOptions.TrackStartTimeColIndex;
      mTrackSymbolCol.DisplayIndex = aOptions.TrackSymbolColIndex;

      mBirdsEyeAreaCol.DisplayIndex = aOptions.BirdsEyeAreaColIndex;
      mBirdsEyeDownloadDateCol.DisplayIndex = aOptions.BirdsEyeDownloadDateColIndex;
      mBirdsEyeDownloadStatusCol.DisplayIndex = aOptions.BirdsEyeDownloadStatusColIndex;
      mBirdsEyeNameCol.DisplayIndex = aOptions.BirdsEyeNameColIndex;
      mBirdsEyeProviderCol.DisplayIndex = aOptions.BirdsEyeProviderColIndex;
      mBirdsEyeSymbolCol.DisplayIndex = aOptions.BirdsEyeSymbolColIndex;
      mBirdsEyeDrawOrderCol.DisplayIndex = aOptions.BirdsEyeDrawOrderColIndex;

      mKmlNameCol.DisplayIndex = aOptions.KmlNameColIndex;
      mKmlSymbolCol.DisplayIndex = aOptions.KmlSymbolColIndex;
      mKmlDrawOrderCol.DisplayIndex = aOptions.KmlDrawOrderColIndex;
      mKmlImageCountCol.DisplayIndex = aOptions.KmlImageCountColIndex;
      mKmlImageResolutionCol.DisplayIndex = aOptions.KmlImageResolutionColIndex;
      mKmlLargestFileCol.DisplayIndex = aOptions.KmlLargestFileColIndex;

      mGeoCacheAwesomenessCol.DisplayIndex = aOptions.GeoCacheAwesomenessColIndex;
      mGeoCacheContainerCol.DisplayIndex = aOptions.GeoCacheContainerColIndex;
      mGeoCacheDifficultyCol.DisplayIndex = aOptions.GeoCacheDifficultyColIndex;
      mGeoCacheCodeCol.DisplayIndex = aOptions.GeoCacheGCCodeColIndex;
      mGeoCacheLocationCol.DisplayIndex = aOptions.GeoCacheLocationColIndex;
      mGeoCacheNameCol.DisplayIndex = aOptions.GeoCacheNameColIndex;
      mGeoCachePlacedByCol.DisplayIndex = aOptions.GeoCachePlacedByColIndex;
      mGeoCachePositionCol.DisplayIndex = aOptions.GeoCachePositionColIndex;
      mGeoCacheSymbolCol.DisplayIndex = aOptions.GeoCacheSymbolColIndex;
      mGeoCacheTerrainCol.DisplayIndex = aOptions.GeoCacheTerrainColIndex;
      mGeoCacheTypeCol.DisplayIndex = aOptions.GeoCacheTypeColIndex;
      mGeoCacheFoundStatusCol.DisplayIndex = aOptions.GeoCacheFoundStatusColIndex;

      mGeotaggedPhotoDateModifiedCol.DisplayIndex = aOptions.GeoTaggedPhotoDateModifiedColIndex;
      mGeotaggedPhotoDateCreatedCol.DisplayIndex = aOptions.GeoTaggedPhotoDateCreatedColIndex;
      mGeotaggedPhotoDisplayModeCol.DisplayIndex = aOptions.GeoTaggedPhotoDisplayModeColIndex;
      mGeotaggedPhotoNameCol.DisplayIndex = aOptions.GeoTaggedPhotoNameColIndex;
      mGeotaggedPhotoPositionCol.DisplayIndex = aOptions.GeoTaggedPhotoPositionColIndex;
      mGeotaggedPhotoSymbolCol.DisplayIndex = aOptions.GeoTaggedPhotoSymbolColIndex;

      // eAll falls to the default branch of both GetColumns and GetSortedColumns, which is the
      // all-data set.
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eAll);

      // One call per distinct list. eAnyPoi needs no call of its own because it shares the
      // waypoint list and headers.
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eWaypoint);
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eRoute);
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eTrack);
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eGeoCache);
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eKovl);
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eJovl);
      CreateColumnsCache(FolderDataListCache_t.FilterType_t.eGeotaggedPhoto);
    }
    
    /// <summary>
    /// The inverse of InitColumns, field for field: reads each column's current Width and
    /// DisplayIndex into a fresh options object and persists it with Save. Dispose calls it, so the
    /// settings reflect the columns as they are at disposal.
    /// </summary>
    private void SaveColumns()
    {
      var options = new FolderDataListHeaderOptions_t();

      options.AllDataNameColWidth = mAllDataNameCol.Width;
      options.AllDataSymbolColWidth = mAllDataSymbolCol.Width;
      options.AllDataTypeColWidth = mAllDataTypeCol.Width;

      options.WaypointCommentColWidth = mWaypointCommentCol.Width;
      options.WaypointDateModifiedColWidth = mWaypointDateModifiedCol.Width;
      options.WaypointDateCreatedColWidth = mWaypointDateCreatedCol.Width;
      options.WaypointDepthColWidth = mWaypointDepthCol.Width;
      options.WaypointDisplayModeColWidth = mWaypointDisplayModeCol.Width;
      options.WaypointElevationColWidth = mWaypointElevationCol.Width;
      options.WaypointNameColWidth = mWaypointNameCol.Width;
      options.WaypointPositionColWidth = mWaypointPositionCol.Width;
      options.WaypointProximityColWidth = mWaypointProximityCol.Width;
      options.WaypointSymbolColWidth = mWaypointSymbolCol.Width;
      options.WaypointTemperatureColWidth = mWaypointTemperatureCol.Width;

      options.RouteProfileTypeColWidth = mRouteProfileTypeCol.Width;
      options.RouteColorColWidth = mRouteColorCol.Width;
      options.RouteCourseColWidth = mRouteCourseCol.Width;
      options.RouteLengthColWidth = mRouteLengthCol.Width;
      options.RouteNameColWidth = mRouteNameCol.Width;
      options.RouteSymbolColWidth = mRouteSymbolCol.Width;
      options.RouteTimeColWidth = mRouteTimeCol.Width;
      options.RouteViaPointsColWidth = mRouteViaPointsCol.Width;

      options.TrackAreaColWidth = mTrackAreaCol.Width;
      options.TrackAvgSpeedColWidth = mTrackAvgSpeedCol.Width;
      options.TrackColorColWidth = mTrackColorCol.Width;
      options.TrackElapsedTimeColWidth = mTrackElapsedTimeCol.Width;
      options.TrackLengthColWidth = mTrackLengthCol.Width;
      options.TrackNameColWidth = mTrackNameCol.Width;
      options.TrackPointsColWidth = mTrackPointsCol.Width;
      options.TrackStartTimeColWidth = mTrackStartTimeCol.Width;
      options.TrackSymbolColWidth = mTrackSymbolCol.Width;

      options.BirdsEyeAreaColWidth = mBirdsEyeAreaCol.Width;
      options.BirdsEyeDownloadDateColWidth = mBirdsEyeDownloadDateCol.Width;
      options.BirdsEyeDownloadStatusColWidth = mBirdsEyeDownloadStatusCol.Width;
      options.BirdsEyeNameColWidth = mBirdsEyeNameCol.Width;
      options.BirdsEyeProviderColWidth = mBirdsEyeProviderCol.Width;
      options.BirdsEyeSymbolColWidth = mBirdsEyeSymbolCol.Width;
      options.BirdsEyeDrawOrderColWidth = mBirdsEyeDrawOrderCol.Width;

      options.KmlNameColWidth = mKmlNameCol.Width;
      options.KmlSymbolColWidth = mKmlSymbolCol.Width;
      options.KmlDrawOrderColWidth = mKmlDrawOrderCol.Width;
      options.KmlImageCountColWidth = mKmlImageCountCol.Width;
      options.KmlImageResolutionColWidth = mKmlImageResolutionCol.Width;
      options.KmlLargestFileColWidth = mKmlLargestFileCol.Width;

      options.GeoCacheAwesomenessColWidth = mGeoCacheAwesomenessCol.Width;
      options.GeoCacheContainerColWidth = mGeoCacheContainerCol.Width;
      options.GeoCacheDifficultyColWidth = mGeoCacheDifficultyCol.Width;
      options.GeoCacheGCCodeColWidth = mGeoCacheCodeCol.Width;
      options.GeoCacheLocationColWidth = mGeoCacheLocationCol.Width;
      options.GeoCacheNameColWidth = mGeoCacheNameCol.Width;
      options.GeoCachePlacedByColWidth = mGeoCachePlacedByCol.Width;
      options.GeoCachePositionColWidth = mGeoCachePositionCol.Width;
      options.GeoCacheSymbolColWidth = mGeoCacheSymbolCol.Width;
      options.GeoCacheTerrainColWidth = mGeoCacheTerrainCol.Width;
      options.GeoCacheTypeColWidth = mGeoCacheTypeCol.Width;
      options.GeoCacheFoundStatusColWidth = mGeoCacheFoundStatusCol.Width;

      options.GeoTaggedPhotoDateModifiedColWidth = mGeotaggedPhotoDateModifiedCol.Width;
      options.GeoTaggedPhotoDateCreatedColWidth = mGeotaggedPhotoDateCreatedCol.Width;
      options.GeoTaggedPhotoDisplayModeColWidth = mGeotaggedPhotoDisplayModeCol.Width;
      options.GeoTaggedPhotoNameColWidth = mGeotaggedPhotoNameCol.Width;
      options.GeoTaggedPhotoPositionColWidth = mGeotaggedPhotoPositionCol.Width;
      options.GeoTaggedPhotoSymbolColWidth = mGeotaggedPhotoSymbolCol.Width;

      // For the filter shown in detail view these are the positions the user sees. For the other
      // filters they are the values last assigned by InitColumns or UpdateColumns.
      options.AllDataNameColIndex = mAllDataNameCol.DisplayIndex;
      options.AllDataSymbolColIndex = mAllDataSymbolCol.DisplayIndex;
      options.AllDataTypeColIndex = mAllDataTypeCol.DisplayIndex;

      options.WaypointCommentColIndex = mWaypointCommentCol.DisplayIndex;
      options.WaypointDateModifiedColIndex = mWaypointDateModifiedCol.DisplayIndex;
      options.WaypointDateCreatedColIndex = mWaypointDateCreatedCol.DisplayIndex;
      options.WaypointDepthColIndex = mWaypointDepthCol.DisplayIndex;
      options.WaypointDisplayModeColIndex = mWaypointDisplayModeCol.DisplayIndex;
      options.WaypointElevationColIndex = mWaypointElevationCol.DisplayIndex;
      options.WaypointNameColIndex = mWaypointNameCol.DisplayIndex;
      options.WaypointPositionColIndex = mWaypointPositionCol.DisplayIndex;
      options.WaypointProximityColIndex = mWaypointProximityCol.DisplayIndex;
      options.WaypointSymbolColIndex = mWaypointSymbolCol.DisplayIndex;
      options.WaypointTemperatureColIndex = mWaypointTemperatureCol.DisplayIndex;

      options.RouteProfileTypeColIndex = mRouteProfileTypeCol.DisplayIndex;
      options.RouteColorColIndex = mRouteColorCol.DisplayIndex;
      options.RouteCourseColIndex = mRouteCourseCol.DisplayIndex;
      options.RouteLengthColIndex = mRouteLengthCol.DisplayIndex;
      options.RouteNameColIndex = mRouteNameCol.DisplayIndex;
      options.RouteSymbolColIndex = mRouteSymbolCol.DisplayIndex;
      options.RouteTimeColIndex = mRouteTimeCol.DisplayIndex;
      options.RouteViaPointsColIndex = mRouteViaPointsCol.DisplayIndex;

      options.TrackAreaColIndex = mTrackAreaCol.DisplayIndex;
      options.TrackAvgSpeedColIndex = mTrackAvgSpeedCol.DisplayIndex;
      options.TrackColorColIndex = mTrackColorCol.DisplayIndex;
      options.TrackElapsedTimeColIndex = mTrackElapsedTimeCol.DisplayIndex;
      options.TrackLengthColIndex = mTrackLengthCol.DisplayIndex;
      options.TrackNameColIndex = mTrackNameCol.DisplayIndex;
      options.TrackPointsColIndex = mTrackPointsCol.DisplayIndex;
      options.TrackStartTimeColIndex = mTrackStartTimeCol.DisplayIndex;
      options.TrackSymbolColIndex = mTrackSymbolCol.DisplayIndex;

      options.BirdsEyeAreaColIndex = mBirdsEyeAreaCol.DisplayIndex;
      options.BirdsEyeDownloadDateColIndex = mBirdsEyeDownloadDateCol.DisplayIndex;
      options.BirdsEyeDownloadStatusColIndex = mBirdsEyeDownloadStatusCol.DisplayIndex;
      options.BirdsEyeNameColIndex = mBirdsEyeNameCol.DisplayIndex;
      options.BirdsEyeProviderColIndex = mBirdsEyeProviderCol.DisplayIndex;
      options.BirdsEyeSymbolColIndex = mBirdsEyeSymbolCol.DisplayIndex;
      options.BirdsEyeDrawOrderColIndex = mBirdsEyeDrawOrderCol.DisplayIndex;

      options.KmlNameColIndex = mKmlNameCol.DisplayIndex;
      options.KmlSymbolColIndex = mKmlSymbolCol.DisplayIndex;
      options.KmlDrawOrderColIndex = mKmlDrawOrderCol.DisplayIndex;
      options.KmlImageCountColIndex = mKmlImageCountCol.DisplayIndex;
      options.KmlImageResolutionColIndex = mKmlImageResolutionCol.DisplayIndex;
      options.KmlLargestFileColIndex = mKmlLargestFileCol.DisplayIndex;

      options.GeoCacheAwesomenessColIndex = mGeoCacheAwesomenessCol.DisplayIndex;
      options.GeoCacheContainerColIndex = mGeoCacheContainerCol.DisplayIndex;
      options.GeoCacheDifficultyColIndex = mGeoCacheDifficultyCol.DisplayIndex;
      options.GeoCacheGCCodeColIndex = mGeoCacheCodeCol.DisplayIndex;
      options.GeoCacheLocationColIndex = mGeoCacheLocationCol.DisplayIndex;
      options.GeoCacheNameColIndex = mGeoCacheNameCol.DisplayIndex;
      options.GeoCachePlacedByColIndex = mGeoCachePlacedByCol.DisplayIndex;
      options.GeoCachePositionColIndex = mGeoCachePositionCol.DisplayIndex;
      options.GeoCacheSymbolColIndex = mGeoCacheSymbolCol.DisplayIndex;
      options.GeoCacheTerrainColIndex = mGeoCacheTerrainCol.DisplayIndex;
      options.GeoCacheTypeColIndex = mGeoCacheTypeCol.DisplayIndex;
      options.GeoCacheFoundStatusColIndex = mGeoCacheFoundStatusCol.DisplayIndex;

      options.GeoTaggedPhotoDateModifiedColIndex = mGeotaggedPhotoDateModifiedCol.DisplayIndex;
      options.GeoTaggedPhotoDateCreatedColIndex = mGeotaggedPhotoDateCreatedCol.DisplayIndex;
      options.GeoTaggedPhotoDisplayModeColIndex = mGeotaggedPhotoDisplayModeCol.DisplayIndex;
      options.GeoTaggedPhotoNameColIndex = mGeotaggedPhotoNameCol.DisplayIndex;
      options.GeoTaggedPhotoPositionColIndex = mGeotaggedPhotoPositionCol.DisplayIndex;
      options.GeoTaggedPhotoSymbolColIndex = mGeotaggedPhotoSymbolCol.DisplayIndex;

      options.Save();
    }

    /// <summary>
    /// Rebuilds one filter's sorted list from the current DisplayIndex of each of its headers. The
    /// list is cleared first, so repeated calls do not fail on old keys. For example, headers with
    /// indexes 2, 0 and 1 leave Values ordered as the headers at index 0, 1 and 2. Two headers with
    /// the same index make Add throw ArgumentException part way through, leaving the list partly
    /// filled.
    /// </summary>
    private void CreateColumnsCache(FolderDataListCache_t.FilterType_t aFilter)
    {
      ColumnHeader col;
    
      ColumnHeader[] columns = null;

      SortedList<int, ColumnHeader> sortCols = null;

      col = null;

      //Get the sorted proper columns to update
      sortCols = GetSortedColumns(aFilter);

      //Clear the old columns
      sortCols.Clear();

      //Get the proper columns
      var allCache = GetColumns(aFilter);
      columns = allCache;

      // GetColumns and GetSortedColumns map a filter to the same kind, so every header added here
      // belongs to the list being filled.
      foreach (ColumnHeader c in columns)
      {
        col = c;
        
        //Add the columns, ordered by same indexes as their display indexes
        sortCols.Add(col.DisplayIndex, col);
      }
    }

    /// <summary>
    /// The columns shown for a filter. Any point (eAnyPoi) shows the waypoint columns, the kind
    /// of point the others extend.
    /// </summary>
    private ColumnHeader[] GetColumns(FolderDataListCache_t.FilterType_t aFilter)
    {
      switch (aFilter)
      {
        case FolderDataListCache_t.FilterType_t.eWaypoint:
        case FolderDataListCache_t.FilterType_t.eAnyPoi:
          return mWaypointColumns;
        case FolderDataListCache_t.FilterType_t.eRoute:
          return mRouteColumns;
        case FolderDataListCache_t.FilterType_t.eTrack:
          return mTrackColumns;
        case FolderDataListCache_t.FilterType_t.eGeoCache:
          return mGeoCacheColumns;
        case FolderDataListCache_t.FilterType_t.eGeotaggedPhoto:
          return mGeotaggedPhotoColumns;
        // eKovl selects the Kml set and eJovl the BirdsEye set. GetSortedColumns uses the same
        // mapping, so the headers and their sorted list stay paired.
        case FolderDataListCache_t.FilterType_t.eKovl:
          return mKmlColumns;
        case FolderDataListCache_t.FilterType_t.eJovl:
          return mBirdsEyeColumns;
        // Any filter not listed, eAll included, gets the all-data columns.
        default:
          return mAllDataColumns;
      }
    }

    /// <summary>
    /// The columns of a filter in display order, keyed by display index (see GetColumns).
    /// </summary>
    private SortedList<int, ColumnHeader> GetSortedColumns(FolderDataListCache_t.FilterType_t aFilter)
    {
      // The cases mirror GetColumns exactly. If the two switches disagreed, CreateColumnsCache
      // would key one kind's headers into another kind's list.
      switch (aFilter)
      {
        case FolderDataListCache_t.FilterType_t.eWaypoint:
        case FolderDataListCache_t.FilterType_t.eAnyPoi:
          return mSortedWaypointColumns;
        case FolderDataListCache_t.FilterType_t.eRoute:
          return mSortedRouteColumns;
        case FolderDataListCache_t.FilterType_t.eTrack:
          return mSortedTrackColumns;
        case FolderDataListCache_t.FilterType_t.eGeoCache:
          return mSortedGeoCacheColumns;
        case FolderDataListCache_t.FilterType_t.eGeotaggedPhoto:
          return mSortedGeotaggedPhotoColumns;
        case FolderDataListCache_t.FilterType_t.eKovl:
          return mSortedKmlColumns;
        case FolderDataListCache_t.FilterType_t.eJovl:
          return mSortedBirdsEyeColumns;
        default:
          return mSortedAllDataColumns;
      }
    }

    /// <summary>
    /// Returns the options to their defaults and empties all eight sorted lists before InitColumns
    /// refills them. This also clears any list that a failed InitColumns left partly filled. An
    /// exception raised while applying the defaults is not caught here and reaches the caller.
    /// </summary>
    private void ResetColumnSettings(FolderDataListHeaderOptions_t aOptions)
    {
      aOptions.Reset();
      
      mSortedAllDataColumns.Clear();
      mSortedBirdsEyeColumns.Clear();
      mSortedGeoCacheColumns.Clear();
      mSortedGeotaggedPhotoColumns.Clear();
      mSortedKmlColumns.Clear();
      mSortedRouteColumns.Clear();
      mSortedTrackColumns.Clear();
      mSortedWaypointColumns.Clear();
      
      InitColumns(aOptions);
    }
    
    /// <summary>
    /// Rebuilds mParent.Columns for the current view and mPrevFilter. Detail view adds the kind's
    /// own header objects, so widths the user drags stay on those objects and later reach
    /// SaveColumns. Simple view adds three new headers each time, so changes made to them are not
    /// saved.
    /// </summary>
    private void UpdateColumns()
    {
      ColumnHeader col, colName, colType;
    
      SortedList<int, ColumnHeader> sortCols = null;

      colType = null;
      colName = null;
      col = null;
      
      if (mCurrentViewType == ViewType_t.eDetail)
      {
        //Add the columns representing the data type(all, waypoint, route, etc) in proper display order
        mParent.Columns.Clear();
        // AddRange places the headers in array order; the loop below then sets the order the user
        // sees.
        mParent.Columns.AddRange(GetColumns(mPrevFilter));

        //Get the sorted proper columns to update
        sortCols = GetSortedColumns(mPrevFilter);
        // Assigns positions 0 to n-1 in key order, which closes gaps: cached keys 0, 2 and 5
        // become display indexes 0, 1 and 2. The keys stay as they were until CreateColumnsCache
        // runs again for this filter.
        for (int i = 0; i < sortCols.Count; i++)
        {
          sortCols.Values[i].DisplayIndex = i;
        }
      }
      else
      {
        mParent.Columns.Clear();

        colType = new ColumnHeader();
        colName = new ColumnHeader();
        col = new ColumnHeader();

        // Text and Tag come from the all-data symbol, name and type columns, so simple view
        // carries the same headings and tags as the detail all-data set.
        colType.Text = mAllDataSymbolCol.Text;
        colName.Text = mAllDataNameCol.Text;
        col.Text = mAllDataTypeCol.Text;
        
        colType.Tag = mAllDataSymbolCol.Tag;
        colName.Tag = mAllDataNameCol.Tag;
        col.Tag = mAllDataTypeCol.Tag;
        
        // Fixed widths: 28 pixels for the symbol column, and -2, which WinForms reads as autosize
        // to fit the header, for the name. A width of 0 keeps the type column in the ListView but
        // not visible.
        colType.Width = 28;
        colName.Width = -2;
        col.Width = 0;

        mParent.Columns.Add(colType);
        mParent.Columns.Add(colName);
        mParent.Columns.Add(col);
      }
    }    
    
    /// <summary>
    /// Works only on explicit disposal. It saves the columns, then drops the per-kind arrays,
    /// empties the sorted lists and releases the ListView, after which the view methods can no
    /// longer be used. SaveColumns reads the individual column fields, which are left set, so a
    /// second call would save again.
    /// </summary>
    protected virtual void Dispose(bool aDisposing)  //dispose-only, i.e. non-finalizable logic
    {
      if (aDisposing)
      {
        SaveColumns();

        mAllDataColumns = null;
        mBirdsEyeColumns = null;
        mGeoCacheColumns = null;
        mGeotaggedPhotoColumns = null;
        mKmlColumns = null;
        mRouteColumns = null;
        mTrackColumns = null;
        mWaypointColumns = null;

        mSortedAllDataColumns.Clear();
        mSortedBirdsEyeColumns.Clear();
        mSortedGeoCacheColumns.Clear();
        mSortedGeotaggedPhotoColumns.Clear();
        mSortedKmlColumns.Clear();
        mSortedRouteColumns.Clear();
        mSortedTrackColumns.Clear();
        mSortedWaypointColumns.Clear();
      
        mParent = null;
      }
    }
    
    /// <summary>
    /// Saves and releases through Dispose(true), then tells the garbage collector no finalizer work
    /// remains for this object.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
