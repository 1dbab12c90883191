namespace mat
{
    internal enum MeasurementSystemType_t
    {
    }
}
