/*
 * Two subscription states, where the zero default means inactive.
 */
namespace gcs
{
    internal enum SubscriptionStatus_t
    {
        eSubscriptionInactive = 0,
        eSubscriptionActive = 1,
    }
}
