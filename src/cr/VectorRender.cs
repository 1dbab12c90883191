/*
 * Declares ResizeChangedHandler_t, a parameterless void delegate type, in namespace cr.
 */
using Native;
using System.Windows.Forms;

namespace cr
{
	delegate void ResizeChangedHandler_t();
}
