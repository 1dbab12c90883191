/*
 * Unsafe handler type taking pointers to a track id and a folder id.
 */
namespace bc {
using System.Windows.Forms;

unsafe internal delegate void DatabaseFolderTrackEventHandler_t(global::gdb.TrackId_t* aTrackId,int* aFolderId);
}
