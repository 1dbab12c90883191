namespace gcs
{
    /// <summary>Detail level of an imagery provider, read from the first 32-bit slot of a resolution option.</summary>
    internal enum DetailLevel_t
    {
    }
}
