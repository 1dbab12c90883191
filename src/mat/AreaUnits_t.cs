namespace mat
{
    /// <summary>
    /// The area units, kept as an int in the units settings (offset 116).
    /// </summary>
    internal enum AreaUnits_t
    {
        eAcres = 0,
        eSquareMiles = 1,
        eHectares = 2,
        eSquareKilometers = 3,
        eSquareNauticalMiles = 4,
    }
}
