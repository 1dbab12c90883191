/*
 * Declares InvokeDelegate, a parameterless void delegate type, in namespace be.
 */
using System.Windows.Forms;

namespace be
{
	delegate void InvokeDelegate();
}
