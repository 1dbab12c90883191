/*
 * A single, lazily created collection of map displays that wraps a native block, mImpl, and passes
 * product selection, display registration, master display, scale, cache and factory queries to
 * Module1 functions that take that block. Product change requests go through a one-second WinForms
 * timer: while it runs, further requests are dropped, and its first tick stops it again. A failed
 * selection that is not forced is reported in an error box over the application's main window.
 * Master and map-view notifications come in through OnMasterChanged and OnSetMapViews and go back
 * out as .NET events. Dispose releases the timer, the events object and the native block.
 */
using map;
using mpl;
using msclr;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using tdb;

namespace bc
{
    internal partial class MapDisplayCollection_t : IDisposable
    {
        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists. The
        /// inner test, made under mSyncLock, keeps two threads that both saw null from each
        /// building a collection.
        /// </summary>
        public static MapDisplayCollection_t Instance
        {
            get
            {
                if (mInstance == null)
                {
                    // l is disposed in the finally block whether or not the constructor throws.
                    bc.SyncLock l = new bc.SyncLock(mSyncLock);
                    try
                    {
                        if (mInstance == null)
                        {
                            mInstance = new MapDisplayCollection_t();
                        }
                    }
                    finally
                    {
                        // The null test lets the finally block run even if the SyncLock
                        // constructor threw before l was assigned.
                        if (l != null)
                        {
                            ((IDisposable)l).Dispose();
                        }
                    }
                }
                return mInstance;
            }
        }

        /// <summary>
        /// The one collection (see Instance): its native part, its map events and the timer that
        /// locks out product changes for a second after each one.
        /// </summary>
        private unsafe MapDisplayCollection_t()
        {
            // The native part is allocated through Module1.NewZeroedBlock with the size of
            // MapDisplayCollectionImpl_t, and DestroyCollection releases it with Module1.delete.
            mImpl = (MapDisplayCollectionImpl_t*)Module1.NewZeroedBlock((uint)sizeof(MapDisplayCollectionImpl_t));
            // The events object is built with a null display, so it is not tied to any one
            // display.
            mEvents = new av.MapEventsImpl_t((map.DisplayIntf_t*)null);
            mDenyProductChangeTimer = new System.Windows.Forms.Timer();
            // RequestProductChange starts this timer after each change it makes, and the first
            // Tick stops it. Requests that arrive within about a second of a change are therefore
            // ignored.
            mDenyProductChangeTimer.Interval = 1000;
            mDenyProductChangeTimer.Tick += new EventHandler(HandleDenyProductChangeTimerTick);
        }

        /// <summary>
        /// The product the displays show; null while none is selected.
        /// </summary>
        public unsafe tdb.Product_t* CurrentProduct()
        {
            return Module1.GetSelectedProduct(ProductSelection());
        }

        /// <summary>
        /// Puts the product into the displays' selection. aForce applies it even when it is the
        /// product already shown. A product that cannot be selected is reported unless forced.
        /// </summary>
        public unsafe void SelectProduct(uint aProductId, bool aForce)
        {
            // The error box appears only when the selection fails and aForce is false. For
            // example, a failed (id, false) call shows the message, while a failed (id, true) call
            // stays silent.
            if (!Module1.MapDisplayCollectionImpl_SelectProduct(mImpl, aProductId, aForce) && !aForce)
            {
                HandleProductChangeError(Module1.GetResManager2().GetString("The map product could not be selected."));
            }
        }

        /// <summary>
        /// Releases the timer, the events and the native part.
        /// </summary>
        private unsafe void DestroyCollection()
        {
            // The handler is unhooked before the timer is disposed, so no tick reaches a
            // collection that is being torn down.
            mDenyProductChangeTimer.Tick -= new EventHandler(HandleDenyProductChangeTimerTick);
            mDenyProductChangeTimer.Dispose();
            mEvents.Dispose();
            // Setting mImpl to null after the delete keeps a second call from deleting the same
            // block again.
            if (mImpl != null)
            {
                Module1.@delete(mImpl);
                mImpl = null;
            }
        }

        public unsafe map.MapCache_t* MapCache()
        {
            // The DisplayCollection_ functions take mImpl cast to map.DisplayCollection_t*, while
            // the MapDisplayCollectionImpl_ functions take it uncast.
            return Module1.DisplayCollection_MapCache((map.DisplayCollection_t*)mImpl);
        }

        public unsafe mpl.MapFactory_t* MapFactory()
        {
            return Module1.DisplayCollection_MapFactory((map.DisplayCollection_t*)mImpl);
        }

        public unsafe void MasterDisplay(map.DisplayIntf_t* aMasterDisplay)
        {
            Module1.DisplayCollection_MasterDisplay((map.DisplayCollection_t*)mImpl, aMasterDisplay);
        }

        public unsafe tdb.ProductSelection_t* MasterProductSelection()
        {
            return Module1.MapDisplayCollectionImpl_MasterProductSelection(mImpl);
        }

        /// <summary>
        /// The scale the displays share (the collection's geo scale interface).
        /// </summary>
        public unsafe map.GeoScaleIntf_t* Scale()
        {
            return Module1.GetGeoScaleInterface((map.DisplayCollection_t*)mImpl);
        }

        public unsafe tdb.ProductSelection_t* ProductSelection()
        {
            return Module1.DisplayCollection_ProductSelection((map.DisplayCollection_t*)mImpl);
        }

        public unsafe void RegisterDisplay(map.DisplayIntf_t* aDisplay)
        {
            Module1.DisplayCollection_RegisterDisplay((map.DisplayCollection_t*)mImpl, aDisplay);
        }

        /// <summary>
        /// Rate limit. A request is dropped while the timer runs; otherwise the product is selected
        /// without force and the timer is restarted. For example, requests at 0 ms and 400 ms
        /// select only once, and a request at 1100 ms (after the tick) is accepted.
        /// </summary>
        public void RequestProductChange(uint aProductId)
        {
            if (mDenyProductChangeTimer.Enabled)
            {
                return;
            }
            this.SelectProduct(aProductId);
            // The timer starts even when the selection failed and the error box was shown.
            this.mDenyProductChangeTimer.Start();
        }

        public unsafe void LoadInitialProduct()
        {
            Module1.MapDisplayCollectionImpl_LoadInitialProduct(this.mImpl);
        }

        public void SelectProduct(uint aProductId)
        {
            bool flag = false;
            this.SelectProduct(aProductId, flag);
        }

        public event MasterChangedHandler_t MasterChanged;

        /// <summary>
        /// Copying the delegate to a local means a handler removed between the null test and the
        /// call cannot leave a null to invoke. The same pattern is used in raise_MapViewsRequested.
        /// </summary>
        protected unsafe void raise_MasterChanged(map.DisplayIntf_t* value0)
        {
            MasterChangedHandler_t eventDelegate = null;
            eventDelegate = this.MasterChanged;
            if (null != eventDelegate)
            {
                eventDelegate(value0);
            }
        }

        public unsafe void UnregisterDisplay(map.DisplayIntf_t* aDisplay)
        {
            Module1.DisplayCollection_UnregisterDisplay((map.DisplayCollection_t*)this.mImpl, aDisplay);
        }

        public event MapViewsRequestedHandler_t MapViewsRequested;

        protected void raise_MapViewsRequested()
        {
            MapViewsRequestedHandler_t eventDelegate = null;
            eventDelegate = this.MapViewsRequested;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public MapEvents_t Events()
        {
            return this.mEvents;
        }

        public unsafe void OnMasterChanged(map.DisplayIntf_t* aDisplay)
        {
            raise_MasterChanged(aDisplay);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MapViewShouldBeDisplayed(map.MapViewType_t aMapViewType)
        {
            return Module1.DisplayCollection_MapViewShouldBeDisplayed((map.DisplayCollection_t*)this.mImpl, aMapViewType);
        }

        /// <summary>
        /// Listeners of MapViewsRequested are called with no arguments.
        /// </summary>
        public void OnSetMapViews(byte aMapViews)
        {
            this.raise_MapViewsRequested();
        }

        /// <summary>
        /// Lets callers test for the collection without creating it, which reading Instance would
        /// do.
        /// </summary>
        public static bool InstanceExists
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (MapDisplayCollection_t.mInstance != null);
            }
        }

        public unsafe map.DisplayIntf_t* GetMasterDisplay()
        {
            return Module1.DisplayCollection_GetMasterDisplay((map.DisplayCollection_t*)mImpl);
        }

        /// <summary>
        /// Stopping on the first tick makes the timer fire once per Start, which ends the
        /// one-second lockout.
        /// </summary>
        private void HandleDenyProductChangeTimerTick(object aSender, EventArgs aArgs)
        {
            this.mDenyProductChangeTimer.Stop();
        }

        private void HandleProductChangeError(string aErrorString)
        {
            // Shows a modal box with only an OK button and the Hand (error) icon, titled with the
            // resource string for "Error".
            MessageBox.Show((IWin32Window)Module1.GetApplication().MainWindowHandle, aErrorString, Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// With disposing false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DestroyCollection();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static readonly object mSyncLock = new object();

        private static MapDisplayCollection_t mInstance;

        /// <summary>
        /// Owned by this object: allocated in the constructor and deleted in DestroyCollection.
        /// </summary>
        private unsafe MapDisplayCollectionImpl_t* mImpl;

        private MapEvents_t mEvents;

        private System.Windows.Forms.Timer mDenyProductChangeTimer;
    }
}
