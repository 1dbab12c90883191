// Stands in for the native string table of the program's resources: the labels that the code
// names by number (column headings of the track point list and of the printed turn-by-turn
// tables, e.g. 0x1226 or 9128) rather than by their English text. That table is not part of
// these sources, so no label is known for a number and the heading stays empty.

unsafe internal partial class Module1
{
    /// <summary>
    /// The text of the string resource aStringId: none is held here.
    /// </summary>
    internal static string GetStringById(uint aStringId) => string.Empty;
}
