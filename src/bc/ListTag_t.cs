/*
 * Represents one stored list of the folder database as a node in the display tree, including the
 * 'all data' list with id -1. The constructor reads the list's name from the database, creates an
 * owned data store and subscribes to the database's list events. Every list other than -1 is also
 * given its parent. Handlers react only to events carrying this list's id, keeping the name,
 * parent and existence in step with the database. Capability flags derive from the id and the
 * drop-target state, and CompareTo places smart folders after ordinary lists. Send transfers track
 * HasPendingTransfer in the same way as ListFolderTag_t.
 */
using Native;
using System;
using System.Runtime.InteropServices;

namespace bc
{
	internal class ListTag_t : DisplayGroup_t
	{
		private string mName;

		private int mId;

		private bool mIsSmartFolder;

		private bool mIsUnlisted;

		private bool mCanRename;

		private bool mValidDropTarget;

		private bool mHasPendingTransfer;

		private unsafe FolderDatabaseImpl_t* mFolderDatabase;

		private readonly DataStoreHandle mDataStore;

		/// <summary>
		/// The tag of the stored list aId of the folder database: its name and folder are read from
		/// the database, and it follows the list's renames, moves and deletion. The 'all data' list
		/// (-1) cannot be renamed and is placed in the library by the database itself.
		/// </summary>
		internal unsafe ListTag_t(FolderDatabaseImpl_t* aFolderDatabase, int aId)
		{
			this.mFolderDatabase = aFolderDatabase;
			this.mId = aId;
			// Uses FindFolderList where ListFolderTag_t uses FindFolder. aId must exist, since the
			// result is used for the name unchecked.
			this.mName = Module1.ToManagedString(Module1.GetNameString(Module1.ItemName((gfi.Item_t*)Module1.FindFolderList(Module1.GetDatabase(aFolderDatabase), &aId))));
			// mCanRename also drives the delete, remove and duplicate flags, so the -1 list
			// refuses all four.
			this.mCanRename = aId != -1;
			this.mValidDropTarget = true;
			// The false flag matches every other folder-item call in this class, where
			// ListFolderTag_t passes true. mDataStore owns and deletes the store.
			this.mDataStore = new DataStoreHandle(Module1.NewFolderItemDataStore(aFolderDatabase, aId, false));
			Module1.GetListEvents(aFolderDatabase).ListRenamed += new DatabaseListEventHandler_t(this.HandleListRenamed);
			Module1.GetListEvents(aFolderDatabase).ListDeleted += new DatabaseListEventHandler_t(this.HandleListRemoved);
			Module1.GetListEvents(aFolderDatabase).ListMoved += new DatabaseListMovedEventHandler_t(this.HandleListMoved);
			// The -1 list gets no SetParent call here and is left unparented by this constructor.
			if (aId != -1)
			{
				int lParentId = Module1.GetFolderItemParent(aFolderDatabase, aId, false);
				this.SetParent(&lParentId);
			}
		}

		/// <summary>
		/// The 'all data' list (the one that can create children) makes top-level lists and folders.
		/// </summary>
		public override unsafe DisplayGroup_t CreateChild(string aName)
			=> this.CanCreateChild ? Module1.AddFolderList(this.mFolderDatabase, -1, true, aName) : null;

		/// <summary>
		/// New folders are always created at the top level, with parent -1, whichever list this is
		/// called on.
		/// </summary>
		public unsafe ListFolderTag_t CreateListFolder(bool aUniqueName)
			=> Module1.AddListFolder(this.mFolderDatabase, -1, aUniqueName, string.Empty);

		public override unsafe void Rename(string aNewName)
			=> Module1.RenameFolderItem(this.mFolderDatabase, this.mId, false, aNewName);

		/// <summary>
		/// Deleting the list deletes its data from the library too; removing it keeps the data.
		/// </summary>
		public override unsafe void Delete()
			=> Module1.DeleteFolderItem(this.mFolderDatabase, this.mId, false, true);

		public override unsafe void Remove()
			=> Module1.DeleteFolderItem(this.mFolderDatabase, this.mId, false, false);

		public override unsafe void Duplicate()
			=> Module1.DuplicateFolderList(this.mFolderDatabase, this.mId);

		private void ReleaseResources()

		{
		}

		/// <summary>
		/// Same order as ListFolderTag_t.Shutdown: handlers first, then the deleted broadcast, then
		/// the store is deleted and DataStore yields null.
		/// </summary>
		public unsafe void Shutdown()
		{
			Module1.GetListEvents(this.mFolderDatabase).ListRenamed -= new DatabaseListEventHandler_t(this.HandleListRenamed);
			Module1.GetListEvents(this.mFolderDatabase).ListDeleted -= new DatabaseListEventHandler_t(this.HandleListRemoved);
			Module1.GetListEvents(this.mFolderDatabase).ListMoved -= new DatabaseListMovedEventHandler_t(this.HandleListMoved);
			base.BroadcastDeleted();
			this.mDataStore.Reset();
		}


		public bool HasPendingTransfer
		{
			get => this.mHasPendingTransfer;
		}

		public int ListId
		{
			get => this.mId;
		}

		public bool IsSmartFolder
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mIsSmartFolder;
		}


		public override string Name
		{
			get => this.mName;
		}


		/// <summary>
		/// Smart folders sort after ordinary lists and by name among themselves; any other pair
		/// uses the base order. Example: ordinary against smart gives -1, smart against ordinary
		/// gives 1, and two ordinary lists use base.CompareTo.
		/// </summary>
		public override int CompareTo(DisplayGroup_t aOther)
		{
			int result;
			ListTag_t lt = aOther as ListTag_t;

			if (lt == null)
			{
				result = base.CompareTo(aOther);
			}
			else
			{
				if (this.IsSmartFolder && lt.IsSmartFolder)
				{
					// String.CompareTo compares by the current culture.
					result = this.Name.CompareTo(aOther.Name);
				}
				else
				{
					if (this.IsSmartFolder)
					{
						result = 1;
					}
					else
					{
						if (lt.IsSmartFolder)
						{
							result = -1;
						}
						else
						{
							result = base.CompareTo(aOther);
						}
					}
				}
			}
			return result;
		}


		public override bool CanDelete
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mCanRename;
		}


		public override bool CanRemove
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mCanRename;
		}


		public override bool CanRename
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mCanRename;
		}


		public override bool CanDuplicate
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mCanRename;
		}


		/// <summary>
		/// Only the -1 list creates children; CreateChild returns null for every other list.
		/// </summary>
		public override bool CanCreateChild
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				bool flag = this.mId == -1;
				return flag;
			}
		}

		public override DisplayGroup_t GetMergeTarget(DisplayGroup_t aGroup)
		{
			DisplayGroup_t displayGroup;
			displayGroup = base.GetMergeTarget(aGroup);
			return displayGroup;
		}

		/// <summary>
		/// Follows the same two completion paths as ListFolderTag_t.InitiateSendTransfer, and each
		/// path clears mHasPendingTransfer when it ends.
		/// </summary>
		public override unsafe void InitiateSendTransfer(UIEvents_t aUIEvents)
		{
			this.mHasPendingTransfer = true;
			base.InitiateSendTransfer(aUIEvents);
			if (base.DescendsFrom(Module1.GetDeviceManager().Group))
			{
				this.Parent.SendFinished += new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinished);
				this.Parent.SendFinishedWithError += new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinishedWithError);
				return;
			}
			else
			{
				// A reused control is given back its single ValueChanged subscription.
				if (base.ProgressControl != null)
				{
					base.ProgressControl.Reset();
					base.ProgressControl.ValueChanged -= new ProgressHandler_t(this.HandleProgressValueChanged);
					base.ProgressControl.ValueChanged += new ProgressHandler_t(this.HandleProgressValueChanged);
				}
				else
				{
					ProgressControl_t progressControl = new ProgressControl_t(aUIEvents, (AbortIntf_t*)Module1.GetNoAbortHandler(), (ProgressControl_t.Listener_t)this);
					base.ProgressControl = progressControl;
					base.ProgressControl.ValueChanged += new ProgressHandler_t(this.HandleProgressValueChanged);
				}
				base.ProgressControl.AutoProgress = true;
				return;
			}
		}

		public override unsafe DataStore_t* DataStore
		{
			get {
				DataStore_t* dataStore;
				dataStore = DataStoreHandle.op_PointerDereference(this.mDataStore);
				return dataStore;
			}
		}


		public override bool HasFolderDatabase
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		public override unsafe gfi.Database_t* FolderDatabase
			=> Module1.GetDatabase(this.mFolderDatabase);


		public override bool CanSendDataTo
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mValidDropTarget;
		}

		public override bool CanCreateData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				int result;

				// Refused only when the list is neither a valid drop target nor unlisted;
				// CanDeleteData and CanEditData use the same test.
				if (!this.mValidDropTarget && !this.mIsUnlisted)
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
				return result != 0;
			}
		}


		public override bool CanDeleteData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				int result;

				if (!this.mValidDropTarget && !this.mIsUnlisted)
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
				return result != 0;
			}
		}


		public override bool CanImportData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mValidDropTarget;
		}


		public override bool CanRemoveData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				int result;

				// Needs a valid drop target, and is never offered for the -1 list.
				if (this.mValidDropTarget && this.mId != -1)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}

				bool b = result != 0;
				return b;
			}
		}


		public override bool CanEditData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				int i;

				if (!this.mValidDropTarget && !this.mIsUnlisted)
				{
					i = 0;
				}
				else
				{
					i = 1;
				}
				return i != 0;
			}
		}


		/// <summary>
		/// Same mapping as in ListFolderTag_t: -1 means the library's list group, any other id a
		/// folder display group.
		/// </summary>
		private unsafe void SetParent(int* aParentId)

		{
			if (*aParentId == -1)
			{
				base.SetParent(Module1.GetListDisplayGroup(this.mFolderDatabase));
				return;
			}
			else
			{
				base.SetParent(Module1.FindFolderDisplayGroup(this.mFolderDatabase, aParentId));
				return;
			}
		}

		private unsafe void HandleListMoved(int* aId, int* aParentId)
		{
			// Every tag receives every list's move events, so only a matching id acts.
			if (*aId == this.mId)
			{
				this.SetParent(aParentId);
				base.BroadcastMoved();
			}
		}

		private unsafe void HandleListRenamed(int* aListId)
		{
			if (*aListId == this.mId)
			{
				gfi.List_t* list_t;
				// The event carries only the id, so the new name is read back from the database.
				list_t = Module1.FindFolderList(Module1.GetDatabase(this.mFolderDatabase), aListId);
				this.mName = Module1.ToManagedString(Module1.GetNameString(Module1.ItemName((gfi.Item_t*)list_t)));

                // The re-sort matters because CompareTo orders smart folders by name; a detached
                // tag has nothing to sort.
                if (base.Parent != null)
                    base.Parent.Children.Sort();

                base.BroadcastRenamed();
			}
		}

		private unsafe void HandleListRemoved(int* aListId)
		{
			if (*aListId == this.mId)
			{
				// Unsubscribing stops further events for a list that no longer exists; the data
				// store is kept until Shutdown or Dispose.
				Module1.GetListEvents(this.mFolderDatabase).ListRenamed -= new DatabaseListEventHandler_t(this.HandleListRenamed);
				Module1.GetListEvents(this.mFolderDatabase).ListDeleted -= new DatabaseListEventHandler_t(this.HandleListRemoved);
				Module1.GetListEvents(this.mFolderDatabase).ListMoved -= new DatabaseListMovedEventHandler_t(this.HandleListMoved);
				base.SetParent(null);
				base.BroadcastDeleted();
			}
		}

		private void HandleProgressValueChanged(ProgressControl_t aProgressControl)
		{
			if (!aProgressControl.Finish)
				return;

            this.mHasPendingTransfer = false;
				// Removing the handler stops a repeated Finish notification from raising
				// SendFinished again.
				this.ProgressControl.ValueChanged -= new ProgressHandler_t(this.HandleProgressValueChanged);
				base.raise_SendFinished(this);
				return;
		}

		private void HandleSendFinished(DisplayGroup_t aDisplayGroup)
		{
			// Both handlers are removed whichever one fires, so the parent keeps no subscription
			// from this transfer.
			aDisplayGroup.SendFinished -= new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinished);
			aDisplayGroup.SendFinishedWithError -= new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinishedWithError);
			this.mHasPendingTransfer = false;
			base.raise_SendFinished(this);
		}

		private void HandleSendFinishedWithError(DisplayGroup_t aDisplayGroup)
		{
			aDisplayGroup.SendFinished -= new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinished);
			aDisplayGroup.SendFinishedWithError -= new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinishedWithError);
			this.mHasPendingTransfer = false;
			base.raise_SendFinishedWithError(this);
		}


		protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The nested finally blocks dispose the data store handle even if an earlier
					// step throws.
					this.ReleaseResources();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						((IDisposable)this.mDataStore).Dispose();
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
