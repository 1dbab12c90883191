/*
 * Wraps a native folder in a managed tag that copies its name, id and smart-folder flag once, at
 * construction, and derives rename and drop-target permissions from them; the native pointer
 * itself is not kept. As a progress listener it can own a progress control, which it disposes and
 * drops when UI events complete.
 */
using Native;
namespace bc {
	using System;
	using clr;
	using bc;

	internal class FolderTag_t : ProgressControl_t.Listener_t {
		public unsafe FolderTag_t(int aFolderId, gfi.Folder_t * aFolder, ProgressControl_t aProgressControl) {
			Initialize(aFolderId, aFolder, aProgressControl);
		}
		
		public unsafe FolderTag_t(int aFolderId, gfi.Folder_t * aFolder) {
			Initialize(aFolderId, aFolder, null);
		}
		
		public bool IsSmartFolder {
			get {
				return mIsSmartFolder;
			}
		}
		
		public bool CanRename {
			get {
				return mCanRename;
			}
		}
		
		public bool ValidDropTarget {
			get {
				return mValidDropTarget;
			}
		}
		
		public int Id {
			get {
				return mId;
			}
		}
		
		public string Name {
			get {
				return mName;
			}
		}

		public ProgressControl_t ProgressControl {
			get {
				return mProgressControl;
			}
			set {
				mProgressControl = value;
			}
		}

		public virtual void UIEventsCompleted(ProgressControl_t aProgress) {
			if (mProgressControl is IDisposable)
				((IDisposable)mProgressControl).Dispose();
			
			mProgressControl = null;
		}
		
		private unsafe void Initialize(int aFolderId, gfi.Folder_t * aFolder, ProgressControl_t aProgressControl) {
			mName            = Module1.ToManagedString(Module1.GetNameString(Module1.GetFolderName(aFolder)));
			mId              = aFolderId;
			mIsSmartFolder   = Module1.GetFolderIsSmart(aFolder) != 0;
			// An id of -1 marks a folder that cannot be renamed; any other id, including 0, allows
			// renaming.
			mCanRename       = mId != -1;
			// Smart folders reject drops, so this is always the inverse of mIsSmartFolder.
			mValidDropTarget = Module1.GetFolderIsSmart(aFolder) == 0;
			mProgressControl = aProgressControl;
		}
		
		private string mName;
		private int mId;
		private bool mIsSmartFolder;
		private bool mCanRename;
		private bool mValidDropTarget;
		private ProgressControl_t mProgressControl;
	}
}
