// Stands in for the native map engine's views: the properties of the object nearest a
// view's point (the names under a point are Module1.NearestObjectNames in
// stubs/map/Module1.MapPicks.cs; opening the properties of the object under a point is the user
// data editor's, not here), the display features it draws, and the turn images of route
// directions. The engine makes no display features (a copy is the value's bytes; the engine's
// values own nothing the program allocated) and gives no turn images. The print canvases' redraws
// are the renderer's: none here.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static void ShowNearestObjectProperties(map.NearestSearchIntf_t* aSearch, int aX, int aY)
    {
    }

    internal static void DisplayFeatureCopy(map.DisplayFeature_t* aTarget, map.DisplayFeature_t* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(map.DisplayFeature_t));
    }

    internal static void DisplayFeatureDestroy(map.DisplayFeature_t* aFeature)
    {
    }

    internal static System.Drawing.Image ToImage(gdi.GdiPlusImage_t* aImage)
    {
        return null;
    }

    // The print canvases: the map renderer draws the printed page; it draws no map here, so there
    // is nothing to redraw (the zoom steps of the printed map and its minimap are in
    // stubs/map/Module1.PrintMap.cs).

    internal static void PrintCanvasPageLayoutChanged(bc.PrintPreviewCanvas_t* aCanvas)
    {
    }
}
