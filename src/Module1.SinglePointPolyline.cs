// Module1.SinglePointPolyline.cs: a native polyline (geo::Polyline_t, 32 bytes: its vector of 8-byte
// positions at +4, whose first, last and end pointers lie at +16, +20 and +24) made by the
// program's tools to hand one clicked point to a feature editor, and its release.

unsafe internal partial class Module1
{
    /// <summary>
    /// A new polyline holding the one position; release it with DeletePolyline.
    /// </summary>
    internal static geo.Polyline_t* NewSinglePointPolyline(geo.Position_t* aPosition)
    {
        geo.Polyline_t* lPolyline = (geo.Polyline_t*)NewZeroedBlock((uint)sizeof(geo.Polyline_t));
        NewContainerProxy((byte*)lPolyline + 4);
        AppendPolylinePoint((Globals.GlobalStateUnit*)((byte*)lPolyline + 4), aPosition);
        return lPolyline;
    }

    /// <summary>
    /// Frees a polyline made by NewSinglePointPolyline: its points, its proxy and the block.
    /// </summary>
    internal static void DeletePolyline(geo.Polyline_t* aPolyline)
    {
        if (aPolyline == null)
        {
            return;
        }
        DestroyPolyline(aPolyline);
        ReleaseContainerProxy((byte*)aPolyline + 4);
        @delete(aPolyline);
    }
}
