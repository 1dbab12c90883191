// Stands in for the services behind the native user data editor (see Module1.UserDataEditor.cs):
// BirdsEye imagery, downloads and refunds are not here (a BirdsEye imagery request opens the
// download dialog on an empty area, the one for the selection on the box around the selected
// items' positions). The globe viewer (Google Earth) is an outside program: its commands write
// the selected items, the selected list's or folder's items or the map's centre as placemarks of
// a KML file (the open format, with XmlWriter) in the temp folder and hand it to the system's
// opener (nothing more when no program opens it).

using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using NetTopologySuite.IO;

unsafe internal partial class Module1
{
    internal static void UserDataEditor_CreateBirdsEyeImagery()
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, string.Empty);
    }

    internal static void UserDataEditor_CreateBirdsEyeImagery(bc.Device_t aDevice)
    {
    }

    internal static void UserDataEditor_CreateBirdsEyeImageryFromSelection(string aName)
    {
        List<bc.PositionTag_t> lPositions = new List<bc.PositionTag_t>();
        SelectedStoredData().ForEach(lTag => AddStoredItemPositions(lTag, lPositions));
        geo.Box_t lBox;
        InitBox(&lBox);
        if (lPositions.Count > 0)
        {
            // The box around the positions: its north-west corner, then its south-east corner.
            int* lCorners = (int*)BoxBegin(&lBox);
            *(byte*)&lBox = 0;
            lCorners[0] = lPositions.Max(lPosition => lPosition.Latitude);
            lCorners[1] = lPositions.Min(lPosition => lPosition.Longitude);
            lCorners[2] = lPositions.Min(lPosition => lPosition.Latitude);
            lCorners[3] = lPositions.Max(lPosition => lPosition.Longitude);
        }
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, aName);
    }

    internal static void UserDataEditor_CreateBirdsEyeImageryFromSelectedDisplayGroup()
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, UserDataEditorSelectedGroup().Name);
    }

    internal static void UserDataEditor_DownloadOverlayAgain()
    {
    }

    internal static void UserDataEditor_ResumeSelectedDownloads()
    {
    }

    internal static void UserDataEditor_CancelDownloads()
    {
    }

    internal static void UserDataEditor_DownloadIncompleteItems()
    {
    }

    internal static void UserDataEditor_RequestRefund()
    {
    }

    /// <summary>The KML file that the Google Earth commands write and open.</summary>
    internal static readonly string GoogleEarthKmlPath = Path.Combine(Path.GetTempPath(), "HomePort.kml");

    /// <summary>
    /// Writes the items as the KML file (a placemark with a point for each waypoint, with a line
    /// string for each route and track) and hands it to the system's opener.
    /// </summary>
    static void ViewInGoogleEarth(List<bc.NamedIntf_t> aItems, List<GpxWaypoint> aWaypoints)
    {
        List<GpxRoute> lRoutes = new List<GpxRoute>();
        List<GpxTrack> lTracks = new List<GpxTrack>();
        ToGpxItems(aItems, aWaypoints, lRoutes, lTracks);
        using (XmlWriter lWriter = XmlWriter.Create(GoogleEarthKmlPath, new XmlWriterSettings { Indent = true }))
        {
            lWriter.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");
            lWriter.WriteStartElement("Document");
            foreach (GpxWaypoint lWaypoint in aWaypoints)
            {
                WriteKmlPlacemark(lWriter, lWaypoint.Name, "Point", new[] { lWaypoint });
            }
            foreach (GpxRoute lRoute in lRoutes)
            {
                WriteKmlPlacemark(lWriter, lRoute.Name, "LineString", lRoute.Waypoints);
            }
            foreach (GpxTrack lTrack in lTracks)
            {
                WriteKmlPlacemark(lWriter, lTrack.Name, "LineString", lTrack.Segments.SelectMany(lSegment => lSegment.Waypoints));
            }
            lWriter.WriteEndDocument();
        }
        OpenUrl(GoogleEarthKmlPath);
    }

    static void WriteKmlPlacemark(XmlWriter aWriter, string aName, string aGeometry, IEnumerable<GpxWaypoint> aPoints)
    {
        aWriter.WriteStartElement("Placemark");
        aWriter.WriteElementString("name", aName ?? string.Empty);
        aWriter.WriteStartElement(aGeometry);
        aWriter.WriteElementString("coordinates", string.Join(" ", aPoints.Select(lPoint =>
            string.Format(CultureInfo.InvariantCulture, "{0},{1}", lPoint.Longitude.Value, lPoint.Latitude.Value))));
        aWriter.WriteEndElement();
        aWriter.WriteEndElement();
    }

    internal static void UserDataEditor_ViewSelectedDataInGoogleEarth()
    {
        ViewInGoogleEarth(SelectedStoredData(), new List<GpxWaypoint>());
    }

    internal static void UserDataEditor_ViewScreenCenterInGoogleEarth()
    {
        geo.Position_t lCenter = GetMainMapCenter();
        ViewInGoogleEarth(new List<bc.NamedIntf_t>(), new List<GpxWaypoint> { new GpxWaypoint(
            new GpxLongitude(*((int*)&lCenter + 1) / SemicirclesPerDegree), new GpxLatitude(*(int*)&lCenter / SemicirclesPerDegree), null) });
    }

    internal static void UserDataEditor_ViewSelectedFolderInGoogleEarth()
    {
        ViewInGoogleEarth(GroupItems(UserDataEditorSelectedGroup()), new List<GpxWaypoint>());
    }
}
