using System;
using System.Globalization;
using System.Windows.Forms;
using Native;
using ColumnType_t = bc.FolderDataListHeader_t.ColumnType_t;
using Stat_t = bc.TrackStatsPanel_t.Stat_t;

namespace bc
{
    /// <summary>
    /// The values of the rows' columns, which the list shows and the sort compares.
    /// </summary>
    internal partial class FolderDataListCache_t
    {
        /// <summary>
        /// An item's value in a column, with its text as the item's properties page shows it: the
        /// tag's property through the converter's Format handler that the page binds it with, or
        /// the statistics the page computes. Null (and no text) when the program holds no value for
        /// the item there: a route's time and course before it is calculated, a color or activity
        /// profile, whose names are the engine's. The symbol's value is its name.
        /// </summary>
        public static unsafe object GetColumnValue(object aTag, ColumnType_t aColumn, out string aText)
        {
            DataBindingConverter_t lConverter = Singleton_t<DataBindingConverter_t>.Instance;
            aText = string.Empty;
            if (aTag is WaypointTag_t lWaypoint)
            {
                DateTime lDate;
                switch (aColumn)
                {
                    case ColumnType_t.eSymbol:
                        ImageList lImages = Module1.GetImages(Module1.GetWaypointImages(Module1.GetImageBroadcaster()));
                        return (int)lWaypoint.Symbol < lImages.Images.Count ? Bound(lImages.Images.Keys[(int)lWaypoint.Symbol], null, out aText) : null;
                    case ColumnType_t.eComment:
                        return Bound(lWaypoint.Description, null, out aText);
                    case ColumnType_t.ePosition:
                        return Bound(lWaypoint.Position, lConverter.HandlePositionFormat, out aText);
                    case ColumnType_t.eElevation:
                        return Bound(lWaypoint.Altitude, lConverter.HandleElevationFormat, out aText);
                    case ColumnType_t.eDepth:
                        return Bound(lWaypoint.Depth, lConverter.HandleDepthFormat, out aText);
                    case ColumnType_t.eProximity:
                        return Bound(lWaypoint.Proximity, lConverter.HandleDistanceFormat, out aText);
                    case ColumnType_t.eTemperature:
                        return Bound(lWaypoint.Temperature, lConverter.HandleTemperatureFormat, out aText);
                    case ColumnType_t.eDisplayMode:
                        return Bound(lWaypoint.DisplayMode, null, out aText);
                    // The dates are kept as the text the page shows; they sort as dates.
                    case ColumnType_t.eDateModified:
                        aText = lWaypoint.DateModified;
                        return DateTime.TryParse(aText, out lDate) ? (object)lDate : null;
                    case ColumnType_t.eDateCreated:
                        aText = lWaypoint.DateCreated;
                        return DateTime.TryParse(aText, out lDate) ? (object)lDate : null;
                }
                GeoCacheTag_t lGeoCache = lWaypoint.HasGeocacheData ? lWaypoint.GeoCache : null;
                if (lGeoCache != null)
                {
                    switch (aColumn)
                    {
                        case ColumnType_t.eType:
                            return Bound(lGeoCache.Type, null, out aText);
                        case ColumnType_t.eAwesomeness:
                            aText = lGeoCache.Awesomeness.ToString("0.#");
                            return lGeoCache.Awesomeness;
                        case ColumnType_t.eDifficulty:
                            aText = lGeoCache.Difficulty.ToString("0.#");
                            return lGeoCache.Difficulty;
                        case ColumnType_t.eTerrain:
                            aText = lGeoCache.Terrain.ToString("0.#");
                            return lGeoCache.Terrain;
                        case ColumnType_t.eContainer:
                            return Bound(lGeoCache.Container, null, out aText);
                        case ColumnType_t.ePlacedBy:
                            return Bound(lGeoCache.PlacedBy, null, out aText);
                        case ColumnType_t.eLocation:
                            return Bound(lGeoCache.Location, null, out aText);
                        case ColumnType_t.eCode:
                            return Bound(lGeoCache.Id, null, out aText);
                        case ColumnType_t.eFoundStatus:
                            return Bound(lGeoCache.FoundStatus, null, out aText);
                    }
                }
            }
            else if (aTag is TrackTag_t lTrack)
            {
                gdb.TrackSegment_t.Stats_t lStats;
                double lArea = 0.0;
                switch (aColumn)
                {
                    // The start time as the track's points list shows its first point's time.
                    case ColumnType_t.eStartTime:
                        gdb.Trackpoint_t* lFirst = Module1.GetTrackPoint(Module1.FindTrack(lTrack.Id), 0);
                        aText = Module1.GetTrackPointTime(lFirst);
                        return Module1.GetTrackPointUtcTime(lFirst);
                    // The others as the track's statistics show them.
                    case ColumnType_t.ePoints:
                    case ColumnType_t.eLength:
                    case ColumnType_t.eElapsedTime:
                    case ColumnType_t.eAvgSpeed:
                    case ColumnType_t.eArea:
                        if (!Module1.ComputeTrackStats(lTrack.Id, &lStats, &lArea))
                        {
                            return null;
                        }
                        if (aColumn == ColumnType_t.eArea)
                        {
                            return lArea > 0.0 ? Bound(lArea, lConverter.HandleAreaFormat, out aText) : null;
                        }
                        Stat_t lStat = aColumn == ColumnType_t.ePoints ? Stat_t.ePoints : aColumn == ColumnType_t.eLength ? Stat_t.eLength
                            : aColumn == ColumnType_t.eElapsedTime ? Stat_t.eElapsedTime : Stat_t.eAvgSpeed;
                        aText = Module1.GetTrackStatText(&lStats, lStat);
                        return Module1.GetTrackStatValue(&lStats, lStat);
                }
            }
            else if (aTag is RouteTag_t lRoute && (aColumn == ColumnType_t.eLength || aColumn == ColumnType_t.eViaPoints))
            {
                // As the route's statistics: the via points that are not shaping points, and the
                // legs' distances as far as the route is calculated.
                int lViaPoints = 0;
                double lLength = 0.0;
                foreach (RouteWaypointTag_t lPoint in lRoute.ViaPoints)
                {
                    lViaPoints += lPoint.IsShapingPoint ? 0 : 1;
                    lLength += lPoint.DistanceToNextWaypoint;
                }
                return aColumn == ColumnType_t.eLength ? Bound(lLength, lConverter.HandleDistanceFormat, out aText) : Bound(lViaPoints, null, out aText);
            }
            else if (aTag is KmlOverlayTag_t lKml)
            {
                switch (aColumn)
                {
                    case ColumnType_t.eDrawOrder:
                        return Bound(lKml.DrawOrder, null, out aText);
                    case ColumnType_t.eImageCount:
                        return Bound(lKml.GroundOverlayCount, null, out aText);
                }
            }
            else if (aTag is JnxOverlayTag_t lJnx)
            {
                switch (aColumn)
                {
                    case ColumnType_t.eDownloadStatus:
                        return Bound(lJnx.DownloadStatusString, null, out aText);
                    case ColumnType_t.eArea:
                        return Bound(lJnx.AreaString(), null, out aText);
                    case ColumnType_t.eProvider:
                        return Bound(lJnx.ProviderName, null, out aText);
                    case ColumnType_t.eDownloadDate:
                        return Bound(lJnx.DownloadDateString, null, out aText);
                    case ColumnType_t.eDrawOrder:
                        return Bound(lJnx.DrawOrder, null, out aText);
                }
            }
            return null;
        }

        /// <summary>
        /// A value, with its text as a binding with that Format handler shows it (null: the
        /// value's own text).
        /// </summary>
        private static object Bound(object aValue, ConvertEventHandler aFormat, out string aText)
        {
            ConvertEventArgs lArgs = new ConvertEventArgs(aValue, typeof(string));
            if (aFormat != null && aValue != null)
            {
                aFormat(null, lArgs);
            }
            aText = Convert.ToString(lArgs.Value, CultureInfo.CurrentCulture);
            return aValue;
        }
    }
}
