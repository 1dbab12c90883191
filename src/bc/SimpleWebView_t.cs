/*
 * Declares a form, derived from BaseAppForm_t, that holds a WinForms WebBrowser control field.
 */
using System.Windows.Forms;

namespace bc
{
internal class SimpleWebView_t : BaseAppForm_t
{
    private System.Windows.Forms.WebBrowser mWebBrowser;
}
}
