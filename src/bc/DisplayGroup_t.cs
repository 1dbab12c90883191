/*
 * An abstract node in a tree of display groups. Each node holds its parent, a child list kept
 * sorted by CompareTo, and a new Guid. Subclasses answer the abstract capability questions
 * (CanDelete, CanRename, and so on) and override the virtual actions. State changes reach
 * listeners through the Broadcast helpers, which raise the matching events with the group as
 * argument. SetParent is the one place that keeps the parent link and the child lists in step, and
 * Remove, Delete and Merge all go through it. Dispose(true) drops every event subscriber and then
 * disposes the database observer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Native;

namespace bc
{
	internal abstract partial class DisplayGroup_t : ProgressControl_t.Listener_t, System.IComparable<DisplayGroup_t>, System.IDisposable
	{
		/// <summary>
		/// A group starts with no parent and no children; its database events are raised by the
		/// observer of its data store.
		/// </summary>
		protected DisplayGroup_t()
		{
			// Each instance draws a fresh Guid, so two groups with the same Name still have
			// different Id values.
			groupId = Guid.NewGuid();
			mChildren = new List<DisplayGroup_t>();
			mDatabaseEvents = new DatabaseEventsImpl_t();
			mDatabaseObserver = new DatabaseObserver();
		}

		/// <summary>
		/// The change notifications of the data in this group.
		/// </summary>
		public DatabaseEvents_t DatabaseEvents => mDatabaseEvents;

		/// <summary>
		/// The folder database of the group; null unless HasFolderDatabase.
		/// </summary>
		public virtual unsafe gfi.Database_t* FolderDatabase => null;

		/// <summary>
		/// Follows CanCreateData unless overridden, so in the base class it is true.
		/// </summary>
		public virtual bool CanAddData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get => CanCreateData;
		}

		/// <summary>
		/// A group that can hold children makes one with this name; the base group holds none and
		/// returns null.
		/// </summary>
		public virtual DisplayGroup_t CreateChild(string aName) => null;

		/// <summary>
		/// Passes an empty name to the named overload, which returns null unless a subclass
		/// overrides it.
		/// </summary>
		public virtual DisplayGroup_t CreateChild() => CreateChild(string.Empty);

		/// <summary>
		/// Removing or deleting a group detaches it from its parent and tells the listeners,
		/// which drop it; groups that own stored data override these.
		/// </summary>
		public virtual void Remove()
		{
			// The group leaves the parent's Children before Deleted is raised, so handlers already
			// see the tree without it.
			SetParent(null);
			BroadcastDeleted();
		}

		/// <summary>
		/// The base Delete is identical to Remove; the two differ only in subclasses that override
		/// them.
		/// </summary>
		public virtual void Delete()
		{
			SetParent(null);
			BroadcastDeleted();
		}

		/// <summary>
		/// Groups whose name can change (CanRename) override this; the base name is fixed.
		/// </summary>
		public virtual void Rename(string aNewName)
		{
		}

		/// <summary>
		/// Groups that can be duplicated (CanDuplicate) override this.
		/// </summary>
		public virtual void Duplicate()
		{
		}

		/// <summary>
		/// The children of aSource move into this group.
		/// </summary>
		public virtual void Merge(DisplayGroup_t aSource)
		{
			// Iterates a copy because SetParent removes each child from aSource's live list.
			// Enumerating that list directly would throw InvalidOperationException after the first
			// move. Each moved child is re-sorted into this group. If aSource is this group,
			// SetParent returns early for every child.
			foreach (DisplayGroup_t lChild in aSource.Children.ToArray())
			{
				lChild.SetParent(this);
			}
		}

		/// <summary>
		/// Drops every subscriber of the group's own events.
		/// </summary>
		private void DestroyListeners()
		{
			// Inside the class, setting an event to null clears all of its subscribers at once.
			// Only Dispose(true) calls this.
			ReceiveFinished = null;
			ReceiveFinishedWithError = null;
			SendPending = null;
			SendCancelled = null;
			SendFinished = null;
			SendFinishedWithError = null;
			BeginRename = null;
			Renamed = null;
			Updated = null;
			Deleted = null;
			Moved = null;
			CollapsedChanged = null;
			ReadyStateChanged = null;
		}

		public abstract string Name
		{
			get;
		}

		public Guid Id => groupId;

		public override string ToString()
		{
			string text = GetType().ToString();
			// Joins the full type name and the group name with a dot. For example, a subclass
			// bc.Foo whose Name is "Music" gives "bc.Foo.Music".
			return text + "." + Name;
		}

		public abstract bool CanDelete
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanRemove
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanRename
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanDuplicate
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public virtual bool CanCopy
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = true;
				return result;
			}
		}

		public virtual bool CanCut
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Cutting needs a way to take the group out, so either removal or deletion is
				// enough.
				bool result = CanRemove || CanDelete;
				return result;
			}
		}

		public abstract bool CanCreateChild
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanSendDataTo
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanDeleteData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanImportData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanRemoveData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public abstract bool CanEditData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public virtual bool HasPropertiesDialog
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
		}

		public virtual bool CanBeSelected
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = true;
				return result;
			}
		}

		public virtual bool IsSeparator
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
		}

		public virtual Control UI
		{
			get
			{
				Control result = null;
				return result;
			}
		}

		public DisplayGroup_t Parent => mParent;

		/// <summary>
		/// Returns the live list, not a copy. Adding to it directly skips the parent link and the
		/// sort that SetParent performs.
		/// </summary>
		public List<DisplayGroup_t> Children => mChildren;

		public bool IsGroup
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// mIsGroup stays false unless a subclass sets it. CompareTo counts only groups
				// with the flag set as local.
				bool result = mIsGroup;
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DescendsFrom(DisplayGroup_t aGroup)
		{
			bool result;
			// The walk starts at this group, so a group counts as descending from itself. If
			// aGroup is null, the loop ends at the root and the method returns false.
			for (DisplayGroup_t displayGroup_t = this; displayGroup_t != null; displayGroup_t = displayGroup_t.Parent)
			{
				if (displayGroup_t == aGroup)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		public void SetParent(DisplayGroup_t aParent)
		{
			// Re-parenting to the same parent does nothing, so the child is never added twice and
			// the list is not re-sorted.
			if (mParent == aParent)
				return;
			if (mParent != null)
				mParent.mChildren.Remove(this);
			mParent = aParent;
			if (mParent != null)
			{
				mParent.mChildren.Add(this);
				// The whole child list is re-sorted with CompareTo after each insertion.
				mParent.mChildren.Sort();
			}
		}

		public virtual DisplayGroup_t CreateChild(DisplayGroup_t aGroup)
		{
			// Only the name of aGroup is carried over. The base CreateChild(string) returns null,
			// and that null passes through.
			DisplayGroup_t result = CreateChild(aGroup.Name);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool CanRenameTo(string aName, ref string aErrorMessage)
		{
			// The name must pass both character sets. For example, "a/b" fails because '/' is an
			// invalid file-name character. A null name throws here. aErrorMessage is written only
			// when the check fails.
			if (aName.IndexOfAny(Path.GetInvalidPathChars()) != -1 || aName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
			{
				aErrorMessage = Module1.GetResManager2().GetString("The name cannot contain invalid characters");
				return false;
			}
			bool result = true;
			return result;
		}

		public virtual int CompareTo(DisplayGroup_t aOther)
		{
			// Sort order: InfoTag_t groups first, then ListFolderTag_t groups, then non-local
			// before local, then by name. For example, a local group "A" against a non-local group
			// "Z" returns 1, so "Z" comes first.
			bool thisIsInfo = this is InfoTag_t;
			bool otherIsInfo = aOther is InfoTag_t;
			if (thisIsInfo != otherIsInfo)
				return thisIsInfo ? -1 : 1;

			bool thisIsListFolder = this is ListFolderTag_t;
			bool otherIsListFolder = aOther is ListFolderTag_t;
			if (thisIsListFolder != otherIsListFolder)
				return thisIsListFolder ? -1 : 1;

			// Walks the whole ancestor chain on both sides for each comparison, so sorting a large
			// child list calls GetDeviceManager() many times.
			bool thisIsLocal = IsGroup && DescendsFrom(Module1.GetDeviceManager().Group);
			bool otherIsLocal = aOther.IsGroup && aOther.DescendsFrom(Module1.GetDeviceManager().Group);
			if (thisIsLocal != otherIsLocal)
				return thisIsLocal ? 1 : -1;

			// Uses string.CompareTo, which compares by the current culture.
			return Name.CompareTo(aOther.Name);
		}

		public virtual DisplayGroup_t GetMergeTarget(DisplayGroup_t aGroup)
		{
			// When children can be created, each call makes a new child named like aGroup.
			// Otherwise this group itself receives the merge.
			DisplayGroup_t result = CanCreateChild ? CreateChild(aGroup) : this;
			return result;
		}

		public virtual bool IsReady
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = true;
				return result;
			}
		}

		public virtual unsafe DataStore_t* DataStore
		{
			get
			{
				// In the base class every group shares the one store returned by
				// Module1.DataStorePtr.
				DataStore_t* result = Module1.DataStorePtr();
				return result;
			}
		}

		public virtual bool HasFolderDatabase
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
		}

		public virtual bool CanCreateData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = true;
				return result;
			}
		}

		public virtual bool CanCreateDataInChild
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
		}

		public virtual bool CanExportData
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = true;
				return result;
			}
		}

		public virtual void InitiateSendTransfer(UIEvents_t aUIEvents)
		{
			// The base class only signals that a send is pending; subclasses that transfer data
			// override this.
			raise_SendPending(this);
		}

		public virtual bool CanCollapse
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
		}

		public virtual bool Collapsed
		{
		[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
			// The base setter discards the value, so Collapsed reads false for every group that
			// does not override it.
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
			}
		}

		public ProgressControl_t ProgressControl
		{
			get
			{
				ProgressControl_t result = mProgressControl;
				return result;
			}
			set => mProgressControl = value;
		}

		public event TransferEventHandler_t ReceiveFinished;
		protected void raise_ReceiveFinished(DisplayGroup_t value0)
		{
			// The delegate is copied to a local first, so a subscriber removed between the null
			// check and the call cannot cause a null invocation. Every raise_ method below follows
			// this pattern.
			TransferEventHandler_t receiveFinished = this.ReceiveFinished;
			receiveFinished?.Invoke(value0);
		}

		public event TransferEventHandler_t ReceiveFinishedWithError;
		protected void raise_ReceiveFinishedWithError(DisplayGroup_t value0)
		{
			TransferEventHandler_t receiveFinishedWithError = this.ReceiveFinishedWithError;
			receiveFinishedWithError?.Invoke(value0);
		}

		public event TransferEventHandler_t SendPending;
		protected void raise_SendPending(DisplayGroup_t value0)
		{
			TransferEventHandler_t sendPending = this.SendPending;
			sendPending?.Invoke(value0);
		}

		public event TransferEventHandler_t SendCancelled;
		protected void raise_SendCancelled(DisplayGroup_t value0)
		{
			TransferEventHandler_t sendCancelled = this.SendCancelled;
			sendCancelled?.Invoke(value0);
		}

		public event TransferEventHandler_t SendFinished;
		protected void raise_SendFinished(DisplayGroup_t value0)
		{
			TransferEventHandler_t sendFinished = this.SendFinished;
			sendFinished?.Invoke(value0);
		}

		public event TransferEventHandler_t SendFinishedWithError;
		protected void raise_SendFinishedWithError(DisplayGroup_t value0)
		{
			TransferEventHandler_t sendFinishedWithError = this.SendFinishedWithError;
			sendFinishedWithError?.Invoke(value0);
		}

		public event BeginRenameHandler_t BeginRename;
		protected void raise_BeginRename(DisplayGroup_t value0)
		{
			BeginRenameHandler_t beginRename = this.BeginRename;
			beginRename?.Invoke(value0);
		}

		public event RenamedHandler_t Renamed;
		protected void raise_Renamed(DisplayGroup_t value0)
		{
			RenamedHandler_t renamed = this.Renamed;
			renamed?.Invoke(value0);
		}

		public event UpdatedHandler_t Updated;
		protected void raise_Updated(DisplayGroup_t value0)
		{
			UpdatedHandler_t updated = this.Updated;
			updated?.Invoke(value0);
		}

		public event DeletedHandler_t Deleted;
		protected void raise_Deleted(DisplayGroup_t value0)
		{
			DeletedHandler_t deleted = this.Deleted;
			deleted?.Invoke(value0);
		}

		public event MovedHandler_t Moved;
		protected void raise_Moved(DisplayGroup_t value0)
		{
			MovedHandler_t moved = this.Moved;
			moved?.Invoke(value0);
		}

		public event CollapsedChangedHandler_t CollapsedChanged;
		protected void raise_CollapsedChanged(DisplayGroup_t value0)
		{
			CollapsedChangedHandler_t collapsedChanged = this.CollapsedChanged;
			collapsedChanged?.Invoke(value0);
		}

		public event ReadyStateChangedHandler_t ReadyStateChanged;
		protected void raise_ReadyStateChanged(DisplayGroup_t value0)
		{
			ReadyStateChangedHandler_t readyStateChanged = this.ReadyStateChanged;
			readyStateChanged?.Invoke(value0);
		}

		public virtual void UIEventsCompleted(ProgressControl_t aProgress)
		{
			// Disposes the control held by the group, not the argument. Clearing the field means
			// ProgressControl reads null until a new control is set.
			IDisposable disposable = mProgressControl;
			if (disposable != null)
				disposable.Dispose();
			mProgressControl = null;
		}

		/// <summary>
		/// Asks the views to let the user type a name for this group (a new group starts so).
		/// </summary>
		public void PromptForRename()
		{
			// Only raises BeginRename; the rename itself happens when a view calls Rename with the
			// typed name.
			BroadcastBeginRename();
		}

		protected void BroadcastBeginRename()
		{
			raise_BeginRename(this);
		}

		protected void BroadcastRenamed()
		{
			raise_Renamed(this);
		}

		protected void BroadcastUpdated()
		{
			raise_Updated(this);
		}

		protected void BroadcastDeleted()
		{
			raise_Deleted(this);
		}

		protected void BroadcastMoved()
		{
			raise_Moved(this);
		}

		protected void BroadcastCollapsedChanged()
		{
			raise_CollapsedChanged(this);
		}

		protected void BroadcastReadyStateChanged()
		{
			raise_ReadyStateChanged(this);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure the observer is disposed even if clearing the
				// events throws. Dispose(false) releases nothing.
				try
				{
					DestroyListeners();
				}
				finally
				{
					mDatabaseObserver.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public delegate void BeginRenameHandler_t(DisplayGroup_t p0);

		public delegate void CollapsedChangedHandler_t(DisplayGroup_t p0);

		public delegate void DeletedHandler_t(DisplayGroup_t p0);

		public delegate void MovedHandler_t(DisplayGroup_t p0);

		public delegate void ReadyStateChangedHandler_t(DisplayGroup_t p0);

		public delegate void RenamedHandler_t(DisplayGroup_t p0);

		public delegate void TransferEventHandler_t(DisplayGroup_t p0);

		public delegate void UpdatedHandler_t(DisplayGroup_t p0);

		/// <summary>
		/// Owned by the group once assigned: UIEventsCompleted disposes it and clears the field.
		/// </summary>
		private ProgressControl_t mProgressControl;
		private DatabaseEvents_t mDatabaseEvents;
		private readonly DatabaseObserver mDatabaseObserver;
		/// <summary>
		/// Protected, so subclasses can replace the Guid drawn in the constructor. Id returns
		/// whatever value it holds.
		/// </summary>
		protected Guid groupId;
		protected bool mIsGroup;
		private DisplayGroup_t mParent;
		private List<DisplayGroup_t> mChildren;
	}
}
