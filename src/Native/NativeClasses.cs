/*
 * Wrappers that own native pointers, the tag classes built on them, and the controller for the
 * profile view. Each handle class here holds one raw pointer and deletes it through
 * Module1.@delete when Reset replaces it or when the handle is disposed. Most of them also hand
 * the pointer out, without giving up ownership, through op_PointerDereference or
 * op_MemberSelection. The tag classes expose their station, UTC offset, time and stats through
 * such handles and release them in nested try/finally blocks during Dispose. ProfileController_t
 * is a lazily created singleton. Once Initialize has handed it the page, split container, two
 * profile controls and scroll bar, it keeps one profile input at a time, resets both controls and
 * raises ProfileCleared or ProfileCreated as the view changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using msclr;

namespace Native {
	internal partial class PreserveFocus_t : IDisposable {
		/// <summary>
		/// Field initializers run before the constructor body, so this captures whichever form is
		/// active when the object is created. It is null if no form of the application is active
		/// then, and RestoreFocus then does nothing.
		/// </summary>
		private Form mActiveForm = Form.ActiveForm;

		#region Constructors
#pragma warning disable 1591
		/// <summary>
		/// Wrapping code in a using block with this object makes Dispose re-activate the captured
		/// form when the block ends, even if the block throws.
		/// </summary>
		public PreserveFocus_t() {
		}
#pragma warning restore 1591
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Only an explicit Dispose restores focus; with disposing false nothing happens, so
			// focus is never moved during finalization.
			if(disposing) {
				RestoreFocus();
			}
		}
		#endregion
		/// <summary>
		/// Gives the focus back to the form that was active when this object was created, if it
		/// is still open.
		/// </summary>
		private void RestoreFocus() {
			// The IsDisposed test skips a form that was closed after it was captured, so only a
			// live form is activated.
			if(mActiveForm != null && !mActiveForm.IsDisposed) {
				mActiveForm.Activate();
			}
		}
		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			// The runtime is told that this object needs no finalization after the explicit
			// cleanup.
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	internal unsafe partial class NativeStationHandle : IDisposable {
		#region Constructors
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		static NativeStationHandle() {
			// The mark is -1 cast to an address, so every bit is set and it is never null. Reset
			// therefore treats it as a third state, besides empty and owned. The static
			// constructor sets it once, before any instance is used.
			mcFinalizedPtr=((void*)((System.Int64)(-1)));
		}

		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public NativeStationHandle() {
			// A new handle owns nothing; a later Reset(ptr) hands it the object that it will
			// eventually delete.
			mPtr=null;
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Both branches release in the same way: Reset(null) deletes the held station object
			// and leaves the handle empty. A second Dispose then finds null and deletes nothing.
			if(disposing) {
				{
					Reset(null);
				}
			} else {
				Reset(null);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Variables
		/// <summary>
		/// Shared by every instance of this handle class and compared against in Reset.
		/// </summary>
		private static void* mcFinalizedPtr;
		/// <summary>
		/// The owned station object. Only Reset changes it, and the object it points to when
		/// replaced or disposed is deleted unless it is null or the finalized mark.
		/// </summary>
		private mpl.TideCurrentStationIntf_t* mPtr;
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(mpl.TideCurrentStationIntf_t* aPtr)
		{
			// The old pointer is read and the field updated before the delete, so the field never
			// holds the address being deleted. Example: holding A, Reset(B) deletes A and keeps B;
			// Reset(A) while holding A deletes nothing; Reset(null) deletes A and leaves the
			// handle empty.
			mpl.TideCurrentStationIntf_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				// Reached only for an old pointer that is real, is not the mark and differs from
				// the new one.
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe mpl.TideCurrentStationIntf_t* op_PointerDereference(NativeStationHandle aHandle)
		{
			// Returns the raw pointer without giving up ownership. The caller must not delete it
			// or keep it past the next Reset or Dispose of this handle, because either can delete
			// the object.
			return aHandle.mPtr;
		}
	}

	internal unsafe partial class NativeUtcOffsetHandle2 : IDisposable {
		#region Constructors
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		static NativeUtcOffsetHandle2() {
			// Same all-bits-set mark as in the other handle classes, held separately for this
			// class.
			mcFinalizedPtr=((void*)((System.Int64)(-1)));
		}

		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public NativeUtcOffsetHandle2() {
			// Starts empty; ownership of an offset object arrives only through Reset.
			mPtr=null;
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Dispose from either path deletes the held offset object once and leaves the handle
			// null.
			if(disposing) {
				{
					Reset(null);
				}
			} else {
				Reset(null);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Variables
		private static void* mcFinalizedPtr;
		private cel.TideUserUtcOffset_t* mPtr;
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(cel.TideUserUtcOffset_t* aPtr)
		{
			cel.TideUserUtcOffset_t* lOld = mPtr;
			mPtr = aPtr;
			// Deletes the previous object only when it differs from the new one and is neither
			// null nor the mark, so resetting to the pointer already held keeps that object alive.
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe cel.TideUserUtcOffset_t* op_PointerDereference(NativeUtcOffsetHandle2 aHandle)
		{
			// An unowned view of the held offset. It stays valid only until the next Reset or
			// Dispose of aHandle, and it is null while the handle is empty.
			return aHandle.mPtr;
		}
	}
}


namespace bc {
	internal abstract partial class TideCurrentTag_t : TideCurrentTagIntf_t, IDisposable {
		/// <summary>
		/// Empty hook that Dispose(true) runs first, before any handle is released.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		private void Reset_() {
		}

		#region Public properties
		/// <summary>
		/// The station pointer still belongs to mTideCurrentStation, so callers may read it only
		/// while this tag is undisposed, and must never delete it.
		/// </summary>
		public virtual unsafe mpl.TideCurrentStationIntf_t* Station {
			get {
				return Native.NativeStationHandle.op_PointerDereference(mTideCurrentStation);
			}
		}

		/// <summary>
		/// Works like Station for the user UTC offset: the object is owned by mUserUtcOffset and
		/// freed when the tag is disposed.
		/// </summary>
		public virtual unsafe cel.TideUserUtcOffset_t* UserUtcOffset {
			get {
				return Native.NativeUtcOffsetHandle2.op_PointerDereference(mUserUtcOffset);
			}
		}

		/// <summary>
		/// The getter returns the handle's pointer, so callers read the time stored in the tag
		/// itself and not a copy.
		/// </summary>
		public virtual unsafe Globals.Time_t* SelectedTime {
			get {
				return Native.NativeCalculatedTimeHandle.op_PointerDereference(mSelectedTime);
			}
			// The value pointer is only read, never stored, so the caller keeps ownership of the
			// object that it points to.
			set {
				// The tag keeps its own copy of the time (Time_t is one 32-bit value).
				*(int*)Native.NativeCalculatedTimeHandle.op_PointerDereference(mSelectedTime) = *(int*)value;
			}
		}

		/// <summary>
		/// The indexer appears to other .NET languages under the name StartDate. Each subclass
		/// supplies how the returned time is produced from aTime.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("StartDate")]
		public abstract unsafe Globals.Time_t* this[Globals.Time_t* aTime] {
			get;
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Release order is Reset_, then the selected time, then the UTC offset, and last the
			// station. Each step sits in a finally block, so a throw from one still lets the later
			// handles be freed. With disposing false nothing is released here.
			if(disposing) {
				try {
					{
						Reset_();
					}
				} finally {
					try {
						{
							// Dispose contained object/reference pointer data member.
							// The object/class to be disposed should implement IDisposable interface.
							((IDisposable)mSelectedTime).Dispose();
						}
					} finally {
						try {
							{
								// Dispose contained object/reference pointer data member.
								// The object/class to be disposed should implement IDisposable interface.
								((IDisposable)mUserUtcOffset).Dispose();
							}
						} finally {
							try {
								{
									// Dispose contained object/reference pointer data member.
									// The object/class to be disposed should implement IDisposable interface.
									((IDisposable)mTideCurrentStation).Dispose();
								}
							} finally {
							}
						}
					}
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Variables
		/// <summary>
		/// Owned handles. readonly keeps each tag bound to the same handle objects, although the
		/// pointers inside them can still change through Reset.
		/// </summary>
		protected readonly Native.NativeStationHandle mTideCurrentStation;
		protected readonly Native.NativeUtcOffsetHandle2 mUserUtcOffset;
		protected readonly Native.NativeCalculatedTimeHandle mSelectedTime;
		#endregion
	}
}


namespace Native {
	internal unsafe partial class NativeStatsHandle : IDisposable {
		#region Constructors
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		static NativeStatsHandle() {
			// Same all-bits-set mark as in the other handle classes; Reset never deletes it.
			mcFinalizedPtr=((void*)((System.Int64)(-1)));
		}

		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public NativeStatsHandle() {
			// Starts empty; Reset hands it the stats object that it will later delete.
			mPtr=null;
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Either path deletes the held stats object through Reset(null) and leaves the handle
			// empty, so a repeated Dispose is harmless.
			if(disposing) {
				{
					Reset(null);
				}
			} else {
				Reset(null);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Variables
		private static void* mcFinalizedPtr;
		private cel.CurrentStats_t* mPtr;
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(cel.CurrentStats_t* aPtr)
		{
			cel.CurrentStats_t* lOld = mPtr;
			mPtr = aPtr;
			// Example: holding S1, Reset(S2) deletes S1; Reset(S2) again deletes nothing because
			// the old and new pointers match.
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe cel.CurrentStats_t* op_PointerDereference(NativeStatsHandle aHandle)
		{
			// Unowned view of the stats object. It is invalid after the next Reset or Dispose of
			// aHandle.
			return aHandle.mPtr;
		}
	}
}


namespace bc {
	internal partial class CurrentTag_t : TideCurrentTag_t {
		/// <summary>
		/// Empty hook run before the base tag and the stats handle are released.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		private void Reset_() {
		}

		#region Public properties
		/// <summary>
		/// Raw stats pointer owned by mCurrentStats. Callers must not delete it or keep it after
		/// this tag is disposed.
		/// </summary>
		public unsafe cel.CurrentStats_t* CurrentStats {
			get {
				return Native.NativeStatsHandle.op_PointerDereference(mCurrentStats);
			}
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Order: this class's Reset_, then the base tag's three handles, then the stats
			// handle. Each step runs in a finally block, so a failure in an earlier step still
			// frees the later ones.
			if(disposing) {
				try {
					{
						Reset_();
					}
				} finally {
					try {
						{
							// Invoke base class Dispose() method.
							base.Dispose(true);
						}
					} finally {
						try {
							{
								// Dispose contained object/reference pointer data member.
								// The object/class to be disposed should implement IDisposable interface.
								((IDisposable)mCurrentStats).Dispose();
							}
						} finally {
						}
					}
				}
			} else {
				// The non-disposing path only forwards to the base class, which releases nothing
				// when disposing is false.
				base.Dispose(false);
			}
		}
		#endregion

		#region Variables
		/// <summary>
		/// Owned in addition to the three base handles, and freed last.
		/// </summary>
		private readonly Native.NativeStatsHandle mCurrentStats;
		#endregion
	}
}
namespace Native {
	internal unsafe partial class NativeObserverHandle2 : IDisposable {
		#region Constructors
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		static NativeObserverHandle2() {
			// Same all-bits-set mark as in the other handle classes.
			mcFinalizedPtr=((void*)((System.Int64)(-1)));
		}

		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public NativeObserverHandle2() {
			// Starts empty until Reset hands it an observer to own.
			mPtr=null;
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Both branches delete the held observer once through Reset(null).
			if(disposing) {
				{
					Reset(null);
				}
			} else {
				Reset(null);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Shortcut for Reset(null): deletes the held observer and leaves the handle empty.
		/// </summary>
		public void Reset() {
			Reset(null);
		}
		#endregion

		#region Variables
		private static void* mcFinalizedPtr;
		private bc.ProfileObserver_t* mPtr;
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.ProfileObserver_t* aPtr)
		{
			bc.ProfileObserver_t* lOld = mPtr;
			mPtr = aPtr;
			// Deletes the old observer only if it differs from aPtr and is neither null nor the
			// mark.
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}
	}
}
namespace bc {
	/// <summary>
	/// This class controls various profile updates.
	/// </summary>
	internal partial class ProfileController_t : IDisposable {
		/// <summary>
		/// The profile input object types.
		/// </summary>
		public enum ProfileInputType_t {
			/// <summary>
			/// eNone means nothing is shown, and ResetToDefault and ProfileIsEmpty test for it.
			/// eRoute, eTrack, eMultipleRoutes and eMultipleTracks are set by the four Display
			/// overloads.
			/// </summary>
			eNone=0,
			eRoute=1,
			eTrack=2,
			eMultipleRoutes=3,
			eMultipleTracks=4,
			ePin=5,
		}
		#region Events
		/// <summary>
		/// Raised by ClearProfile after both controls are reset, and by ZoomIn when there is
		/// nothing to zoom.
		/// </summary>
		public event EventHandler ProfileCleared;
		/// <summary>
		/// Raised after a zoom or a Y-series change so that listeners can refresh. ZoomOut raises
		/// it too, including when ClearProfile calls ZoomOut.
		/// </summary>
		public event EventHandler ProfileCreated;
		#endregion

		#region Public properties
		/// <summary>
		/// Lazy singleton with double-checked locking. The outer null test skips the lock once the
		/// instance exists; the inner test stops two threads that both saw null from each creating
		/// a controller.
		/// </summary>
		public static ProfileController_t Instance {
			get {
				if(mInstance == null) {
					using(SyncLock mSyncLock_ = new SyncLock(mSyncLock)) {
						if(mInstance == null) {
							mInstance = new ProfileController_t();
						}
					}
				}
				return mInstance;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Must run before any Display, Clear, zoom or series call, because those read the controls
		/// stored here; only ZoomSelection tests for null.
		/// </summary>
		public void Initialize(bc.ProfilePage_t aProfilePage, System.Windows.Forms.SplitContainer aProfileContainer, bc.ProfileControl_t aUpperProfile, bc.ProfileControl_t aLowerProfile, System.Windows.Forms.HScrollBar aHScrollBar) {
			//Init any cached data
			mProfilePage = aProfilePage;
			mProfileContainer = aProfileContainer;
			mUpperProfile = aUpperProfile;
			mLowerProfile = aLowerProfile;
			mHScrollBar = aHScrollBar;
			//handle profile page visibility
			mProfilePage.VisibleChanged += new EventHandler(HandleProfilePageVisibleChanged);
		}

		/// <summary>
		/// Drops all stored inputs and resets the view, but leaves mProfileType as it was;
		/// HideProperties also sets it to eNone.
		/// </summary>
		public void Clear() {
			mRoute= null;
			mTrack= null;
			mRoutes= null;
			mTracks= null;
			ClearProfile();
		}

		/// <summary>
		/// Each Display overload keeps exactly one input. It records the type, stores its argument,
		/// nulls the other three inputs, resets the view, and sets mRebuildNeeded so that
		/// CreateProfile rebuilds. Example: Display(track) after Display(routes) leaves eTrack,
		/// mTrack set and mRoutes null.
		/// </summary>
		public void Display(System.Collections.Generic.IList<TrackTag_t> aTracks) {
			mProfileType=ProfileInputType_t.eMultipleTracks;
			mTracks = aTracks;
			mRoute= null;
			mTrack= null;
			mRoutes= null;
			ClearProfile();
			mRebuildNeeded = true;
			CreateProfile();
		}

		public void Display(IList<RouteTag_t> aRoutes) {
			mProfileType=ProfileInputType_t.eMultipleRoutes;
			mRoutes = aRoutes;
			mRoute= null;
			mTrack= null;
			mTracks= null;
			ClearProfile();
			mRebuildNeeded = true;
			CreateProfile();
		}

		public void Display(TrackTag_t aTrk) {

			mProfileType=ProfileInputType_t.eTrack;
			mTrack = aTrk;
			mRoute= null;
			mRoutes= null;
			mTracks= null;
			ClearProfile();
			mRebuildNeeded = true;
			CreateProfile();
		}

		public void Display(RouteTag_t aRte) {
			mProfileType=ProfileInputType_t.eRoute;
			mRoute = aRte;
			mTrack= null;
			mRoutes= null;
			mTracks= null;
			ClearProfile();
			mRebuildNeeded = true;
			CreateProfile();
		}

		/// <summary>
		/// Like Clear, but it also sets the type to eNone, so ResetToDefault then has nothing left
		/// to do.
		/// </summary>
		public void HideProperties() {
			mProfileType=ProfileInputType_t.eNone;
			mRoute= null;
			mTrack= null;
			mRoutes= null;
			mTracks= null;
			ClearProfile();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ProfileIsEmpty() {
			// True when the controller from plt.Module1.GetController reports eNone, or when the
			// lower profile control reports empty. ZoomIn uses it to choose between zooming and
			// raising ProfileCleared.
			return plt.Module1.GetController().ProfileType() == ProfileInputType_t.eNone || mLowerProfile.Empty();
		}

		public ProfileInputType_t ProfileType() {
			return mProfileType;
		}

		/// <summary>
		/// Applies the same series choice to both controls so the upper and lower plots match, then
		/// raises ProfileCreated.
		/// </summary>
		public void SelectYSeries1(ProfilePlotBase_t.YSeriesType_t aYSeriesType) {
			mUpperProfile.SelectYSeries1(aYSeriesType);
			mLowerProfile.SelectYSeries1(aYSeriesType);
			RaiseProfileCreated(this, EventArgs.Empty);
		}

		public void SelectYSeries2(ProfilePlotBase_t.YSeriesType_t aYSeriesType) {
			mUpperProfile.SelectYSeries2(aYSeriesType);
			mLowerProfile.SelectYSeries2(aYSeriesType);
			RaiseProfileCreated(this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the upper control zooms to the selection; before Initialize has set that control
		/// nothing happens.
		/// </summary>
		public void ZoomSelection() {
			if(mUpperProfile != null) {
				mUpperProfile.ZoomSelection();
			}
		}

		public void ZoomIn() {
			// Layout is suspended on the container and both panels, so the scroll bar, splitter
			// and collapse changes are laid out in one pass.
			if(!ProfileIsEmpty()) {
				mProfileContainer.SuspendLayout();
				mProfileContainer.Panel1.SuspendLayout();
				mProfileContainer.Panel2.SuspendLayout();

				mLowerProfile.ClearScrollBarPosition();
				// The lower control's scroll position is cleared first; the scroll bar's Maximum
				// is then set to 100 and the bar shown.
				mHScrollBar.Maximum = 100;
				mHScrollBar.Visible = true;
				// The upper panel gets 70 percent of the container height. Multiplying before
				// dividing keeps integer precision: a height of 333 gives 23310 / 100 = 233, where
				// dividing first would give 3 * 70 = 210.
				mProfileContainer.SplitterDistance = mProfileContainer.Height*70/100;
				mProfileContainer.Panel1Collapsed = false;

				// The panels resume without their own layout pass; the container's ResumeLayout
				// below lays everything out once.
				mProfileContainer.Panel1.ResumeLayout(false);
				mProfileContainer.Panel2.ResumeLayout(false);

				mProfileContainer.ResumeLayout();

				mLowerProfile.Cursor = Cursors.Default;

				RaiseProfileCreated(this, EventArgs.Empty);
			} else {
				// With nothing to show, listeners are told that the profile is cleared instead of
				// the view being zoomed.
				RaiseProfileCleared(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Collapses the upper panel and hides the scroll bar. It raises ProfileCreated even when
		/// the profile is empty.
		/// </summary>
		public void ZoomOut() {
			mProfileContainer.SuspendLayout();
			mHScrollBar.Visible = false;
			mProfileContainer.Panel1Collapsed = true;

			mProfileContainer.ResumeLayout();
			mLowerProfile.Cursor = Cursors.Default;

			RaiseProfileCreated(this, EventArgs.Empty);
		}

		/// <summary>
		/// Forces a rebuild of the input already stored, without clearing or changing it.
		/// </summary>
		public void ProductUpdate() {
			mRebuildNeeded = true;
			CreateProfile();
		}
		#endregion

		#region Protected event raisers
		/// <summary>
		/// The handler is copied to a local first, so a listener removed between the null test and
		/// the call cannot lead to calling a null delegate.
		/// </summary>
		protected void RaiseProfileCreated(object sender, EventArgs e) {
			EventHandler handler = ProfileCreated;
			if(handler != null) {
				handler(sender, e);
			}
		}

		/// <summary>
		/// Uses the same local-copy pattern as RaiseProfileCreated.
		/// </summary>
		protected void RaiseProfileCleared(object sender, EventArgs e) {
			EventHandler handler = ProfileCleared;
			if(handler != null) {
				handler(sender, e);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void Dispose_() {
		}

		/// <summary>
		/// Leaves the view unzoomed, both controls reset and no profile selection. If the upper
		/// panel is open, ZoomOut runs first and raises ProfileCreated, so listeners then see
		/// Created followed by Cleared.
		/// </summary>
		private unsafe void ClearProfile() {
			if(!mProfileContainer.Panel1Collapsed)
				ZoomOut();

			mUpperProfile.ResetProfile();
			mLowerProfile.ResetProfile();

			// The shared profile selection from Module1 is reset along with the controls, so no
			// earlier selection remains.
			Module1.ResetProfileSelection(Module1.GetProfileSelection());
			RaiseProfileCleared(this, EventArgs.Empty);			
		}

		private void InvalidateProfile() {
			mProfileContainer.Invalidate();
			mUpperProfile.Invalidate();
			mLowerProfile.Invalidate();
		}

		/// <summary>
		/// Does nothing when the type is already eNone. Otherwise it clears the profile, then
		/// invalidates the container and both controls so that they repaint.
		/// </summary>
		private void ResetToDefault() {
			if(mProfileType != ProfileInputType_t.eNone) {
				mProfileType = ProfileInputType_t.eNone;
				this.ClearProfile();
				this.InvalidateProfile();
			}
		}

		/// <summary>
		/// No rebuild flag is set here, so a visibility change runs CreateProfile with whatever
		/// mRebuildNeeded already holds.
		/// </summary>
		private void HandleProfilePageVisibleChanged(object sender, EventArgs e) {
			CreateProfile();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification="Native code.")]
		private unsafe void ActiveDataChanged() {
			mRebuildNeeded = true;
			Module1.ClearSelectorFlag(Module1.GetProfileSelection());
			Module1.ClearSelectionFlag(Module1.GetProfileSelection());
			Module1.ClearAuxSelectionFlag(Module1.GetProfileSelection());

			CreateProfile();
		}

		private void AnimatorCleared() {
			mUpperProfile.AnimatorCleared();
			mLowerProfile.AnimatorCleared();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification="Native code.")]
		private unsafe void AnimatorPositionUpdated(System.Double aCurrentDistance, geo.Position_t* aPosition, System.Double aBearing) {
			mUpperProfile.AnimatorDistanceUpdated(aCurrentDistance);
			mLowerProfile.AnimatorDistanceUpdated(aCurrentDistance);
		}

		/// <summary>
		/// A change of units needs a full rebuild of the stored input.
		/// </summary>
		private void HandleUnitsUpdated() {
			mRebuildNeeded = true;
			CreateProfile();
		}
		#endregion

		#region Protected Methods
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// The observer handle is released in a finally block, so it is deleted even if
			// Dispose_ throws. With disposing false nothing is freed.
			if(disposing) {
				try{{
					Dispose_();
				}} finally {
					// Dispose contained object/reference pointer data member.
					// The object/class to be disposed should implement IDisposable interface.
					((IDisposable)mObserver).Dispose();
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification="Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Variables
		/// <summary>
		/// Lock object for creating the singleton in Instance.
		/// </summary>
		private static readonly object mSyncLock= new object();
		/// <summary>
		/// Owned observer; Dispose deletes it through this handle.
		/// </summary>
		private readonly Native.NativeObserverHandle2 mObserver;
		private HScrollBar mHScrollBar;
		private ProfilePage_t mProfilePage;
		private SplitContainer mProfileContainer;
		private ProfileInputType_t mProfileType;
		private ProfileControl_t mUpperProfile;
		private ProfileControl_t mLowerProfile;
		/// <summary>
		/// Set by Display, ProductUpdate, ActiveDataChanged and HandleUnitsUpdated just before each
		/// of them calls CreateProfile.
		/// </summary>
		private Boolean mRebuildNeeded;
		private RouteTag_t mRoute;
		private TrackTag_t mTrack;
		private IList<RouteTag_t> mRoutes;
		private IList<TrackTag_t> mTracks;
		/// <summary>
		/// Created on the first read of Instance and never replaced afterwards.
		/// </summary>
		private static ProfileController_t mInstance;
		#endregion
	}
}

namespace Native {
	internal unsafe partial class NativeColorHandle : IDisposable {
		#region Constructors
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		static NativeColorHandle() {
			// Same all-bits-set mark as in the other handle classes.
			mcFinalizedPtr=((void*)((System.Int64)(-1)));
		}

		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public NativeColorHandle(gdi.Color_t* p) {
			mPtr=p;
		}
		#endregion

		#region Protected Methods
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Both paths delete the held colour through Reset(null).
			if(disposing) {
				Reset(null);
			} else {
				Reset(null);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Disposes of the reserved resources.
		/// </summary>
		[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Native code.")]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Shortcut for Reset(null): deletes the colour and leaves the handle empty.
		/// </summary>
		public void Reset() {
			Reset(null);
		}

		/// <summary>
		/// Counterpart of operator-&gt;: gives access to the colour without transferring ownership.
		/// </summary>
		public gdi.Color_t* op_MemberSelection() {
			return mPtr;
		}
		#endregion

		#region Variables
		private static void* mcFinalizedPtr;
		private gdi.Color_t* mPtr;
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(gdi.Color_t* aPtr)
		{
			gdi.Color_t* lOld = mPtr;
			mPtr = aPtr;
			// Deletes the old colour only when it is real, is not the mark and is not aPtr.
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}
	}
}

namespace bc {
	internal partial class ProfileContainer_t : SplitContainer {
		public unsafe ProfileContainer_t() {
			// mcBlack owns the colour returned by ProfileControl_t.NewColor and deletes it when
			// the container is disposed.
			mcBlack = new Native.NativeColorHandle(ProfileControl_t.NewColor(0xFF000000u));
		}

		#region Protected Methods
		protected override void OnPaintBackground(PaintEventArgs a) {
			// do nothing. We've disabled the flicker-prone default background painting.
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing) {
			// Order: Reset_, then the SplitContainer's own disposal, then the colour handle in a
			// finally block, so the colour is freed even if the base disposal throws.
			if(disposing) {
				try {
					{
						Reset_();
					}
				} finally {
					try {
						{
							// Invoke base class Dispose() method.
							base.Dispose(true);
						}
					} finally {
						// Dispose contained object/reference pointer data member.
						// The object/class to be disposed should implement IDisposable interface.
						((IDisposable)mcBlack).Dispose();
					}
				}
			} else {
				// On the finalization path only the base class runs; mcBlack is not touched.
				base.Dispose(false);
			}
		}
		#endregion

		/// <summary>
		/// The container's own destructor, like the tags' Reset_: the scroll bar is only borrowed
		/// and the colour handle is released by Dispose after it, so nothing is left to do here.
		/// </summary>
		private void Reset_() {
		}

		#region Public Methods
		/// <summary>
		/// Can be called again with another scroll bar; only the last one stored is kept.
		/// </summary>
		public void Initialize(HScrollBar aHScrollBar) {
			mHScrollBar = aHScrollBar;
		}
		#endregion

		#region Variables
		/// <summary>
		/// readonly, so the colour handle stays the one created in the constructor.
		/// </summary>
		private readonly Native.NativeColorHandle mcBlack;
		private HScrollBar mHScrollBar;
		#endregion
	}
}
