// Stands in for the native engine's playable line: the selected track or route as a line that the
// animator (bc.Animator_t) plays along, with its length and, at a distance along it, the position,
// the heading (degrees), the speed there (m/s, from the track's times or the route's plan) and the
// time since the line's start. The engine's line geometry is not in these sources, so no line is
// made: playback cannot start, and the animator tells its controls so.

unsafe internal partial class Module1
{
    /// <summary>
    /// The selected track or route as a line (the caller owns it); none here.
    /// </summary>
    internal static gdb.LineIntf_t* CreateAnimatorLine() => null;

    /// <summary>
    /// The length of the line, in metres.
    /// </summary>
    internal static double GetLineLength(gdb.LineIntf_t* aLine) => 0.0;

    /// <summary>
    /// The point aDistance metres along the line; false when the line has no points.
    /// </summary>
    internal static bool GetLinePoint(gdb.LineIntf_t* aLine, double aDistance, geo.Position_t* aPosition, double* aBearing, double* aSpeed, double* aElapsedSeconds)
    {
        *aBearing = 0.0;
        *aSpeed = 0.0;
        *aElapsedSeconds = 0.0;
        return false;
    }
}
