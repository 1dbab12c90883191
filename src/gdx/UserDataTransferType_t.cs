/*
 * Declares a single transfer type, udtLocalSync, whose value 0 is the default.
 */
namespace gdx
{
    internal enum UserDataTransferType_t
    {
        udtLocalSync = 0,
    }
}
