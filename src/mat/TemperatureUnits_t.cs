namespace mat
{
    /// <summary>
    /// The temperature units, kept as an int in the units settings (offset 120).
    /// </summary>
    internal enum TemperatureUnits_t
    {
        eFahrenheit = 0,
        eCelsius = 1,
    }
}
