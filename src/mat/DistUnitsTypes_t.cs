namespace mat
{
    /// <summary>
    /// The distance (and speed) units, kept as an int in the units settings (offset 104).
    /// </summary>
    internal enum DistUnitsTypes_t
    {
        eStatuteMiles = 0,
        eKilometers = 1,
        eNauticalMiles = 2,
    }
}
