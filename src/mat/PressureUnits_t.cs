namespace mat
{
    /// <summary>
    /// The pressure units, kept as an int in the units settings (offset 136).
    /// </summary>
    internal enum PressureUnits_t
    {
        eInchesOfMercury = 0,
        eMillibars = 1,
    }
}
