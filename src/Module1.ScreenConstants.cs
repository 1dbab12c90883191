// Module1.ScreenConstants.cs: the shared counters, unit factors and layout metrics that the screens
// read from Module1.

using System;
using System.Drawing;

unsafe internal partial class Module1
{
    /// <summary>
    /// Numbers the menu items that the route screens build, so their names stay unique.
    /// </summary>
    internal static int MenuItemCount;

    internal const double Pi = Math.PI;

    internal const double InchesToMillimeters = 25.4;

    internal const double MillimetersToInches = 1.0 / 25.4;

    /// <summary>
    /// The fade of an animated form runs between fully transparent and fully opaque.
    /// </summary>
    internal const byte MinOpacity = 0;

    internal const byte MaxOpacity = 255;

    /// <summary>
    /// The analog clock's hands are a third of its height divided by these: the second hand
    /// longest, the hour hand shortest, all inside the face (whose radius is half the height).
    /// </summary>
    internal const float HourHandLengthDivisor = 1.0f;

    internal const float MinuteHandLengthDivisor = 0.75f;

    internal const float SecondHandLengthDivisor = 0.7f;

    /// <summary>
    /// Rendered list rows: the left margin of every row, and the width that each level of a
    /// branch indents (the expand glyph is centred in it).
    /// </summary>
    internal const int ItemIndent = 2;

    internal const int BranchIndent = 16;

    /// <summary>
    /// The print page matrix: at most this many columns (Width) and rows (Height) of pages, each
    /// cell drawn as a page-shaped panel of mkq pixels with a margin of mku.
    /// </summary>
    internal static readonly Size mks = new Size(4, 4);

    internal static readonly SizeF mkq = new SizeF(17f, 22f);

    internal const int mku = 1;

    /// <summary>
    /// The least height, in inches (the printed page's unit), that must remain below the drawing
    /// origin before the statistics (mpn) or the notes (mpm) start on a printed page.
    /// </summary>
    internal const float mpn = 1f;

    internal const float mpm = 0.5f;

    // The current plot's angle factors: a full circle in semicircles (rdn), pi (rdq), semicircles
    // per radian (rdo, ComputeRadiusRatio) and degrees per radian (rdr, ComputeDegreesPerRadian3);
    // rky turns the current points' longitude from degrees to radians.
    internal static double rdn = 4294967296.0, rdq = Math.PI, rdo = 4294967296.0 / (2.0 * Math.PI), rdr = 180.0 / Math.PI;

    internal static double rky = Math.PI / 180.0;
}
