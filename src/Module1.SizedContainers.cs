// Module1.SizedContainers.cs: helpers that Module1.SortKeys.cs and Module1.TickMarks.cs call and no part
// declared: a sized container's count and the filter type of a folder list key.

unsafe internal partial class Module1
{
    /// <summary>
    /// The number of elements of a sized container: the count word at +28, after its head (as
    /// in the trees of TreeHead/TreeClear).
    /// </summary>
    internal static uint GetSizedContainerCount(NativeStd.SizedContainer* aContainer)
    {
        return *(uint*)((byte*)aContainer + 28);
    }

    /// <summary>
    /// The filter of the folder data list that shows items of this key type.
    /// </summary>
    internal static bc.FolderDataListCache_t.FilterType_t GetFilterType(bc.FolderDataListCache_t.KeyType_t aType)
    {
        switch (aType)
        {
            case bc.FolderDataListCache_t.KeyType_t.eWaypoint:
                return bc.FolderDataListCache_t.FilterType_t.eWaypoint;
            case bc.FolderDataListCache_t.KeyType_t.eRoute:
                return bc.FolderDataListCache_t.FilterType_t.eRoute;
            case bc.FolderDataListCache_t.KeyType_t.eTrack:
                return bc.FolderDataListCache_t.FilterType_t.eTrack;
            case bc.FolderDataListCache_t.KeyType_t.eGeoCache:
                return bc.FolderDataListCache_t.FilterType_t.eGeoCache;
            case bc.FolderDataListCache_t.KeyType_t.eGeotaggedPhoto:
                return bc.FolderDataListCache_t.FilterType_t.eGeotaggedPhoto;
            case bc.FolderDataListCache_t.KeyType_t.eKovl:
                return bc.FolderDataListCache_t.FilterType_t.eKovl;
            case bc.FolderDataListCache_t.KeyType_t.eJovl:
                return bc.FolderDataListCache_t.FilterType_t.eJovl;
            default:
                return bc.FolderDataListCache_t.FilterType_t.eAll;
        }
    }
}
