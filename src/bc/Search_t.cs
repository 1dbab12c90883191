/*
 * Search_t is a display group for search results whose results database is replaced from another
 * thread by queuing the work onto the main window. It allows delete and rename, but forbids
 * remove, duplicate, child creation and every data operation. Rename re-sorts the siblings, and
 * CompareTo breaks ties by Id. Dispose releases the base, then the center, the data store and the
 * results database, each in its own finally so one failure does not skip the rest.
 */
using System;
namespace bc
{
	internal partial class Search_t : DisplayGroup_t
	{
		/// <summary>
		/// This builds a new OverlayDatabase from aDatabase and queues it to HandleUpdateDatabase
		/// through BeginInvoke, so the handover happens later on the UI thread.
		/// </summary>
		protected void UpdateDatabase(Native.OverlayDatabase aDatabase)
		{
			Native.OverlayDatabase database = null;

			try
			{
				Module1.GetMainForm().MainWindowHandle.BeginInvoke(new cm.UpdateDatabaseDelegate_t(HandleUpdateDatabase), new object[] { database = new Native.OverlayDatabase(aDatabase) });
			}
			finally
			{
				// aDatabase is disposed even if queuing throws, so the caller hands it over and
				// must not use it afterwards. A null aDatabase is tolerated here.
				if (aDatabase != null)
				{
					aDatabase.Dispose();
				}
			}
		}

		public override string Name
		{
			get
			{
				return mName;
			}
		}

		// Can I be deleted?
		public override bool CanDelete
		{
			get
			{
				return true;
			}
		}

		// Can I be removed?
		public override bool CanRemove
		{
			get
			{
				return false;
			}
		}

		// Can I be renamed?
		public override bool CanRename
		{
			get
			{
				return true;
			}
		}

		// Can I be duplicated?
		public override bool CanDuplicate
		{
			get
			{
				return false;
			}
		}

		// Can I have children?
		public override bool CanCreateChild
		{
			get
			{
				return false;
			}
		}

		// Overrides.

		public override void Delete()
		{
			// The search is detached from its parent before listeners hear of the deletion.
			SetParent(null);

			BroadcastDeleted();
		}

		public override void Rename(string aNewName)
		{
			mName = aNewName;

			if (Parent != null)
			{
				// Siblings are re-sorted after the name changes and before the rename is
				// broadcast, so listeners see the new order.
				Parent.Children.Sort();
			}

			BroadcastRenamed();
		}

		public override int CompareTo(DisplayGroup_t aOther)
		{
			int comparison = base.CompareTo(aOther);

			// Two searches that the base ordering ranks equal are then ordered by Id.
			if (comparison == 0)
			{
				comparison = Id.CompareTo(aOther.Id);
			}

			return comparison;
		}

		public override unsafe DataStore_t* DataStore
		{
			get
			{
				// The pointer comes from mDataStore and is only meaningful until Dispose releases
				// that handle.
				return Native.DataStoreHandle.op_PointerDereference(mDataStore);
			}
		}

		public override bool CanSendDataTo
		{
			get
			{
				return false;
			}
		}

		public override bool CanCreateData
		{
			get
			{
				return false;
			}
		}

		public override bool CanDeleteData
		{
			get
			{
				return false;
			}
		}

		public override bool CanImportData
		{
			get
			{
				return false;
			}
		}

		public override bool CanRemoveData
		{
			get
			{
				return false;
			}
		}

		public override bool CanEditData
		{
			get
			{
				return false;
			}
		}

		public virtual void Refresh() {}

		/// <summary>
		/// On the UI thread: the search takes over the new results database (aDatabase is left
		/// empty and disposed) and tells its listeners.
		/// </summary>
		private void HandleUpdateDatabase(Native.OverlayDatabase aDatabase)
		{
			try
			{
				// The assignment and broadcast sit inside try, so aDatabase is disposed even if a
				// listener throws.
				mDatabase.op_Assign(aDatabase);
				BroadcastUpdated();
			}
			finally
			{
				aDatabase.Dispose();
			}
		}

		/// <summary>
		/// The search holds nothing beyond the handles that Dispose releases after this, in order.
		/// </summary>
		private void ReleaseResources()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							// mCenter, mDataStore and mDatabase are released in that order after
							// the base, each guarded by finally.
							mCenter.Dispose();
						}
						finally
						{
							try
							{
								mDataStore.Dispose();
							}
							finally
							{
								try
								{
									mDatabase.Dispose();
								}
								finally {}
							}
						}
					}
				}
			}
			else
			{
				// When not disposing, only the base runs; the native handles are left alone.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// This field is readonly, so new results replace its contents through op_Assign rather
		/// than replacing the field.
		/// </summary>
		private readonly Native.OverlayDatabase mDatabase;

		private readonly Native.DataStoreHandle mDataStore;
		protected string mName;
		protected readonly Native.NativePositionHolder mCenter;
		protected string mSubstring;
	}
}
