/*
 * Declares DownloadState_t, an int-backed enum that names no values.
 */
namespace jnx
{
    internal enum DownloadState_t
    {
    }
}
