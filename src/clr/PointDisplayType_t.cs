namespace clr
{
    /// <summary>
    /// How a kind of point is shown on the map. The delegate that passes it carries the native
    /// value, so the values are those of the native enumeration and no member is named here.
    /// </summary>
    internal enum PointDisplayType_t
    {
    }
}
