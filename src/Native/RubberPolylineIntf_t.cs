/*
 * Declares a rubber polyline that grows point by point from native Position_t pointers and exposes
 * its points as a Polyline_t.
 */
using geo;
using gdi;
using NativeStd;

namespace Native
{
    unsafe interface RubberPolylineIntf_t
    {
        Polyline_t* Polyline();
        void AnchorEnd(Position_t* aPosition);
        void AddPoint(Position_t* aPosition);
    }
}
