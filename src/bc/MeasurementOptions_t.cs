namespace bc
{
    /// <summary>
    /// The measurement choices that the units option panel shows. The panel reads and writes the
    /// units through the native unit settings; this object only names the set it belongs to.
    /// </summary>
    internal class MeasurementOptions_t
    {
    }
}
