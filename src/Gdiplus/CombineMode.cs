namespace Gdiplus
{
    /// <summary>GDI+ region combine modes, numbered as the flat API takes them.</summary>
    internal enum CombineMode
    {
        CombineModeReplace = 0,
        CombineModeIntersect = 1,
        CombineModeUnion = 2,
        CombineModeXor = 3,
        CombineModeExclude = 4,
        CombineModeComplement = 5,
    }
}
