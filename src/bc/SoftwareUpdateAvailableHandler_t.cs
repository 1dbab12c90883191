/*
 * Declares an update-available callback whose auto-download flag is marshaled as one byte.
 */
namespace bc
{
using System.Runtime.InteropServices;

delegate void SoftwareUpdateAvailableHandler([MarshalAs(UnmanagedType.U1)] bool isAutoDownloading);
}
