// Stands in for the native map engine's centring of the main map view on a position and for the
// map products' per-product records: the limitations of a map product and when the user was last
// reminded of a product update. The main map view is the display collection's master display (else
// the first registered one); centring moves its projection's centre (GetMainMapCenter reads it)
// and redraws the map views. No product has limitations. The reminder dates are kept for the session,
// beside the other per-product choices of the user database.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The display of the main map view: the collection's master display, else the first display
    /// registered with it (the main window's map view registers when it is enabled); null when
    /// there is none.
    /// </summary>
    static MapDisplayState MainMapDisplayState()
    {
        IntPtr lDisplay = IntPtr.Zero;
        lock (sDisplayCollections)
        {
            foreach (DisplayCollectionState lCollection in sDisplayCollections.Values)
            {
                if (lCollection.mMasterDisplay != null)
                {
                    lDisplay = (IntPtr)lCollection.mMasterDisplay;
                }
                else if (lCollection.mDisplays.Count > 0)
                {
                    lDisplay = lCollection.mDisplays[0];
                }
            }
        }
        return lDisplay == IntPtr.Zero ? null : MapDisplayStateOf((map.Display_t*)lDisplay);
    }

    /// <summary>
    /// The position at the centre of the main map view, as its projection keeps it (moved by
    /// CenterMapAt, Recenter, pan and zoom); 0°, 0° while there is no main map view.
    /// </summary>
    internal static geo.Position_t GetMainMapCenter()
    {
        geo.Position_t lCenter = default(geo.Position_t);
        MapDisplayState lState = MainMapDisplayState();
        if (lState != null)
        {
            *(int*)&lCenter = SemicirclesOf(lState.mCenterLatitude);
            *((int*)&lCenter + 1) = SemicirclesOf(lState.mCenterLongitude);
        }
        return lCenter;
    }

    /// <summary>
    /// Centres the main map view on the position (its scale kept) and redraws it.
    /// </summary>
    internal static void CenterMapAt(geo.Position_t* aPosition)
    {
        MapDisplayState lState = MainMapDisplayState();
        if (lState == null || aPosition == null)
        {
            return;
        }
        CenterGeoProjection(lState, *(int*)aPosition, *((int*)aPosition + 1));
        RedrawMapDisplays();
    }

    /// <summary>
    /// Redraws every open map view (the views that show a display), after their projection moved.
    /// </summary>
    static void RedrawMapDisplays()
    {
        foreach (System.Windows.Forms.Form lForm in System.Windows.Forms.Application.OpenForms)
        {
            RedrawMapDisplays(lForm);
        }
    }

    static void RedrawMapDisplays(System.Windows.Forms.Control aParent)
    {
        foreach (System.Windows.Forms.Control lControl in aParent.Controls)
        {
            if (lControl is bc.MapView2dBase_t)
            {
                lControl.Invalidate();
            }
            RedrawMapDisplays(lControl);
        }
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
