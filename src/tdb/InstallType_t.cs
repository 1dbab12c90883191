/*
 * Declares an enum with no named members, so its default value is an unnamed zero.
 */
namespace tdb
{
    internal enum InstallType_t
    {
    }
}
