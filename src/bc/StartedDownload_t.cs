/*
 * Declares a callback that receives a native Download_t pointer.
 */
namespace bc
{
using net;

unsafe delegate void StartedDownload_t(Download_t* aDownload);
}
