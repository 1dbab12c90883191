/*
 * Runs a print setup dialog that previews the map and passes toolbar and button actions to a
 * PrintSetupController_t. The map area has two modes, chosen by mIsFullSize. In fit mode the map
 * is scaled and centred, and a pan goes to the controller only when the drag ends. In actual-size
 * mode the map is drawn unscaled from mFullImageOrigin, each drag step scrolls it locally, and a
 * thumbnail shows the visible part. A mode switch sets the flag and lays out mMapImagePanel, whose
 * Layout handler arranges the controls; controller events drive repaints and zoom button states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace bc {
    partial class PrintSetupForm_t : BaseAppForm_t {

        /// <summary>
        /// mController is set before InitializeComponent because the layout pass at the end of
        /// InitializeComponent can already reach layout code that asks the controller for sizes;
        /// the hand tool needs mMapImage, so it is created afterwards, and failed is cleared only
        /// once every step has succeeded so that an exception disposes the base form before it
        /// propagates.
        /// </summary>
        public PrintSetupForm_t( PrintSetupController_t aController ) : base() {
            mController = aController;

            mHandTool = null;
            mIsFullSize = false;

            bool failed = true;
            try {
                this.InitializeComponent();

                mHandTool = new PrintHandTool_t( mMapImage );

                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.AdjustFormSize();

                mHandTool.ControlPanned += new PrintHandTool_t.PanHandler_t( HandlePanning );
                mController.PageLayoutChanged += new PrintSetupController_t.EventHandler_t( HandlePageLayoutChanged );
                mController.MapController.MapChanged += new PrintMapController_t.EventHandler_t( HandleMapChanged );
                mController.MapController.MinimapChanged += new PrintMapController_t.EventHandler_t( HandleMinimapChanged );

                SetupToolstripButtons();
                // Runs the first full layout and fills in the printer name and zoom button states,
                // now that every handler is wired.
                this.HandlePageLayoutChanged();

                failed = false;
            } finally {
                if ( failed ) {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// On explicit disposal the form's own managed resources are released first, and the
        /// finally block still disposes the base form if that step throws.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing ) {
                try {
                    DestroyManagedResources();
                } finally {
                    base.Dispose( true );
                }
            } else {
                base.Dispose( false );
            }
        }

        /// <summary>
        /// Builds the controls, applies the localized resources for text, sizes and positions, and
        /// wires the click, paint and layout handlers; the image list key names set here are the
        /// ones SetupToolstripButtons looks up, and the Cancel button closes the dialog through its
        /// DialogResult.
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = null;
            System.Windows.Forms.ToolStripSeparator theToolStripSeparator1 = null;
            System.Windows.Forms.ToolStripSeparator theToolStripSeparator3 = null;
            System.Windows.Forms.ToolStripItem[] toolStripItems = null;

            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager( typeof( PrintSetupForm_t ) );
            this.theToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mButtonsPanel = new System.Windows.Forms.Panel();
            this.mPrintButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mPrintPreviewButton = new System.Windows.Forms.Button();
            this.mMapImage = new System.Windows.Forms.PictureBox();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mFitToScreenButton = new System.Windows.Forms.ToolStripButton();
            this.mActualSizeButton = new System.Windows.Forms.ToolStripButton();
            this.mZoomInButton = new System.Windows.Forms.ToolStripButton();
            this.mZoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.mPageSetupButton = new System.Windows.Forms.ToolStripButton();
            this.mPrinterSetupButton = new System.Windows.Forms.ToolStripButton();
            this.mCurrentPrinterName = new System.Windows.Forms.ToolStripLabel();
            this.mMapImagePanel = new System.Windows.Forms.Panel();
            this.mMinimapPanel = new System.Windows.Forms.Panel();
            this.mMinimapZoomInButton = new System.Windows.Forms.Button();
            this.mImageList = new System.Windows.Forms.ImageList( this.components );
            this.mMinimapZoomOutButton = new System.Windows.Forms.Button();
            this.mMinimapPictureBox = new System.Windows.Forms.PictureBox();
            this.mFullImageMinimapPanel = new System.Windows.Forms.Panel();
            this.mFullImageMinimap = new System.Windows.Forms.PictureBox();
            theToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mButtonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMapImage)).BeginInit();
            this.mToolStrip.SuspendLayout();
            this.mMapImagePanel.SuspendLayout();
            this.mMinimapPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMinimapPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFullImageMinimap)).BeginInit();
            this.SuspendLayout();
            // 
            // theToolStripSeparator1
            // 
            theToolStripSeparator1.Name = "theToolStripSeparator1";
            resources.ApplyResources( theToolStripSeparator1, "theToolStripSeparator1" );
            // 
            // theToolStripSeparator3
            // 
            theToolStripSeparator3.Name = "theToolStripSeparator3";
            resources.ApplyResources( theToolStripSeparator3, "theToolStripSeparator3" );
            // 
            // theToolStripSeparator4
            // 
            this.theToolStripSeparator4.Name = "theToolStripSeparator4";
            resources.ApplyResources( this.theToolStripSeparator4, "theToolStripSeparator4" );
            // 
            // mButtonsPanel
            // 
            this.mButtonsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mButtonsPanel.Controls.Add( this.mPrintButton );
            this.mButtonsPanel.Controls.Add( this.mCancelButton );
            this.mButtonsPanel.Controls.Add( this.mPrintPreviewButton );
            resources.ApplyResources( this.mButtonsPanel, "mButtonsPanel" );
            this.mButtonsPanel.Name = "mButtonsPanel";
            // 
            // mPrintButton
            // 
            resources.ApplyResources( this.mPrintButton, "mPrintButton" );
            this.mPrintButton.Name = "mPrintButton";
            this.mPrintButton.UseVisualStyleBackColor = true;
            this.mPrintButton.Click += new System.EventHandler( this.HandlePrintButtonClick );
            // 
            // mCancelButton
            // 
            resources.ApplyResources( this.mCancelButton, "mCancelButton" );
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mPrintPreviewButton
            // 
            resources.ApplyResources( this.mPrintPreviewButton, "mPrintPreviewButton" );
            this.mPrintPreviewButton.Name = "mPrintPreviewButton";
            this.mPrintPreviewButton.UseVisualStyleBackColor = true;
            this.mPrintPreviewButton.Click += new System.EventHandler( this.HandlePrintPreviewButtonClick );
            // 
            // mMapImage
            // 
            this.mMapImage.BackColor = System.Drawing.SystemColors.Control;
            this.mMapImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources( this.mMapImage, "mMapImage" );
            this.mMapImage.Name = "mMapImage";
            this.mMapImage.TabStop = false;
            this.mMapImage.Paint += new System.Windows.Forms.PaintEventHandler( this.HandleMapPaint );
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStripItems = new System.Windows.Forms.ToolStripItem[] {
            this.mFitToScreenButton,
            this.mActualSizeButton,
            theToolStripSeparator3,
            this.mZoomInButton,
            this.mZoomOutButton,
            theToolStripSeparator1,
            this.mPageSetupButton,
            this.theToolStripSeparator4,
            this.mPrinterSetupButton,
            this.mCurrentPrinterName};
            this.mToolStrip.Items.AddRange( toolStripItems );
            resources.ApplyResources( this.mToolStrip, "mToolStrip" );
            this.mToolStrip.Name = "mToolStrip";
            // 
            // mFitToScreenButton
            // 
            this.mFitToScreenButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mFitToScreenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.mFitToScreenButton, "mFitToScreenButton" );
            this.mFitToScreenButton.Name = "mFitToScreenButton";
            this.mFitToScreenButton.Click += new System.EventHandler( this.HandleFitToScreenButtonClick );
            // 
            // mActualSizeButton
            // 
            this.mActualSizeButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mActualSizeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.mActualSizeButton, "mActualSizeButton" );
            this.mActualSizeButton.Name = "mActualSizeButton";
            this.mActualSizeButton.Click += new System.EventHandler( this.HandleActualSizeButtonClick );
            // 
            // mZoomInButton
            // 
            this.mZoomInButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mZoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.mZoomInButton, "mZoomInButton" );
            this.mZoomInButton.Name = "mZoomInButton";
            this.mZoomInButton.Click += new System.EventHandler( this.HandleMainMapZoomIn );
            // 
            // mZoomOutButton
            // 
            this.mZoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.mZoomOutButton, "mZoomOutButton" );
            this.mZoomOutButton.Name = "mZoomOutButton";
            this.mZoomOutButton.Click += new System.EventHandler( this.HandleMainMapZoomOut );
            // 
            // mPageSetupButton
            // 
            this.mPageSetupButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.mPageSetupButton, "mPageSetupButton" );
            this.mPageSetupButton.Name = "mPageSetupButton";
            this.mPageSetupButton.Click += new System.EventHandler( this.HandlePageSetupButtonClick );
            // 
            // mPrinterSetupButton
            // 
            this.mPrinterSetupButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources( this.mPrinterSetupButton, "mPrinterSetupButton" );
            this.mPrinterSetupButton.Name = "mPrinterSetupButton";
            this.mPrinterSetupButton.Click += new System.EventHandler( this.HandlePrinterSetupButtonClick );
            // 
            // mCurrentPrinterName
            // 
            this.mCurrentPrinterName.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mCurrentPrinterName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.mCurrentPrinterName.Name = "mCurrentPrinterName";
            resources.ApplyResources( this.mCurrentPrinterName, "mCurrentPrinterName" );
            // 
            // mMapImagePanel
            // 
            this.mMapImagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mMapImagePanel.Controls.Add( this.mMinimapPanel );
            this.mMapImagePanel.Controls.Add( this.mFullImageMinimapPanel );
            this.mMapImagePanel.Controls.Add( this.mFullImageMinimap );
            this.mMapImagePanel.Controls.Add( this.mMapImage );
            resources.ApplyResources( this.mMapImagePanel, "mMapImagePanel" );
            this.mMapImagePanel.Name = "mMapImagePanel";
            this.mMapImagePanel.Layout += new System.Windows.Forms.LayoutEventHandler( this.HandleMapImagePanelLayoutChanged );
            // 
            // mMinimapPanel
            // 
            this.mMinimapPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mMinimapPanel.Controls.Add( this.mMinimapZoomInButton );
            this.mMinimapPanel.Controls.Add( this.mMinimapZoomOutButton );
            this.mMinimapPanel.Controls.Add( this.mMinimapPictureBox );
            resources.ApplyResources( this.mMinimapPanel, "mMinimapPanel" );
            this.mMinimapPanel.Name = "mMinimapPanel";
            // 
            // mMinimapZoomInButton
            // 
            resources.ApplyResources( this.mMinimapZoomInButton, "mMinimapZoomInButton" );
            this.mMinimapZoomInButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mMinimapZoomInButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.mMinimapZoomInButton.ImageList = this.mImageList;
            this.mMinimapZoomInButton.Name = "mMinimapZoomInButton";
            this.mMinimapZoomInButton.UseVisualStyleBackColor = false;
            this.mMinimapZoomInButton.Click += new System.EventHandler( this.HandleMinimapZoomIn );
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((ImageListStreamer)( resources.GetObject( "mImageList.ImageStream" ) ));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName( 0, "ActualSize" );
            this.mImageList.Images.SetKeyName( 1, "FitToScreen" );
            this.mImageList.Images.SetKeyName( 2, "Print" );
            this.mImageList.Images.SetKeyName( 3, "PrintSetup" );
            this.mImageList.Images.SetKeyName( 4, "ZoomIn" );
            this.mImageList.Images.SetKeyName( 5, "ZoomInSmall" );
            this.mImageList.Images.SetKeyName( 6, "ZoomOut" );
            this.mImageList.Images.SetKeyName( 7, "ZoomOutSmall" );
            // 
            // mMinimapZoomOutButton
            // 
            this.mMinimapZoomOutButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mMinimapZoomOutButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources( this.mMinimapZoomOutButton, "mMinimapZoomOutButton" );
            this.mMinimapZoomOutButton.ImageList = this.mImageList;
            this.mMinimapZoomOutButton.Name = "mMinimapZoomOutButton";
            this.mMinimapZoomOutButton.UseVisualStyleBackColor = false;
            this.mMinimapZoomOutButton.Click += new System.EventHandler( this.HandleMinimapZoomOut );
            // 
            // mMinimapPictureBox
            // 
            resources.ApplyResources( this.mMinimapPictureBox, "mMinimapPictureBox" );
            this.mMinimapPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mMinimapPictureBox.Name = "mMinimapPictureBox";
            this.mMinimapPictureBox.TabStop = false;
            this.mMinimapPictureBox.Paint += new System.Windows.Forms.PaintEventHandler( this.HandleMinimapPaint );
            // 
            // mFullImageMinimapPanel
            // 
            this.mFullImageMinimapPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources( this.mFullImageMinimapPanel, "mFullImageMinimapPanel" );
            this.mFullImageMinimapPanel.Name = "mFullImageMinimapPanel";
            // 
            // mFullImageMinimap
            // 
            resources.ApplyResources( this.mFullImageMinimap, "mFullImageMinimap" );
            this.mFullImageMinimap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mFullImageMinimap.Name = "mFullImageMinimap";
            this.mFullImageMinimap.TabStop = false;
            this.mFullImageMinimap.Paint += new System.Windows.Forms.PaintEventHandler( this.HandleFullImageMinimapPaint );
            // 
            // $this
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.mMapImagePanel );
            this.Controls.Add( this.mButtonsPanel );
            this.Controls.Add( this.mToolStrip );
            this.Name = "PrintSetupForm_t";
            this.mButtonsPanel.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.mMapImage)).EndInit();
            this.mToolStrip.ResumeLayout( false );
            this.mToolStrip.PerformLayout();
            this.mMapImagePanel.ResumeLayout( false );
            this.mMinimapPanel.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.mMinimapPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFullImageMinimap)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        /// <summary>
        /// The flag must change before PerformLayout, because the panel's Layout handler reads it
        /// to choose the layout to apply.
        /// </summary>
        void SetupMapAreaFullSize() {
            mIsFullSize = true;

            mMapImagePanel.PerformLayout();
        }

        void SetupMapAreaToFit() {
            mIsFullSize = false;

            mMapImagePanel.PerformLayout();
        }

        /// <summary>
        /// Each key passed here must match a key name given to mImageList in InitializeComponent;
        /// layout is suspended so the strip relayouts once at the end.
        /// </summary>
        void SetupToolstripButtons() {
            mToolStrip.SuspendLayout();
            mToolStrip.ImageList = mImageList;
            Module1.StyleImageButton( mFitToScreenButton, "FitToScreen" );
            Module1.StyleImageButton( mActualSizeButton, "ActualSize" );
            Module1.StyleImageButton( mZoomInButton, "ZoomIn" );
            Module1.StyleImageButton( mZoomOutButton, "ZoomOut" );
            Module1.StyleImageButton( mPageSetupButton, "PrintSetup" );
            Module1.StyleImageButton( mPrinterSetupButton, "Print" );
            mToolStrip.ResumeLayout( false );
            mToolStrip.PerformLayout();
        }

        /// <summary>
        /// In actual-size mode every delta, intermediate or final, scrolls the local view; in fit
        /// mode intermediate deltas are ignored and only the final one, with the current view size,
        /// goes to the controller.
        /// </summary>
        void HandlePanning( Size aDelta, bool aIsFinal ) {
            if ( mIsFullSize ) {
                ChangeFullImageOrigin( aDelta );
            } else {
                if ( aIsFinal ) {
                    Size size = mMapImage.ClientSize;
                    mController.PanMainMap( aDelta, size );
                }
            }
        }

        /// <summary>
        /// Subtracting the drag delta moves the view opposite to the drag and clamps only the lower
        /// bound; the upper bound is clamped at paint time by AdjustFullImageOrigin. Example:
        /// origin (30,10) and delta (50,5) give (-20,5), stored as (0,5).
        /// </summary>
        void ChangeFullImageOrigin( Size aDelta ) {
            Point origin = mFullImageOrigin - aDelta;
            mFullImageOrigin = origin;

            if ( mFullImageOrigin.X < 0 ) {
                mFullImageOrigin.X = 0;
            }

            if ( mFullImageOrigin.Y < 0 ) {
                mFullImageOrigin.Y = 0;
            }

            mMapImagePanel.Refresh();
        }

        /// <summary>
        /// Pulls the origin back so the view does not run past the image's right or bottom edge,
        /// then floors it at zero. Example: view 400 wide, image 1000, origin 700 gives 600; for an
        /// image 300 wide, newX is -100 and becomes 0.
        /// </summary>
        void AdjustFullImageOrigin( Size aSize, Size aMapSize ) {
            int newX = mFullImageOrigin.X;
            if ( mFullImageOrigin.X + aSize.Width > aMapSize.Width ) {
                newX = aMapSize.Width - aSize.Width;
            }
            int newY = mFullImageOrigin.Y;
            if ( mFullImageOrigin.Y + aSize.Height > aMapSize.Height ) {
                newY = aMapSize.Height - aSize.Height;
            }

            mFullImageOrigin.X = ( newX < 0 ) ? 0 : newX;
            mFullImageOrigin.Y = ( newY < 0 ) ? 0 : newY;
        }

        void ClearLayoutFullSize() {
            mFullImageMinimap.Visible = false;
            mFullImageMinimapPanel.Visible = false;
        }

        /// <summary>
        /// The thumbnail is sized by the controller for a 150 by 150 box and set 10 pixels in from
        /// the panel's bottom-right corner, with its frame panel 20 pixels larger so it leaves a
        /// 10-pixel margin. Example: panel 800x600 and scaled 150x100 put the thumbnail at
        /// (640,490) and the frame at (630,480), 170x120.
        /// </summary>
        void DoLayoutFullSize() {
            mMapImage.Dock = DockStyle.Fill;

            Size minimapSize = new Size( 150, 150 );
            Size clientSize;
            SizeF scaledSize = mController.CalculateScaledMapAreaSize( minimapSize );
            clientSize = mMapImagePanel.Size;

            mFullImageMinimap.SuspendLayout();
            mFullImageMinimap.Height = (int)scaledSize.Height;
            mFullImageMinimap.Width = (int)scaledSize.Width;
            mFullImageMinimap.Left = clientSize.Width - mFullImageMinimap.Width - 10;
            mFullImageMinimap.Top = clientSize.Height - mFullImageMinimap.Height - 10;
            mFullImageMinimap.Visible = true;
            mFullImageMinimap.ResumeLayout();

            mFullImageMinimapPanel.SuspendLayout();
            mFullImageMinimapPanel.Visible = true;
            mFullImageMinimapPanel.Height = mFullImageMinimap.Height + 20;
            mFullImageMinimapPanel.Width = mFullImageMinimap.Width + 20;
            mFullImageMinimapPanel.Left = mFullImageMinimap.Left - 10;
            mFullImageMinimapPanel.Top = mFullImageMinimap.Top - 10;
            mFullImageMinimapPanel.ResumeLayout();

            // The hand tool may still be null during the layout pass inside InitializeComponent;
            // intermediate points let drags scroll live in this mode.
            if ( mHandTool != null ) {
                mHandTool.SendIntermediatePoints = true;
            }
        }

        void ClearLayoutSizeToFit() {
            mMinimapPanel.Visible = false;
        }

        /// <summary>
        /// The map image is undocked, sized to the controller's scaled size for the client area,
        /// and centred. Example: client 800x600 and scaled 800x400 give top 100 and left 0. The
        /// minimap panel is then pinned to the bottom-right corner.
        /// </summary>
        void DoLayoutSizeToFit() {
            Rectangle bounds = mMapImagePanel.ClientRectangle;
            Size clientSize;
            SizeF scaledSize;
            clientSize = mMapImagePanel.ClientSize;
            scaledSize = mController.CalculateScaledMapAreaSize( clientSize );

            mMapImage.SuspendLayout();
            mMapImage.Dock = DockStyle.None;
            mMapImage.Height = (int)scaledSize.Height;
            mMapImage.Width = (int)scaledSize.Width;
            mMapImage.Top = ( clientSize.Height - mMapImage.Height ) / 2;
            mMapImage.Left = ( clientSize.Width - mMapImage.Width ) / 2;
            mMapImage.ResumeLayout();

            mMinimapPanel.SuspendLayout();
            mMinimapPanel.Visible = true;
            mMinimapPanel.Left = bounds.Right - mMinimapPanel.Width;
            mMinimapPanel.Top = bounds.Bottom - mMinimapPanel.Height;
            mMinimapPanel.ResumeLayout();

            if ( mHandTool != null ) {
                mHandTool.SendIntermediatePoints = false;
            }
        }

        void SetZoomButtons() {
            PrintMapController_t mapController = null;
            mapController = mController.MapController;
            mZoomInButton.Enabled = mapController.CanMapZoomIn;
            mZoomOutButton.Enabled = mapController.CanMapZoomOut;

            mMinimapZoomInButton.Enabled = mapController.CanMinimapZoomIn;
            mMinimapZoomOutButton.Enabled = mapController.CanMinimapZoomOut;
        }

        /// <summary>
        /// The layout runs before the refreshes so the repaint uses the new sizes.
        /// </summary>
        void HandlePageLayoutChanged() {
            mMapImagePanel.PerformLayout();
            mMapImagePanel.Refresh();
            mMinimapPanel.Refresh();
            mCurrentPrinterName.Text = mController.PrinterName;
            SetZoomButtons();
        }

        /// <summary>
        /// Actual-size mode disables zoom and actual size and enables fit, and fit mode does the
        /// reverse; the other mode's overlay is hidden before the current layout is applied, and
        /// Invalidate(true) repaints every child as well.
        /// </summary>
        void HandleMapImagePanelLayoutChanged( object sender, LayoutEventArgs e ) {
            mZoomInButton.Enabled = ( mIsFullSize ) ? false : true;
            mZoomOutButton.Enabled = ( mIsFullSize ) ? false : true;
            mFitToScreenButton.Enabled = mIsFullSize;
            mActualSizeButton.Enabled = ( mIsFullSize ) ? false : true;

            if ( mIsFullSize ) {
                ClearLayoutSizeToFit();
                DoLayoutFullSize();
            } else {
                ClearLayoutFullSize();
                DoLayoutSizeToFit();
            }
            mMapImagePanel.Invalidate( true );
        }

        unsafe void HandleMapPaint( object sender, PaintEventArgs e ) {
            Graphics graphics = null;
            Size imageSize;       // size of the image we're drawing
            Bitmap pageBorders;   // the page boundaries

            graphics = e.Graphics;
            Gdiplus.Bitmap* theMapImage = mController.MapController.GetMapImage();
            pageBorders = mController.MapLayout.PageBoundaryImage;
            // The origin is clamped against the current view and image size before drawing, and
            // the image and page borders are drawn at the negated origin, so the image point at
            // mFullImageOrigin lands at the control's top-left.
            if ( mIsFullSize ) {
                imageSize = Module1.GetImageDisplaySize( graphics, (Gdiplus.Image*)theMapImage );
                Size viewSize = mMapImage.ClientRectangle.Size;
                AdjustFullImageOrigin( viewSize, imageSize );
                Module1.DrawNativeImageUnscaled( graphics, (Gdiplus.Image*)theMapImage, -mFullImageOrigin.X, -mFullImageOrigin.Y );
                if ( pageBorders != null ) {
                    graphics.DrawImageUnscaled( pageBorders, -mFullImageOrigin.X, -mFullImageOrigin.Y );
                }
            } else {
                // In fit mode the map and the page border overlay are both stretched to the
                // picture box's client rectangle; a null border image is skipped.
                Rectangle imageFrame = mMapImage.ClientRectangle;
                Module1.DrawNativeImage( graphics, (Gdiplus.Image*)theMapImage, imageFrame );
                if ( pageBorders != null ) {
                    Rectangle drawFrame = mMapImage.ClientRectangle;
                    graphics.DrawImage( pageBorders, drawFrame );
                }
            }
        }

        /// <summary>
        /// Draws the whole map into the thumbnail, scales the visible view into thumbnail
        /// coordinates by the ratio of thumbnail size to image size, and greys everything outside
        /// it with a semi-transparent brush. Example: image 1000x800 and thumbnail 150x120 give
        /// scale 0.15, so origin (200,100) with a 400x300 view marks (30,15,60,45).
        /// </summary>
        unsafe void HandleFullImageMinimapPaint( object sender, PaintEventArgs e ) {
            Graphics graphics = null;
            Region theRegion = null;
            SolidBrush theBrush = null;

            graphics = e.Graphics;
            Rectangle imageFrame = mFullImageMinimap.ClientRectangle;
            Gdiplus.Bitmap* theMapImage = mController.MapController.GetMapImage();
            Module1.DrawNativeImage( graphics, (Gdiplus.Image*)theMapImage, imageFrame );
            Size imageSize = Module1.GetImageDisplaySize( graphics, (Gdiplus.Image*)theMapImage );
            float scaleHeight = (float)mFullImageMinimap.Height / (float)imageSize.Height;
            float scaleWidth = (float)mFullImageMinimap.Width / (float)imageSize.Width;
            Size mapSize = mMapImage.ClientSize;
            Size viewSize = mMapImage.ClientSize;
            RectangleF drawRect = new RectangleF( mFullImageOrigin.X * scaleWidth, mFullImageOrigin.Y * scaleHeight, viewSize.Width * scaleWidth, mapSize.Height * scaleHeight );
            Region outsideRect = new Region( mFullImageMinimap.ClientRectangle );
            using ( theRegion = outsideRect ) {
                theRegion.Exclude( drawRect );
                using ( theBrush = new SolidBrush( Color.FromArgb( 180, Color.Gray ) ) ) {
                    graphics.FillRegion( theBrush, theRegion );
                }
            }
        }

        void HandleFitToScreenButtonClick( object a, EventArgs b ) {
            SetupMapAreaToFit();
        }

        void HandleActualSizeButtonClick( object a, EventArgs b ) {
            SetupMapAreaFullSize();
        }

        unsafe void HandleMinimapPaint( object sender, PaintEventArgs e ) {
            Rectangle imageFrame = mMinimapPictureBox.ClientRectangle;
            Module1.DrawNativeImage( e.Graphics, (Gdiplus.Image*)mController.MapController.GetMinimapImage(), imageFrame );
        }

        void HandlePageSetupButtonClick( object sender, EventArgs e ) {
            mController.ChangePageSetup();
        }

        void HandlePrinterSetupButtonClick( object sender, EventArgs e ) {
            mController.ChangePrinterSettings();
        }

        /// <summary>
        /// Setting DialogResult closes a modal dialog, so the dialog closes after Print returns.
        /// </summary>
        void HandlePrintButtonClick( object sender, EventArgs e ) {
            mController.Print();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void HandlePrintPreviewButtonClick( object sender, EventArgs e ) {
            // The dialog closes only when PrintPreview returns true; otherwise it stays open.
            if ( mController.PrintPreview() ) {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// A map change can alter both views and what zoom steps are allowed, while a minimap
        /// change repaints only the minimap.
        /// </summary>
        void HandleMapChanged() {
            SetZoomButtons();
            mMapImage.Invalidate( true );
            mMinimapPictureBox.Invalidate( true );
        }

        void HandleMinimapChanged() {
            SetZoomButtons();
            mMinimapPictureBox.Invalidate( true );
        }

        /// <summary>
        /// No repaint happens here; the form repaints when the map controller raises MapChanged or
        /// MinimapChanged.
        /// </summary>
        void HandleMainMapZoomIn( object sender, EventArgs e ) {
            mController.MapController.ZoomMapIn();
        }

        void HandleMainMapZoomOut( object sender, EventArgs e ) {
            mController.MapController.ZoomMapOut();
        }

        void HandleMinimapZoomIn( object sender, EventArgs e ) {
            mController.MapController.ZoomMinimapIn();
        }

        void HandleMinimapZoomOut( object sender, EventArgs e ) {
            mController.MapController.ZoomMinimapOut();
        }

        IContainer components;
        ToolStrip mToolStrip;
        ToolStripButton mPageSetupButton;
        ToolStripButton mDetailsSetupButton;
        ToolStripButton mFitToScreenButton;
        ToolStripButton mActualSizeButton;
        ToolStripButton mZoomInButton;
        ToolStripButton mZoomOutButton;
        Panel mButtonsPanel;
        Button mPrintButton;
        Button mPrintPreviewButton;
        Button mCancelButton;
        Panel mMapImagePanel;
        PictureBox mMapImage;
        PictureBox mFullImageMinimap;
        Panel mFullImageMinimapPanel;
        Panel mMinimapPanel;
        Button mMinimapZoomOutButton;
        PictureBox mMinimapPictureBox;
        Button mMinimapZoomInButton;
        ToolStripButton mPageLayout;
        ToolStripLabel mCurrentPrinterName;
        ToolStripButton mPrinterSetupButton;
        private ToolStripSeparator theToolStripSeparator4;
        private ImageList mImageList;

        PrintSetupController_t mController;
        PrintHandTool_t mHandTool;
        /// <summary>
        /// True means the map is drawn unscaled and scrolled through mFullImageOrigin; false means
        /// it is scaled to fit.
        /// </summary>
        bool mIsFullSize;
        /// <summary>
        /// Top-left of the visible window in image pixels, used only in actual-size mode and kept
        /// at zero or above.
        /// </summary>
        Point mFullImageOrigin;
    }
}
