// Module1.Geometry.cs: positions and boxes of Module1.MultiIndexUnlink.cs. A position is latitude at +0 and
// longitude at +4, in semicircles (2^31 semicircles are 180 degrees); a box is an empty flag at
// +0, its north-west corner at +4 and its south-east corner at +12.

unsafe internal partial class Module1
{
    internal static void SetLatitudeSemicircle(geo.Position_t* aPosition, geo.Semicircle_t* aLatitude)
    {
        *(int*)aPosition = *(int*)aLatitude;
    }

    internal static void SetLongitudeSemicircle(geo.Position_t* aPosition, geo.Semicircle_t* aLongitude)
    {
        *((int*)aPosition + 1) = *(int*)aLongitude;
    }

    /// <summary>
    /// True when the longitude lies between the box's west edge (+8) and east edge (+16), going
    /// east; a box that crosses the 180th meridian wraps round, which the modular arithmetic of
    /// semicircles gives for free.
    /// </summary>
    internal static bool BoxSpansLongitude(geo.Box_t* aBox, geo.Semicircle_t* aLongitude)
    {
        uint lWest = *(uint*)((byte*)aBox + 8);
        uint lEast = *(uint*)((byte*)aBox + 16);
        return *(uint*)aLongitude - lWest <= lEast - lWest;
    }

    /// <summary>
    /// The first position of a position vector; an empty vector is reported.
    /// </summary>
    internal static geo.Position_t* PositionVectorFront(NativeStd.PositionVector* aVector)
    {
        uint lFirst = *(uint*)((byte*)aVector + 12);
        if (lFirst == 0 || lFirst == *(uint*)((byte*)aVector + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (geo.Position_t*)lFirst;
    }

    /// <summary>
    /// The position aPosition moved by the difference aDifference (latitude and longitude
    /// differences in semicircles), written to aResult; semicircles wrap round.
    /// </summary>
    internal static geo.Position_t* OffsetPosition(geo.Position_t* aResult, geo.Posdiff_t* aDifference, geo.Position_t* aPosition)
    {
        uint lLatitude = *(uint*)aPosition + *(uint*)aDifference;
        uint lLongitude = *((uint*)aPosition + 1) + *((uint*)aDifference + 1);
        *(uint*)aResult = lLatitude;
        *((uint*)aResult + 1) = lLongitude;
        return aResult;
    }
}
