/*
 * Unsafe handler type taking pointers to a route id and a folder id.
 */
namespace bc {
using System.Windows.Forms;

unsafe internal delegate void DatabaseFolderRouteEventHandler_t(global::gdb.RouteId_t* aRouteId,int* aFolderId);
}
