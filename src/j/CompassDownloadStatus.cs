/*
 * Declares DownloadDelegate_t, a parameterless void delegate type, in namespace j.
 */
using Native;
using System.Windows.Forms;

namespace j
{
	delegate void DownloadDelegate_t();
}
