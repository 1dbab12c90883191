namespace mat
{
    internal enum DistUnitsTypes_t
    {
    }
}
