/*
 * Declares the net enum Phase_t, which names no values.
 */
namespace net
{
    /// <summary>
    /// With no members, a value comes only from default (0) or a cast.
    /// </summary>
    internal enum Phase_t
    {
    }
}
