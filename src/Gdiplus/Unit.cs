namespace Gdiplus
{
    /// <summary>GDI+ units, numbered as the flat API takes them.</summary>
    internal enum Unit
    {
        UnitWorld = 0,
        UnitDisplay = 1,
        UnitPixel = 2,
        UnitPoint = 3,
        UnitInch = 4,
        UnitDocument = 5,
        UnitMillimeter = 6,
    }
}
