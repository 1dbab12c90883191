// Stands in for the native overlay engine's facts about the custom map (KML) and BirdsEye (JNX)
// overlays in a database, which a device checks against its limits before it takes them
// (bc.DataDevice_t.AllowsMerging): the overlays' images (count, largest resolution and file size,
// file types, missing files), the JNX file versions and failed a-la-carte downloads. The engine's
// overlay image store is not in these sources, so no image and no JNX file is known here: every
// KML overlay of the database counts as valid and the image facts answer "nothing there".

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static uint CountValidKmlOverlays(gdb.Database_t* aDatabase) => GetKmlCount(aDatabase);

    internal static bool HasMissingKmlOverlayImages(gdb.Database_t* aDatabase) => false;

    internal static int CountKmlOverlayImages(gdb.Database_t* aDatabase) => 0;

    /// <summary>
    /// The largest image of the overlays, in pixels (width times height).
    /// </summary>
    internal static long GetLargestKmlImageResolution(gdb.Database_t* aDatabase) => 0;

    /// <summary>
    /// The largest image file of the overlays, in bytes.
    /// </summary>
    internal static long GetLargestKmlImageFileSize(gdb.Database_t* aDatabase) => 0;

    /// <summary>
    /// The file extensions of the overlays' images.
    /// </summary>
    internal static List<string> GetKmlImageTypes(gdb.Database_t* aDatabase) => new List<string>();

    internal static List<int> GetJnxFileVersions(gdb.Database_t* aDatabase) => new List<int>();

    internal static bool HasFailedALaCarteJnxOverlays(gdb.Database_t* aDatabase) => false;

    /// <summary>
    /// Whether the device's set of JNX file versions (a std::set of ints: the head at +24, the
    /// value at +12 of a node) holds aVersion; a device without the set takes none.
    /// </summary>
    internal static bool ContainsJnxFileVersion(NativeStd.StdObjectXj* aVersions, int aVersion)
    {
        if (aVersions == null)
        {
            return false;
        }
        byte* lBound = TreeLowerBound(aVersions, (byte*)&aVersion, (lLeft, lRight) => *(int*)lLeft < *(int*)lRight);
        return lBound != TreeHead(aVersions) && *(int*)(lBound + 12) == aVersion;
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// The newest JNX file version in a device's set (the rightmost node of the std::set: the
    /// head's right link); 0 for a device without the set or with an empty one.
    /// </summary>
    internal static int HighestJnxFileVersion(NativeStd.StdObjectXj* aVersions)
    {
        if (aVersions == null || TreeHead(aVersions) == null)
        {
            return 0;
        }
        byte* lHead = TreeHead(aVersions);
        byte* lLast = TreeRightOf(lHead);
        return (lLast == null || lLast == lHead) ? 0 : *(int*)(lLast + 12);
    }
}
