namespace mpl
{
    /// <summary>Kinds of map items; the land-cover items come first.</summary>
    internal enum Items_t
    {
        IMI_LANDCOVER_NEEDLELEAF = 0,
        MI_AREAS = 1,
        MI_ADDRESS = 2,
        MI_GEOCACHE = 3,
        MI_NAMED_TRAIL = 4,
        TideFolder_t = 5,
        CurrentFolder_t = 6,
    }
}
