/*
 * Builds every column header the data list can show, grouped by kind of user data. Each header
 * comes from NewColumn, which looks up its caption in the resource manager and stores its column
 * type in Tag. The constructor first creates each header field, then gathers the headers into one
 * array per kind that sets that kind's default column order. It ends by creating one sorted list
 * per kind, which it leaves empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// The column headers of each kind of data: each column's Tag holds its ColumnType_t (the sort
  /// and the drawing read it); Initialize gives them the user's widths and order.
  /// </summary>
  internal partial class FolderDataListHeader_t
  {
    /// <summary>
    /// Every header field is assigned before the arrays below are built, because an array made
    /// earlier would hold null in place of any header not yet created.
    /// </summary>
    public FolderDataListHeader_t()
    {
      // Symbol columns pass an empty caption, which NewColumn keeps as is without a resource
      // lookup.
      mAllDataSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mAllDataNameCol = NewColumn("Name", ColumnType_t.eName);
      mAllDataTypeCol = NewColumn("Type", ColumnType_t.eDataType);
      // A second eDataType column with no caption. It belongs to none of the arrays built below,
      // unlike the all-data Type column.
      mHiddenDataTypeCol = NewColumn("", ColumnType_t.eDataType);

      // These waypoint column types are the ones GetColumnValue handles for a WaypointTag_t before
      // it checks for geocache data.
      mWaypointSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mWaypointNameCol = NewColumn("Name", ColumnType_t.eName);
      mWaypointCommentCol = NewColumn("Comment", ColumnType_t.eComment);
      mWaypointPositionCol = NewColumn("Position", ColumnType_t.ePosition);
      mWaypointElevationCol = NewColumn("Elevation", ColumnType_t.eElevation);
      mWaypointDepthCol = NewColumn("Depth", ColumnType_t.eDepth);
      mWaypointProximityCol = NewColumn("Proximity", ColumnType_t.eProximity);
      mWaypointTemperatureCol = NewColumn("Temperature", ColumnType_t.eTemperature);
      mWaypointDisplayModeCol = NewColumn("Display Mode", ColumnType_t.eDisplayMode);
      mWaypointDateModifiedCol = NewColumn("Date Modified", ColumnType_t.eDateModified);
      mWaypointDateCreatedCol = NewColumn("Date Created", ColumnType_t.eDateCreated);

      // For a RouteTag_t, GetColumnValue returns values only for eLength and eViaPoints. Time,
      // course, color and activity profile come back null with empty text.
      mRouteSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mRouteNameCol = NewColumn("Name", ColumnType_t.eName);
      mRouteLengthCol = NewColumn("Length", ColumnType_t.eLength);
      mRouteTimeCol = NewColumn("Time", ColumnType_t.eTime);
      mRouteCourseCol = NewColumn("Course", ColumnType_t.eCourse);
      mRouteViaPointsCol = NewColumn("Via Points", ColumnType_t.eViaPoints);
      mRouteColorCol = NewColumn("Color", ColumnType_t.eColor);
      mRouteProfileTypeCol = NewColumn("Activity Profile", ColumnType_t.eActivityProfileType);

      // Every track column type except symbol, name and color has a case in GetColumnValue's
      // TrackTag_t branch. Points, length, elapsed time, average speed and area all come from one
      // ComputeTrackStats call.
      mTrackSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mTrackNameCol = NewColumn("Name", ColumnType_t.eName);
      mTrackPointsCol = NewColumn("Points", ColumnType_t.ePoints);
      mTrackStartTimeCol = NewColumn("Start Time", ColumnType_t.eStartTime);
      mTrackElapsedTimeCol = NewColumn("Elapsed Time", ColumnType_t.eElapsedTime);
      mTrackLengthCol = NewColumn("Length", ColumnType_t.eLength);
      mTrackAreaCol = NewColumn("Area", ColumnType_t.eArea);
      mTrackAvgSpeedCol = NewColumn("Avg Speed", ColumnType_t.eAvgSpeed);
      mTrackColorCol = NewColumn("Color", ColumnType_t.eColor);

      mBirdsEyeSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mBirdsEyeNameCol = NewColumn("Name", ColumnType_t.eName);
      mBirdsEyeDownloadStatusCol = NewColumn("Download Status", ColumnType_t.eDownloadStatus);
      // eArea is shared with the track area column. GetColumnValue tells them apart by the tag's
      // type and reads this one from the overlay's AreaString.
      mBirdsEyeAreaCol = NewColumn("Area", ColumnType_t.eArea);
      mBirdsEyeProviderCol = NewColumn("Provider", ColumnType_t.eProvider);
      mBirdsEyeDownloadDateCol = NewColumn("Download Date", ColumnType_t.eDownloadDate);
      mBirdsEyeDrawOrderCol = NewColumn("Draw Order", ColumnType_t.eDrawOrder);

      // Of the KML columns, only eDrawOrder and eImageCount have a case in GetColumnValue. Image
      // resolution and largest file yield null.
      mKmlSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mKmlNameCol = NewColumn("Name", ColumnType_t.eName);
      mKmlDrawOrderCol = NewColumn("Draw Order", ColumnType_t.eDrawOrder);
      mKmlImageCountCol = NewColumn("Image Count", ColumnType_t.eImageCount);
      mKmlImageResolutionCol = NewColumn("Image Resolution", ColumnType_t.eImageResolution);
      mKmlLargestFileCol = NewColumn("Largest File", ColumnType_t.eLargestFile);

      // Position is read from the waypoint itself. The other geocache values are read only when
      // the waypoint has geocache data, and are null otherwise.
      mGeoCacheSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mGeoCacheNameCol = NewColumn("Name", ColumnType_t.eName);
      mGeoCacheTypeCol = NewColumn("Type", ColumnType_t.eType);
      mGeoCacheAwesomenessCol = NewColumn("Awesomeness", ColumnType_t.eAwesomeness);
      mGeoCacheDifficultyCol = NewColumn("Difficulty", ColumnType_t.eDifficulty);
      mGeoCacheTerrainCol = NewColumn("Terrain", ColumnType_t.eTerrain);
      mGeoCacheContainerCol = NewColumn("Container", ColumnType_t.eContainer);
      mGeoCachePositionCol = NewColumn("Position", ColumnType_t.ePosition);
      mGeoCachePlacedByCol = NewColumn("Placed By", ColumnType_t.ePlacedBy);
      mGeoCacheLocationCol = NewColumn("Location", ColumnType_t.eLocation);
      mGeoCacheCodeCol = NewColumn("Code", ColumnType_t.eCode);
      // The caption "Found" differs from the enum member's name, so the header's text cannot be
      // used to find its type; Tag holds it.
      mGeoCacheFoundStatusCol = NewColumn("Found", ColumnType_t.eFoundStatus);

      // Geotagged photos reuse waypoint column types, so their values come from GetColumnValue's
      // waypoint cases.
      mGeotaggedPhotoSymbolCol = NewColumn("", ColumnType_t.eSymbol);
      mGeotaggedPhotoNameCol = NewColumn("Name", ColumnType_t.eName);
      mGeotaggedPhotoPositionCol = NewColumn("Position", ColumnType_t.ePosition);
      mGeotaggedPhotoDisplayModeCol = NewColumn("Display Mode", ColumnType_t.eDisplayMode);
      mGeotaggedPhotoDateModifiedCol = NewColumn("Date Modified", ColumnType_t.eDateModified);
      mGeotaggedPhotoDateCreatedCol = NewColumn("Date Created", ColumnType_t.eDateCreated);

      // Each array lists its kind's columns in their default order. Every array starts with that
      // kind's symbol column and then its name column.
      mAllDataColumns = new ColumnHeader[] { mAllDataSymbolCol, mAllDataNameCol, mAllDataTypeCol };
      mWaypointColumns = new ColumnHeader[] { mWaypointSymbolCol, mWaypointNameCol, mWaypointCommentCol, mWaypointPositionCol,
        mWaypointElevationCol, mWaypointDepthCol, mWaypointProximityCol, mWaypointTemperatureCol, mWaypointDisplayModeCol,
        mWaypointDateModifiedCol, mWaypointDateCreatedCol };
      mRouteColumns = new ColumnHeader[] { mRouteSymbolCol, mRouteNameCol, mRouteLengthCol, mRouteTimeCol, mRouteCourseCol,
        mRouteViaPointsCol, mRouteColorCol, mRouteProfileTypeCol };
      mTrackColumns = new ColumnHeader[] { mTrackSymbolCol, mTrackNameCol, mTrackPointsCol, mTrackStartTimeCol,
        mTrackElapsedTimeCol, mTrackLengthCol, mTrackAreaCol, mTrackAvgSpeedCol, mTrackColorCol };
      mBirdsEyeColumns = new ColumnHeader[] { mBirdsEyeSymbolCol, mBirdsEyeNameCol, mBirdsEyeDownloadStatusCol, mBirdsEyeAreaCol,
        mBirdsEyeProviderCol, mBirdsEyeDownloadDateCol, mBirdsEyeDrawOrderCol };
      mKmlColumns = new ColumnHeader[] { mKmlSymbolCol, mKmlNameCol, mKmlDrawOrderCol, mKmlImageCountCol,
        mKmlImageResolutionCol, mKmlLargestFileCol };
      mGeoCacheColumns = new ColumnHeader[] { mGeoCacheSymbolCol, mGeoCacheNameCol, mGeoCacheTypeCol, mGeoCacheAwesomenessCol,
        mGeoCacheDifficultyCol, mGeoCacheTerrainCol, mGeoCacheContainerCol, mGeoCachePositionCol, mGeoCachePlacedByCol,
        mGeoCacheLocationCol, mGeoCacheCodeCol, mGeoCacheFoundStatusCol };
      mGeotaggedPhotoColumns = new ColumnHeader[] { mGeotaggedPhotoSymbolCol, mGeotaggedPhotoNameCol, mGeotaggedPhotoPositionCol,
        mGeotaggedPhotoDisplayModeCol, mGeotaggedPhotoDateModifiedCol, mGeotaggedPhotoDateCreatedCol };

      // One sorted list per kind, keyed by int. A SortedList keeps its keys in ascending order and
      // throws on a duplicate key.
      mSortedAllDataColumns = new SortedList<int, ColumnHeader>();
      mSortedWaypointColumns = new SortedList<int, ColumnHeader>();
      mSortedRouteColumns = new SortedList<int, ColumnHeader>();
      mSortedTrackColumns = new SortedList<int, ColumnHeader>();
      mSortedBirdsEyeColumns = new SortedList<int, ColumnHeader>();
      mSortedKmlColumns = new SortedList<int, ColumnHeader>();
      mSortedGeoCacheColumns = new SortedList<int, ColumnHeader>();
      mSortedGeotaggedPhotoColumns = new SortedList<int, ColumnHeader>();
    }

    /// <summary>
    /// Returns a header whose Tag identifies its column for whatever reads it.
    /// </summary>
    private static ColumnHeader NewColumn(string aText, ColumnType_t aType)
    {
      ColumnHeader lColumn = new ColumnHeader();
      // A non-empty caption is used as a resource key, and the looked-up string replaces it.
      lColumn.Text = aText.Length == 0 ? aText : Module1.GetResManager2().GetString(aText);
      // The enum value is boxed here, so readers must unbox Tag back to ColumnType_t.
      lColumn.Tag = aType;
      return lColumn;
    }
  }
}
