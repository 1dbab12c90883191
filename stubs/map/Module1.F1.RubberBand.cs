// Stands in for the native engine's rubber band on the map (the line a measure or drawing tool
// drags, and the distance/bearing annotation it shows), which these sources don't hold. A move of
// the loose end to a map position writes it where the band keeps it (+64, as
// SetRubberBandPosition); a move to a screen point is kept aside, as no projection is at hand. The
// annotation text (+104 of the annotated band) becomes the length and course of the band's last
// leg, from its last via point (the polyline at +16) to its loose end, by the leg arithmetic of the
// track readings (GetTrackPointLeg); a band with no via point has no text.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly Dictionary<uint, double[]> sRubberBandEnds = new Dictionary<uint, double[]>();

    /// <summary>
    /// Moves the rubber band's free end to a screen point (two floats).
    /// </summary>
    internal static void aqva(bc.RubberBandImpl_t* aRubberBand, gdi.Point_t* aPoint)
    {
        lock (sRubberBandEnds)
        {
            sRubberBandEnds[(uint)aRubberBand] = new double[] { *(float*)aPoint, *((float*)aPoint + 1) };
        }
    }

    /// <summary>
    /// Moves the rubber band's free end to a map position (latitude and longitude semicircles).
    /// </summary>
    internal static void aqva(bc.RubberBandImpl_t* aRubberBand, geo.Position_t* aPosition)
    {
        *(geo.Position_t*)((byte*)aRubberBand + 64) = *aPosition;
    }

    /// <summary>
    /// Refreshes the annotation text of a rubber band after a move (the text is held at +104 of
    /// the annotated band): the distance and bearing of its last leg, as "1234 m, 56°".
    /// </summary>
    internal static void UpdateAnnotationText(NativeStd.NativeString* aText)
    {
        bc.RubberBandImpl_t* lBand = (bc.RubberBandImpl_t*)((byte*)aText - 104);
        geo.Polyline_t* lVias = GetRubberBandPolyline(lBand);
        if (GetPolylinePointCount(lVias) == 0)
        {
            AssignManagedString(aText, string.Empty);
            return;
        }
        string lLength = string.Empty, lTime = string.Empty, lSpeed = string.Empty, lCourse = string.Empty;
        // A trackpoint begins with its position, so a position is read as a trackpoint's.
        GetTrackPointLeg((gdb.Trackpoint_t*)PolylineBack(lVias), (gdb.Trackpoint_t*)((byte*)lBand + 64), ref lLength, ref lTime, ref lSpeed, ref lCourse);
        AssignManagedString(aText, lLength + ", " + lCourse);
    }
}
