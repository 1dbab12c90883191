/*
 * Keeps one managed tag per overlay data id, cached in a static map keyed by the id's name, and
 * mirrors the native download state for the UI. Overlay finds or creates a tag. The static Handle
 * methods route store notifications: an update copies state and tile counts into a cached tag, an
 * erase disposes and removes it, and a full clear empties the map. Setters and updates raise
 * DownloadChanged, ProgressChanged or DrawOrderChanged only when a value actually changes.
 * SaveInternal marks the tag changed for setter changes but not while jovl_update applies stored
 * data.
 */
using Native;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using gdb;
using geo;

namespace bc {
internal partial class JnxOverlayTag_t : NamedIntf_t, IDisposable
{
	/// <summary>
	/// Progress events carry no arguments; subscribers read the tile count properties.
	/// </summary>
	public delegate void ProgressHandler_t();

	/// <summary>
	/// One tag per overlay name; Overlay adds entries, and HandleJnxOverlayDataErase and Flush
	/// remove them.
	/// </summary>
	private static Dictionary<string, JnxOverlayTag_t> mTagMap = new Dictionary<string, JnxOverlayTag_t>();

	/// <summary>
	/// Holds the tag's copy of the native id; Cleanup resets it and Dispose releases the handle.
	/// </summary>
	private readonly OverlayDataIdHandle mJnxOverlayId;

	private readonly BoundingBoxHandle mBoundingBox;

	private string mName;

	private string mDetailLevelString;

	private string mDownloadDateString;

	private string mDownloadStatusString;

	private string mProviderName;

	private int mTileCount;

	private int mCompletedTileCount;

	private int mFailedTileCount;

	private bool mEnabled;

	private JnxOverlayData_t.DownloadState_t mDownloadState;

	/// <summary>
	/// Set by SaveInternal when the name, download state or draw order changes outside an update.
	/// </summary>
	private bool mHasChanged;

	/// <summary>
	/// True only while jovl_update runs, so the events it raises don't mark the tag changed.
	/// </summary>
	private bool mReceivingUpdate;

	private bool mHasDownloadableContent;

	private uint mDeviceUnlockId;

	private uint mUnlockedDevicesCount;

	private int mDrawOrder;

	private uint mFileVersion;

	private EventHandler DownloadChangedEvent;

	private EventHandler UnlockStatusChangedEvent;

	private ProgressHandler_t ProgressChangedEvent;

	private EventHandler DrawOrderChangedEvent;

	public event EventHandler DownloadChanged
	{
		// Add and remove lock this instance, so concurrent subscriptions cannot drop a handler;
		// the same holds for the other three events.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			DownloadChangedEvent = (EventHandler)Delegate.Combine(DownloadChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			DownloadChangedEvent = (EventHandler)Delegate.Remove(DownloadChangedEvent, value);
		}
	}

	public event EventHandler UnlockStatusChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			UnlockStatusChangedEvent = (EventHandler)Delegate.Combine(UnlockStatusChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			UnlockStatusChangedEvent = (EventHandler)Delegate.Remove(UnlockStatusChangedEvent, value);
		}
	}

	public event ProgressHandler_t ProgressChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			ProgressChangedEvent = (ProgressHandler_t)Delegate.Combine(ProgressChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			ProgressChangedEvent = (ProgressHandler_t)Delegate.Remove(ProgressChangedEvent, value);
		}
	}

	public event EventHandler DrawOrderChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			DrawOrderChangedEvent = (EventHandler)Delegate.Combine(DrawOrderChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			DrawOrderChangedEvent = (EventHandler)Delegate.Remove(DrawOrderChangedEvent, value);
		}
	}

	/// <summary>
	/// Lookup goes by name, so two different id pointers whose names match return the same tag; the
	/// first request creates and caches it.
	/// </summary>
	public static unsafe JnxOverlayTag_t Overlay(JnxOverlayDataId_t* aJnxOverlayId)
	{
		string key = null;
		key = IdToKey(aJnxOverlayId);
		JnxOverlayTag_t value;
		if (!mTagMap.ContainsKey(key))
		{
			value = CreateTag(aJnxOverlayId, key);
		}
		else
		{
			value = mTagMap[key];
		}
		return value;
	}

	/// <summary>
	/// Drops every cached tag without disposing it; a tag still held elsewhere, such as by a
	/// subscription control, stops receiving updates, and a later Overlay call creates a fresh tag
	/// for the same name.
	/// </summary>
	public static void Flush()
	{
		mTagMap.Clear();
	}

	/// <summary>
	/// A tag for the overlay data with the id. It keeps its own copy of the id; the overlay's
	/// other data comes in through HandleJnxOverlayDataUpdate.
	/// </summary>
	private unsafe JnxOverlayTag_t(JnxOverlayDataId_t* aJnxOverlayId)
	{
		// The block is zeroed before the caller's id is assigned into it, so the assignment starts
		// from zeroed memory.
		JnxOverlayDataId_t* lId = (JnxOverlayDataId_t*)Module1.NewZeroedBlock((uint)sizeof(JnxOverlayDataId_t));
		Module1.AssignJnxOverlayDataId(lId, aJnxOverlayId);
		mJnxOverlayId = new OverlayDataIdHandle(lId);
		mBoundingBox = new BoundingBoxHandle();
		// The name starts as the map key; renaming through Name later leaves the map keyed by this
		// original name.
		mName = IdToKey(aJnxOverlayId);
		mDetailLevelString = string.Empty;
		mDownloadDateString = string.Empty;
		mDownloadStatusString = string.Empty;
		mProviderName = string.Empty;
		mEnabled = true;
	}

	/// <summary>
	/// Overlay data ids are told apart by their name (Module1.JnxOverlayIdEquals), so the name is
	/// the key.
	/// </summary>
	private static unsafe string IdToKey(JnxOverlayDataId_t* aJnxOverlayId)
	{
		// The name is read from byte offset 4 of the id and converted to a managed string.
		return Module1.ToManagedString(Module1.GetNameString((Name_t*)((byte*)aJnxOverlayId + 4)));
	}

	private static unsafe JnxOverlayTag_t CreateTag(JnxOverlayDataId_t* aJnxOverlayId, string aKey)
	{
		JnxOverlayTag_t lTag = new JnxOverlayTag_t(aJnxOverlayId);
		mTagMap.Add(aKey, lTag);
		return lTag;
	}

	/// <summary>
	/// Takes what the stored overlay data says: its download state (+276) and its tile counts,
	/// total (+300), completed (+304) and failed (+308). A changed state raises DownloadChanged,
	/// changed counts ProgressChanged; nothing is saved back while the update runs.
	/// </summary>
	private unsafe void jovl_update(JnxOverlayDataId_t* aId, JnxOverlayData_t* aValue)
	{
		// All four values are read and compared with the stored ones before any is assigned.
		// Example: state unchanged and completed tiles going from 10 to 12 raises only
		// ProgressChanged.
		JnxOverlayData_t.DownloadState_t lState = (JnxOverlayData_t.DownloadState_t)(*(int*)((byte*)aValue + 276));
		int lTotal = *(int*)((byte*)aValue + 300);
		int lCompleted = *(int*)((byte*)aValue + 304);
		int lFailed = *(int*)((byte*)aValue + 308);
		bool lStateChanged = (lState != mDownloadState);
		bool lCountsChanged = (lTotal != mTileCount || lCompleted != mCompletedTileCount || lFailed != mFailedTileCount);

		// Raised events run while this flag is set, so OnDownloadChanged's SaveInternal leaves
		// mHasChanged alone; the finally clears it even when a handler throws.
		mReceivingUpdate = true;
		try
		{
			// Every field is assigned before the first event, so a DownloadChanged handler already
			// sees the new tile counts.
			mDownloadState = lState;
			mTileCount = lTotal;
			mCompletedTileCount = lCompleted;
			mFailedTileCount = lFailed;
			if (lStateChanged)
			{
				OnDownloadChanged(EventArgs.Empty);
			}
			if (lCountsChanged)
			{
				OnProgressChanged();
			}
		}
		finally
		{
			mReceivingUpdate = false;
		}
	}

	/// <summary>
	/// Marks the tag changed, unless the change came from the stored data itself.
	/// </summary>
	private void SaveInternal()
	{
		if (!mReceivingUpdate)
		{
			mHasChanged = true;
		}
	}

	private void Cleanup()
	{
		mJnxOverlayId.Reset();
		mBoundingBox.Reset();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsDownloadQueued()
	{
		// State value 0 means queued, which is also the field's default, so a new tag reports
		// queued until its first update.
		int result = ((mDownloadState == 0) ? 1 : 0);
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsDownloadPaused()
	{
		int result = ((mDownloadState == JnxOverlayData_t.DownloadState_t.DownloadPaused) ? 1 : 0);
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsDownloadStarted()
	{
		int result = ((mDownloadState == JnxOverlayData_t.DownloadState_t.DownloadStarted) ? 1 : 0);
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsDownloadCompletedFail()
	{
		int result = ((mDownloadState == JnxOverlayData_t.DownloadState_t.DownloadCompletedFail) ? 1 : 0);
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsDownloadCompletedSuccess()
	{
		int result = ((mDownloadState == JnxOverlayData_t.DownloadState_t.DownloadCompletedSuccess) ? 1 : 0);
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool CanChangeDrawOrder(ref string aWarningMessage)
	{
		// The completion check wins: a started download on a version 3 file gets the completion
		// message and false. When both checks pass, aWarningMessage is left untouched.
		int completed = ((IsDownloadCompletedSuccess() || IsDownloadCompletedFail()) ? 1 : 0);
		bool isCompleted = (byte)completed != 0;
		// Draw order needs file version 4 or higher; the field's default of 0 fails this.
		bool supportsDrawOrder = ((mFileVersion >= 4u) ? 1u : 0u) != 0;
		if (!isCompleted)
		{
			aWarningMessage = Module1.GetResManager2().GetString("Cannot change the draw order until the download is completed.");
		}
		else if (!supportsDrawOrder)
		{
			aWarningMessage = Module1.GetResManager2().GetString("This BirdsEye Imagery does not support modification of the draw order.");
		}
		int result = ((isCompleted && supportsDrawOrder) ? 1 : 0);
		return (byte)result != 0;
	}

	/// <summary>
	/// Points into the tag's own id copy held by mJnxOverlayId.
	/// </summary>
	public unsafe JnxOverlayDataId_t* Id => OverlayDataIdHandle.op_PointerDereference(mJnxOverlayId);

	public override string Name
	{
		get
		{
			return mName;
		}
		set
		{
			// Names are compared and stored trimmed: renaming "Lake" to " Lake " changes nothing
			// and raises no event.
			if (mName.Trim() != value.Trim())
			{
				mName = value.Trim();
				OnNameChanged(EventArgs.Empty);
			}
		}
	}

	public JnxOverlayData_t.DownloadState_t DownloadState
	{
		get
		{
			return mDownloadState;
		}
		set
		{
			// Setting the same state again raises nothing and keeps the status text.
			if (mDownloadState != value)
			{
				mDownloadState = value;
				OnDownloadChanged(EventArgs.Empty);
			}
		}
	}

	public int DrawOrder
	{
		get
		{
			return mDrawOrder;
		}
		set
		{
			if (mDrawOrder != value)
			{
				mDrawOrder = value;
				OnDrawOrderChanged(EventArgs.Empty);
			}
		}
	}

	public string DetailLevelString => mDetailLevelString;

	public string DownloadDateString => mDownloadDateString;

	public string DownloadStatusString => mDownloadStatusString;

	public int TileCount => mTileCount;

	public int CompletedTileCount
	{
		get
		{
			return mCompletedTileCount;
		}
		set
		{
			if (mCompletedTileCount != value)
			{
				mCompletedTileCount = value;
				OnProgressChanged();
			}
		}
	}

	public int FailedTileCount
	{
		get
		{
			return mFailedTileCount;
		}
		set
		{
			if (mFailedTileCount != value)
			{
				mFailedTileCount = value;
				OnProgressChanged();
			}
		}
	}

	/// <summary>
	/// Example: 100 tiles with 60 completed and 5 failed leave 35.
	/// </summary>
	public int RemainingTileCount => mTileCount - mCompletedTileCount - mFailedTileCount;

	public bool HasDownloadableContent
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mHasDownloadableContent;
		}
	}

	public string ProviderName => mProviderName;

	public unsafe Box_t* BoundingBox => BoundingBoxHandle.op_PointerDereference(mBoundingBox);

	public uint FileVersion => mFileVersion;

	public static void HandleJnxOverlayDatasCleared()
	{
		Flush();
	}

	/// <summary>
	/// Unknown names are ignored; a cached tag is disposed and then removed from the map.
	/// </summary>
	public static unsafe void HandleJnxOverlayDataErase(JnxOverlayDataId_t* aId)
	{
		string key = null;
		key = IdToKey(aId);
		if (!mTagMap.ContainsKey(key))
		{
			return;
		}
		if (mTagMap[key] != null)
		{
			mTagMap[key].Dispose();
		}
		mTagMap.Remove(key);
	}

	/// <summary>
	/// Updates for names never requested through Overlay are dropped, since only cached tags
	/// receive them.
	/// </summary>
	public static unsafe void HandleJnxOverlayDataUpdate(JnxOverlayDataId_t* aId, JnxOverlayData_t* aValue)
	{
		string key = null;
		key = IdToKey(aId);
		if (mTagMap.ContainsKey(key))
		{
			mTagMap[key].jovl_update(aId, aValue);
		}
	}

	[SpecialName]
	protected void raise_DownloadChanged(object value0, EventArgs value1)
	{
		// Copying the delegate to a local first keeps a concurrent unsubscribe from nulling it
		// between the check and the call.
		EventHandler downloadChangedEvent = null;
		downloadChangedEvent = DownloadChangedEvent;
		if (downloadChangedEvent != null)
		{
			downloadChangedEvent(value0, value1);
		}
	}

	[SpecialName]
	protected void raise_UnlockStatusChanged(object value0, EventArgs value1)
	{
		EventHandler unlockStatusChangedEvent = null;
		unlockStatusChangedEvent = UnlockStatusChangedEvent;
		if (unlockStatusChangedEvent != null)
		{
			unlockStatusChangedEvent(value0, value1);
		}
	}

	[SpecialName]
	protected void raise_ProgressChanged()
	{
		ProgressHandler_t progressChangedEvent = null;
		progressChangedEvent = ProgressChangedEvent;
		if (progressChangedEvent != null)
		{
			progressChangedEvent();
		}
	}

	[SpecialName]
	protected void raise_DrawOrderChanged(object value0, EventArgs value1)
	{
		EventHandler drawOrderChangedEvent = null;
		drawOrderChangedEvent = DrawOrderChangedEvent;
		if (drawOrderChangedEvent != null)
		{
			drawOrderChangedEvent(value0, value1);
		}
	}

	protected void OnNameChanged(EventArgs e)
	{
		SaveInternal();
		raise_NameChanged(this, e);
	}

	/// <summary>
	/// The status text is set before raising, so handlers read the new text; a state matching none
	/// of these checks keeps the previous text.
	/// </summary>
	protected void OnDownloadChanged(EventArgs e)
	{
		SaveInternal();
		if (IsDownloadQueued())
		{
			mDownloadStatusString = Module1.GetResManager2().GetString("Pending");
		}
		else if (IsDownloadStarted())
		{
			mDownloadStatusString = Module1.GetResManager2().GetString("Downloading");
		}
		else if (IsDownloadPaused())
		{
			mDownloadStatusString = Module1.GetResManager2().GetString("Paused");
		}
		else if (IsDownloadCompletedFail() || IsDownloadCompletedSuccess())
		{
			mDownloadStatusString = Module1.GetResManager2().GetString("Completed");
		}
		raise_DownloadChanged(this, e);
	}

	/// <summary>
	/// Progress changes skip SaveInternal, so tile count changes do not mark the tag changed.
	/// </summary>
	protected void OnProgressChanged()
	{
		raise_ProgressChanged();
	}

	protected void OnDrawOrderChanged(EventArgs e)
	{
		SaveInternal();
		raise_DrawOrderChanged(this, e);
	}

	/// <summary>
	/// Cleanup resets both handles first; the nested finally blocks then dispose the bounding box
	/// and the id even if an earlier step throws.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Cleanup();
			}
			finally
			{
				try
				{
					((IDisposable)mBoundingBox).Dispose();
				}
				finally
				{
					((IDisposable)mJnxOverlayId).Dispose();
				}
			}
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
}
