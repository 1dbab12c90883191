// Stands in for the native map engine's views: the search for the objects nearest a point of the
// view, the display features it draws, and the turn images of route directions. No object lies
// under any point here, the engine makes no display features (a copy is the value's bytes; the
// engine's values own nothing the program allocated) and gives no turn images. The print
// canvases' redraws and minimap zoom steps are the renderer's: none here.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static List<string> NearestObjectNames(map.NearestSearchIntf_t* aSearch, int aX, int aY)
    {
        return new List<string>();
    }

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
