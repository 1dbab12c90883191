// Stands in for the native map engine's printed map canvases: the zoom steps of the printed map
// and of its minimap, and the printed map's panning by a drag on the preview. Each canvas keeps
// its zoom level (0 the globe in 512 pixels, each level in halving the scale, as a map display's
// zoom step in stubs/map/Module1.MapDisplays.cs; a canvas starts at the level of the main map
// view's scale), within the display's scale limits; a pan moves the centre against the drag by
// the drag's pixels at the map's level, equirectangular as a display's projection. The map page
// of the print preview document (the map, minimap and footer canvases around aCenter) is drawn by
// the engine: only the outline of the page's map area is drawn here.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    // The most zoom levels in: the scale from the coarsest to the finest display scale.
    static readonly uint sMaxPrintZoomLevel = (uint)Math.Round(Math.Log(MaxMapScale / MinMapScale, 2.0));

    // The zoom level of each print canvas (map or minimap).
    static readonly Dictionary<IntPtr, uint> sPrintZoomLevels = new Dictionary<IntPtr, uint>();

    static uint PrintZoomLevel(void* aCanvas)
    {
        lock (sPrintZoomLevels)
        {
            uint lLevel;
            if (!sPrintZoomLevels.TryGetValue((IntPtr)aCanvas, out lLevel))
            {
                MapDisplayState lMain = MainMapDisplayState();
                lLevel = lMain == null ? 0u : (uint)Math.Max(0.0, Math.Min(sMaxPrintZoomLevel, Math.Round(Math.Log(MaxMapScale / lMain.mScale, 2.0))));
                sPrintZoomLevels[(IntPtr)aCanvas] = lLevel;
            }
            return lLevel;
        }
    }

    static void PrintZoom(void* aCanvas, bool aZoomIn)
    {
        uint lLevel = PrintZoomLevel(aCanvas);
        lock (sPrintZoomLevels)
        {
            sPrintZoomLevels[(IntPtr)aCanvas] = aZoomIn ? Math.Min(sMaxPrintZoomLevel, lLevel + 1) : (lLevel == 0 ? 0u : lLevel - 1);
        }
    }

    internal static bool PrintMapCanZoomIn(bc.PrintCanvasMapImage_t* aMap) => PrintZoomLevel(aMap) < sMaxPrintZoomLevel;

    internal static bool PrintMapCanZoomOut(bc.PrintCanvasMapImage_t* aMap) => PrintZoomLevel(aMap) > 0;

    /// <summary>The zoom level the printed map is drawn at (GetOrRenderMapBitmap).</summary>
    internal static uint PrintMapZoomLevel(bc.PrintCanvasMapImage_t* aMap) => PrintZoomLevel(aMap);

    internal static void PrintMapZoom(bc.PrintCanvasMapImage_t* aMap, bool aZoomIn)
    {
        PrintZoom(aMap, aZoomIn);
    }

    internal static bool PrintMinimapCanZoomIn(bc.PrintCanvasMinimapImage_t* aMinimap) => PrintZoomLevel(aMinimap) < sMaxPrintZoomLevel;

    internal static bool PrintMinimapCanZoomOut(bc.PrintCanvasMinimapImage_t* aMinimap) => PrintZoomLevel(aMinimap) > 0;

    internal static uint PrintMinimapZoomLevel(bc.PrintCanvasMinimapImage_t* aMinimap) => PrintZoomLevel(aMinimap);

    internal static void PrintMinimapZoom(bc.PrintCanvasMinimapImage_t* aMinimap, bool aZoomIn)
    {
        PrintZoom(aMinimap, aZoomIn);
    }

    /// <summary>
    /// The printed map drawn at aZoomLevel is dragged by aDeltaX, aDeltaY of its pixels, so
    /// aCenter moves the other way by as many pixels at that level's scale.
    /// </summary>
    internal static void PanPrintMap(geo.Position_t* aCenter, uint aZoomLevel, float aDeltaX, float aDeltaY)
    {
        if (aCenter == null)
        {
            return;
        }
        double lScale = MaxMapScale / Math.Pow(2.0, Math.Min(aZoomLevel, sMaxPrintZoomLevel));
        double lLatitude = *(int*)aCenter;
        double lFactor = Math.Max(0.01, Math.Cos(lLatitude * Math.PI / 2147483648.0));
        *(int*)aCenter = SemicirclesOf(Math.Max(-1073741824.0, Math.Min(1073741824.0, lLatitude + aDeltaY * lScale)));
        *((int*)aCenter + 1) = SemicirclesOf(WrapSemicircles(*((int*)aCenter + 1) - aDeltaX * lScale / lFactor));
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
