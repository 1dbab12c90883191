/*
 * Declares CheckForDownloadsDelegate_t, a parameterless void delegate type, in namespace ah.
 */
using System.Windows.Forms;

namespace ah
{
	delegate void CheckForDownloadsDelegate_t();
}
