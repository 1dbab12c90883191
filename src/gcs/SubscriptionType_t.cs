/*
 * Subscription kinds: eAlaCarte and eALaCarte share 2, and eUnmetered and eSub share 3.
 */
namespace gcs
{
    internal enum SubscriptionType_t
    {
        eFree = 0,
        eDeluxe = 1,
        eAlaCarte = 2,
        eALaCarte = 2,
        eUnmetered = 3,
        eSub = 3,
        eALaCarteOnlySubscriptions = 4,
        eCreditBasedOnlySubscriptions = 5,
    }
}
