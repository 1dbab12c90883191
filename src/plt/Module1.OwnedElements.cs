// Module1.OwnedElements.cs: the owned elements and the region hit test of the plot objects.

using System.Runtime.InteropServices;

namespace plt
{
static unsafe internal partial class Module1
{
    // The plot scales' angle factors, in three sets (mre..mri, mtk..mto, mvp..mvt): a full circle
    // in semicircles, pi, semicircles per radian (UpdateHalfRatio and its kin) and degrees per
    // radian (UpdateDegreesScale and its kin).
    internal static double mre = 4294967296.0, mrh = System.Math.PI, mrf = 4294967296.0 / (2.0 * System.Math.PI), mri = 180.0 / System.Math.PI;
    internal static double mtk = 4294967296.0, mtn = System.Math.PI, mtl = 4294967296.0 / (2.0 * System.Math.PI), mto = 180.0 / System.Math.PI;
    internal static double mvp = 4294967296.0, mvs = System.Math.PI, mvq = 4294967296.0 / (2.0 * System.Math.PI), mvt = 180.0 / System.Math.PI;

    /// <summary>
    /// A handle owns one element through the pointer in its first word: assigning makes the handle
    /// hold its own copy of aElement, reusing the element it already owns.
    /// </summary>
    internal static void AssignOwnedElement(Globals.DaqHandle* aHandle, NativeStd.CqdElement* aElement)
    {
        uint lSize = (uint)sizeof(NativeStd.CqdElement);
        void* lOwned = (void*)*(uint*)aHandle;
        if (lOwned == null)
        {
            lOwned = global::Module1.@new(lSize);
            *(uint*)aHandle = (uint)lOwned;
        }
        global::Module1.CopyBlock(lOwned, aElement, lSize);
    }

    [DllImport("gdiplus")]
    static extern int GdipIsVisibleRegionPoint(void* aRegion, float aX, float aY, void* aGraphics, int* aResult);

    /// <summary>
    /// Nonzero when the point lies in the GDI+ region whose handle is aRegion.
    /// </summary>
    internal static int IsPointInRegion(int aRegion, Gdiplus.PointF* aPoint)
    {
        int lResult = 0;
        if (aRegion == 0 || GdipIsVisibleRegionPoint((void*)aRegion, *(float*)aPoint, *((float*)aPoint + 1), null, &lResult) != 0)
        {
            return 0;
        }
        return lResult;
    }
}
} // namespace plt
