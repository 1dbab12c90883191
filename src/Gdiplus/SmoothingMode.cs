namespace Gdiplus
{
    /// <summary>GDI+ smoothing modes, numbered as the flat API takes them.</summary>
    internal enum SmoothingMode
    {
        SmoothingModeInvalid = -1,
        SmoothingModeDefault = 0,
        SmoothingModeHighSpeed = 1,
        SmoothingModeHighQuality = 2,
        SmoothingModeNone = 3,
        SmoothingModeAntiAlias = 4,
    }
}
