namespace mat
{
    /// <summary>
    /// The measurement systems of the units options: each but the custom one sets every unit
    /// to its own (MeasurementOptions_t); with the custom one the user picks each unit.
    /// </summary>
    internal enum MeasurementSystemType_t
    {
        eStatute = 0,
        eMetric = 1,
        eNautical = 2,
        eCustom = 3,
    }
}
