// Stands in for the geographic database engine's store of KML overlays: a KML file's ground
// overlays (read with System.Xml.Linq: each one's name, image file and box) become KML overlays
// of a library list, each under a native overlay id of its name (the name strings at +4 and
// +32, the second the one ids compare) with a native overlay record that counts its one ground
// overlay (+28), kept in memory with their image and box, and the program is told
// (KmlOverlayDataInsert, then KmlOverlayDataUpdate, which gives the overlay's tag its count). Its
// ground overlay has an id of its name (a narrow string), by which its tag finds it
// (FindKmlGroundOverlay). A rename writes the overlay's new name into the store (the id keeps
// the name it was made with); a copy is a new overlay of the same name, image and box, its id's
// second string made its own with a number (as is an overlay read under a stored overlay's
// name); an erase takes the overlay out of the store and every list. Each tells the program
// (KmlOverlayDataUpdate, Insert, Erase). The images are not downloaded or drawn here.

using System.Collections.Generic;
using System.Xml.Linq;

unsafe internal partial class Module1
{
    /// <summary>One ground overlay of a KML file: its name, its image file and its box in degrees.</summary>
    internal sealed class KmlGroundOverlay_t
    {
        public string mName;
        public string mImagePath;
        public double mNorth, mSouth, mEast, mWest;
        /// <summary>The stored overlay's id (a gdb.KmlOverlayDataId_t) and record, and its ground overlay's id (a gdb.KmlGroundOverlayId_t: its name).</summary>
        public long mId, mData, mGroundId;
    }

    /// <summary>The stored KML overlays.</summary>
    static readonly List<KmlGroundOverlay_t> sKmlOverlays = new List<KmlGroundOverlay_t>();

    /// <summary>The stored overlay of the id, or null.</summary>
    internal static KmlGroundOverlay_t FindKmlGroundOverlay(gdb.KmlOverlayDataId_t* aId)
    {
        foreach (KmlGroundOverlay_t lOverlay in sKmlOverlays)
        {
            if (KmlOverlayIdEquals((gdb.KmlOverlayDataId_t*)lOverlay.mId, aId))
            {
                return lOverlay;
            }
        }
        return null;
    }

    /// <summary>The stored overlay whose ground overlay has the id, or null.</summary>
    internal static KmlGroundOverlay_t FindKmlGroundOverlay(gdb.KmlGroundOverlayId_t* aId)
    {
        foreach (KmlGroundOverlay_t lOverlay in sKmlOverlays)
        {
            if (StringCompare((void*)lOverlay.mGroundId, aId, 1) == 0)
            {
                return lOverlay;
            }
        }
        return null;
    }

    /// <summary>
    /// The ground overlays of the KML file at aPath (an image file named relative to it is found
    /// beside it); null when the file is no KML file or holds no ground overlay.
    /// </summary>
    internal static List<KmlGroundOverlay_t> ReadKmlGroundOverlays(string aPath)
    {
        XDocument lDocument;
        try
        {
            lDocument = XDocument.Load(aPath);
        }
        catch (System.Exception lError) when (lError is System.Xml.XmlException || lError is System.IO.IOException || lError is System.UnauthorizedAccessException || lError is System.ArgumentException)
        {
            return null;
        }
        if (lDocument.Root == null || lDocument.Root.Name.LocalName != "kml")
        {
            return null;
        }
        List<KmlGroundOverlay_t> lOverlays = new List<KmlGroundOverlay_t>();
        foreach (XElement lElement in lDocument.Root.Descendants())
        {
            if (lElement.Name.LocalName != "GroundOverlay")
            {
                continue;
            }
            KmlGroundOverlay_t lOverlay = new KmlGroundOverlay_t();
            lOverlay.mName = KmlChildText(lElement, "name") ?? System.IO.Path.GetFileNameWithoutExtension(aPath);
            string lHref = null;
            foreach (XElement lIcon in lElement.Elements())
            {
                if (lIcon.Name.LocalName == "Icon")
                {
                    lHref = KmlChildText(lIcon, "href");
                }
            }
            if (!string.IsNullOrEmpty(lHref) && !lHref.Contains("://") && !System.IO.Path.IsPathRooted(lHref))
            {
                lHref = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(aPath)), lHref);
            }
            lOverlay.mImagePath = lHref ?? string.Empty;
            foreach (XElement lBox in lElement.Elements())
            {
                if (lBox.Name.LocalName == "LatLonBox")
                {
                    lOverlay.mNorth = KmlChildNumber(lBox, "north");
                    lOverlay.mSouth = KmlChildNumber(lBox, "south");
                    lOverlay.mEast = KmlChildNumber(lBox, "east");
                    lOverlay.mWest = KmlChildNumber(lBox, "west");
                }
            }
            lOverlays.Add(lOverlay);
        }
        return lOverlays.Count == 0 ? null : lOverlays;
    }

    static string KmlChildText(XElement aElement, string aName)
    {
        foreach (XElement lChild in aElement.Elements())
        {
            if (lChild.Name.LocalName == aName)
            {
                return lChild.Value.Trim();
            }
        }
        return null;
    }

    static double KmlChildNumber(XElement aElement, string aName)
    {
        double lValue;
        double.TryParse(KmlChildText(aElement, aName), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lValue);
        return lValue;
    }

    /// <summary>
    /// Stores each ground overlay as a KML overlay of the library list aListId (and so of 'all
    /// data') and tells the program (KmlOverlayDataInsert); one of a stored overlay's name (a copy)
    /// gets a key of its own, as a copy does.
    /// </summary>
    internal static void StoreKmlGroundOverlays(int aListId, List<KmlGroundOverlay_t> aOverlays)
    {
        foreach (KmlGroundOverlay_t lOverlay in aOverlays)
        {
            string lKey = lOverlay.mName;
            foreach (KmlGroundOverlay_t lStored in sKmlOverlays)
            {
                if (ToManagedString((NativeStd.NativeString*)((byte*)lStored.mId + 32)) == lKey)
                {
                    lKey += " " + ++sKmlOverlayCopies;
                    break;
                }
            }
            StoreKmlGroundOverlay(aListId, lOverlay, lKey);
        }
    }

    /// <summary>
    /// Stores the ground overlay as a KML overlay of the library list aListId under an id of its
    /// name (at +4) and aKey (at +32, by which ids are told apart), and tells the program
    /// (KmlOverlayDataInsert); its id.
    /// </summary>
    static gdb.KmlOverlayDataId_t* StoreKmlGroundOverlay(int aListId, KmlGroundOverlay_t aOverlay, string aKey)
    {
        gdb.KmlOverlayDataId_t* lId = (gdb.KmlOverlayDataId_t*)NewZeroedBlock((uint)sizeof(gdb.KmlOverlayDataId_t));
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 4)), aOverlay.mName);
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)((byte*)lId + 32)), aKey);
        gdb.KmlOverlayData_t* lData = (gdb.KmlOverlayData_t*)NewZeroedBlock((uint)sizeof(gdb.KmlOverlayData_t));
        *(int*)((byte*)lData + 28) = 1; // its one ground overlay, as GetOverlayDataCount counts them
        aOverlay.mId = (long)lId;
        aOverlay.mData = (long)lData;
        byte[] lGroundName = System.Text.Encoding.UTF8.GetBytes(aOverlay.mName + "\0");
        fixed (byte* lChars = lGroundName)
        {
            aOverlay.mGroundId = (long)NewZeroedBlock((uint)sizeof(gdb.KmlGroundOverlayId_t));
            StringAssign(ConstructIlBuffer((NativeStd.IlBuffer*)aOverlay.mGroundId), lChars, (uint)lGroundName.Length - 1, 1);
        }
        sKmlOverlays.Add(aOverlay);
        AddItemToList(aListId, bc.KmlOverlayTag_t.Overlay(lId));
        ((bc.DatabaseEventsImpl_t)GetSelection().DatabaseEvents()).OnKmlOverlayDataInsert(lId, lData, null);
        OnKmlOverlayDataUpdate2(StoreSelectionImpl(), lId, lData);
        return lId;
    }

    static int sKmlOverlayCopies;

    /// <summary>
    /// Stores a new KML overlay of the same name, image and box as aId in the list, under a key of
    /// its own; its id, or null when aId is not stored.
    /// </summary>
    internal static gdb.KmlOverlayDataId_t* CopyStoredKmlOverlay(gdb.KmlOverlayDataId_t* aId, bc.ListTag_t aList)
    {
        KmlGroundOverlay_t lSource = aId == null ? null : FindKmlGroundOverlay(aId);
        if (lSource == null)
        {
            return null;
        }
        KmlGroundOverlay_t lCopy = new KmlGroundOverlay_t
        {
            mName = lSource.mName, mImagePath = lSource.mImagePath,
            mNorth = lSource.mNorth, mSouth = lSource.mSouth, mEast = lSource.mEast, mWest = lSource.mWest,
        };
        string lKey = ToManagedString((NativeStd.NativeString*)((byte*)lSource.mId + 32)) + " " + ++sKmlOverlayCopies;
        return StoreKmlGroundOverlay(aList.ListId, lCopy, lKey);
    }

    /// <summary>
    /// Writes the overlay's edited name into the stored overlay, when there is one, and tells the
    /// program (KmlOverlayDataUpdate); the id keeps the name the overlay was made with.
    /// </summary>
    internal static void SaveKmlOverlay(gdb.KmlOverlayDataId_t* aId, string aName)
    {
        KmlGroundOverlay_t lStored = aId == null ? null : FindKmlGroundOverlay(aId);
        if (lStored == null)
        {
            return;
        }
        lStored.mName = aName;
        OnKmlOverlayDataUpdate2(StoreSelectionImpl(), (gdb.KmlOverlayDataId_t*)lStored.mId, (gdb.KmlOverlayData_t*)lStored.mData);
    }

    /// <summary>
    /// Takes a stored KML overlay out of the store and of every list, and tells the program
    /// (KmlOverlayDataErase); false when there is no such overlay.
    /// </summary>
    internal static bool EraseStoredKmlOverlay(gdb.KmlOverlayDataId_t* aId)
    {
        KmlGroundOverlay_t lStored = aId == null ? null : FindKmlGroundOverlay(aId);
        if (lStored == null)
        {
            return false;
        }
        gdb.KmlOverlayDataId_t* lId = (gdb.KmlOverlayDataId_t*)lStored.mId;
        RemoveItemFromList(AllDataListId, bc.KmlOverlayTag_t.Overlay(lId));
        sKmlOverlays.Remove(lStored);
        OnKmlOverlayDataErase2(StoreSelectionImpl(), lId);
        return true;
    }
}
