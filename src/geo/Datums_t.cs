namespace geo
{
    internal enum Datums_t
    {
    }
}
