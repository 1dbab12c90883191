/*
 * Names four service start outcomes, where 0, the default, means no error.
 */
namespace gcs
{
    internal enum ServiceStatus_t
    {
        NO_ERROR = 0,
        eStartedAnyPart = 1,
        eServiceUnavailable = 2,
        eStartServiceFailed = 3,
    }
}
