/*
 * Unsafe handler type receiving a pointer to a folder id, so callers need unsafe code.
 */
namespace bc {
using System.Windows.Forms;

unsafe internal delegate void DatabaseFolderEventHandler_t(int* aFolderId);
}
