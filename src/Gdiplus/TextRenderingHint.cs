namespace Gdiplus
{
    /// <summary>GDI+ text rendering hints, numbered as the flat API takes them.</summary>
    internal enum TextRenderingHint
    {
        TextRenderingHintSystemDefault = 0,
        TextRenderingHintSingleBitPerPixelGridFit = 1,
        TextRenderingHintSingleBitPerPixel = 2,
        TextRenderingHintAntiAliasGridFit = 3,
        TextRenderingHintAntiAlias = 4,
        TextRenderingHintClearTypeGridFit = 5,
    }
}
