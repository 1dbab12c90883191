// Stands in for the native engine's rubber band drawing on the map (the line a measure or
// drawing tool drags, and the distance/bearing annotation it shows), which these sources don't
// hold. The stand-in keeps the last point each rubber band was moved to.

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
        lock (sRubberBandEnds)
        {
            sRubberBandEnds[(uint)aRubberBand] = new double[] { *(int*)aPosition, *((int*)aPosition + 1) };
        }
    }

    /// <summary>
    /// Refreshes the annotation text of a rubber band after a move. The engine that measures the
    /// band is not here, so the text stays as it is.
    /// </summary>
    internal static void UpdateAnnotationText(NativeStd.NativeString* aText)
    {
    }
}
