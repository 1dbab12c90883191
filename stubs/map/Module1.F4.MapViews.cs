// Stands in for the native map engine's views: the properties of the object nearest a
// view's point (the names under a point are Module1.NearestObjectNames in
// stubs/map/Module1.L.MapPicks.cs; opening the properties of the object under a point is the user
// data editor's, not here), the display features it draws, and the turn images of route
// directions. The engine makes no display features (a copy is the value's bytes; the engine's
// values own nothing the program allocated) and gives no turn images. The print canvases' redraws
// and minimap zoom steps are the renderer's: none here.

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

    // The print canvases: the map renderer draws the printed page and its minimap; it draws no
    // map here, so there is nothing to redraw and no zoom to change.

    internal static void PrintCanvasPageLayoutChanged(bc.PrintPreviewCanvas_t* aCanvas)
    {
    }

    internal static bool PrintMinimapCanZoomIn(bc.PrintCanvasMinimapImage_t* aMinimap) => false;

    internal static bool PrintMinimapCanZoomOut(bc.PrintCanvasMinimapImage_t* aMinimap) => false;

    internal static uint PrintMinimapZoomLevel(bc.PrintCanvasMinimapImage_t* aMinimap) => 0u;

    internal static void PrintMinimapZoom(bc.PrintCanvasMinimapImage_t* aMinimap, bool aZoomIn)
    {
    }
}
