namespace o {
using System.Windows.Forms;

/// <summary>
/// Takes no arguments and returns nothing, so Control.Invoke can call it.
/// </summary>
internal delegate void InvokeDelegate();
}
