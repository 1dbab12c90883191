// Stands in for the native sonar engine's image animator, its display layer refresh and the
// listeners of its gain settings (the sonar playback code these sources don't hold). The
// stand-in animator has no frames and no clients to drive, so activating it, detaching a client
// or refreshing a layer changes nothing, no table change concerns it, and its settings have no
// listeners to tell of a changed gain.

unsafe internal partial class Module1
{
    internal static void ActivateAnimator(snr.SonarImageAnimator_t* _This)
    {
    }

    internal static void DetachAnimatorClient(snr.SonarImageAnimator_t* _This, snr.SonarImageAnimatorClientIntf_t* aClient)
    {
    }

    internal static void RefreshLayer(snr.GdbDisplayLayer_t* _This)
    {
    }

    internal static bool HasTableChanges(NativeStd.TableChangeSet* aChanges, uint aTable) => false;

    internal static void NotifyColorGainChanged(snr.Settings_t* aSettings)
    {
    }

    internal static void NotifyGainModeChanged(snr.Settings_t* aSettings)
    {
    }

    internal static void NotifyManualGainChanged(snr.Settings_t* aSettings)
    {
    }
}
