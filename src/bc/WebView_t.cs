using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native WebView_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 29)]
    internal unsafe struct WebView_t
    {
        /// <summary>
        /// The managed end of the native object's event hookups (the C++/CLI delegate map): it
        /// keeps the native object, and the delegates the object hooks to managed events point at
        /// this proxy.
        /// </summary>
        internal class delegate_proxy_type
        {
            public delegate_proxy_type( WebView_t* aNativeTarget )
            {
                mNativeTarget = aNativeTarget;
            }

            /// <summary>
            /// The browser finished loading the view's page (Module1.LoadHtmlDocument hooks it).
            /// </summary>
            public void HandleDocumentComplete( object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e )
            {
                Module1.WebViewDocumentCompleted( mNativeTarget );
            }

            private readonly WebView_t* mNativeTarget;
        }
    }
}
