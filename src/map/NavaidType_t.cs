/*
 * Declares NavaidType_t, an int-backed enum that names no values.
 */
namespace map
{
    internal enum NavaidType_t
    {
    }
}
