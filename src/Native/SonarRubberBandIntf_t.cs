/*
 * Mirrors the rubber band interface for sonar data: points are SonarPoint_t pointers, the
 * collection is a NativeStd.ItemVector, and the tracking and activity switches are the same.
 */
namespace Native
{
using gdi;
using snr;
using System.Runtime.InteropServices;

unsafe interface SonarRubberBandIntf_t
{
    void AnchorEnd(SonarPoint_t *aPoint);
    void AddSonarPoint(SonarPoint_t *aPoint);
    void AddSonarPoints(NativeStd.ItemVector *aPoints);

    NativeStd.ItemVector *SonarPoints();

    void TrackMouseMovement([MarshalAs(UnmanagedType.U1)] bool aTrackMouseMovement);
    void Active([MarshalAs(UnmanagedType.U1)] bool aActive);
}
}
