namespace geo
{
    /// <summary>
    /// A LORAN chain. The list entries carry the native value as it comes from the geo settings,
    /// so the values are those of the native enumeration and no member is named here.
    /// </summary>
    internal enum LoranChainType_t
    {
    }
}
