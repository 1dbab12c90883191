// Module1.RubberBands.cs: the rubber bands, rubber polylines and persistent marquees of the
// map tools (bc.RubberBand_t, bc.RubberPolyline_t, bc.PersistentMarquee_t), on their native
// objects as Module1.NodeLists.cs and the tool helpers lay them out: a rubber band's via points are the
// polyline at +16 and its loose end the position at +64; a rubber polyline's points the polyline
// at +16; a marquee's anchor at +16 and cursor at +24. A polyline keeps its positions in a plain
// vector at +4 (first and last at +16 and +20, 8 bytes a position); a box its empty flag at 0,
// its upper (north-west) corner at +4 and its lower (south-east) corner at +12.

unsafe internal partial class Module1
{
    /// <summary>The loose end stops at the position (the same as SetRubberBandPosition).</summary>
    internal static void AnchorRubberBandEnd(bc.RubberBandImpl_t* aBand, geo.Position_t* aPosition)
    {
        SetRubberBandPosition(aBand, aPosition);
    }

    internal static void AddRubberBandVia(bc.RubberBandImpl_t* aBand, geo.Position_t* aViaPos)
    {
        AppendPolylinePoint((Globals.GlobalStateUnit*)((byte*)GetRubberBandPolyline(aBand) + 4), aViaPos);
        RefreshRubberBand(aBand);
    }

    /// <summary>Every position of aPolyline becomes a via point, in order.</summary>
    internal static void AddRubberBandVias(bc.RubberBandImpl_t* aBand, geo.Polyline_t* aPolyline)
    {
        geo.Position_t* lPosition = *(geo.Position_t**)((byte*)aPolyline + 16);
        uint lCount = GetPolylinePointCount(aPolyline);
        for (uint i = 0; i < lCount; ++i)
        {
            AppendPolylinePoint((Globals.GlobalStateUnit*)((byte*)GetRubberBandPolyline(aBand) + 4), lPosition + i);
        }
        RefreshRubberBand(aBand);
    }

    /// <summary>The via points (the same polyline as GetRubberBandPolyline).</summary>
    internal static geo.Polyline_t* GetRubberBandViaPoints(bc.RubberBandImpl_t* aBand)
    {
        return GetRubberBandPolyline(aBand);
    }

    /// <summary>
    /// A point is added to the polyline drawn so far (AddRubberPolylinePoint anchors the loose
    /// end instead).
    /// </summary>
    internal static void AppendRubberPolylinePoint(bc.RubberPolylineImpl_t* aPolyline, geo.Position_t* aPosition)
    {
        AppendPolylinePoint((Globals.GlobalStateUnit*)((byte*)GetRubberPolyline(aPolyline) + 4), aPosition);
        RefreshRubberPolyline(aPolyline);
    }

    /// <summary>The box the marquee spans from its anchor to its cursor, written to aBox.</summary>
    internal static void GetMarqueeBox(bc.PersistentMarqueeImpl_t* aMarquee, geo.Box_t* aBox)
    {
        int* lAnchor = (int*)GetMarqueeAnchor(aMarquee);
        int* lCursor = (int*)GetMarqueeCursor(aMarquee);
        int* lUpper = (int*)BoxBegin(aBox);
        int* lLower = (int*)BoxEnd(aBox);
        *(byte*)aBox = 0;
        lUpper[0] = System.Math.Max(lAnchor[0], lCursor[0]);
        lUpper[1] = System.Math.Min(lAnchor[1], lCursor[1]);
        lLower[0] = System.Math.Min(lAnchor[0], lCursor[0]);
        lLower[1] = System.Math.Max(lAnchor[1], lCursor[1]);
    }

    internal static void SetMarqueePoints(bc.PersistentMarqueeImpl_t* aMarquee, geo.Position_t* aStartPoint, geo.Position_t* aEndPoint)
    {
        geo.Position_t lStart = *aStartPoint;
        geo.Position_t lEnd = *aEndPoint;
        *GetMarqueeAnchor(aMarquee) = lStart;
        *GetMarqueeCursor(aMarquee) = lEnd;
        RefreshPersistentMarquee(aMarquee);
    }

    internal static void SetMarqueeEndPoint(bc.PersistentMarqueeImpl_t* aMarquee, geo.Position_t* aEndPoint)
    {
        *GetMarqueeCursor(aMarquee) = *aEndPoint;
        RefreshPersistentMarquee(aMarquee);
    }
}
