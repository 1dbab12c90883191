/*
 * A two-dimensional map view that registers its display with the shared map display collection.
 * CreateDisplay must run after construction; it builds the display, layers, view controller, event
 * source and on-screen control, and subscribes to master changes. Shutdown depends on the objects
 * it creates. A mouse release forces focus, and focus makes this display the collection's master;
 * when the collection reports it as master, the balloon manager moves onto this view. The Create
 * methods wrap native data into overlays, areas, regions and trails drawn on this view.
 */
using Native;
namespace bc
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using av;
    using clr;
    using gdi;
    using geo;
    using map;
    using std;
    using System;
    using System.Windows;

    internal partial class MapView2d_t : MapView_t
    {
        private Container components;

        private OnscreenControl_t mOnscreenControl;

        private MapEvents_t mEvents;

        private unsafe ToolDisplayLayer_t* mToolLayer;

        public unsafe MapView2d_t()
        {
            this.mToolLayer = default(ToolDisplayLayer_t*);
            Boolean succeeded;
            succeeded = false;
            // If InitializeComponent throws, the partly built control is disposed before the
            // exception leaves the constructor.
            try
            {
                this.InitializeComponent();
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        public unsafe void CreateDisplay()
        {
            ViewController_t viewController = null;
            this.CreateDisplay(Module1.GetMapDisplayCollection().ProductSelection(), Module1.GetMapDisplayCollection().MapFactory(), Module1.GetMapDisplayCollection().MapCache(), Orientation_t.NORTH_UP);
            this.CreateLayers();
            // Must follow CreateDisplay, since the controller reads the new display's available
            // projection and the event source wraps that display.
            viewController = new ViewController_t(this, Module1.GetMapDisplayCollection().Scale(), this.mDisplay.op_MemberSelection()->GetAvailableProjection());
            this.mEvents = new MapEventsImpl_t((DisplayIntf_t*)this.Display());
            // Layout is suspended while the on-screen control is added so the view lays out once.
            this.SuspendLayout();
            this.mOnscreenControl = new UserSettingsOnScreenControl_t(viewController);
            this.Controls.Add(this.mOnscreenControl);
            this.ResumeLayout();
            Module1.GetMapDisplayCollection().MasterChanged += this.HandleMasterChanged;
        }

        public override unsafe void EnableDisplay()
        {
            // Registers only on the change from disabled to enabled, so repeated calls do not
            // register twice.
            if (!this.DisplayEnabled)
            {
                Module1.GetMapDisplayCollection().RegisterDisplay((DisplayIntf_t*)this.mDisplay.Get());
            }
            base.EnableDisplay();
        }

        public override unsafe void DisableDisplay()
        {
            if (this.DisplayEnabled)
            {
                Module1.GetMapDisplayCollection().UnregisterDisplay((DisplayIntf_t*)this.mDisplay.Get());
            }
            base.DisableDisplay();
        }

        public override void Shutdown()
        {
            // Requires CreateDisplay to have run, because mEvents and mOnscreenControl are created
            // there.
            this.mEvents.Shutdown();
            this.mOnscreenControl.Shutdown();
            base.Shutdown();
        }

        public unsafe DisplayList_t* DisplayList()
        {
            return this.mDisplay.op_MemberSelection()->DisplayList();
        }

        public MapEvents_t Events()
        {
            return this.mEvents;
        }

        public ViewController_t ViewController()
        {
            return this.mOnscreenControl.ViewController();
        }

        public override unsafe Native.OverlayIntf_t CreateOverlay(System.Drawing.Point aPoint, DibSection_t* aImage)
        {
            Native.OverlayIntf_t overlay = new Overlay_t(this, aPoint, aImage);
            return overlay;
        }

        public override unsafe WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, DibSection_t* aImage)
        {
            WorldOverlayIntf_t worldOverlay = new WorldOverlay_t(this, aPoint, aImage);
            return worldOverlay;
        }

        public override unsafe AreaIntf_t CreateArea(mpl.Area_t* aArea, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
        {
            AreaIntf_t area = new Area_t(this, aArea, aOutlineColor, aFillColor);
            return area;
        }

        public override unsafe GeoRegionIntf_t CreateGeoRegion(geo.Region_t* aRegion, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
        {
            GeoRegionIntf_t geoRegion = new GeoRegion_t(this, aRegion, aOutlineColor, aFillColor);
            return geoRegion;
        }

        public override unsafe TrailIntf_t CreateTrail(NativeStd.NativeMapObject* aTrailSegments, gdi.Color_t* aColor)
        {
            TrailIntf_t trail = new Trail_t(this, aTrailSegments, aColor);
            return trail;
        }

        protected override unsafe void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
            // A disabled, hidden or not yet created display never becomes master on focus.
            if (this.mEnabled && this.mDisplay.Get() != null && this.Visible)
            {
                Module1.GetMapDisplayCollection().MasterDisplay((DisplayIntf_t*)this.mDisplay.Get());
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// Overrided to force a focus event.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Focusing here runs OnGotFocus, so clicking a view makes it the master display.
            this.Focus();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            TimeTracker.KeyboardTimeEvent(e);
        }

        /// <summary>
        /// WinForm uses these keys for focus control, which messes up our keyboard navigation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool IsInputKey(System.Windows.Forms.Keys aKeyData)
        {
            switch (aKeyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            // All other keys keep the base decision.
            bool result = base.IsInputKey(aKeyData);
            return result;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();
            this.CausesValidation = false;
            this.ResumeLayout(false);
        }

        private unsafe void HandleMasterChanged(DisplayIntf_t* aMaster)
        {
            // Skips reinitialization when the balloon manager already has this view as parent, so
            // repeated master notifications do no extra work.
            if (((nint)aMaster == (nint)this.mDisplay.Get()) && ((object)Native.Singleton_t<BalloonManager_t>.Instance.Parent() != (object)this))
            {
                Native.Singleton_t<BalloonManager_t>.Instance.Initialize(this, this.Projector(), this.mEvents);
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // ReleaseResources runs before the base dispose, and the finally makes base
                // disposal happen even if it throws.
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
}
