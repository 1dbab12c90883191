// Stands in for the native map engine's 2D displays (the map views and the minimap): the engine
// object that renders the map products of a product selection into a view, and its projection
// between map positions and view pixels. The display keeps what the view hands it (product
// selection, factory, cache, orientation, size, view type) and gives it back; with no map engine
// there is no map to draw, so a display paints an empty map (its background), and its projection
// places no position on the view (as ProjectScreenPoint finds none under a pixel).

using System;
using System.Collections.Generic;
using System.Drawing;

unsafe internal partial class Module1
{
    sealed class MapDisplayState
    {
        public tdb.ProductSelection_t* mProductSelection;
        public mpl.MapFactory_t* mMapFactory;
        public map.MapCache_t* mMapCache;
        public map.Orientation_t mOrientation;
        public int mWidth;
        public int mHeight;
        public map.MapViewType_t mViewType;
        public map.GeoProjectorIntf_t* mProjector;
    }

    static readonly Dictionary<IntPtr, MapDisplayState> sMapDisplays = new Dictionary<IntPtr, MapDisplayState>();

    static MapDisplayState MapDisplayStateOf(map.Display_t* aDisplay)
    {
        MapDisplayState lState;
        lock (sMapDisplays)
        {
            sMapDisplays.TryGetValue((IntPtr)aDisplay, out lState);
        }
        return lState;
    }

    /// <summary>
    /// A new display of the product selection at the given size (view pixels). The native
    /// display object is a zeroed block of its size (its display list at +184 empty), with a
    /// projector of its own.
    /// </summary>
    internal static map.Display_t* CreateMapDisplay(tdb.ProductSelection_t* aProductSelection, mpl.MapFactory_t* aMapFactory, map.MapCache_t* aMapCache, map.Orientation_t aOrientation, int aWidth, int aHeight)
    {
        map.Display_t* lDisplay = (map.Display_t*)NewZeroedBlock((uint)sizeof(map.Display_t));
        MapDisplayState lState = new MapDisplayState();
        lState.mProductSelection = aProductSelection;
        lState.mMapFactory = aMapFactory;
        lState.mMapCache = aMapCache;
        lState.mOrientation = aOrientation;
        lState.mWidth = aWidth;
        lState.mHeight = aHeight;
        lState.mViewType = map.MapViewType_t.MapViewType_NavigationChart;
        lState.mProjector = (map.GeoProjectorIntf_t*)NewZeroedBlock((uint)sizeof(map.GeoProjectorIntf_t));
        lock (sMapDisplays)
        {
            sMapDisplays[(IntPtr)lDisplay] = lState;
        }
        return lDisplay;
    }

    internal static void DestroyMapDisplay(map.Display_t* aDisplay)
    {
        if (aDisplay == null)
        {
            return;
        }
        MapDisplayState lState;
        lock (sMapDisplays)
        {
            if (sMapDisplays.TryGetValue((IntPtr)aDisplay, out lState))
            {
                sMapDisplays.Remove((IntPtr)aDisplay);
            }
        }
        if (lState != null)
        {
            lock (sGeoProjectionRotations)
            {
                sGeoProjectionRotations.Remove((IntPtr)lState.mProjector);
            }
            @delete(lState.mProjector);
        }
        @delete(aDisplay);
    }

    internal static map.GeoProjectorIntf_t* GetDisplayProjector(map.Display_t* aDisplay)
    {
        MapDisplayState lState = MapDisplayStateOf(aDisplay);
        return lState != null ? lState.mProjector : null;
    }

    internal static void ResizeMapDisplay(map.Display_t* aDisplay, int aWidth, int aHeight)
    {
        MapDisplayState lState = MapDisplayStateOf(aDisplay);
        if (lState != null)
        {
            lState.mWidth = aWidth;
            lState.mHeight = aHeight;
        }
    }

    internal static void SetMapViewType(map.Display_t* aDisplay, map.MapViewType_t aViewType)
    {
        MapDisplayState lState = MapDisplayStateOf(aDisplay);
        if (lState != null)
        {
            lState.mViewType = aViewType;
        }
    }

    /// <summary>
    /// Paints the part of the display inside aClip onto the device context. No map products are
    /// rendered here: the view shows the empty map, its background.
    /// </summary>
    internal static void DrawMapDisplay(map.Display_t* aDisplay, IntPtr aHdc, Rectangle aClip)
    {
        if (MapDisplayStateOf(aDisplay) == null || aHdc == IntPtr.Zero)
        {
            return;
        }
        using (Graphics lGraphics = Graphics.FromHdc(aHdc))
        {
            lGraphics.FillRectangle(SystemBrushes.Window, aClip);
        }
    }

    /// <summary>
    /// The view pixel of a position (semicircles): the projection places no position on the view
    /// here (the inverse of ProjectScreenPoint), so the answer is false.
    /// </summary>
    internal static bool ProjectGeoPosition(map.GeoProjectorIntf_t* aProjector, int aLatitude, int aLongitude, out Point aScreenPoint)
    {
        aScreenPoint = Point.Empty;
        return false;
    }

    // The turn of each projection about its view's centre, in degrees clockwise, as the hand tool
    // left it.
    static readonly Dictionary<IntPtr, double> sGeoProjectionRotations = new Dictionary<IntPtr, double>();

    /// <summary>
    /// Turns the projection about the view's centre by aDegrees (clockwise positive); the
    /// projection keeps the angle in 0..360.
    /// </summary>
    internal static void RotateGeoProjection(map.GeoProjectorIntf_t* aProjector, double aDegrees)
    {
        if (aProjector == null)
        {
            return;
        }
        lock (sGeoProjectionRotations)
        {
            double lAngle;
            sGeoProjectionRotations.TryGetValue((IntPtr)aProjector, out lAngle);
            lAngle = (lAngle + aDegrees) % 360.0;
            if (lAngle < 0.0)
            {
                lAngle += 360.0;
            }
            sGeoProjectionRotations[(IntPtr)aProjector] = lAngle;
        }
    }

    /// <summary>
    /// The projection's turn in degrees clockwise (0 for north up).
    /// </summary>
    internal static double GeoProjectionRotation(map.GeoProjectorIntf_t* aProjector)
    {
        lock (sGeoProjectionRotations)
        {
            double lAngle;
            sGeoProjectionRotations.TryGetValue((IntPtr)aProjector, out lAngle);
            return lAngle;
        }
    }

    /// <summary>
    /// Zooms the map scale aSteps steps in (positive) or out (negative) about the view pixel
    /// (aX, aY). The scale levels are the map engine's, which is not here: nothing changes.
    /// </summary>
    internal static void ZoomGeoProjection(map.GeoProjectorIntf_t* aProjector, map.GeoScaleIntf_t* aScale, int aX, int aY, int aSteps)
    {
    }

    /// <summary>
    /// Zooms so that the view rectangle fills the view; no scale levels here, nothing changes.
    /// </summary>
    internal static void ZoomGeoProjectionToBox(map.GeoProjectorIntf_t* aProjector, map.GeoScaleIntf_t* aScale, Rectangle aBox, Size aViewSize)
    {
    }
}
