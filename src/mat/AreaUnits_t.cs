namespace mat
{
    internal enum AreaUnits_t
    {
    }
}
