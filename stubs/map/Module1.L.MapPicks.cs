// Stands in for the native map engine's picks and moves on the main map view that work on the
// program's selection and position tags: centring the map on a set of positions and selecting the
// objects under a point or inside a box of the view. No map is drawn here: the projection has no
// centre or scale to change (as PanGeoProjection), and no object lies under any point, so a pick
// finds nothing and only clears the selection when it does not add to it.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// Centres the main map on the positions' bounding box, and with aZoom zooms so that all of
    /// them show; the projection stand-in has no centre or scale to change.
    /// </summary>
    internal static void ShowPositionsOnMap(List<bc.PositionTag_t> aPositions, bool aZoom)
    {
    }

    /// <summary>
    /// Selects the user data object nearest the view pixel; no object lies under any point here,
    /// so the selection is cleared unless the pick adds to it.
    /// </summary>
    internal static void SelectNearestObject(map.NearestSearchIntf_t* aSearch, int aX, int aY, bool aAppend)
    {
        if (!aAppend)
        {
            GetSelection().Clear();
        }
    }

    /// <summary>
    /// Selects the user data objects inside the view rectangle; none are found here, so the
    /// selection is cleared unless the pick adds to it.
    /// </summary>
    internal static void SelectObjectsInBox(map.NearestSearchIntf_t* aSearch, System.Drawing.Rectangle aBox, bool aAppend)
    {
        if (!aAppend)
        {
            GetSelection().Clear();
        }
    }
}
