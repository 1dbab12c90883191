namespace mat
{
    /// <summary>
    /// The elevation units, kept as an int in the units settings (offset 108).
    /// </summary>
    internal enum ElevationUnits_t
    {
        eFeet = 0,
        eMeters = 1,
    }
}
