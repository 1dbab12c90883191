using System.Globalization;
using System.Reflection;
using System.Resources;

// The string table of the program's resources (src/clr/StringIds_t.resx): the labels that the code
// names by number (column headings of the track point and base station lists and of the printed
// track tables, e.g. 0x1226 or 9128) rather than by their English text, each kept under its number.

unsafe internal partial class Module1
{
    private static readonly ResourceManager sStringIds = new ResourceManager("clr.StringIds_t", Assembly.GetExecutingAssembly());

    /// <summary>
    /// The text of the string resource aStringId; empty for a number the table does not hold.
    /// </summary>
    internal static string GetStringById(uint aStringId) => sStringIds.GetString(aStringId.ToString(CultureInfo.InvariantCulture)) ?? string.Empty;
}
