namespace mat
{
    internal enum ElevationUnits_t
    {
    }
}
