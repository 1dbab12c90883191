/*
 * A four-button tool strip for the hand, zoom, pointer and ruler tools, tied to the tool belt
 * returned by Module1.GetToolBelt(). A button click only writes the belt's SelectedType. The check
 * marks are set by ToolChanged, which runs when the belt raises its ToolChanged event and once
 * directly from Initialize. Initialize must be called after construction, or the check marks never
 * follow the belt. Disposal releases the components container, which owns the image list, before
 * the base strip.
 */
namespace bc
{
    internal class ViewToolsToolbar_t : Native.ClickThroughToolStrip_t
    {
        private System.Windows.Forms.ToolStripButton mHandToolButton;
        private System.Windows.Forms.ToolStripButton mZoomToolButton;
        private System.Windows.Forms.ToolStripButton mPointerToolButton;
        private System.Windows.Forms.ToolStripButton mRulerToolButton;
        private System.Windows.Forms.ImageList      mImageList;
        private System.ComponentModel.Container     components;

        public ViewToolsToolbar_t()
        {
            // which_exit stays false if InitializeComponent throws, so the finally block disposes
            // the partly built strip; the exception still propagates to the caller.
            bool which_exit = false;
            try {
                this.InitializeComponent();
                which_exit = true;
            } finally {
                if (!which_exit) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Subscribes and then syncs the check marks to the current selection, so the strip is
        /// correct before any change event. Each call adds another subscription, so call it once.
        /// </summary>
        public void Initialize()
        {
            Module1.GetToolBelt().ToolChanged += new ToolBelt_t.ToolChangedHandler_t(this.ToolChanged);
            this.ToolChanged(Module1.GetToolBelt().SelectedType);
        }

        private void DisposeComponents()
        {
            if (this.components != null) {
                System.IDisposable dispose = this.components;
                if (dispose != null) {
                    dispose.Dispose();
                }
            }
        }

        /// <summary>
        /// Each button's ImageIndex (hand 0, zoom 1, pointer 2, ruler 3) must match the image order
        /// in the stored stream. Tooltips are read once from resource manager 2 here and are not
        /// refreshed later.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripItem[] toolbarItems = null;
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.ViewToolsToolbar_t));
            this.mHandToolButton = new System.Windows.Forms.ToolStripButton();
            this.mZoomToolButton = new System.Windows.Forms.ToolStripButton();
            this.mPointerToolButton = new System.Windows.Forms.ToolStripButton();
            this.mRulerToolButton = new System.Windows.Forms.ToolStripButton();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            this.mHandToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mHandToolButton.ImageIndex = 0;
            this.mHandToolButton.Name = "mHandToolButton";
            this.mHandToolButton.Size = new System.Drawing.Size(23, 22);
            this.mHandToolButton.ToolTipText = Module1.GetResManager2().GetString("Pan");
            this.mHandToolButton.Click += new System.EventHandler(this.HandleHandToolClick);
            this.mZoomToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mZoomToolButton.ImageIndex = 1;
            this.mZoomToolButton.Name = "mZoomToolButton";
            this.mZoomToolButton.Size = new System.Drawing.Size(23, 22);
            this.mZoomToolButton.ToolTipText = Module1.GetResManager2().GetString("Zoom");
            this.mZoomToolButton.Click += new System.EventHandler(this.HandleZoomToolClick);
            this.mPointerToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mPointerToolButton.ImageIndex = 2;
            this.mPointerToolButton.Name = "mPointerToolButton";
            this.mPointerToolButton.Size = new System.Drawing.Size(23, 22);
            this.mPointerToolButton.ToolTipText = Module1.GetResManager2().GetString("Select");
            this.mPointerToolButton.Click += new System.EventHandler(this.HandlePointerToolClick);
            this.mRulerToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRulerToolButton.ImageIndex = 3;
            this.mRulerToolButton.Name = "mRulerToolButton";
            this.mRulerToolButton.Size = new System.Drawing.Size(23, 22);
            this.mRulerToolButton.ToolTipText = Module1.GetResManager2().GetString("Measure");
            this.mRulerToolButton.Click += new System.EventHandler(this.HandleRulerToolClick);
            this.mImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("mImageList.ImageStream");
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "HandTool.png");
            this.mImageList.Images.SetKeyName(1, "ZoomTool.png");
            this.mImageList.Images.SetKeyName(2, "PointerTool.png");
            this.mImageList.Images.SetKeyName(3, "RulerTool.png");
            this.Dock           = System.Windows.Forms.DockStyle.None;
            this.ImageList      = this.mImageList;
            this.ImageScalingSize    = new System.Drawing.Size(19, 19);
            toolbarItems = new System.Windows.Forms.ToolStripItem[] {
                this.mHandToolButton,
                this.mZoomToolButton,
                this.mPointerToolButton,
                this.mRulerToolButton};
            this.Items.AddRange(toolbarItems);
            this.Location = new System.Drawing.Point(138, 24);
            this.Size = new System.Drawing.Size(58, 25);
            this.TabIndex = 5;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the belt's selection is set here; this button's Checked state changes only through
        /// ToolChanged.
        /// </summary>
        private void HandleHandToolClick(object sender, System.EventArgs e)
        {
            Module1.GetToolBelt().SelectedType = ToolBelt_t.ToolType_t.eHand;
        }

        private void HandleZoomToolClick(object sender, System.EventArgs e)
        {
            Module1.GetToolBelt().SelectedType = ToolBelt_t.ToolType_t.eZoom;
        }

        private void HandlePointerToolClick(object sender, System.EventArgs e)
        {
            Module1.GetToolBelt().SelectedType = ToolBelt_t.ToolType_t.ePointer;
        }

        private void HandleRulerToolClick(object sender, System.EventArgs e)
        {
            Module1.GetToolBelt().SelectedType = ToolBelt_t.ToolType_t.eRuler;
        }

        /// <summary>
        /// All four buttons are cleared first, then at most one is checked. Example: eRuler checks
        /// only mRulerToolButton. Track, route and waypoint tools, and any value without a case,
        /// leave every button unchecked.
        /// </summary>
        private void ToolChanged(ToolBelt_t.ToolType_t aTool)
        {
            this.mHandToolButton.Checked    = false;
            this.mZoomToolButton.Checked    = false;
            this.mPointerToolButton.Checked = false;
            this.mRulerToolButton.Checked   = false;
            switch (aTool) {
                case ToolBelt_t.ToolType_t.ePointer:             mPointerToolButton.Checked = true; break;
                case ToolBelt_t.ToolType_t.eHand:                mHandToolButton.Checked    = true; break;
                case ToolBelt_t.ToolType_t.eZoom:                mZoomToolButton.Checked    = true; break;
                case ToolBelt_t.ToolType_t.eTrackCreate:                                            break;
                case ToolBelt_t.ToolType_t.eTrackInsert:                                            break;
                case ToolBelt_t.ToolType_t.eTrackDivide:                                            break;
                case ToolBelt_t.ToolType_t.eTrackErase:                                             break;
                case ToolBelt_t.ToolType_t.eTrackMovePoint:                                         break;
                case ToolBelt_t.ToolType_t.eAutoRouteCreate:                                        break;
                case ToolBelt_t.ToolType_t.eAutoRouteInsert:                                        break;
                case ToolBelt_t.ToolType_t.eAutoRouteDivide:                                        break;
                case ToolBelt_t.ToolType_t.eAutoRouteErase:                                         break;
                case ToolBelt_t.ToolType_t.eMarineRouteCreate:                                      break;
                case ToolBelt_t.ToolType_t.eMarineRouteInsert:                                      break;
                case ToolBelt_t.ToolType_t.eMarineRouteDivide:                                      break;
                case ToolBelt_t.ToolType_t.eMarineRouteErase:                                       break;
                case ToolBelt_t.ToolType_t.eMarineRouteMovePoint:                                   break;
                case ToolBelt_t.ToolType_t.eWaypointCreate:                                         break;
                case ToolBelt_t.ToolType_t.eWaypointMovePoint:                                      break;
                case ToolBelt_t.ToolType_t.eRuler:                mRulerToolButton.Checked = true;  break;
            }
        }

        /// <summary>
        /// Components are disposed first, and the finally block disposes the base even if that
        /// throws. The finalizer path (disposing false) skips the managed components.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    this.DisposeComponents();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
