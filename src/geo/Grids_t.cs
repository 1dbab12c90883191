namespace geo
{
    internal enum Grids_t
    {
    }
}
