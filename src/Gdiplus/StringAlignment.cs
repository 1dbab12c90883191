namespace Gdiplus
{
    /// <summary>GDI+ string alignments, numbered as the flat API takes them.</summary>
    internal enum StringAlignment
    {
        StringAlignmentNear = 0,
        StringAlignmentCenter = 1,
        StringAlignmentFar = 2,
    }
}
