namespace Gdiplus
{
    /// <summary>GDI+ interpolation modes, numbered as the flat API takes them.</summary>
    internal enum InterpolationMode
    {
        InterpolationModeInvalid = -1,
        InterpolationModeDefault = 0,
        InterpolationModeLowQuality = 1,
        InterpolationModeHighQuality = 2,
        InterpolationModeBilinear = 3,
        InterpolationModeBicubic = 4,
        InterpolationModeNearestNeighbor = 5,
        InterpolationModeHighQualityBilinear = 6,
        InterpolationModeHighQualityBicubic = 7,
    }
}
