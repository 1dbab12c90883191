// Stands in for the native map engine's 2D displays (the map views and the minimap): the engine
// object that renders the map products of a product selection into a view, and its projection
// between map positions and view pixels. The display keeps what the view hands it (product
// selection, factory, cache, orientation, size, view type) and gives it back; with no map engine
// there is no map to draw, so a display paints an empty map (its background). Each display's
// projection is plain arithmetic: a centre position (at the view's centre pixel, half its width
// and height in whole pixels) and a scale (semicircles per pixel, halved or doubled by a zoom step,
// a new display showing the globe about 0 degrees, 0 degrees), and positions to pixels and back
// equirectangular about the centre, turned by the rotation the hand tool gives it; pan moves the centre by the drag, zoom keeps the position under its point, zoom
// to a box fits the box.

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
        // The projection: the position at the view's centre (semicircles) and the scale
        // (semicircles per pixel); a new display shows the whole world about 0°, 0°.
        public double mCenterLatitude;
        public double mCenterLongitude;
        public double mScale = MaxMapScale;
    }

    // The scale limits, in semicircles per pixel: about 5 mm a pixel in, the globe's width in
    // 512 pixels out. A zoom step halves or doubles the scale.
    const double MinMapScale = 1.0;
    const double MaxMapScale = 8388608.0;

    // The display of each projection, so that a projection finds its centre, scale and size.
    static readonly Dictionary<IntPtr, MapDisplayState> sMapProjectors = new Dictionary<IntPtr, MapDisplayState>();

    static MapDisplayState MapProjectorStateOf(map.GeoProjectorIntf_t* aProjector)
    {
        MapDisplayState lState;
        lock (sMapDisplays)
        {
            sMapProjectors.TryGetValue((IntPtr)aProjector, out lState);
        }
        return lState;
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
            sMapProjectors[(IntPtr)lState.mProjector] = lState;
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
                sMapProjectors.Remove((IntPtr)lState.mProjector);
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
    /// The view pixel of a position (semicircles): equirectangular about the view's centre (a
    /// longitude semicircle is cos(centre latitude) of a latitude one), at the display's scale,
    /// turned about the centre by the projection's rotation. False for a projection of no display.
    /// </summary>
    internal static bool ProjectGeoPosition(map.GeoProjectorIntf_t* aProjector, int aLatitude, int aLongitude, out Point aScreenPoint)
    {
        aScreenPoint = Point.Empty;
        MapDisplayState lState = MapProjectorStateOf(aProjector);
        if (lState == null)
        {
            return false;
        }
        double lX, lY;
        MapPixelOf(lState, GeoProjectionRotation(aProjector), aLatitude, aLongitude, out lX, out lY);
        if (Math.Abs(lX) > int.MaxValue / 2 || Math.Abs(lY) > int.MaxValue / 2)
        {
            return false;
        }
        aScreenPoint = new Point((int)Math.Round(lX), (int)Math.Round(lY));
        return true;
    }

    // A semicircle difference folded into -2^31..2^31 (the short way round the globe).
    static double WrapSemicircles(double aDelta)
    {
        aDelta %= 4294967296.0;
        if (aDelta >= 2147483648.0)
        {
            aDelta -= 4294967296.0;
        }
        else if (aDelta < -2147483648.0)
        {
            aDelta += 4294967296.0;
        }
        return aDelta;
    }

    // How many latitude semicircles a longitude semicircle is worth at the view's centre.
    static double MapLongitudeFactor(MapDisplayState aState)
    {
        return Math.Max(0.01, Math.Cos(aState.mCenterLatitude * Math.PI / 2147483648.0));
    }

    static void MapPixelOf(MapDisplayState aState, double aRotation, double aLatitude, double aLongitude, out double aX, out double aY)
    {
        double lEast = WrapSemicircles(aLongitude - aState.mCenterLongitude) * MapLongitudeFactor(aState) / aState.mScale;
        double lDown = (aState.mCenterLatitude - aLatitude) / aState.mScale;
        double lTurn = aRotation * Math.PI / 180.0;
        aX = aState.mWidth / 2 + lEast * Math.Cos(lTurn) - lDown * Math.Sin(lTurn);
        aY = aState.mHeight / 2 + lEast * Math.Sin(lTurn) + lDown * Math.Cos(lTurn);
    }

    // The position under a view pixel (the inverse of MapPixelOf), latitude kept on the globe and
    // longitude folded into -2^31..2^31.
    static void MapPositionOf(MapDisplayState aState, double aRotation, double aX, double aY, out double aLatitude, out double aLongitude)
    {
        double lDX = aX - aState.mWidth / 2;
        double lDY = aY - aState.mHeight / 2;
        double lTurn = aRotation * Math.PI / 180.0;
        double lEast = lDX * Math.Cos(lTurn) + lDY * Math.Sin(lTurn);
        double lDown = -lDX * Math.Sin(lTurn) + lDY * Math.Cos(lTurn);
        aLatitude = Math.Max(-1073741824.0, Math.Min(1073741824.0, aState.mCenterLatitude - lDown * aState.mScale));
        aLongitude = WrapSemicircles(aState.mCenterLongitude + lEast * aState.mScale / MapLongitudeFactor(aState));
    }

    static void MapPositionOf(map.GeoProjectorIntf_t* aProjector, MapDisplayState aState, double aX, double aY, out double aLatitude, out double aLongitude)
    {
        MapPositionOf(aState, GeoProjectionRotation(aProjector), aX, aY, out aLatitude, out aLongitude);
    }

    static int SemicirclesOf(double aValue)
    {
        return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(aValue)));
    }

    /// <summary>
    /// The position under the view pixel (aX, aY), as ProjectGeoPosition places it; false for a
    /// projection of no display.
    /// </summary>
    internal static bool ProjectScreenPoint(map.GeoProjectorIntf_t* aProjector, int aX, int aY, geo.Position_t* aPosition)
    {
        MapDisplayState lState = MapProjectorStateOf(aProjector);
        if (lState == null || aPosition == null)
        {
            return false;
        }
        double lLatitude, lLongitude;
        MapPositionOf(aProjector, lState, aX, aY, out lLatitude, out lLongitude);
        *(int*)aPosition = SemicirclesOf(lLatitude);
        *((int*)aPosition + 1) = SemicirclesOf(lLongitude);
        return true;
    }

    /// <summary>
    /// Drags the map: the position aDeltaX, aDeltaY pixels from the view's centre becomes the
    /// centre.
    /// </summary>
    internal static void PanGeoProjection(map.GeoProjectorIntf_t* aProjector, map.GeoScaleIntf_t* aScale, int aDeltaX, int aDeltaY)
    {
        MapDisplayState lState = MapProjectorStateOf(aProjector);
        if (lState == null)
        {
            return;
        }
        MapPositionOf(aProjector, lState, lState.mWidth / 2 + aDeltaX, lState.mHeight / 2 + aDeltaY, out lState.mCenterLatitude, out lState.mCenterLongitude);
    }

    /// <summary>
    /// Centres the display's projection on a position (semicircles), keeping its scale.
    /// </summary>
    static void CenterGeoProjection(MapDisplayState aState, double aLatitude, double aLongitude)
    {
        aState.mCenterLatitude = Math.Max(-1073741824.0, Math.Min(1073741824.0, aLatitude));
        aState.mCenterLongitude = WrapSemicircles(aLongitude);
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
    /// (aX, aY): each step halves (in) or doubles (out) the scale, within its limits, and the
    /// position under (aX, aY) stays there.
    /// </summary>
    internal static void ZoomGeoProjection(map.GeoProjectorIntf_t* aProjector, map.GeoScaleIntf_t* aScale, int aX, int aY, int aSteps)
    {
        MapDisplayState lState = MapProjectorStateOf(aProjector);
        if (lState == null)
        {
            return;
        }
        ZoomGeoProjectionAbout(aProjector, lState, aX, aY, lState.mScale / Math.Pow(2.0, aSteps));
    }

    // Sets the scale (within its limits) so that the position under (aX, aY) stays there.
    static void ZoomGeoProjectionAbout(map.GeoProjectorIntf_t* aProjector, MapDisplayState aState, double aX, double aY, double aScale)
    {
        double lLatitude, lLongitude;
        MapPositionOf(aProjector, aState, aX, aY, out lLatitude, out lLongitude);
        aState.mScale = Math.Max(MinMapScale, Math.Min(MaxMapScale, aScale));
        CenterGeoProjection(aState, lLatitude, lLongitude);
        MapPositionOf(aProjector, aState, 2 * (aState.mWidth / 2) - aX, 2 * (aState.mHeight / 2) - aY, out lLatitude, out lLongitude);
        CenterGeoProjection(aState, lLatitude, lLongitude);
    }

    /// <summary>
    /// Zooms so that the view rectangle fills the view: its centre becomes the view's centre and
    /// the scale grows or shrinks by the larger of its width and height ratios to the view's.
    /// </summary>
    internal static void ZoomGeoProjectionToBox(map.GeoProjectorIntf_t* aProjector, map.GeoScaleIntf_t* aScale, Rectangle aBox, Size aViewSize)
    {
        MapDisplayState lState = MapProjectorStateOf(aProjector);
        if (lState == null || aBox.Width <= 0 || aBox.Height <= 0 || aViewSize.Width <= 0 || aViewSize.Height <= 0)
        {
            return;
        }
        double lLatitude, lLongitude;
        MapPositionOf(aProjector, lState, aBox.X + aBox.Width / 2.0, aBox.Y + aBox.Height / 2.0, out lLatitude, out lLongitude);
        CenterGeoProjection(lState, lLatitude, lLongitude);
        double lRatio = Math.Max(aBox.Width / (double)aViewSize.Width, aBox.Height / (double)aViewSize.Height);
        lState.mScale = Math.Max(MinMapScale, Math.Min(MaxMapScale, lState.mScale * lRatio));
    }
}
