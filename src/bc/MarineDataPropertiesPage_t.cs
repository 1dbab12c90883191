/*
 * Shows the property editor that matches whatever was last selected: one waypoint, track, route or
 * overlay, or a list of them for bulk editing. Each public Display overload picks an editor and
 * hands it to a private Show method together with the field that caches that editor. The Show
 * method creates the editor on first use and writes it back through the ref argument, so each
 * editor type is built at most once per page and reused. The page hosts at most one editor at a
 * time: showing a different one first calls ClearControl, which hides and removes the current
 * child.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;

namespace bc;

internal partial class MarineDataPropertiesPage_t : ClearableTabPage_t
{
    /// <summary>
    /// Each field caches one editor, starts null and is filled on first use by the matching Show
    /// method; an editor that is not currently hosted stays in its field rather than being
    /// discarded.
    /// </summary>
    private GeoCachePropertiesTab_t mGeoCacheProperties;

    private GeotaggedPhotoPropertiesTab_t mGeotaggedPhotoProperties;

    private WaypointPropertiesTab_t mWaypointProperties;

    private MarineRoutePropertiesTab_t mRouteProperties;

    private TrackPropertiesTab_t mTrackProperties;

    /// <summary>
    /// Sonar tracks use the same TrackTag_t as plain tracks, so this editor is chosen only by the
    /// track-kind test in Display(TrackTag_t).
    /// </summary>
    private SonarPropertiesTab_t mSonarProperties;

    private OverlayPropertiesTab_t mOverlayProperties;

    private BirdsEyePropertiesTab_t mBirdsEyeProperties;

    private BulkEditWaypointPropertiesTab_t mBulkWaypointProperties;

    private BulkEditTrackPropertiesTab_t mBulkTrackProperties;

    private BulkEditMarineRoutePropertiesTab_t mBulkMarineRouteProperties;

    /// <summary>
    /// Unlike the other editors, the draw-order editor takes two lists at once, one of JNX overlays
    /// and one of KML overlays.
    /// </summary>
    private BulkEditOverlayDrawOrderTab_t mBulkOverlayDrawOrderTab;

    /// <summary>
    /// Same pattern as every Show method below: flag stays true unless the cached editor is already
    /// the hosted child.
    /// </summary>
    private void ShowBulkOverlayDrawOrderTab(List<JnxOverlayTag_t> aFirstTag, List<KmlOverlayTag_t> aSecondTag, ref BulkEditOverlayDrawOrderTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            // The ref parameter stores the new editor back into the caller's field, so later calls
            // find it instead of creating another.
            aPropertiesTab = new BulkEditOverlayDrawOrderTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            // The editor is already on screen, so it is refreshed in place and not removed and
            // added again.
            flag = false;
        }
        if (flag)
        {
            // Runs when the editor was just created or is cached but not hosted; it hides and
            // removes whichever editor is currently shown.
            ClearControl();
        }
        else
        {
            // When reusing the hosted editor, the old content is hidden before new content is
            // loaded into the same instance.
            aPropertiesTab.HideProperties();
        }
        // The editor is filled before it becomes a child of the page.
        aPropertiesTab.ShowProperties(aFirstTag, aSecondTag);
        if (flag)
        {
            // Added only in the flag case; in the reuse case it is already in Controls, and adding
            // it a second time is not needed.
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    /// <summary>
    /// Example: showing waypoint A and then waypoint B with the waypoint editor reuses the hosted
    /// instance: hide, then show B. Showing a track next clears the waypoint editor. Showing a
    /// waypoint again takes the cached, now unhosted editor, clears the track editor and adds the
    /// waypoint editor back.
    /// </summary>
    private void ShowGeoCacheTab(WaypointTag_t aTag, ref GeoCachePropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new GeoCachePropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowGeotaggedPhotoTab(WaypointTag_t aTag, ref GeotaggedPhotoPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new GeotaggedPhotoPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowWaypointTab(WaypointTag_t aTag, ref WaypointPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new WaypointPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    /// <summary>
    /// Takes a RoutePlan_t rather than a route tag. The bulk route method below takes RouteTag_t
    /// items instead.
    /// </summary>
    private void ShowRouteTab(RoutePlan_t aTag, ref MarineRoutePropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new MarineRoutePropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowTrackTab(TrackTag_t aTag, ref TrackPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new TrackPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowSonarTab(TrackTag_t aTag, ref SonarPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new SonarPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowOverlayTab(KmlOverlayTag_t aTag, ref OverlayPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new OverlayPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowBirdsEyeTab(JnxOverlayTag_t aTag, ref BirdsEyePropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new BirdsEyePropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    /// <summary>
    /// The bulk methods pass the whole list to one editor, and the list is handed on unchanged.
    /// </summary>
    private void ShowBulkWaypointTab(IList<WaypointTag_t> aTag, ref BulkEditWaypointPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new BulkEditWaypointPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowBulkTrackTab(IList<TrackTag_t> aTag, ref BulkEditTrackPropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new BulkEditTrackPropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    private void ShowBulkRouteTab(IList<RouteTag_t> aTag, ref BulkEditMarineRoutePropertiesTab_t aPropertiesTab)
    {
        bool flag = true;
        if (aPropertiesTab == null)
        {
            aPropertiesTab = new BulkEditMarineRoutePropertiesTab_t();
            aPropertiesTab.Dock = DockStyle.Fill;
        }
        else if (Controls.Contains((Control)(object)aPropertiesTab))
        {
            flag = false;
        }
        if (flag)
        {
            ClearControl();
        }
        else
        {
            aPropertiesTab.HideProperties();
        }
        aPropertiesTab.ShowProperties(aTag);
        if (flag)
        {
            Controls.Add((Control)(object)aPropertiesTab);
        }
    }

    public MarineDataPropertiesPage_t()
    {
    }

    /// <summary>
    /// Each Display overload routes one selection shape to its cached editor; which overload runs
    /// is fixed at compile time by the argument's static type.
    /// </summary>
    public void Display(List<JnxOverlayTag_t> aJnxTags, List<KmlOverlayTag_t> aKmlTags)
    {
        ShowBulkOverlayDrawOrderTab(aJnxTags, aKmlTags, ref mBulkOverlayDrawOrderTab);
    }

    public void Display(IList<RouteTag_t> aRoutes)
    {
        ShowBulkRouteTab(aRoutes, ref mBulkMarineRouteProperties);
    }

    public void Display(IList<TrackTag_t> aTracks)
    {
        ShowBulkTrackTab(aTracks, ref mBulkTrackProperties);
    }

    public void Display(IList<WaypointTag_t> aWpts)
    {
        ShowBulkWaypointTab(aWpts, ref mBulkWaypointProperties);
    }

    public void Display(JnxOverlayTag_t aJovl)
    {
        ShowBirdsEyeTab(aJovl, ref mBirdsEyeProperties);
    }

    public void Display(KmlOverlayTag_t aKovl)
    {
        ShowOverlayTab(aKovl, ref mOverlayProperties);
    }

    /// <summary>
    /// A track that is neither plain nor sonar matches no branch, so nothing is called and the
    /// current editor stays on screen unchanged.
    /// </summary>
    public unsafe void Display(TrackTag_t aTrk)
    {
        // The plain test is checked first, so a track id for which both tests are true shows the
        // plain track editor.
        if (Module1.IsPlainTrack(aTrk.Id))
        {
            ShowTrackTab(aTrk, ref mTrackProperties);
        }
        else if (Module1.IsSonarTrack(aTrk.Id))
        {
            ShowSonarTab(aTrk, ref mSonarProperties);
        }
    }

    public void Display(RoutePlan_t aRoutePlan)
    {
        ShowRouteTab(aRoutePlan, ref mRouteProperties);
    }

    /// <summary>
    /// Chooses among three editors for a single waypoint. Geocache data takes precedence, so a
    /// waypoint that is both a geocache and a geotagged photo gets the geocache editor. Any other
    /// waypoint gets the general editor.
    /// </summary>
    public void Display(WaypointTag_t aWpt)
    {
        if (aWpt.HasGeocacheData)
        {
            ShowGeoCacheTab(aWpt, ref mGeoCacheProperties);
        }
        else if (aWpt.IsGeotaggedPhoto)
        {
            ShowGeotaggedPhotoTab(aWpt, ref mGeotaggedPhotoProperties);
        }
        else
        {
            ShowWaypointTab(aWpt, ref mWaypointProperties);
        }
    }

    /// <summary>
    /// Hides and removes the hosted editor while keeping the cached instance in its field for
    /// reuse. If there are no children, nothing happens.
    /// </summary>
    public override void ClearControl()
    {
        PropertiesControlIntf_t propertiesControlIntf_t = null;
        if (base.Controls.Count != 0)
        {
            // Only the first child is checked, since the Show methods keep a single hosted editor.
            // A child that does not implement PropertiesControlIntf_t gives null and is removed
            // without a hide call.
            propertiesControlIntf_t = base.Controls[0] as PropertiesControlIntf_t;
            propertiesControlIntf_t?.HideProperties();
            // Controls.Clear removes children without disposing them, so removed editors stay
            // alive and can be reused through their cache fields.
            base.Controls.Clear();
        }
    }

    /// <summary>
    /// On an explicit dispose, the editor cleanup runs first. The base dispose sits in finally so
    /// that it still runs if that cleanup throws. On the finalizer path, only the base call is
    /// made.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                // Base disposal reaches only the controls still in Controls, which is at most the
                // one hosted editor. Cached editors removed by ClearControl are no longer children
                // of the page.
                DisposeUnhostedPropertyEditors();
            }
            finally
            {
                base.Dispose(disposing: true);
            }
        }
        else
        {
            base.Dispose(disposing: false);
        }
    }
}
