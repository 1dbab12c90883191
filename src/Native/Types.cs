using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Native
{
    internal partial class NativeResultHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        private unsafe fnd.ResultIntf_t* mPtr;
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            // An explicit dispose resets to the empty state, while the finalizer path resets to
            // -1, the same all-ones value as mcFinalizedPtr.
            if (dummy)
            {
                Reset();
            }
            else
            {
                Reset((fnd.ResultIntf_t*)mcFinalizedPtr);
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed only after cleanup has run without throwing; if it
            // throws, the finalizer still gets its chance.
            System.GC.SuppressFinalize(this);
        }

        static unsafe NativeResultHandle()
        {
            // The all-ones pointer value marks a handle as finalized, which keeps it apart from
            // null, the ordinary empty state.
            mcFinalizedPtr = ((void*)(-((int)1)));
        }
        public unsafe NativeResultHandle(fnd.ResultIntf_t* p)
            : base()
        {
            this.mPtr = p;
        }
        
        public unsafe void Reset() {Reset(null);}

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(fnd.ResultIntf_t* aPtr)
        {
            fnd.ResultIntf_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe fnd.ResultIntf_t* Get()
        {
            return mPtr;
        }

        /// <summary>
        /// The held pointer of aHandle (operator*).
        /// </summary>
        public static unsafe fnd.ResultIntf_t* op_PointerDereference(NativeResultHandle aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
namespace bc
{
    using Native;
    using fnd;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// This is the base class for classes that contain the search results.
    internal partial class FindResult_t : IComparable, IComparable<FindResult_t>, IDisposable
    {
        private System.EventHandler ResultRankChangedEvent;
        private readonly NativeResultHandle mResult;
        private ResultType_t mResultType;
        private readonly NativeImageItem mImageItem;
        private readonly ImageHolder mImage;
        private double mRelevance;
        private int mResultRank;

        /// <summary>
        /// A result that the derived class fills (a web service's result); it wraps no native
        /// result and has no native symbol until one is set.
        /// </summary>
        public unsafe FindResult_t()
        {
            mResult = new NativeResultHandle(null);
            mImageItem = new NativeImageItem((void*)null);
            mImage = new ImageHolder();
        }

        /// The name of the result; empty when no native result stands behind it.
        public virtual unsafe string Name
        {
            get
            {
                return mResult.Get() != null ? Module1.FindResultName(mResult.Get()) : string.Empty;
            }
        }

        /// The index of the result's map symbol; -1 when it has none.
        public virtual unsafe int SymbolIndex
        {
            get
            {
                return mResult.Get() != null ? Module1.FindResultSymbolIndex(mResult.Get()) : -1;
            }
        }

        /// The description of the result; empty when it has none.
        public virtual unsafe string Description
        {
            get
            {
                return mResult.Get() != null ? Module1.FindResultDescription(mResult.Get()) : string.Empty;
            }
        }

        /// The comment of the result; empty when it has none.
        public virtual unsafe string Comment
        {
            get
            {
                return mResult.Get() != null ? Module1.FindResultComment(mResult.Get()) : string.Empty;
            }
        }

        /// True when the result has a description, which the lists show in place of the comment.
        public bool HasDescription
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return !string.IsNullOrEmpty(this.Description);
            }
        }

        /// True when the result is a point of interest of the map (its symbol is then shown).
        public virtual unsafe bool IsPoi
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mResult.Get() != null && Module1.FindResultIsPoi(mResult.Get());
            }
        }

        /// True if the result has properties that DisplayProperties can show; a plain result has
        /// none, the geocache result overrides this.
        public virtual bool HasProperties
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// Shows the properties of the result; a plain result has none (see HasProperties).
        public virtual void DisplayProperties()
        {
        }

        /// Hides the properties that DisplayProperties showed; a plain result showed none.
        public virtual void HideProperties()
        {
        }

        /// The balloon that marks the result on the map; null until CreateMarker.
        public BalloonPopupIntf_t Marker
        {
            get
            {
                return mMarker;
            }
        }

        /// Puts a balloon with the result's item at the result's position on the map (once).
        public unsafe void CreateMarker()
        {
            if (mMarker == null)
            {
                geo.Position_t* lPosition = mResult.Get() != null ? Module1.FindResultPosition(mResult.Get()) : null;
                PositionTag_t lAnchor = lPosition != null ? new PositionTag_t(lPosition) : new PositionTag_t();
                mMarker = Module1.GetBalloonManagerInstance().AddControl(new ResultsBalloonItem_t(this), lAnchor);
            }
        }

        private BalloonPopupIntf_t mMarker;

        public virtual int CompareTo(FindResult_t aResult)
        {
            // Compare this instance to aResult and return an integer that indicates
            // whether the current instance precedes, follows, or occurs in the same position in the sort order as aResult.

            if (aResult == null) { throw new NullReferenceException("aResult cannot be null"); }

            int lComp;
            // Orders by Relevance first, then Name, then SymbolIndex, so two results compare equal
            // only when all three match. Because double.CompareTo puts the smaller value first, an
            // ascending sort places the least relevant result first; reverse the sort or the
            // result where the most relevant should lead.
            if (this.Relevance != aResult.Relevance)
            {
                // if this.Relevance is bigger, compareTo returns != -1 which means this instance comes after aResult
                lComp = this.Relevance.CompareTo(aResult.Relevance);
            }
            else if (this.Name != aResult.Name)
            {
                // Name.CompareTo uses the current culture and throws a NullReferenceException if
                // this.Name is null while aResult.Name is not.
                lComp = this.Name.CompareTo(aResult.Name);
            }
            else
            {
                lComp = this.SymbolIndex.CompareTo(aResult.SymbolIndex);
            }
            return lComp;
        }

        public virtual int CompareTo(object aObj)
        {
            // Compare this instance to aObj and return an integer that indicates
            // whether the current instance precedes, follows, or occurs in the same position in the sort order as aObj.

            FindResult_t lResult = null;
            // Any object that is not a FindResult_t, null included, ends up as null here and is
            // rejected below, so mixed collections fail to sort rather than ordering silently.
            lResult = aObj as FindResult_t;
            if (lResult == null)
            {
                throw new ArgumentException("Object is not a FindResult_t");
            }

            return this.CompareTo(lResult);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            bool retVal = mResult.Get() != null;
            return retVal;
        }

        /// Specifies the type of result.
        public ResultType_t ResultType
        {
            get
            {
                return mResultType;
            }
        }

        public unsafe System.Drawing.Image Image
        {
            get
            {
                SafeBitmapHandle lImageFn = default(SafeBitmapHandle);
                // The bitmap is built lazily, once, on first access and only while a native image
                // item exists. After UpdateImage or ResetImage clear the item, this branch is
                // never taken again and the getter returns whatever mImage holds.
                if ((mImage.Get() == null) && (mImageItem.Get() != null))
                {
                    Module1.CreateSymbolBitmap(ref lImageFn, NativeImageItem.op_PointerDereference(mImageItem), MaxSymbolHeight);
                    try
                    {
                        // mImage takes its own copy or reference through op_Assign, so the
                        // temporary handle is always disposed in the finally block, even when the
                        // assignment throws.
                        mImage.op_Assign(lImageFn);
                    }
                    finally
                    {
                        lImageFn.Dispose();
                    }
                }
                Image retVal = mImage.Get();
                return retVal;
            }
        }

        public void get_ImagePtr(ref NativeImageItem a)
        {
            // The copy is created before the out value is set; if handing it over fails, the
            // finally block disposes it so the native reference is not leaked. Once handed over,
            // the caller owns it and must dispose it.
            var b = new NativeImageItem(mImageItem);
            bool done = false;
            try
            {
                a = b;
                done = true;
            }
            finally
            {
                if (!done)
                {
                    b.Dispose();
                }
            }
        }
        /// True if a low resolution image is available.
        public unsafe bool HasImage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool lRet2;
                // An image counts as available when either the built bitmap or the native item
                // that can still produce it exists; this matches the condition under which Image
                // can return a non-null value.
                if (mImage.Get() == null && mImageItem.Get() == null)
                {
                    lRet2 = 0 != 0;
                }
                else
                {
                    lRet2 = 1 != 0;
                }
                return lRet2;
            }
        }
        
        /// The maximum height of the symbol. Default: 16 pixels
        public int MaxSymbolHeight
        {
            get
            {
                // The height is fixed at 16 and is passed to CreateSymbolBitmap when the bitmap is
                // first built, so changing it only affects bitmaps created afterwards.
                int lRet3 = 16;
                return lRet3;
            }
        }
        /// Relevance is associated with the closeness of the search. See "Relevance"
        public double Relevance
        {
            get
            {
                double lRet4 = mRelevance;
                return lRet4;
            }
            set
            {
                mRelevance = value;
            }
        }

        /// ResultRank is the result's position in the sorted list of the results for the
        /// Client's view model.
        public int ResultRank
        {
            get
            {
                int lRet5 = mResultRank;
                return lRet5;
            }
            set
            {
                // The event fires only on a real change, so setting the same rank again, for
                // example while re-sorting, raises nothing.
                if (mResultRank != value)
                {
                    mResultRank = value;
                    this.OnResultRankChanged(System.EventArgs.Empty);
                }
            }
        }
        
        /// Returns the pointer to the wrapped result.
        public unsafe fnd.ResultIntf_t* Result
        {
            get
            {
                fnd.ResultIntf_t* lRet6 = NativeResultHandle.op_PointerDereference(mResult);
                return lRet6;
            }
        }

        public event System.EventHandler ResultRankChanged
        {
            // The Synchronized attribute makes add and remove lock on this instance, so concurrent
            // subscribers do not lose each other's combined delegates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ResultRankChangedEvent = (System.EventHandler)System.Delegate.Combine(ResultRankChangedEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ResultRankChangedEvent = (System.EventHandler)System.Delegate.Remove(ResultRankChangedEvent, value);
            }
        }

        protected void raise_ResultRankChanged(object value0, System.EventArgs value1)
        {
            System.EventHandler lEvent = null;
            // The delegate is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot make the call hit null.
            lEvent = ResultRankChangedEvent;
            if (lEvent != null)
            {
                lEvent(value0, value1);
            }
        }
        protected void OnResultRankChanged(System.EventArgs e)
        {
            raise_ResultRankChanged(this, e);
        }

        protected unsafe void UpdateImage(Image aImage)
        {
            // The native item is cleared before the managed image is replaced, so the Image getter
            // will not rebuild a symbol bitmap over an image that was set explicitly.
            mImageItem.Set(0);
            mImage.Reset(aImage);
        }
        protected unsafe void ResetImage()
        {
            mImageItem.Set(0);
            mImage.Reset();
        }
        /// <summary>
        /// Managed and native parts are released only when disposing explicitly; a false argument
        /// does nothing here. The nested finally blocks make sure every later release still runs if
        /// an earlier one throws: image reset, image holder, image item, and finally the result
        /// handle.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            if (dummy)
            {
                try
                {
                    ResetImage();
                }
                finally
                {
                    try
                    {
                        mImage.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            mImageItem.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mResult.Dispose();
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }


    /// This class holds a search result pertaining to a geocache
    internal partial class GeoCacheResult_t : FindResult_t
    {
        private string mIdentifier;
        private GeoCacheTag_t mGeoCacheTag;
        private string mUrl;
        private BalloonPopupIntf_t mPropertiesBalloon;
        
        public override void HideProperties()
        {
            base.HideProperties();
            // The balloon is removed from the shared manager and the field is cleared, so a second
            // call does nothing and the manager does not keep a stale balloon.
            if (mPropertiesBalloon != null)
            {
                Module1.GetBalloonManagerInstance().RemoveBalloon(mPropertiesBalloon);
                mPropertiesBalloon = null;
            }
        }
        
        /// True if the result has properties.
        public override bool HasProperties
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool lRet77 = true;
                return lRet77;
            }
        }

        /// <summary>
        /// Takes the properties balloon off the map and drops the tag of the cache.
        /// </summary>
        private void ReleaseResources()
        {
            HideProperties();
            mGeoCacheTag = null;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            // Subclass resources are released first, and base.Dispose still runs in finally if
            // that release throws.
            if (dummy)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }


    /// This class holds the form for goecaches. It can start a search
    /// for geocaches or interpret the result.
    internal class GeoCacheSearch_t : Search_t
    {
        public GeoCacheSearch_t()
        {
        }
        private void ReleaseResources()
        {
        }
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            if (dummy)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }


    /// This class holds an gpi result and has all fields of the category item.
    internal partial class GpiFileDataResult_t : FindResult_t
    {
        private List<string> mLinks;
        private PositionTag_t mPosition;
        
        public override unsafe void HideProperties()
        {
            Module1.HidePropertiesPopup(Module1.GetBalloonManagerInstance());
        }
        
        /// Returns the positiontag of this search result. For internal use only
        public PositionTag_t PositionTag
        {
            get
            {
                PositionTag_t lRet81 = mPosition;
                return lRet81;
            }
        }
        
        /// returns the webpages for this location, null if there are no webpages.
        public List<string> Links
        {
            get
            {
                List<string> lRet80 = mLinks;
                return lRet80;
            }
        }
        
        /// The native GPI data result behind this result (the wrapped result itself).
        private unsafe void* GpiDataResult
        {
            get
            {
                return (void*)this.Result;
            }
        }

        /// returns the Street of this location
        public unsafe string Street
        {
            get
            {
                return Module1.ToManagedString(Module1.GetGpiStreet(this.GpiDataResult));
            }
        }

        /// returns the City of this location
        public unsafe string City
        {
            get
            {
                return Module1.ToManagedString(Module1.GetGpiCity(this.GpiDataResult));
            }
        }

        /// returns the State of this location
        public unsafe string State
        {
            get
            {
                return Module1.ToManagedString(Module1.GetGpiState(this.GpiDataResult));
            }
        }

        /// returns the Postal code of this location
        public unsafe string Postal
        {
            get
            {
                return Module1.ToManagedString(Module1.GetGpiPostal(this.GpiDataResult));
            }
        }

        /// returns the Country of this location
        public unsafe string Country
        {
            get
            {
                return Module1.ToManagedString(Module1.GetGpiCountry(this.GpiDataResult));
            }
        }

        /// returns the Phone of this location
        public unsafe string Phone
        {
            get
            {
                return Module1.ToManagedString(Module1.GetGpiPhone(this.GpiDataResult));
            }
        }

        /// returns the Phone2 of this location
        public unsafe string Phone2
        {
            get
            {
                string lRet76 = Module1.ToManagedString(Module1.GetPhone2(this.GpiDataResult));
                return lRet76;
            }
        }
        
        /// returns the Fax of this location
        public unsafe string Fax
        {
            get
            {
                string lRet78 = Module1.ToManagedString(Module1.GetFax(this.GpiDataResult));
                return lRet78;
            }
        }
        
        /// returns the Email of this location
        public unsafe string Email
        {
            get
            {
                string lRet79 = Module1.ToManagedString(Module1.GetEmail(this.GpiDataResult));
                return lRet79;
            }
        }
        /// returns the Homepage of this location
        public unsafe string Homepage
        {
            get
            {
                string lRet80 = Module1.ToManagedString(Module1.GetHomepage(this.GpiDataResult));
                return lRet80;
            }
        }
        
        /// returns the ExtraInfo of this location
        public unsafe string ExtraInfo
        {
            get
            {
                string lRet81 = Module1.ToManagedString(Module1.GetExtraInfo(this.GpiDataResult));
                return lRet81;
            }
        }

        /// returns true if the location has at least anything filled of
        /// street, city, state, postal, country, phone1, phone2,
        /// fax, email, homepage or extrainfo.
        public bool HasContactInfo
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The check is true as soon as any one of the eleven fields holds text; null and
                // empty strings both count as missing. Phone2, Fax, Email, Homepage and ExtraInfo
                // are each read from the native result on every call, so this getter does several
                // native lookups.
                bool lRet = !string.IsNullOrEmpty(this.Street) || !string.IsNullOrEmpty(this.City) || !string.IsNullOrEmpty(this.State)
                    || !string.IsNullOrEmpty(this.Postal) || !string.IsNullOrEmpty(this.Country) || !string.IsNullOrEmpty(this.Phone) ||
                    !string.IsNullOrEmpty(this.Phone2) || !string.IsNullOrEmpty(this.Fax) || !string.IsNullOrEmpty(this.Email) ||
                    !string.IsNullOrEmpty(this.Homepage) || !string.IsNullOrEmpty(this.ExtraInfo);
                return lRet;
            }
        }

        /// <summary>
        /// Hides the properties popup and drops the links and the position tag.
        /// </summary>
        private void ReleaseResources()
        {
            HideProperties();
            mLinks = null;
            mPosition = null;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            if (dummy)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }


    /// This class enables the find combobox in popupwindows.
    public class FindComboBoxControlHost_t : ToolStripControlHost
    {
        public FindComboBoxControlHost_t()
            : base(new FindComboBox_t())
        {
        }
        private void ReleaseResources()
        {
        }
        public Control FindComboBox
        {
            get
            {
                Control lRet5 = this.Control;
                return lRet5;
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            if (dummy)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }


    /// This class enables to select one ore more elements of a listview by dragging over them.
    internal class SelectionListView : ListView
    {
        public SelectionListView()
            : base()
        {
        }
        private void ReleaseResources()
        {
        }
        /// <summary>
        /// Selects the rows from aFirstSelected to aLastSelected (either order) and clears the
        /// others; the first of them gets the focus and is scrolled into view. Indices outside the
        /// list change nothing.
        /// </summary>
        public void SetSelection(int aFirstSelected, int aLastSelected)
        {
            if (InputIsValid(aFirstSelected, aLastSelected))
            {
                int lLow = Math.Min(aFirstSelected, aLastSelected);
                int lHigh = Math.Max(aFirstSelected, aLastSelected);
                this.BeginUpdate();
                try
                {
                    this.SelectedIndices.Clear();
                    for (int lIndex = lLow; lIndex <= lHigh; lIndex++)
                    {
                        this.Items[lIndex].Selected = true;
                    }
                    this.Items[aFirstSelected].Focused = true;
                    this.EnsureVisible(aFirstSelected);
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool InputIsValid(int aFirstSelected, int aLastSelected)
        {
            bool lRet7;
            // Both indices must lie within 0 to Count-1. Their order is not checked, so a first
            // index greater than the last still counts as valid, and an empty list rejects every
            // input.
            if ((aFirstSelected >= 0 && aLastSelected >= 0) && ((aFirstSelected < this.Items.Count) && (aLastSelected < this.Items.Count)))
            {
                lRet7 = 0 == 0;
            }
            else
            {
                lRet7 = 0 != 0;
            }
            return lRet7;
        }
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool dummy)
        {
            if (dummy)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
