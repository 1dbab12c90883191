namespace mat
{
    internal enum WeightUnitsTypes_t
    {
    }
}
