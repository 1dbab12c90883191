// Stands in for the native engine's rubber band on the map (the line a measure or drawing tool
// drags, and the distance/bearing annotation it shows), which these sources don't hold. A move of
// the loose end to a map position writes it where the band keeps it (+64, as
// SetRubberBandPosition); a move to a screen point is kept aside, as no projection is at hand. The
// annotation text (+104 of the annotated band) becomes the length of the whole band, through its
// via points (the polyline at +16) to its loose end, and the course of its last leg that has a
// length, by the leg arithmetic of the track readings (GetTrackPointLeg); a band with no via point
// has no text.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly Dictionary<uint, double[]> sRubberBandEnds = new Dictionary<uint, double[]>();

    /// <summary>
    /// Moves the rubber band's free end to a screen point (two floats).
    /// </summary>
    internal static void MoveRubberBandLooseEnd(bc.RubberBandImpl_t* aRubberBand, gdi.Point_t* aPoint)
    {
        lock (sRubberBandEnds)
        {
            sRubberBandEnds[(uint)aRubberBand] = new double[] { *(float*)aPoint, *((float*)aPoint + 1) };
        }
    }

    /// <summary>
    /// Moves the rubber band's free end to a map position (latitude and longitude semicircles).
    /// </summary>
    internal static void MoveRubberBandLooseEnd(bc.RubberBandImpl_t* aRubberBand, geo.Position_t* aPosition)
    {
        *(geo.Position_t*)((byte*)aRubberBand + 64) = *aPosition;
    }

    /// <summary>
    /// Refreshes the annotation text of a rubber band after a move (the text is held at +104 of
    /// the annotated band): the length of the whole line, from its first via point through the
    /// others to its loose end, and the bearing of its last leg that has a length, as "1234 m,
    /// 56°".
    /// </summary>
    internal static void UpdateAnnotationText(NativeStd.NativeString* aText)
    {
        bc.RubberBandImpl_t* lBand = (bc.RubberBandImpl_t*)((byte*)aText - 104);
        geo.Polyline_t* lVias = GetRubberBandPolyline(lBand);
        uint lCount = GetPolylinePointCount(lVias);
        if (lCount == 0)
        {
            AssignManagedString(aText, string.Empty);
            return;
        }
        geo.Position_t* lPoints = (geo.Position_t*)*(uint*)((byte*)lVias + 4 + 12);
        double lMeters = 0.0;
        string lLength = string.Empty, lTime = string.Empty, lSpeed = string.Empty, lCourse = string.Empty;
        for (uint i = 1; i <= lCount; i++)
        {
            geo.Position_t* lTo = i < lCount ? lPoints + i : (geo.Position_t*)((byte*)lBand + 64);
            double lLeg = PositionDistanceMeters(lPoints + i - 1, lTo);
            lMeters += lLeg;
            if (lLeg > 0.0 || lCourse.Length == 0)
            {
                // A trackpoint begins with its position, so a position is read as a trackpoint's.
                GetTrackPointLeg((gdb.Trackpoint_t*)(lPoints + i - 1), (gdb.Trackpoint_t*)lTo, ref lLength, ref lTime, ref lSpeed, ref lCourse);
            }
        }
        AssignManagedString(aText, FormatDistance(lMeters) + ", " + lCourse);
    }
}
