/*
 * Three Windows Forms controls that sit on native map and product code reached through Module1. A
 * picture box shows a star image for a rating string, switches to a highlight image while the
 * mouse is over it, and uses the rating as its tool-tip text. A menu item lists the directory's
 * map products, checks the one matching the master product selection, and selects a product when
 * one is clicked. A navigation-chart map view redraws marine station info whenever the tide
 * prediction time changes. Each class's Dispose releases its own resources first and calls the
 * base Dispose in a finally block.
 */
namespace bc {
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
        internal partial class RatingPictureBox_t : System.Windows.Forms.PictureBox
        {
        /// <summary>
        /// Field initializers have already set mRating to "0", so Display can load the first image
        /// here. If anything throws, the half-built control disposes itself and the exception is
        /// rethrown.
        /// </summary>
        public RatingPictureBox_t()
        {
            try
            {
                {
                Display();

                MouseEnter += new EventHandler(HandleMouseEnter);
                MouseLeave += new EventHandler(HandleMouseLeave);
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        System.Windows.Forms.ToolTip mToolTip = null;
        /// <summary>
        /// The owner supplies the shared tool tip. SetToolTip applies the current rating at once,
        /// and the Rating setter keeps it current afterwards.
        /// </summary>
        public void Init(System.Windows.Forms.ToolTip aToolTip)
        {
                mToolTip = aToolTip;
                SetToolTip();
        }
        public string Rating
        {
            get
            {
                return mRating;
            }
            set
            {
                // A null value is ignored, so mRating is never null. An unchanged value skips the
                // image reload.
                if( value != null && value != mRating)
                {
                    {
                    // Store the value first, because SetToolTip and Display both read mRating.
                    mRating = value;
                    SetToolTip();
                    Display();
                }
            }
        }
        }
        /// <summary>
        /// Loads the plain star image for mRating. The control is then resized to the image so the
        /// whole picture fits.
        /// </summary>
        private void Display()
        {
    SuspendLayout();

                {
                // Release hands the image to this control. The finally block disposes the holder
                // even if that assignment throws.
                Native.ImageHolder holder = default(Native.ImageHolder);
                Module1.GetStarRatingImage(ref holder, mRating);
                try
                {
                    Image = holder.Release();
                }
                finally
                {
                    holder.Dispose();
                }
            }
    // Runs after the image swap, so the size always matches the picture now shown.
    Size = new System.Drawing.Size(Image.Width, Image.Height);

    ResumeLayout();
        }
        /// <summary>
        /// Same steps as Display, but with the highlight image for the same rating.
        /// </summary>
        private void DisplayHighLight()
        {
    SuspendLayout();

                {
                Native.ImageHolder holder = default(Native.ImageHolder);
                Module1.GetRatingHighlightImage(ref holder, mRating);
                try
                {
                    Image = holder.Release();
                }
                finally
                {
                    holder.Dispose();
                }
            }
    Size = new System.Drawing.Size(Image.Width, Image.Height);

    ResumeLayout();
        }
        /// <summary>
        /// Entering and leaving swap between the highlight and plain images. Neither handler
        /// changes mRating.
        /// </summary>
        private void HandleMouseEnter(object sender, System.EventArgs e)
        {
                DisplayHighLight();
        }
        private void HandleMouseLeave(object sender, System.EventArgs e)
        {
                Display();
        }
        /// <summary>
        /// Until Init supplies a tool tip, no hint is set. After that the hint text is the raw
        /// rating string.
        /// </summary>
        private void SetToolTip()
        {
            if (mToolTip != null)
            {
                mToolTip.SetToolTip(this, mRating);
            }
        }
        private System.ComponentModel.ComponentResourceManager mResources = new System.ComponentModel.ComponentResourceManager(typeof(RatingPictureBox_t));
        private string mRating = "0";
        /// <summary>
        /// The star picture is this control's own; the tool tip belongs to the owner and only
        /// loses this control's hint.
        /// </summary>
        private void ReleaseComponents()
        {
            // Removing a newly built delegate works, because delegates compare equal by target and
            // method.
            MouseEnter -= new EventHandler(HandleMouseEnter);
            MouseLeave -= new EventHandler(HandleMouseLeave);
            if (mToolTip != null)
            {
                // Passing null removes only this control's hint and leaves the owner's tool tip
                // usable.
                mToolTip.SetToolTip(this, null);
                mToolTip = null;
            }
            // Image is cleared before the old picture is disposed, so the control never keeps a
            // disposed image.
            if (Image != null)
            {
                System.Drawing.Image image = Image;
                Image = null;
                image.Dispose();
            }
        }
        /// <summary>
        /// Own resources are released only on explicit disposal. The base Dispose runs in finally
        /// even if that release throws.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            try {
            if(disposing)
            {
                ReleaseComponents();
            }
            }
            finally
            {
            base.Dispose(disposing);
            }
        }
        }
        internal class MapProductMenuItem_t : System.Windows.Forms.ToolStripMenuItem
        {
        /// <summary>
        /// These are created empty, and Shutdown and Dispose each act on them.
        /// </summary>
        private readonly
        Native.NativeBufferHandle mSelectionObserver;
        private readonly
        Native.NativeListHandle mDirObserver;
        private System.Windows.Forms.Form mParentForm = null;
        /// <summary>
        /// The maps menu item; its entries come with UpdateProductListing.
        /// </summary>
        public MapProductMenuItem_t()
        {
            InitializeComponent();
            // The observer handles hold no native observer until one is attached.
            mSelectionObserver = new Native.NativeBufferHandle();
            mDirObserver = new Native.NativeListHandle();
        }
        /// <summary>
        /// The product directory changed: one entry per product, the shown one checked.
        /// </summary>
        public unsafe void UpdateProductListing()
        {
            // The list receives native product pointers. Each one is wrapped in a MapProductTag_t
            // below.
            System.Collections.Generic.List<System.IntPtr> lProducts = new System.Collections.Generic.List<System.IntPtr>();
            Module1.CollectDirectoryProducts(lProducts);
            // Rebuilds from scratch, so products that left the directory drop out of the menu.
            DropDownItems.Clear();
            foreach (System.IntPtr lProduct in lProducts)
            {
                // The tag holds the product and supplies both the item text and the ProductId used
                // for matching and selection.
                MapProductTag_t lTag = new MapProductTag_t((tdb.Product_t*)lProduct);
                ToolStripMenuItem lItem = new ToolStripMenuItem(lTag.ToString());
                lItem.Tag = lTag;
                lItem.Click += new System.EventHandler(HandleProductMenuItemClicked);
                DropDownItems.Add(lItem);
            }
            // New items start unchecked, so the check marks are set again against the current
            // selection.
            MapProductChanged();
        }
        /// <summary>
        /// Resets both observer handles. Dispose still disposes the handles afterwards.
        /// </summary>
        public void Shutdown()
        {
            mDirObserver.Reset();
            mSelectionObserver.Reset();
        }
        /// <summary>
        /// Walks every drop-down entry and checks only the one whose tag's ProductId equals
        /// GetProductField156 of the selected product. Every other entry, including entries with no
        /// tag, is unchecked.
        /// </summary>
        public unsafe void MapProductChanged()
        {
            System.Collections.IEnumerator enumerator = null;
            MapProductTag_t test = null;
            try {
                {
                    ToolStripMenuItem menuItem = null;
                    
                    
                    test = null;

                enumerator = this.DropDownItems.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The cast holds because UpdateProductListing adds only ToolStripMenuItem
                    // entries.
                    menuItem = (ToolStripMenuItem)enumerator.Current;
                    {
                    bool desired = false;
                                test = menuItem.Tag as MapProductTag_t;
                                if(test != null) {
                        // While the master selection is invalid, desired stays false, so no entry
                        // is checked.
                        if(Module1.IsSelectionValid(Module1.GetMapDisplayCollection().MasterProductSelection())) {
                        if(test.ProductId == Module1.GetProductField156(Module1.GetSelectedProduct(Module1.GetMapDisplayCollection().MasterProductSelection()))) {
                            desired = true;
                        }
                    }
                    }
                    
                    menuItem.Checked = desired;
                }
                }
            }
            }
            finally
            {
            // Disposes the enumerator the way foreach would, even if the loop throws.
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            }
        }
#region Component Designer generated code
        /// <summary>
        /// Null in the code shown here, so ReleaseComponents disposes it only when it is set.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private void ReleaseComponents()
        {
        if (components != null)
        {
            components.Dispose();
        }
        }
        private void InitializeComponent()
        {
            this.Name = "MapProductMenuItem_t";
            this.Size = new System.Drawing.Size(143, 22);
            Text = Module1.GetResManager().GetString("Map Product");
        }
#endregion

        /// <summary>
        /// Only asks the display collection to select the product. Check marks are set by
        /// MapProductChanged.
        /// </summary>
        private void HandleProductMenuItemClicked(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem  item = null;
            MapProductTag_t test = null;
                        item = sender as System.Windows.Forms.ToolStripMenuItem;
            if(item != null)
            {
                test = item.Tag as MapProductTag_t;
            }
            if(test != null)
            {
                Module1.GetMapDisplayCollection().SelectProduct(test.ProductId);
            }
        }
        /// <summary>
        /// The nested finally blocks run each step even if an earlier one throws: components, then
        /// base, then the directory observer, then the selection observer. Without disposing, only
        /// the base is told, and the observer handles are left alone.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
            try {
            ReleaseComponents();
            }
            finally
            {
            try {
            base.Dispose(true);
            }
            finally
            {
            try {
            ((IDisposable)mDirObserver).Dispose();
            }
            finally
            {
            ((IDisposable)mSelectionObserver).Dispose();
            }
            }
            }
            }
            else
            {
            base.Dispose(false);
            }
        }
        }
        internal partial class MapViewChart_t : CommonMapView2d_t
        {
        /// <summary>
        /// Subscribes to the shared tide prediction time. If that throws, the view disposes itself
        /// and rethrows.
        /// </summary>
        public MapViewChart_t()
        {
            try
            {
                {
                Module1.GetTidePredictionTimeInstance().TimeChanged += new bc.TidePredictionTimeEventHandler_t(HandleTidePredictionTimeChanged);
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        public unsafe override void Shutdown()
        {
            base.Shutdown();
        }
        public override string DisplayLabel { get { return Module1.GetResManager().GetString("Navigation Chart"); } }
        protected override map.MapViewType_t MapViewType {
                get
                {
                return map.MapViewType_t.MapViewType_NavigationChart;
        } }
        /// <summary>
        /// The body never reads aClockTicked, so every time change redraws the station info.
        /// </summary>
        private void HandleTidePredictionTimeChanged([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aClockTicked)
        {
            unsafe {
            // With no display there is no layer list to search.
            if(mDisplay.Get() != null)
            {
                unsafe {
                // A chart without a marine station info layer is left as it is.
                MarineStationInfoDisplayLayer_t*  tidelayer = Module1.FindMarineStationInfoLayer(Module1.GetDisplayList(mDisplay.op_MemberSelection()));
                if (tidelayer != null)
                {
                    Module1.RenderStationInfo(tidelayer);
                }
            }
            }
        }
        }
        /// <summary>
        /// Components are released only on explicit disposal. The base Dispose still runs if that
        /// release throws.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            try {
            if(disposing)
            {
                ReleaseComponents();
            }
            }
            finally
            {
            base.Dispose(disposing);
            }
        }
}
}
