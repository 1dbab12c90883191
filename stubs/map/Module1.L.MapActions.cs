// Stands in for the native map engine's centring of the main map view on a position and for the
// map products' per-product records: the limitations of a map product and when the user was last
// reminded of a product update. No map is drawn here: the projection has no centre to move (as
// PanGeoProjection), and no product has limitations. The reminder dates are kept for the session,
// beside the other per-product choices of the user database.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// Centres the main map view on the position and redraws it; the projection stand-in has no
    /// centre to move.
    /// </summary>
    internal static void CenterMapAt(geo.Position_t* aPosition)
    {
    }

    /// <summary>
    /// One line of text per limitation of the map product: none (HasProductRestrictions).
    /// </summary>
    internal static IList<string> GetProductRestrictionTexts(tdb.Product_t* aProduct)
    {
        return new List<string>();
    }

    // When the user was last reminded of an update of each map product (UTC).
    static readonly Dictionary<uint, DateTime> sProductNagDates = new Dictionary<uint, DateTime>();

    /// <summary>
    /// Records now as the date the user was last reminded of an update of the product.
    /// </summary>
    internal static void SetProductNagDate(void* aUserDb, uint aProductId)
    {
        lock (sProductNagDates)
        {
            sProductNagDates[aProductId] = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// When the user was last reminded of an update of the product; false when never.
    /// </summary>
    internal static bool GetProductNagDate(void* aUserDb, uint aProductId, out DateTime aDate)
    {
        lock (sProductNagDates)
        {
            return sProductNagDates.TryGetValue(aProductId, out aDate);
        }
    }
}
