// Stands in for the native map engine's handling of two display events: the animator layer told
// that its animator was cleared, and the browser dialog's native listeners told of a navigation.
// The engine draws no animation layer and registers no browser listeners here, so there is
// nothing to update.

unsafe internal partial class Module1
{
    internal static void NotifyAnimatorCleared(bc.AnimatorDisplayLayer_t* aLayer)
    {
    }

    internal static void OnBrowserNavigated(bc.Browser_t* aBrowser, object aSender, System.Windows.Forms.WebBrowserNavigatedEventArgs aArgs)
    {
    }
}
