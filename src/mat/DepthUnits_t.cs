namespace mat
{
    /// <summary>
    /// The depth units, kept as an int in the units settings (offset 112).
    /// </summary>
    internal enum DepthUnits_t
    {
        eFeet = 0,
        eFathoms = 1,
        eMeters = 2,
    }
}
