namespace mat
{
    /// <summary>
    /// The weight units.
    /// </summary>
    internal enum WeightUnitsTypes_t
    {
        ePounds = 0,
        eKilograms = 1,
    }
}
