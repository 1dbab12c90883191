namespace Gdiplus
{
    /// <summary>GDI+ compositing qualities, numbered as the flat API takes them.</summary>
    internal enum CompositingQuality
    {
        CompositingQualityInvalid = -1,
        CompositingQualityDefault = 0,
        CompositingQualityHighSpeed = 1,
        CompositingQualityHighQuality = 2,
        CompositingQualityGammaCorrected = 3,
        CompositingQualityAssumeLinear = 4,
    }
}
