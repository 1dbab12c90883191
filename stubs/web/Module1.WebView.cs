// Stands in for the native side of the HTML views: the observer that the engine attaches to a
// web view to hear that its page finished loading. The engine attaches no observer here, so
// there is no one to tell.

unsafe internal partial class Module1
{
    internal static void WebViewDocumentCompleted(bc.WebView_t* aView)
    {
    }
}
