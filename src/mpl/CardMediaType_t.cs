/*
 * Declares CardMediaType_t, an int-backed enum that names no values.
 */
namespace mpl
{
    internal enum CardMediaType_t
    {
    }
}
