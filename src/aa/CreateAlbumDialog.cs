/*
 * Declares InvokeDelegate, a parameterless void delegate type, in namespace aa.
 */
using System.Windows.Forms;

using bc;

namespace aa
{
	delegate void InvokeDelegate();
}
