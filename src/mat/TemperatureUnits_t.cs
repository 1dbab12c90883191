namespace mat
{
    internal enum TemperatureUnits_t
    {
    }
}
