namespace geo
{
    /// <summary>
    /// Which transmitter of a LORAN chain a time difference is measured to (the master or one of
    /// the secondaries). The list entries carry the native value as it comes from the geo
    /// settings, so the values are those of the native enumeration and no member is named here.
    /// </summary>
    internal enum LoranStationType_t
    {
    }
}
