// Stands in for the native map engine's views: the projection that panning moves, the search
// for the objects nearest a point of the view, the display features it draws, and the turn
// images of route directions. No map is drawn here: the projection has nothing to move, no object
// lies under any point, the engine makes no display features (a copy is the value's bytes; the
// engine's values own nothing the program allocated) and gives no turn images.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static void PanGeoProjection(map.GeoProjectorIntf_t* aProjector, map.GeoScaleIntf_t* aScale, int aDeltaX, int aDeltaY)
    {
    }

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
}
