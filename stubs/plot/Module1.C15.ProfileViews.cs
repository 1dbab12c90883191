// Stands in for the plot library's elevation profiles on the profile page: the plotter made
// from the selected routes or tracks (or one named route or track), and its drawing through the
// engine's renderer (the plot, its border, the selection window of the lower view). The database
// stand-in stores no route or track points (see stubs/plot/Module1.B15b.PrintProfile.cs), so no
// plotter is made and nothing is drawn.

unsafe internal partial class Module1
{
    /// <summary>A profile plotter of the routes of the list: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateRoutesProfilePlot(NativeStd.PointerList* aRoutes) => null;

    /// <summary>A profile plotter of the tracks of the vector: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateTracksProfilePlot(NativeStd.PointerVector3* aTracks) => null;

    /// <summary>A profile plotter of the named track: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateTrackProfilePlot(NativeStd.NativeString* aTrackName, gdb.Track_t* aTrack) => null;

    /// <summary>A profile plotter of the named route: none here.</summary>
    internal static bc.ProfilePlotBase_t* CreateRouteProfilePlot(NativeStd.NativeString* aRouteName, gdb.Route_t* aRoute) => null;

    /// <summary>Draws the plotter's profile into aPlotRect: nothing to draw here.</summary>
    internal static void RenderProfilePlot(bc.ProfilePlotBase_t* aPlot, gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender)
    {
    }

    /// <summary>Draws the border of the graph around aDataRect: no renderer draws here.</summary>
    internal static void RenderProfileGraphBorder(gdi.RenderIntf_t* aRender, gdi.Rect_t* aDataRect, gdi.Color_t* aBorderColor)
    {
    }

    /// <summary>
    /// Draws the selection window (aLeft to aRight from the left of aArea) over the whole
    /// profile: no renderer draws here.
    /// </summary>
    internal static void RenderProfileSelection(gdi.RenderIntf_t* aRender, gdi.Rect_t* aArea, int aLeft, int aRight)
    {
    }
}
