/*
 * Unsafe handler type taking pointers to a waypoint id and a folder id.
 */
namespace bc {
using System.Windows.Forms;

unsafe internal delegate void DatabaseFolderWaypointEventHandler_t(global::gdb.WaypointId_t* aWaypointId,int* aFolderId);
}
