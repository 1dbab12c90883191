/*
 * Declares a rubber band built from native Position_t via points and read back as a Polyline_t,
 * with switches for mouse tracking and for being active.
 */
namespace Native
{
using gdi;
using geo;
using System.Runtime.InteropServices;

unsafe interface RubberBandIntf_t
{
    void AnchorEnd(Position_t *aViaPos);
    void AddVia(Position_t *aViaPos);
    void AddVias(Polyline_t *aPolyline);

    Polyline_t *ViaPoints();

    void TrackMouseMovement([MarshalAs(UnmanagedType.U1)] bool aTrackMouseMovement);
    void Active([MarshalAs(UnmanagedType.U1)] bool aActive);
}
}
