// Stands in for the native map engine's drawing and map-data queries used by the profile
// selection layer, the rubber bands, the persistent marquee, the route plan line, the overlay
// boxes and the terrain heights (the map rendering and map product code these sources don't
// hold). The stand-in draws nothing, holds no map subselection, knows no overlay extent and no
// height: every query answers "nothing there".

unsafe internal partial class Module1
{
    internal static void InvalidateCanvas(int aCanvas)
    {
    }

    internal static void RefreshPersistentMarquee(bc.PersistentMarqueeImpl_t* aMarquee)
    {
    }

    internal static void DrawSelectionMarker(bc.ProfileSelectionDisplayLayer_t* aLayer, gdi.DibSection_t* aCanvas, geo.Position_t* aPosition)
    {
    }

    internal static void RestartPlanLine(bc.RoutePlanLine_t* aLine)
    {
    }

    internal static map.SubselectionIntf_t* GetSubselection() => null;

    /// <summary>No map box overlaps an extent the stand-in does not know.</summary>
    internal static bool MapBoxOverlapsExtent(map.GenericMapBox_t* aBox, geo.Box_t* aExtent) => false;

    /// <summary>The extent of an overlay: the stand-in knows none, so it is the empty box.</summary>
    internal static geo.Box_t* GetJnxOverlayExtent(Database.JnxOverlayData_t* aOverlay) => EmptyBox();

    internal static geo.Box_t* GetKmlOverlayExtent(Database.KmlOverlayData_t* aOverlay) => EmptyBox();

    static geo.Box_t* EmptyBox()
    {
        if (sEmptyBox == null)
        {
            geo.Box_t* lBox = (geo.Box_t*)@new(20u);
            InitBox(lBox);
            sEmptyBox = lBox;
        }
        return sEmptyBox;
    }

    static geo.Box_t* sEmptyBox;

    /// <summary>The height at a position: none is known, so the coordinate slot is left as it is.</summary>
    internal static void ayld(Globals.CoordinateSlot* aHeight, geo.Position_t* aPosition, tdb.Product_t* aProduct, void* aMapCache)
    {
    }

    internal static void ayfd(Globals.CoordinateSlot* aHeight, geo.Position_t* aPosition, tdb.Product_t* aProduct, void* aMapCache)
    {
    }

    /// <summary>The terrain height interface's base destructor: nothing to release.</summary>
    internal static void DestroyHeightIntfBase(Database.HeightIntf_t* aHeight)
    {
    }

    /// <summary>The text rendering engine's entity: the stand-in made none, so the slot is emptied.</summary>
    internal static void ReleaseTextEntity(EntityHandleSlot* aSlot, mpl.TextEntity_t** aEntity, mpl.TextEntityWorkspace_t* aWorkspace)
    {
        *aEntity = null;
    }
}
