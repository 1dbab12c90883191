// Module1.GeoCacheImages.cs: the pictures of a geocache's ratings: star ratings, the container
// size scale, the bulls-eye of its four ratings, and the icon of its cache type.

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

unsafe internal partial class Module1
{
    const int RatingStarSize = 12;
    const int RatingStarCount = 5;

    static readonly Color RatingFillColor = Color.Gold;
    static readonly Color RatingHighlightColor = Color.Orange;
    static readonly Color RatingEmptyColor = Color.Gainsboro;
    static readonly Color RatingOutlineColor = Color.DimGray;

    /// <summary>
    /// A rating given as text ("2.5") as a number; text that names no number rates 0.
    /// </summary>
    static float ParseRating(string aRating)
    {
        float lRating;
        if (aRating == null || !float.TryParse(aRating, NumberStyles.Float, CultureInfo.CurrentCulture, out lRating) &&
            !float.TryParse(aRating, NumberStyles.Float, CultureInfo.InvariantCulture, out lRating))
        {
            return 0f;
        }
        return Math.Max(0f, Math.Min(RatingStarCount, lRating));
    }

    static PointF[] StarPoints(float aLeft, float aTop, float aSize)
    {
        PointF[] lPoints = new PointF[10];
        float lCenterX = aLeft + aSize / 2f, lCenterY = aTop + aSize / 2f;
        for (int i = 0; i < 10; i++)
        {
            double lAngle = -Math.PI / 2 + i * Math.PI / 5;
            float lRadius = (i % 2 == 0 ? aSize / 2f : aSize / 5f);
            lPoints[i] = new PointF(lCenterX + (float)(Math.Cos(lAngle) * lRadius), lCenterY + (float)(Math.Sin(lAngle) * lRadius));
        }
        return lPoints;
    }

    static Image DrawStarRating(string aRating, Color aFill)
    {
        float lRating = ParseRating(aRating);
        Bitmap lImage = new Bitmap(RatingStarCount * RatingStarSize, RatingStarSize);
        using (Graphics lGraphics = Graphics.FromImage(lImage))
        using (SolidBrush lEmpty = new SolidBrush(RatingEmptyColor))
        using (SolidBrush lFilled = new SolidBrush(aFill))
        using (Pen lOutline = new Pen(RatingOutlineColor))
        {
            // Mono leaves a new bitmap's resolution at 0, where Windows gives the screen's: the
            // printed page sizes the picture in inches by it.
            lImage.SetResolution(lGraphics.DpiX, lGraphics.DpiY);
            lGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < RatingStarCount; i++)
            {
                PointF[] lStar = StarPoints(i * RatingStarSize, 0, RatingStarSize - 1);
                lGraphics.FillPolygon(lEmpty, lStar);
                // The part of this star that the rating covers (a half star for x.5).
                float lCovered = Math.Max(0f, Math.Min(1f, lRating - i));
                if (lCovered > 0f)
                {
                    lGraphics.SetClip(new RectangleF(i * RatingStarSize, 0, RatingStarSize * lCovered, RatingStarSize));
                    lGraphics.FillPolygon(lFilled, lStar);
                    lGraphics.ResetClip();
                }
                lGraphics.DrawPolygon(lOutline, lStar);
            }
        }
        return lImage;
    }

    /// <summary>
    /// Five stars, as many of them filled as the rating (1 to 5, in halves) says.
    /// </summary>
    internal static void GetStarRatingImage(ref Native.ImageHolder aImage, string aRating)
    {
        aImage = new Native.ImageHolder(DrawStarRating(aRating, RatingFillColor));
    }

    /// <summary>
    /// The star rating drawn in the highlight color, for the rating under the mouse.
    /// </summary>
    internal static void GetRatingHighlightImage(ref Native.ImageHolder aImage, string aRating)
    {
        aImage = new Native.ImageHolder(DrawStarRating(aRating, RatingHighlightColor));
    }

    static readonly string[] ContainerSizes = { "Micro", "Small", "Regular", "Large" };

    /// <summary>
    /// The container size scale: four boxes of growing size, those up to the cache's size filled.
    /// A size off the scale (virtual, other, not chosen) leaves every box empty.
    /// </summary>
    internal static void GetContainerImage(ref Native.ImageHolder aImage, string aContainer)
    {
        int lSize = Array.FindIndex(ContainerSizes, aName => string.Equals(aName, aContainer, StringComparison.OrdinalIgnoreCase));
        const int lBox = 12, lGap = 2;
        Bitmap lImage = new Bitmap(ContainerSizes.Length * (lBox + lGap), lBox);
        using (Graphics lGraphics = Graphics.FromImage(lImage))
        using (SolidBrush lFilled = new SolidBrush(RatingFillColor))
        using (SolidBrush lEmpty = new SolidBrush(RatingEmptyColor))
        using (Pen lOutline = new Pen(RatingOutlineColor))
        {
            lImage.SetResolution(lGraphics.DpiX, lGraphics.DpiY);
            for (int i = 0; i < ContainerSizes.Length; i++)
            {
                int lHeight = 4 + i * (lBox - 4) / (ContainerSizes.Length - 1);
                Rectangle lRect = new Rectangle(i * (lBox + lGap), lBox - lHeight, lBox - 1, lHeight - 1);
                lGraphics.FillRectangle(i <= lSize ? lFilled : lEmpty, lRect);
                lGraphics.DrawRectangle(lOutline, lRect);
            }
        }
        aImage = new Native.ImageHolder(lImage);
    }

    internal static Native.ImageHolder LookUp_Container_Layout_Size(string aContainer)
    {
        Native.ImageHolder lImage = null;
        GetContainerImage(ref lImage, aContainer);
        return lImage;
    }

    /// <summary>
    /// The icon of a cache type, from the resources under the type's name.
    /// </summary>
    internal static void GetCacheTypeImage(ref Native.ImageHolder aImage, string aType)
    {
        aImage = new Native.ImageHolder(GetResManager2().Image(aType));
    }

    /// <summary>
    /// The bulls-eye of a geocache: rings for the ratings 1 to 5 and, on four axes (terrain up,
    /// difficulty right, size down, awesomeness left), the shape the four ratings span.
    /// </summary>
    internal static void CreateBullsEyeImage(ref Native.ImageHolder aImage, float aTerrain, float aDifficulty, float aSize, float aAwesomeness, float aWidth, float aHeight)
    {
        int lWidth = Math.Max(1, (int)aWidth), lHeight = Math.Max(1, (int)aHeight);
        Bitmap lImage = new Bitmap(lWidth, lHeight);
        using (Graphics lGraphics = Graphics.FromImage(lImage))
        using (Pen lRing = new Pen(RatingEmptyColor))
        using (Pen lOutline = new Pen(RatingOutlineColor))
        using (SolidBrush lFill = new SolidBrush(Color.FromArgb(160, RatingFillColor)))
        {
            lGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            float lCenterX = lWidth / 2f, lCenterY = lHeight / 2f;
            float lUnit = (Math.Min(lWidth, lHeight) / 2f - 1f) / RatingStarCount;
            for (int i = 1; i <= RatingStarCount; i++)
            {
                lGraphics.DrawEllipse(lRing, lCenterX - i * lUnit, lCenterY - i * lUnit, 2 * i * lUnit, 2 * i * lUnit);
            }
            lGraphics.DrawLine(lRing, lCenterX, lCenterY - RatingStarCount * lUnit, lCenterX, lCenterY + RatingStarCount * lUnit);
            lGraphics.DrawLine(lRing, lCenterX - RatingStarCount * lUnit, lCenterY, lCenterX + RatingStarCount * lUnit, lCenterY);
            PointF[] lShape =
            {
                new PointF(lCenterX, lCenterY - Clamp(aTerrain) * lUnit),
                new PointF(lCenterX + Clamp(aDifficulty) * lUnit, lCenterY),
                new PointF(lCenterX, lCenterY + Clamp(aSize) * lUnit),
                new PointF(lCenterX - Clamp(aAwesomeness) * lUnit, lCenterY),
            };
            lGraphics.FillPolygon(lFill, lShape);
            lGraphics.DrawPolygon(lOutline, lShape);
        }
        aImage = new Native.ImageHolder(lImage);
    }

    static float Clamp(float aRating) => Math.Max(0f, Math.Min(RatingStarCount, aRating));
}
