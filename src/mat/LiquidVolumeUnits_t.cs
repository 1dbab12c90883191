namespace mat
{
    /// <summary>
    /// The liquid volume units, kept as an int in the units settings (offset 128).
    /// </summary>
    internal enum LiquidVolumeUnits_t
    {
        eGallons = 0,
        eImperialGallons = 1,
        eLiters = 2,
    }
}
