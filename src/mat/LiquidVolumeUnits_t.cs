namespace mat
{
    internal enum LiquidVolumeUnits_t
    {
    }
}
