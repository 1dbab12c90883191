namespace mat
{
    internal enum DepthUnits_t
    {
    }
}
