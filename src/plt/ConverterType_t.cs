/*
 * Declares the plt enum ConverterType_t, which names no values.
 */
namespace plt
{
    /// <summary>
    /// With no members, a value comes only from default (0) or a cast.
    /// </summary>
    internal enum ConverterType_t
    {
    }
}
