namespace Gdiplus
{
    /// <summary>GDI+ pixel offset modes, numbered as the flat API takes them.</summary>
    internal enum PixelOffsetMode
    {
        PixelOffsetModeInvalid = -1,
        PixelOffsetModeDefault = 0,
        PixelOffsetModeHighSpeed = 1,
        PixelOffsetModeHighQuality = 2,
        PixelOffsetModeNone = 3,
        PixelOffsetModeHalf = 4,
    }
}
