namespace gdb
{
    /// <summary>How a waypoint shows on the map; waypoints take 0 through 4. The code names the modes two ways.</summary>
    internal enum DisplayMode_t
    {
        SymbolOnly = 0,
        kSymbolOnly = 0,
        SymbolAndInfo = 1,
        kSymbolAndName = 1,
        RecordInfo = 2,
        kPositionAndSymbol = 2,
        PhotoOnly = 3,
        kPositionOnly = 3,
        PhotoAndInfo = 4,
        kPositionAndName = 4,
        MapSymbol = 5,
    }
}
