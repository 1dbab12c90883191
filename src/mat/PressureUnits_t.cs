namespace mat
{
    internal enum PressureUnits_t
    {
    }
}
