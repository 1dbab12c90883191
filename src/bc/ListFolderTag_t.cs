/*
 * Represents one folder of lists from the folder database as a node in the display tree. The
 * constructor reads the folder's name and parent from the database, creates a data store that this
 * tag owns, and subscribes to the database's list-folder events. Each handler acts only when the
 * event's id is this folder's: it re-reads the name, re-parents the node, or detaches it and
 * broadcasts its deletion. Shutdown or a deletion event removes the subscriptions. Starting a send
 * transfer sets HasPendingTransfer until the transfer ends, reported either through the parent's
 * finished events under the device manager group or through a progress control reaching Finish.
 */
using Native;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class ListFolderTag_t : DisplayGroup_t
	{
		private string mName;

		private int mId;

		private bool mCollapsed;

		private bool mHasPendingTransfer;

		private unsafe FolderDatabaseImpl_t* mFolderDatabase;

		private readonly DataStoreHandle mDataStore;

		/// <summary>
		/// The tag of the stored folder aId of the folder database: its name and parent are read
		/// from the database, and it follows the folder's renames, moves and deletion.
		/// </summary>
		internal unsafe ListFolderTag_t(FolderDatabaseImpl_t* aFolderDatabase, int aId)
		{
			this.mFolderDatabase = aFolderDatabase;
			this.mId = aId;
			// aId must name an existing folder, because FindFolder's result is used for the name
			// without a null check.
			this.mName = Module1.ToManagedString(Module1.GetNameString(Module1.ItemName((gfi.Item_t*)Module1.FindFolder(Module1.GetDatabase(aFolderDatabase), &aId))));
			// The true flag matches every other folder-item call in this class, where ListTag_t
			// passes false. The new store is owned by mDataStore and deleted through it.
			this.mDataStore = new DataStoreHandle(Module1.NewFolderItemDataStore(aFolderDatabase, aId, true));
			// From here on the database's events reference this tag, so it stays reachable until
			// Shutdown or HandleListFolderRemoved unsubscribes it.
			Module1.GetListFolderEvents(aFolderDatabase).ListFolderRenamed += new DatabaseListFolderEventHandler_t(this.HandleListFolderRenamed);
			Module1.GetListFolderEvents(aFolderDatabase).ListFolderDeleted += new DatabaseListFolderEventHandler_t(this.HandleListFolderRemoved);
			Module1.GetListFolderEvents(aFolderDatabase).ListFolderMoved += new DatabaseListFolderMovedEventHandler_t(this.HandleListFolderMoved);
			// A parent id of -1 puts the folder at the top level under the library's list group;
			// see SetParent.
			int lParentId = Module1.GetFolderItemParent(aFolderDatabase, aId, true);
			this.SetParent(&lParentId);
		}

		/// <summary>
		/// The new list goes inside this folder, with mId as its parent.
		/// </summary>
		public unsafe ListTag_t CreateList(bool aUniqueName, string aName)
			=> Module1.AddFolderList(this.mFolderDatabase, this.mId, aUniqueName, aName);

		public unsafe ListFolderTag_t CreateListFolder(bool aUniqueName)
			=> Module1.AddListFolder(this.mFolderDatabase, this.mId, aUniqueName, string.Empty);

		public override unsafe void Rename(string aNewName)
			=> Module1.RenameFolderItem(this.mFolderDatabase, this.mId, true, aNewName);

		/// <summary>
		/// Deleting the folder deletes the data of its lists from the library too; removing it
		/// keeps the data.
		/// </summary>
		public override unsafe void Delete()
			=> Module1.DeleteFolderItem(this.mFolderDatabase, this.mId, true, true);

		public override unsafe void Remove()
			=> Module1.DeleteFolderItem(this.mFolderDatabase, this.mId, true, false);

		/// <summary>
		/// Children made through the tree are always lists with unique names, never subfolders.
		/// </summary>
		public override DisplayGroup_t CreateChild(string aName)
			=> this.CreateList(true, aName);

		private void ReleaseResources()

		{
		}

		/// <summary>
		/// Handlers are removed first, so no database event reaches the tag during teardown. After
		/// Reset the store is deleted and DataStore yields null.
		/// </summary>
		public unsafe void Shutdown()
		{
			Module1.GetListFolderEvents(this.mFolderDatabase).ListFolderRenamed -= new DatabaseListFolderEventHandler_t(this.HandleListFolderRenamed);
			Module1.GetListFolderEvents(this.mFolderDatabase).ListFolderDeleted -= new DatabaseListFolderEventHandler_t(this.HandleListFolderRemoved);
			Module1.GetListFolderEvents(this.mFolderDatabase).ListFolderMoved -= new DatabaseListFolderMovedEventHandler_t(this.HandleListFolderMoved);
			base.BroadcastDeleted();
			this.mDataStore.Reset();
		}


		/// <summary>
		/// Shows a modal list picker owned by the main window. Cancelling, or confirming without a
		/// choice, yields null, and the dialog is disposed either way.
		/// </summary>
		public override DisplayGroup_t GetMergeTarget(DisplayGroup_t aSource)
		{
			DisplayGroup_t obj;

			using (ListSelectionDialog_t listSelectionDialog = new ListSelectionDialog_t(Module1.GetApplication().MainWindowHandle, this))
			{
				if (listSelectionDialog.ShowDialog() != DialogResult.OK)
				{
					obj = null;
				}
				else
				{
					if (listSelectionDialog.DisplayGroup == null)
					{
						obj = null;
					}
					else
					{
						obj = listSelectionDialog.DisplayGroup;
					}
				}
			}
			return obj;
		}

		public override string ToString()
			=> this.mName;

		public bool HasPendingTransfer
		{
			get => this.mHasPendingTransfer;
		}

		public int ListFolderId
		{
			get => this.mId;
		}

		public override string Name
		{
			get => this.mName;
		}


		/// <summary>
		/// A folder can always be deleted, removed, renamed and given children, but never
		/// duplicated.
		/// </summary>
		public override bool CanDelete
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		public override bool CanRemove
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		public override bool CanRename
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		public override bool CanDuplicate
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => false;
		}

		public override bool CanCreateChild
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}

		public override DisplayGroup_t CreateChild()
		{
			DisplayGroup_t displayGroup;
			displayGroup = this.CreateList(true, string.Empty);
			return displayGroup;
		}

		/// <summary>
		/// Set before anything else; each completion path below clears it again.
		/// </summary>
		public override unsafe void InitiateSendTransfer(UIEvents_t aUIEvents)
		{
			this.mHasPendingTransfer = true;
			base.InitiateSendTransfer(aUIEvents);
			// Under the device manager group the parent reports completion: both handlers are
			// added here, and whichever one fires removes both.
			if (base.DescendsFrom(Module1.GetDeviceManager().Group))
			{
				this.Parent.SendFinished += new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinished);
				this.Parent.SendFinishedWithError += new DisplayGroup_t.TransferEventHandler_t(this.HandleSendFinishedWithError);
				return;
			}
			else
			{
				// An existing progress control is reset and reused. Its ValueChanged handler is
				// attached again on reuse, because HandleProgressValueChanged detaches it when the
				// transfer finishes.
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
				// Applied to both the reused and the newly created control.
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


		/// <summary>
		/// Data is neither sent to nor created in the folder itself: creation goes to child lists
		/// through CanCreateDataInChild, while import and edit are allowed.
		/// </summary>
		public override bool CanSendDataTo
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => false;
		}

		public override bool CanCreateData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => false;
		}

		public override bool CanCreateDataInChild
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		public override bool CanDeleteData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => false;
		}


		public override bool CanImportData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		public override bool CanRemoveData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => false;
		}


		public override bool CanEditData
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => true;
		}


		/// <summary>
		/// Collapsing is offered only while the folder has children.
		/// </summary>
		public override bool CanCollapse
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				bool flag = base.Children.Count != 0;
				return flag;
			}
		}

		public override bool Collapsed
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get => this.mCollapsed;
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				// Stored and broadcast only when it changes, so the views redraw the folder's rows once.
				if (this.mCollapsed != value)
				{
					this.mCollapsed = value;
					base.BroadcastCollapsedChanged();
				}
			}
		}



		/// <summary>
		/// -1 means no parent folder, so the tag goes under the library's list group; any other id
		/// is looked up as a folder display group.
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

		private unsafe void HandleListFolderMoved(int* aId, int* aParentId)
		{
			// Every tag receives every folder's move events, so only a matching id acts.
			if (*aId == this.mId)
			{
				this.SetParent(aParentId);
				base.BroadcastMoved();
			}
		}

		private unsafe void HandleListFolderRenamed(int* aListFolderId)
		{
			if (*aListFolderId == this.mId)
			{
				gfi.Folder_t* folder_t;
				// The event carries only the id, so the new name is read back from the database.
				folder_t = Module1.FindFolder(Module1.GetDatabase(this.mFolderDatabase), aListFolderId);
				this.mName = Module1.ToManagedString(Module1.GetNameString(Module1.ItemName((gfi.Item_t*)folder_t)));

                // Re-sorting the siblings recomputes their order with the new name; a detached tag
                // has no siblings to sort.
                if (base.Parent != null)
                    base.Parent.Children.Sort();

                base.BroadcastRenamed();
			}
		}

		private unsafe void HandleListFolderRemoved(int* aListFolderId)
		{
			if (*aListFolderId == this.mId)
			{
				// Unsubscribing first stops further events for a folder that no longer exists. The
				// data store is kept until Shutdown or Dispose.
				Module1.GetListFolderEvents(this.mFolderDatabase).ListFolderRenamed -= new DatabaseListFolderEventHandler_t(this.HandleListFolderRenamed);
				Module1.GetListFolderEvents(this.mFolderDatabase).ListFolderDeleted -= new DatabaseListFolderEventHandler_t(this.HandleListFolderRemoved);
				Module1.GetListFolderEvents(this.mFolderDatabase).ListFolderMoved -= new DatabaseListFolderMovedEventHandler_t(this.HandleListFolderMoved);
				base.SetParent(null);
				base.BroadcastDeleted();
			}
		}

		private void HandleProgressValueChanged(ProgressControl_t aProgressControl)
		{
			// Intermediate progress values are ignored; only the Finish notification ends the
			// transfer.
			if (!aProgressControl.Finish)
				return;

            this.mHasPendingTransfer = false;
				// Removing the handler means a repeated Finish notification does not raise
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
					// The nested finally blocks make sure the data store handle is disposed even
					// if ReleaseResources or base.Dispose throws.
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
				// On the finalizer path only the base is called; the data store handle is not
				// touched here.
				base.Dispose(false);
			}
		}
	}
}
