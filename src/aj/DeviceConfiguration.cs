/*
 * Declares RemoveItemsDel, a parameterless delegate type whose invocation returns a bool.
 */
using Native;
using System.Windows.Forms;

namespace aj
{
	delegate bool RemoveItemsDel();
}
