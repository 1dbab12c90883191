// Stands in for the native map engine's printed map canvas: the zoom steps of the printed map
// and its panning by a drag on the preview. The scale stand-in has no scales to step through
// (as PrintMinimapCanZoomIn/Out in stubs/map/Module1.F4.MapViews.cs), so the printed map keeps
// zoom level 0 and neither zooms in nor out; the projection has no centre to move (as
// PanGeoProjection), so a pan leaves the centre where it is. The map page of the print preview
// document (the map, minimap and footer canvases around aCenter) is drawn by the engine: only
// the outline of the page's map area is drawn here.

unsafe internal partial class Module1
{
    internal static bool PrintMapCanZoomIn(bc.PrintCanvasMapImage_t* aMap) => false;

    internal static bool PrintMapCanZoomOut(bc.PrintCanvasMapImage_t* aMap) => false;

    /// <summary>The zoom level the printed map is drawn at (GetOrRenderMapBitmap): 0 here.</summary>
    internal static uint PrintMapZoomLevel(bc.PrintCanvasMapImage_t* aMap) => 0u;

    internal static void PrintMapZoom(bc.PrintCanvasMapImage_t* aMap, bool aZoomIn)
    {
    }

    /// <summary>
    /// The printed map drawn at aZoomLevel is dragged by aDeltaX, aDeltaY of its pixels, so
    /// aCenter moves the other way; no projection moves here.
    /// </summary>
    internal static void PanPrintMap(geo.Position_t* aCenter, uint aZoomLevel, float aDeltaX, float aDeltaY)
    {
    }

    /// <summary>
    /// Draws the map page of the print preview into aBounds (display units): no map is drawn
    /// here, only the outline of its area.
    /// </summary>
    internal static void DrawPrintPreviewMapPage(System.Drawing.Graphics aGraphics, System.Drawing.Rectangle aBounds, geo.Position_t* aCenter)
    {
        DrawOutlineRectangle(aGraphics, aBounds);
    }
}
