/*
 * A wizard page where the user names the imagery overlay, picks a detail level, switches map
 * tools, and sees the size estimate and any tile-count warning for the chosen area. The
 * constructor subscribes to the parent dialog's DownloadLimitsChanged and
 * EstimateOverlaySizeChanged events and to the tool belt's ToolChanged event, and Dispose removes
 * the same handlers. SetDefaultState runs when the page is shown: it picks the file-size or area
 * rows by subscription type and replays the current estimates. EnableNext gates the Next button on
 * group eligibility, an eOk tile status and a valid name, and Next asks the parent dialog to start
 * requesting tile metadata. Each name edit is passed to the parent dialog, and mAutoNameUpdate
 * separates edits made during control creation from the user's own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
#pragma warning disable 1591

namespace bc 
{
  internal partial class BirdsEyeImageryDownloadEditPage_t : WizardPage_t
  {
        /// <summary>
        /// Data source for the name binding. The Name property paired with a NameChanged event
        /// follows the WinForms PropertyNameChanged pattern, so the binding is told when the value
        /// changes.
        /// </summary>
        private class OverlayNameTag_t
        {
            /// <summary>
            /// Writing this field directly skips the trimming and the NameChanged event that the
            /// Name setter applies.
            /// </summary>
            public string mName;
            public event EventHandler NameChanged;

            public OverlayNameTag_t(string aName)
            {
                mName = aName;
            }

            public string Name
            {
                get
                {
                    return mName;
                }

                set
                {
                    // Both sides are compared after trimming, so setting " Area 1" while mName is
                    // "Area 1 " stores nothing and raises no event.
                    string aNewName = value.Trim();
                    if (mName.Trim() != aNewName)
                    {
                        mName = aNewName;
                        // The handler is copied to a local first, so an unsubscribe between the
                        // null check and the call cannot leave a null delegate.
                        EventHandler aHandler = NameChanged;
                        if (aHandler != null)
                        {
                            aHandler(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        private IContainer components = null;
        private Label mFileSizeHeaderLabel;
        private Label mFileSizeLabel;
        private Label mAreaSize;
        private Label mAreaSizeLabel;
        private ComboBox mDetailComboBox;
        private Label mDetailLevelHeader;
        private TextBox mImageryNameTextBox;
        private TableLayoutPanel mWarningLayout;
        private Native.ClickThroughToolStrip_t mToolStrip;
        private ToolStripButton mHandTool;
        private ToolStripButton mZoomTool;
        private ToolStripButton mCreateTool;
        private ToolStripButton mDrawTool;
        private ToolStripButton mShowOnMap;
        private Label mStatusLabel;
        private PictureBox mStatusImage;
        private ImageList mStatusImageList;
        private ToolTip mToolTip;
        private CheckBox mPreviewCheckBox;
        /// <summary>
        /// Binds the text box's Text to mNameTag.Name; it is created in InitDefaultName.
        /// </summary>
        private Binding mNameBinding;
        private OverlayNameTag_t mNameTag;
        private BirdsEyeImageryDownloadDialog_t mParentDialog;
        /// <summary>
        /// The last tile status shown. It starts as eNotCalculated, so the first reported status
        /// differs from it and always updates the warning panel.
        /// </summary>
        private gcs.TileCountStatus_t mPreviousTileCountStatus;
        /// <summary>
        /// Set only by name changes made outside OnCreateControl, and cleared again by
        /// InitDefaultName.
        /// </summary>
        private  bool mUserEditedName = false;
        /// <summary>
        /// True only while OnCreateControl runs, so HandleNameChanged can tell automatic text
        /// changes from the user's.
        /// </summary>
        private bool mAutoNameUpdate = false;

        public BirdsEyeImageryDownloadEditPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            mParentDialog = aParentDialog;
            mPreviousTileCountStatus = gcs.TileCountStatus_t.eNotCalculated;

            // If InitializeComponent or a subscription throws, completed stays false and
            // base.Dispose(true) releases the partly built control before the exception
            // propagates. Calling the base skips this class's Dispose override.
            bool completed = false;
            try
            {
                InitializeComponent();
                // Hidden until HandleDownloadLimitsChanged reports eOversize or eTooSmall.
                mWarningLayout.Visible = false;
                // With AutoSize off, these labels keep their layout size when their text changes.
                mFileSizeLabel.AutoSize = false;
                mAreaSize.AutoSize = false;
                // Must come after InitializeComponent, because it binds mImageryNameTextBox.
                this.InitDefaultName();
                mParentDialog.Events().DownloadLimitsChanged += new DownloadLimitsChanged_t(HandleDownloadLimitsChanged);
                mParentDialog.Events().EstimateOverlaySizeChanged += new EstimateOverlaySizeChanged_t(HandleEstimateOverlaySizeChanged);
                Module1.GetToolBelt().ToolChanged += new ToolBelt_t.ToolChangedHandler_t(ToolChanged);
                // Applies the tool that is already selected so the check marks are right at once,
                // rather than waiting for the next ToolChanged event.
                this.ToolChanged(Module1.GetToolBelt().SelectedType);
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Free subscriptions show the file-size row and deluxe subscriptions show the area row.
        /// Any other subscription type leaves both rows as they were.
        /// </summary>
        public override void SetDefaultState()
        {
            switch (mParentDialog.SubscriptionType())
            {
                case gcs.SubscriptionType_t.eFree:
                    mAreaSize.Visible = false;
                    mAreaSizeLabel.Visible = false;
                    mFileSizeHeaderLabel.Visible = true;
                    mFileSizeLabel.Visible = true;
                    break;

                case gcs.SubscriptionType_t.eDeluxe:
                    mAreaSize.Visible = true;
                    mAreaSizeLabel.Visible = true;
                    mFileSizeHeaderLabel.Visible = false;
                    mFileSizeLabel.Visible = false;
                    break;
            }

            AddDetailOptions();

            // Edit page appears and the control is displaying now; show the tile count and disk size estimations 
            // basing on the bounding box corners.
            HandleEstimateOverlaySizeChanged(mParentDialog.EstimateOverlayFileSize(), mParentDialog.EstimateOverlayAreaSize());
            // Because HandleDownloadLimitsChanged acts only on a changed status, revisiting the
            // page with the same status leaves the warning panel as it was.
            HandleDownloadLimitsChanged(mParentDialog.OverlayTileCountWithinLimits());

            mImageryNameTextBox.Focus();
        }

        public override bool EnableNext()
        {
            if (Module1.IsSelectedGroupEligible())
            {
                // Both known subscription types use the same test. Any other type leaves this
                // false, which disables Next.
                bool boundingIsValid = false;
                switch (mParentDialog.SubscriptionType())
                {
                    case gcs.SubscriptionType_t.eFree:
                        boundingIsValid = mParentDialog.OverlayTileCountWithinLimits() == gcs.TileCountStatus_t.eOk;
                        break;

                    case gcs.SubscriptionType_t.eDeluxe:
                        boundingIsValid = mParentDialog.OverlayTileCountWithinLimits() == gcs.TileCountStatus_t.eOk;
                        break;
                }

                return boundingIsValid && this.HasValidName();
            }
            else
            {
                return false;
            }
        }

        public override bool VisibleNext()
        {
            return true;
        }

        public override string NextText()
        {
            switch (mParentDialog.SubscriptionType())
            {
                case gcs.SubscriptionType_t.eFree:
                    return Module1.GetResManager2().GetString("Download");

                case gcs.SubscriptionType_t.eDeluxe:
                    return Module1.GetResManager2().GetString("WizardPageNextButton");
            }

            // Reached only for a subscription type that matches neither case.
            return string.Empty;
        }

        public override bool EnableBack()
        {
            return true;
        }

        public override bool EnableCancel()
        {
            return true;
        }
        
        public override void HandleBackClicked(object sender, EventArgs e)
        {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
        }

        /// <summary>
        /// Next does not switch pages here; it asks the parent dialog to start the tile metadata
        /// request.
        /// </summary>
        public override void HandleNextClicked(object sender, EventArgs e)
        {
            mParentDialog.StartRequestTileMetadata();
        }
 
        /// <summary>
        /// Returns the raw text box text, not the trimmed value held in mNameTag.
        /// </summary>
        public String OverlayName
        {
            get
            {
                return mImageryNameTextBox.Text;
            }
        }

        public String DetailLevelText
        {
            get
            {
                return mDetailComboBox.Text;
            }
        }

        /// <summary>
        /// The try/finally turns the flag back off even if base.OnCreateControl throws, so later
        /// typing still counts as a user edit.
        /// </summary>
        protected override void OnCreateControl()
        {
            try
            {
                mAutoNameUpdate = true;
                base.OnCreateControl();
            }
            finally
            {
                mAutoNameUpdate = false;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;
            TableLayoutPanel theMainLayout;
            GroupBox theImageryGroup;
            TableLayoutPanel theImageryLayout;
            TableLayoutPanel theHeaderLayout;
            ToolStripItem[] items;
            Label theIntroLabel;
            Label theSaveAsHeaderLabel;
            TableLayoutPanel theInfoLayout;
            theImageryGroup = null;
            theImageryLayout = null;
            theInfoLayout = null;
            theSaveAsHeaderLabel = null;
            theHeaderLayout = null;
            theIntroLabel = null;
            items = null;
            this.components = new System.ComponentModel.Container();
            resources = new ComponentResourceManager(typeof(BirdsEyeImageryDownloadEditPage_t));
            this.mToolStrip = new Native.ClickThroughToolStrip_t();
            this.mHandTool = new System.Windows.Forms.ToolStripButton();
            this.mZoomTool = new System.Windows.Forms.ToolStripButton();
            this.mCreateTool = new System.Windows.Forms.ToolStripButton();
            this.mDrawTool = new System.Windows.Forms.ToolStripButton();
            this.mShowOnMap = new System.Windows.Forms.ToolStripButton();
            this.mDetailLevelHeader = new System.Windows.Forms.Label();
            this.mDetailComboBox = new System.Windows.Forms.ComboBox();
            this.mImageryNameTextBox = new System.Windows.Forms.TextBox();
            this.mFileSizeLabel = new System.Windows.Forms.Label();
            this.mFileSizeHeaderLabel = new System.Windows.Forms.Label();
            this.mAreaSizeLabel = new System.Windows.Forms.Label();
            this.mAreaSize = new System.Windows.Forms.Label();
            this.mWarningLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mStatusLabel = new System.Windows.Forms.Label();
            this.mStatusImage = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mStatusImageList = new System.Windows.Forms.ImageList(this.components);
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
            theIntroLabel = new System.Windows.Forms.Label();
            theImageryGroup = new System.Windows.Forms.GroupBox();
            theImageryLayout = new System.Windows.Forms.TableLayoutPanel();
            theInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            theSaveAsHeaderLabel = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            theHeaderLayout.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            theImageryGroup.SuspendLayout();
            theImageryLayout.SuspendLayout();
            theInfoLayout.SuspendLayout();
            this.mWarningLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusImage)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.CausesValidation = false;
            theMainLayout.Controls.Add(theHeaderLayout, 0, 0);
            theMainLayout.Controls.Add(theImageryGroup, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // theHeaderLayout
            // 
            resources.ApplyResources(theHeaderLayout, "theHeaderLayout");
            theHeaderLayout.Controls.Add(this.mToolStrip, 0, 1);
            theHeaderLayout.Controls.Add(theIntroLabel, 0, 0);
            theHeaderLayout.Name = "theHeaderLayout";
            // 
            // mToolStrip
            // 
            this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mToolStrip.CanOverflow = false;
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            items = new ToolStripItem[5] {this.mHandTool, this.mZoomTool, this.mCreateTool, this.mDrawTool, this.mShowOnMap};
            this.mToolStrip.Items.AddRange(items);
            this.mToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mToolStrip.Name = "mToolStrip";
            // 
            // mHandTool
            // 
            this.mHandTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mHandTool, "mHandTool");
            this.mHandTool.Name = "mHandTool";
            this.mHandTool.Click += new System.EventHandler(this.HandleHandToolClick);
            // 
            // mZoomTool
            // 
            this.mZoomTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mZoomTool, "mZoomTool");
            this.mZoomTool.Name = "mZoomTool";
            this.mZoomTool.Click += new System.EventHandler(this.HandleZoomToolClick);
            // 
            // mCreateTool
            // 
            this.mCreateTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mCreateTool, "mCreateTool");
            this.mCreateTool.Name = "mCreateTool";
            this.mCreateTool.Click += new System.EventHandler(this.HandleCreateToolClick);
            // 
            // mDrawTool
            // 
            this.mDrawTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mDrawTool, "mDrawTool");
            this.mDrawTool.Name = "mDrawTool";
            this.mDrawTool.Click += new System.EventHandler(this.HandleDrawToolClick);
            // 
            // mShowOnMap
            // 
            resources.ApplyResources(this.mShowOnMap, "mShowOnMap");
            this.mShowOnMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mShowOnMap.Name = "mShowOnMap";
            this.mShowOnMap.Click += new System.EventHandler(this.HandleShowOnMapClicked);
            // 
            // theIntroLabel
            // 
            resources.ApplyResources(theIntroLabel, "theIntroLabel");
            theIntroLabel.MaximumSize = new System.Drawing.Size(344, 0);
            theIntroLabel.Name = "theIntroLabel";
            this.mToolTip.SetToolTip(theIntroLabel, resources.GetString("theIntroLabel.ToolTip"));
            // 
            // theImageryGroup
            // 
            resources.ApplyResources(theImageryGroup, "theImageryGroup");
            theImageryGroup.CausesValidation = false;
            theImageryGroup.Controls.Add(theImageryLayout);
            theImageryGroup.MinimumSize = new System.Drawing.Size(348, 147);
            theImageryGroup.Name = "theImageryGroup";
            theImageryGroup.TabStop = false;
            // 
            // theImageryLayout
            // 
            resources.ApplyResources(theImageryLayout, "theImageryLayout");
            theImageryLayout.CausesValidation = false;
            theImageryLayout.Controls.Add(theInfoLayout, 0, 0);
            theImageryLayout.Controls.Add(this.mWarningLayout, 0, 1);
            theImageryLayout.Name = "theImageryLayout";
            // 
            // theInfoLayout
            // 
            resources.ApplyResources(theInfoLayout, "theInfoLayout");
            theInfoLayout.CausesValidation = false;
            theInfoLayout.Controls.Add(this.mDetailLevelHeader, 0, 1);
            theInfoLayout.Controls.Add(this.mDetailComboBox, 1, 1);
            theInfoLayout.Controls.Add(theSaveAsHeaderLabel, 0, 0);
            theInfoLayout.Controls.Add(this.mImageryNameTextBox, 1, 0);
            theInfoLayout.Controls.Add(this.mFileSizeLabel, 1, 2);
            theInfoLayout.Controls.Add(this.mFileSizeHeaderLabel, 0, 2);
            theInfoLayout.Controls.Add(this.mAreaSizeLabel, 0, 3);
            theInfoLayout.Controls.Add(this.mAreaSize, 1, 3);
            theInfoLayout.MinimumSize = new System.Drawing.Size(300, 0);
            theInfoLayout.Name = "theInfoLayout";
            // 
            // mDetailLevelHeader
            // 
            resources.ApplyResources(this.mDetailLevelHeader, "mDetailLevelHeader");
            this.mDetailLevelHeader.Name = "mDetailLevelHeader";
            // 
            // mDetailComboBox
            // 
            resources.ApplyResources(this.mDetailComboBox, "mDetailComboBox");
            this.mDetailComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDetailComboBox.FormattingEnabled = true;
            this.mDetailComboBox.Name = "mDetailComboBox";
            this.mDetailComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleDetailLevelChanged);
            // 
            // theSaveAsHeaderLabel
            // 
            resources.ApplyResources(theSaveAsHeaderLabel, "theSaveAsHeaderLabel");
            theSaveAsHeaderLabel.Name = "theSaveAsHeaderLabel";
            // 
            // mImageryNameTextBox
            // 
            resources.ApplyResources(this.mImageryNameTextBox, "mImageryNameTextBox");
            this.mImageryNameTextBox.Name = "mImageryNameTextBox";
            this.mImageryNameTextBox.TextChanged += new System.EventHandler(this.HandleNameChanged);
            // 
            // mFileSizeLabel
            // 
            resources.ApplyResources(this.mFileSizeLabel, "mFileSizeLabel");
            this.mFileSizeLabel.Name = "mFileSizeLabel";
            // 
            // mFileSizeHeaderLabel
            // 
            resources.ApplyResources(this.mFileSizeHeaderLabel, "mFileSizeHeaderLabel");
            this.mFileSizeHeaderLabel.Name = "mFileSizeHeaderLabel";
            // 
            // mAreaSizeLabel
            // 
            resources.ApplyResources(this.mAreaSizeLabel, "mAreaSizeLabel");
            this.mAreaSizeLabel.Name = "mAreaSizeLabel";
            // 
            // mAreaSize
            // 
            resources.ApplyResources(this.mAreaSize, "mAreaSize");
            this.mAreaSize.Name = "mAreaSize";
            // 
            // mWarningLayout
            // 
            resources.ApplyResources(this.mWarningLayout, "mWarningLayout");
            this.mWarningLayout.Controls.Add(this.mStatusLabel, 1, 0);
            this.mWarningLayout.Controls.Add(this.mStatusImage, 0, 0);
            this.mWarningLayout.MaximumSize = new System.Drawing.Size(300, 0);
            this.mWarningLayout.Name = "mWarningLayout";
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.MaximumSize = new System.Drawing.Size(260, 0);
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // mStatusImage
            // 
            resources.ApplyResources(this.mStatusImage, "mStatusImage");
            this.mStatusImage.Name = "mStatusImage";
            this.mStatusImage.TabStop = false;
            // 
            // mStatusImageList
            // 
            this.mStatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mStatusImageList.ImageStream")));
            this.mStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mStatusImageList.Images.SetKeyName(0, "warning.png");
            this.mStatusImageList.Images.SetKeyName(1, "ok.png");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(theMainLayout);
            this.Name = "BirdsEyeImageryDownloadEditPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theHeaderLayout.ResumeLayout(false);
            theHeaderLayout.PerformLayout();
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            theImageryGroup.ResumeLayout(false);
            theImageryGroup.PerformLayout();
            theImageryLayout.ResumeLayout(false);
            theImageryLayout.PerformLayout();
            theInfoLayout.ResumeLayout(false);
            theInfoLayout.PerformLayout();
            this.mWarningLayout.ResumeLayout(false);
            this.mWarningLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Download Size check
        /// <summary>
        /// Updates the warning panel only when the status differs from the last one. For example,
        /// eOk then eOversize shows image 0 ("warning.png") with the size message, while a second
        /// eOversize does nothing. Any status other than eOversize or eTooSmall, eNotCalculated
        /// included, takes the last branch.
        /// </summary>
        private void HandleDownloadLimitsChanged(gcs.TileCountStatus_t aBoundingBoxStatus)
        {
            if (mPreviousTileCountStatus != aBoundingBoxStatus)
            {
                mPreviousTileCountStatus = aBoundingBoxStatus;
                if (aBoundingBoxStatus == gcs.TileCountStatus_t.eOversize)
                {
                    mWarningLayout.Visible = true;
                    // The English text is passed as the lookup key to the resource manager.
                    mStatusLabel.Text = Module1.GetResManager2().GetString("You have exceeded the download size limit of the imagery server.");
                    mStatusImage.Image = mStatusImageList.Images[0];
                }
                else if (aBoundingBoxStatus == gcs.TileCountStatus_t.eTooSmall)
                {
                    mWarningLayout.Visible = true;
                    mStatusLabel.Text = Module1.GetResManager2().GetString("Your area selection is too small. Please select a bigger area to download.");
                    mStatusImage.Image = mStatusImageList.Images[0];
                }
                else
                {
                    mWarningLayout.Visible = false;
                    mStatusLabel.Text = string.Empty;
                    // Image 1 is keyed "ok.png" in InitializeComponent. It is set here even though
                    // the panel is hidden.
                    mStatusImage.Image = mStatusImageList.Images[1];
                }
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Every text change, automatic or typed, is forwarded to the parent dialog. Only changes
        /// outside OnCreateControl mark the name as user-edited.
        /// </summary>
        private void HandleNameChanged(object sender, EventArgs e)
        {
            if (!mAutoNameUpdate)
            {
                mUserEditedName = true;
            }
            mParentDialog.UpdateName(mImageryNameTextBox.Text);
        }

        /// <summary>
        /// Only selects the tool; the check marks are updated in ToolChanged.
        /// </summary>
        private void HandleHandToolClick(object sender, EventArgs e)
        {
            Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eHand);
        }

        private void HandleZoomToolClick(object sender, EventArgs e)
        {
            Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eZoom);
        }

        private void HandleCreateToolClick(object sender, EventArgs e)
        {
            mParentDialog.SelectBirdsEyeImageryCreateTool();
        }

        private void HandleDrawToolClick(object sender, EventArgs e)
        {
            mParentDialog.SelectBirdsEyeImageryDrawTool();
        }

        private void HandlePreviewCheckChanged(object sender, EventArgs e)
        {
        }

        private void HandleShowOnMapClicked(object sender, EventArgs e)
        {
            mParentDialog.ShowDownloadAreaOnMap();
        }

        /// <summary>
        /// Clears all four tool checks and then checks only the button matching aTool. Track,
        /// route, waypoint and ruler tools, and any tool not listed, leave none checked. mShowOnMap
        /// is never checked here.
        /// </summary>
        private void ToolChanged(ToolBelt_t.ToolType_t aTool)
        {
            BirdsEyeImageryCreateTool_t aCreateTool = null;
            BirdsEyeImageryDrawTool_t aDrawTool = null;

            mHandTool.Checked = false;
            mZoomTool.Checked = false;
            mCreateTool.Checked = false;
            mDrawTool.Checked = false;

            switch (aTool)
            {
                //---------------------------------------------
                // Map Navigation
                //---------------------------------------------
                case ToolBelt_t.ToolType_t.eHand:
                    mHandTool.Checked = true;
                    break;

                case ToolBelt_t.ToolType_t.eZoom:
                    mZoomTool.Checked = true;
                    break;

                //---------------------------------------------
                // DYM and Measurement Tools
                //---------------------------------------------
                case ToolBelt_t.ToolType_t.eTrackCreate:
                case ToolBelt_t.ToolType_t.eTrackInsert:
                case ToolBelt_t.ToolType_t.eTrackDivide:
                case ToolBelt_t.ToolType_t.eTrackErase:
                case ToolBelt_t.ToolType_t.eTrackMovePoint:
                    break;

                case ToolBelt_t.ToolType_t.eAutoRouteCreate:
                case ToolBelt_t.ToolType_t.eAutoRouteInsert:
                case ToolBelt_t.ToolType_t.eAutoRouteDivide:
                case ToolBelt_t.ToolType_t.eAutoRouteErase:
                    break;

                case ToolBelt_t.ToolType_t.eMarineRouteCreate:
                case ToolBelt_t.ToolType_t.eMarineRouteInsert:
                case ToolBelt_t.ToolType_t.eMarineRouteDivide:
                case ToolBelt_t.ToolType_t.eMarineRouteErase:
                case ToolBelt_t.ToolType_t.eMarineRouteMovePoint:
                    break;

                case ToolBelt_t.ToolType_t.eWaypointCreate:
                case ToolBelt_t.ToolType_t.eWaypointMovePoint:
                    break;

                case ToolBelt_t.ToolType_t.eRuler:
                    break;

                case ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate:
                    mCreateTool.Checked = true;
                    break;

                case ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw:
                    // Switching to the draw tool removes the create tool's marquees and resets the
                    // draw tool's cursor. The as casts give null when a tool is missing or of
                    // another type, and that step is then skipped.
                    aCreateTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;
                    if (aCreateTool != null)
                    {
                        aCreateTool.DestroyMarquees();
                    }

                    aDrawTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;
                    if (aDrawTool != null)
                    {
                        aDrawTool.SetDefaultCursor();
                    }

                    mDrawTool.Checked = true;
                    break;
            }
        }
        #endregion

        #region Name management
        /// <summary>
        /// Starts from an empty name and clears the user-edit flag. With
        /// DataSourceUpdateMode.OnPropertyChanged, each text change is written through the Name
        /// setter, which trims it and may raise NameChanged. The Parse handler converts the text
        /// before it reaches the data source.
        /// </summary>
        private void InitDefaultName()
        {
            mNameTag = new OverlayNameTag_t(string.Empty);
            mUserEditedName = false;
            mNameBinding = new Binding("Text", mNameTag, "Name", true, DataSourceUpdateMode.OnPropertyChanged);
            mNameBinding.Parse += new ConvertEventHandler(Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse);
            mImageryNameTextBox.DataBindings.Add(mNameBinding);
        }

        /// <summary>
        /// Requires a non-empty name and a false result from IsValidFileNameCheck.
        /// </summary>
        private bool HasValidName()
        {
            return Module1.IsNonEmptyName(mImageryNameTextBox.Text) && !Module1.IsValidFileNameCheck(mImageryNameTextBox.Text);
        }
        #endregion

        #region Memory Management
        /// <summary>
        /// Handlers are removed using new delegate instances; removal still matches them because
        /// delegates compare equal by target and method. The finally ensures base.Dispose runs even
        /// if an unsubscription throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    mParentDialog.Events().DownloadLimitsChanged -= new DownloadLimitsChanged_t(HandleDownloadLimitsChanged);
                    mParentDialog.Events().EstimateOverlaySizeChanged -= new EstimateOverlaySizeChanged_t(HandleEstimateOverlaySizeChanged);
                    Module1.GetToolBelt().ToolChanged -= new ToolBelt_t.ToolChangedHandler_t(ToolChanged);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
  }
}
