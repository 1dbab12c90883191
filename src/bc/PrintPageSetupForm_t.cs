/*
 * A modal page-setup dialog for printing: it edits the paper, orientation, margins, overlap
 * margins, multi-page layout and which map, route, track or geocache details get printed. The
 * constructor builds the controls, derives the smallest margins from the printer's printable area,
 * fills the paper combos and then loads the current values through SetControlValues. Check-box and
 * radio-button events keep dependent controls consistent while the dialog is open. Pressing OK
 * runs CheckPageSizeLimits and, only if it passes, GetControlValues writes everything back into
 * the shared PrintProperties_t and PageSettings objects. Cancel writes nothing back.
 */
namespace bc {
    
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Native;
    
    
    internal class PrintPageSetupForm_t : BaseAppForm_t {
        
        private Container components;
        
        private global::System.Windows.Forms.Button mOkButton;
        
        private global::System.Windows.Forms.Button mCancelButton;
        
        private global::System.Windows.Forms.RadioButton mLandscape;
        
        private global::System.Windows.Forms.RadioButton mPortrait;
        
        private global::System.Windows.Forms.RadioButton mUnitsMillimeters;
        
        private global::System.Windows.Forms.RadioButton mUnitsInches;
        
        private global::System.Windows.Forms.ComboBox mPaperSizeCombo;
        
        private global::System.Windows.Forms.ComboBox mPaperSourceCombo;
        
        private NumericTextBox_t mMarginsLeft;
        
        private NumericTextBox_t mMarginsTop;
        
        private NumericTextBox_t mMarginsRight;
        
        private NumericTextBox_t mMarginsBottom;
        
        private NumericTextBox_t mPOMarginsLeft;
        
        private NumericTextBox_t mPOMarginsTop;
        
        private NumericTextBox_t mPOMarginsRight;
        
        private NumericTextBox_t mPOMarginsBottom;
        
        private global::System.Windows.Forms.GroupBox mPageLayoutGroupBox;
        
        private global::System.Windows.Forms.CheckBox mNotesCheckBox;
        
        private global::System.Windows.Forms.CheckBox mDirectionsCheckBox;
        
        private global::System.Windows.Forms.CheckBox mStatisticsCheckBox;
        
        private global::System.Windows.Forms.CheckBox mProfileCheckBox;
        
        private global::System.Windows.Forms.GroupBox mMapDetailsGroupBox;
        
        private global::System.Windows.Forms.CheckBox mGridCheckBox;
        
        private global::System.Windows.Forms.CheckBox mFindResultsCheckBox;
        
        private global::System.Windows.Forms.CheckBox mDeclinationCheckBox;
        
        private global::System.Windows.Forms.CheckBox mScaleCheckBox;
        
        private global::System.Windows.Forms.CheckBox mMiniMapCheckBox;
        
        private global::System.Windows.Forms.CheckBox mMapCheckBox;
        
        private global::System.Windows.Forms.GroupBox mMarginsGroupBox;
        
        private global::System.Windows.Forms.GroupBox mPageOverlapMarginsGroupBox;
        
        private global::System.Windows.Forms.GroupBox mRouteDetailsGroupBox;
        
        private global::System.Windows.Forms.GroupBox mGeoCacheDetailsGroupBox;
        
        private global::System.Windows.Forms.CheckBox mHintsCheckBox;
        
        private global::System.Windows.Forms.CheckBox mLogsCheckBox;
        
        private global::System.Windows.Forms.TableLayoutPanel mTopTableLayout;
        
        private PrintSetupController_t mController;
        
        private PrintMultiPageControl_t mMultiPageControl;
        
        private PrintProperties_t mProperties;
        
        private global::System.Drawing.Printing.PrinterSettings mPrinterSettings;
        
        /// <summary>
        /// The page settings the dialog edits in place. They are read from the controller's printer
        /// settings in the constructor, and GetControlValues writes the margins, orientation, paper
        /// size and paper source into them.
        /// </summary>
        private global::System.Drawing.Printing.PageSettings mPageSettings;
        
        /// <summary>
        /// A clone of the page defaults for the same printer. SetPaperSizeCombo and
        /// SetPaperSourceCombo fall back to it when the current paper size or source is not in the
        /// combo lists.
        /// </summary>
        private global::System.Drawing.Printing.PageSettings mDefaultPageSettings;
        
        /// <summary>
        /// Records which unit the eight margin boxes currently hold. RefreshMarginUnits compares it
        /// with the radio buttons so it converts only on a real change, and every margin read
        /// passes it to GetMarginInHundredths.
        /// </summary>
        private bool mMarginsInInches;
        
        /// <summary>
        /// The designer text of the two margin group boxes, saved before any unit suffix is added.
        /// SetMarginDescriptors formats from these so repeated unit changes do not pile up
        /// suffixes.
        /// </summary>
        private string mMarginsGroupBoxText;
        
        private string mPageOverlapMarginsGroupBoxText;
        
        public PrintPageSetupForm_t(PrintSetupController_t aController) {
            this.mController = aController;
            this.mProperties = aController.PrintProperties;
            this.mPrinterSettings = aController.PrintProperties.PrinterSettings;
            this.mPageSettings = aController.PrintProperties.PrinterSettings.DefaultPageSettings;
            // GetDefaultPageSettings reads mPrinterSettings.PrinterName, so this call must come
            // after mPrinterSettings is assigned.
            this.mDefaultPageSettings = this.GetDefaultPageSettings();
            // The margin boxes start in inches. This has to be set before SetControlValues checks
            // mUnitsInches, so the resulting HandleUnitsChanged call finds nothing to convert.
            this.mMarginsInInches = true;
            System.Collections.IEnumerator enumerator;
            string mapText = null;
            enumerator = null;
            System.IDisposable disposable;
            float bottomMargin;
            float topMargin;
            float rightMargin;
            float leftMargin;
            global::System.Drawing.Printing.PaperSource paperSource;
            PaperSize paperSize = null;
            disposable = null;
            paperSource = null;
            // Stays false unless every step below finishes. If anything throws, the finally block
            // disposes the half-built form and the exception still reaches the caller.
            bool initialized = false;
            try {
                this.InitializeComponent();
                mapText = Module1.GetResManager().GetString("Map");
                // The designer text is used as a format string, with the localized "Map" string as
                // its argument.
                this.mMapDetailsGroupBox.Text = string.Format(this.mMapDetailsGroupBox.Text, mapText);
                this.mMapCheckBox.Text = mapText;
                this.mMiniMapCheckBox.Text = string.Format(this.mMiniMapCheckBox.Text, mapText);
                this.mMultiPageControl = new PrintMultiPageControl_t();
                float width;
                global::System.Drawing.Rectangle displayRectangle = this.mPageLayoutGroupBox.DisplayRectangle;
                // The multi-page control fills the client area of the layout group box. Its layout
                // events keep the overlap-margin boxes enabled only when more than one page is
                // chosen.
                this.mMultiPageControl.Bounds = displayRectangle;
                this.mPageLayoutGroupBox.Controls.Add(this.mMultiPageControl);
                this.mMultiPageControl.PageLayoutChanged += new PrintMultiPageControl_t.EventHandler_t(this.HandlePageLayoutChanged);
                global::System.Drawing.Rectangle bounds;
                global::System.Drawing.Rectangle rectangle;
                global::System.Drawing.RectangleF printableArea = Module1.PrintableAreaOf(this.mPageSettings);
                // In landscape, the printable area's width and height are swapped to match the
                // page as it is shown. X and Y are left as they are.
                if (this.mPageSettings.Landscape) {
                    width = printableArea.Width;
                    printableArea.Width = printableArea.Height;
                    printableArea.Height = width;
                }
                // Each minimum margin is the gap between the paper edge and the printable area,
                // scaled by 0.01. Left and top round the printable edge up, and right and bottom
                // round it down, so the rounded margin is never smaller than the real one. For
                // example, X = 24.6 gives Ceiling 25 and a margin of 0.25. A paper Right of 850
                // with a printable Right of 825.4 gives 850 − 825 = 25, also 0.25.
                leftMargin = (float)((float)Math.Ceiling((double)printableArea.X) * 0.009999999776482582);
                bounds = Module1.PaperBounds(this.mPageSettings);
                rightMargin = (float)((float)(bounds.Right - Math.Floor((double)printableArea.Right)) * 0.009999999776482582);
                topMargin = (float)((float)Math.Ceiling((double)printableArea.Y) * 0.009999999776482582);
                rectangle = Module1.PaperBounds(this.mPageSettings);
                bottomMargin = (float)((float)(rectangle.Bottom - Math.Floor((double)printableArea.Bottom)) * 0.009999999776482582);
                // The regular margins and the overlap margins both get the same hardware-derived
                // bounds, one per side.
                Module1.ConfigureMarginBounds(this.mMarginsLeft, leftMargin);
                Module1.ConfigureMarginBounds(this.mMarginsRight, rightMargin);
                Module1.ConfigureMarginBounds(this.mMarginsTop, topMargin);
                Module1.ConfigureMarginBounds(this.mMarginsBottom, bottomMargin);
                Module1.ConfigureMarginBounds(this.mPOMarginsLeft, leftMargin);
                Module1.ConfigureMarginBounds(this.mPOMarginsRight, rightMargin);
                Module1.ConfigureMarginBounds(this.mPOMarginsTop, topMargin);
                Module1.ConfigureMarginBounds(this.mPOMarginsBottom, bottomMargin);
                // Setting DisplayMember makes each item show its PaperName. SetPaperSizeCombo
                // depends on this, because FindStringExact matches against that display text.
                this.mPaperSizeCombo.DisplayMember = "PaperName";
                // The enumerator is disposed by hand in the finally block, the same way a foreach
                // loop would dispose it.
                enumerator = this.mPrinterSettings.PaperSizes.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        paperSize = (PaperSize)enumerator.Current;
                        this.mPaperSizeCombo.Items.Add(paperSize);
                    }
                }
                finally {
                    disposable = enumerator as System.IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                }
                this.mPaperSourceCombo.DisplayMember = "SourceName";
                enumerator = this.mPrinterSettings.PaperSources.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        paperSource = (global::System.Drawing.Printing.PaperSource)enumerator.Current;
                        this.mPaperSourceCombo.Items.Add(paperSource);
                    }
                }
                finally {
                    disposable = enumerator as System.IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                }
                // The plain titles must be captured before SetMarginDescriptors appends the unit
                // name to them.
                this.mMarginsGroupBoxText = this.mMarginsGroupBox.Text;
                this.mPageOverlapMarginsGroupBoxText = this.mPageOverlapMarginsGroupBox.Text;
                this.SetMarginDescriptors();
                this.SetControlValues();
                initialized = true;
            }
            finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Disposes the designer component container if one has been set. Dispose calls it when
        /// disposing is true.
        /// </summary>
        private void DisposeComponents() {
            if (this.components != null) {
                System.IDisposable iDisposable = this.components as System.IDisposable;
                if (iDisposable != null) {
                    iDisposable.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Creates the dialog's controls, sets them up from the form's resources and wires the
        /// event handlers. The geocache details box is created hidden and is not added to
        /// mTopTableLayout here. SetMapOptionValues adds it only when geocaches are present without
        /// a route or track. Layout is suspended on every container while they are filled and
        /// resumed at the end, so the layout runs only once.
        /// </summary>
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = null;
            GroupBox thePaperGroupBox = null;
            TableLayoutPanel thePaperPanel = null;
            Label theSizeLabel = null;
            Label theSourceLabel = null;
            TableLayoutPanel thePageOverlapMarginsPanel = null;
            Label thePOMarginsLeftLabel = null;
            Label thePOMarginsTopLabel = null;
            Label thePOMarginsRightLabel = null;
            Label thePOMarginsBottomLabel = null;
            GroupBox theOrientationGroupBox = null;
            TableLayoutPanel theMarginsPanel = null;
            Label theLeftMarginsLabel = null;
            Label theTopMarginsLabel = null;
            Label theRightMarginsLabel = null;
            Label theBottomMarginsLabel = null;
            GroupBox theUnitsGroupBox = null;
            FlowLayoutPanel theButtonLayout = null;
            componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(PrintPageSetupForm_t));
            this.mPaperSizeCombo = new global::System.Windows.Forms.ComboBox();
            this.mPaperSourceCombo = new global::System.Windows.Forms.ComboBox();
            this.mPOMarginsLeft = new global::Native.NumericTextBox_t();
            this.mPOMarginsTop = new global::Native.NumericTextBox_t();
            this.mPOMarginsRight = new global::Native.NumericTextBox_t();
            this.mPOMarginsBottom = new global::Native.NumericTextBox_t();
            this.mLandscape = new global::System.Windows.Forms.RadioButton();
            this.mPortrait = new global::System.Windows.Forms.RadioButton();
            this.mMarginsLeft = new global::Native.NumericTextBox_t();
            this.mMarginsTop = new global::Native.NumericTextBox_t();
            this.mMarginsRight = new global::Native.NumericTextBox_t();
            this.mMarginsBottom = new global::Native.NumericTextBox_t();
            this.mUnitsMillimeters = new global::System.Windows.Forms.RadioButton();
            this.mUnitsInches = new global::System.Windows.Forms.RadioButton();
            this.mOkButton = new global::System.Windows.Forms.Button();
            this.mCancelButton = new global::System.Windows.Forms.Button();
            this.mRouteDetailsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.mNotesCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mDirectionsCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mStatisticsCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mProfileCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mGeoCacheDetailsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.mHintsCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mLogsCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mTopTableLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.mPageLayoutGroupBox = new global::System.Windows.Forms.GroupBox();
            this.mPageOverlapMarginsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.mMarginsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.mMapDetailsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.mFindResultsCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mGridCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mDeclinationCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mScaleCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mMiniMapCheckBox = new global::System.Windows.Forms.CheckBox();
            this.mMapCheckBox = new global::System.Windows.Forms.CheckBox();
            thePaperGroupBox = new global::System.Windows.Forms.GroupBox();
            thePaperPanel = new global::System.Windows.Forms.TableLayoutPanel();
            theSizeLabel = new global::System.Windows.Forms.Label();
            theSourceLabel = new global::System.Windows.Forms.Label();
            thePageOverlapMarginsPanel = new global::System.Windows.Forms.TableLayoutPanel();
            thePOMarginsLeftLabel = new global::System.Windows.Forms.Label();
            thePOMarginsTopLabel = new global::System.Windows.Forms.Label();
            thePOMarginsRightLabel = new global::System.Windows.Forms.Label();
            thePOMarginsBottomLabel = new global::System.Windows.Forms.Label();
            theOrientationGroupBox = new global::System.Windows.Forms.GroupBox();
            theMarginsPanel = new global::System.Windows.Forms.TableLayoutPanel();
            theLeftMarginsLabel = new global::System.Windows.Forms.Label();
            theTopMarginsLabel = new global::System.Windows.Forms.Label();
            theRightMarginsLabel = new global::System.Windows.Forms.Label();
            theBottomMarginsLabel = new global::System.Windows.Forms.Label();
            theUnitsGroupBox = new global::System.Windows.Forms.GroupBox();
            theButtonLayout = new global::System.Windows.Forms.FlowLayoutPanel();
            thePaperGroupBox.SuspendLayout();
            thePaperPanel.SuspendLayout();
            thePageOverlapMarginsPanel.SuspendLayout();
            theOrientationGroupBox.SuspendLayout();
            theMarginsPanel.SuspendLayout();
            theUnitsGroupBox.SuspendLayout();
            theButtonLayout.SuspendLayout();
            this.mRouteDetailsGroupBox.SuspendLayout();
            this.mGeoCacheDetailsGroupBox.SuspendLayout();
            this.mTopTableLayout.SuspendLayout();
            this.mPageOverlapMarginsGroupBox.SuspendLayout();
            this.mMarginsGroupBox.SuspendLayout();
            this.mMapDetailsGroupBox.SuspendLayout();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(thePaperGroupBox, "thePaperGroupBox");
            this.mTopTableLayout.SetColumnSpan(thePaperGroupBox, 2);
            thePaperGroupBox.Controls.Add(thePaperPanel);
            thePaperGroupBox.MinimumSize = new global::System.Drawing.Size(0x169, 0);
            thePaperGroupBox.Name = "thePaperGroupBox";
            thePaperGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(thePaperPanel, "thePaperPanel");
            thePaperPanel.Controls.Add(theSizeLabel, 0, 0);
            thePaperPanel.Controls.Add(theSourceLabel, 0, 1);
            thePaperPanel.Controls.Add(this.mPaperSizeCombo, 1, 0);
            thePaperPanel.Controls.Add(this.mPaperSourceCombo, 1, 1);
            thePaperPanel.Name = "thePaperPanel";
            componentResourceManager.ApplyResources(theSizeLabel, "theSizeLabel");
            theSizeLabel.Name = "theSizeLabel";
            componentResourceManager.ApplyResources(theSourceLabel, "theSourceLabel");
            theSourceLabel.Name = "theSourceLabel";
            componentResourceManager.ApplyResources(this.mPaperSizeCombo, "mPaperSizeCombo");
            this.mPaperSizeCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mPaperSizeCombo.FormattingEnabled = true;
            this.mPaperSizeCombo.Name = "mPaperSizeCombo";
            componentResourceManager.ApplyResources(this.mPaperSourceCombo, "mPaperSourceCombo");
            this.mPaperSourceCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mPaperSourceCombo.FormattingEnabled = true;
            this.mPaperSourceCombo.Name = "mPaperSourceCombo";
            componentResourceManager.ApplyResources(thePageOverlapMarginsPanel, "thePageOverlapMarginsPanel");
            thePageOverlapMarginsPanel.Controls.Add(thePOMarginsLeftLabel, 0, 0);
            thePageOverlapMarginsPanel.Controls.Add(thePOMarginsTopLabel, 0, 1);
            thePageOverlapMarginsPanel.Controls.Add(thePOMarginsRightLabel, 2, 0);
            thePageOverlapMarginsPanel.Controls.Add(thePOMarginsBottomLabel, 2, 1);
            thePageOverlapMarginsPanel.Controls.Add(this.mPOMarginsLeft, 1, 0);
            thePageOverlapMarginsPanel.Controls.Add(this.mPOMarginsTop, 1, 1);
            thePageOverlapMarginsPanel.Controls.Add(this.mPOMarginsRight, 3, 0);
            thePageOverlapMarginsPanel.Controls.Add(this.mPOMarginsBottom, 3, 1);
            thePageOverlapMarginsPanel.Name = "thePageOverlapMarginsPanel";
            componentResourceManager.ApplyResources(thePOMarginsLeftLabel, "thePOMarginsLeftLabel");
            thePOMarginsLeftLabel.Name = "thePOMarginsLeftLabel";
            componentResourceManager.ApplyResources(thePOMarginsTopLabel, "thePOMarginsTopLabel");
            thePOMarginsTopLabel.Name = "thePOMarginsTopLabel";
            componentResourceManager.ApplyResources(thePOMarginsRightLabel, "thePOMarginsRightLabel");
            thePOMarginsRightLabel.Name = "thePOMarginsRightLabel";
            componentResourceManager.ApplyResources(thePOMarginsBottomLabel, "thePOMarginsBottomLabel");
            thePOMarginsBottomLabel.Name = "thePOMarginsBottomLabel";
            componentResourceManager.ApplyResources(this.mPOMarginsLeft, "mPOMarginsLeft");
            this.mPOMarginsLeft.Name = "mPOMarginsLeft";
            componentResourceManager.ApplyResources(this.mPOMarginsTop, "mPOMarginsTop");
            this.mPOMarginsTop.Name = "mPOMarginsTop";
            componentResourceManager.ApplyResources(this.mPOMarginsRight, "mPOMarginsRight");
            this.mPOMarginsRight.Name = "mPOMarginsRight";
            componentResourceManager.ApplyResources(this.mPOMarginsBottom, "mPOMarginsBottom");
            this.mPOMarginsBottom.Name = "mPOMarginsBottom";
            componentResourceManager.ApplyResources(theOrientationGroupBox, "theOrientationGroupBox");
            theOrientationGroupBox.Controls.Add(this.mLandscape);
            theOrientationGroupBox.Controls.Add(this.mPortrait);
            theOrientationGroupBox.MinimumSize = new global::System.Drawing.Size(150, 0);
            theOrientationGroupBox.Name = "theOrientationGroupBox";
            theOrientationGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mLandscape, "mLandscape");
            this.mLandscape.Name = "mLandscape";
            this.mLandscape.TabStop = true;
            this.mLandscape.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mPortrait, "mPortrait");
            this.mPortrait.Name = "mPortrait";
            this.mPortrait.TabStop = true;
            this.mPortrait.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(theMarginsPanel, "theMarginsPanel1");
            theMarginsPanel.Controls.Add(this.mMarginsLeft, 1, 0);
            theMarginsPanel.Controls.Add(this.mMarginsTop, 1, 1);
            theMarginsPanel.Controls.Add(this.mMarginsRight, 3, 0);
            theMarginsPanel.Controls.Add(this.mMarginsBottom, 3, 1);
            theMarginsPanel.Controls.Add(theLeftMarginsLabel, 0, 0);
            theMarginsPanel.Controls.Add(theTopMarginsLabel, 0, 1);
            theMarginsPanel.Controls.Add(theRightMarginsLabel, 2, 0);
            theMarginsPanel.Controls.Add(theBottomMarginsLabel, 2, 1);
            theMarginsPanel.Name = "theMarginsPanel1";
            componentResourceManager.ApplyResources(this.mMarginsLeft, "mMarginsLeft");
            this.mMarginsLeft.Name = "mMarginsLeft";
            componentResourceManager.ApplyResources(this.mMarginsTop, "mMarginsTop");
            this.mMarginsTop.Name = "mMarginsTop";
            componentResourceManager.ApplyResources(this.mMarginsRight, "mMarginsRight");
            this.mMarginsRight.Name = "mMarginsRight";
            componentResourceManager.ApplyResources(this.mMarginsBottom, "mMarginsBottom");
            this.mMarginsBottom.Name = "mMarginsBottom";
            componentResourceManager.ApplyResources(theLeftMarginsLabel, "theLeftMarginsLabel");
            theLeftMarginsLabel.Name = "theLeftMarginsLabel";
            componentResourceManager.ApplyResources(theTopMarginsLabel, "theTopMarginsLabel");
            theTopMarginsLabel.Name = "theTopMarginsLabel";
            componentResourceManager.ApplyResources(theRightMarginsLabel, "theRightMarginsLabel");
            theRightMarginsLabel.Name = "theRightMarginsLabel";
            componentResourceManager.ApplyResources(theBottomMarginsLabel, "theBottomMarginsLabel");
            theBottomMarginsLabel.Name = "theBottomMarginsLabel";
            componentResourceManager.ApplyResources(theUnitsGroupBox, "theUnitsGroupBox");
            theUnitsGroupBox.Controls.Add(this.mUnitsMillimeters);
            theUnitsGroupBox.Controls.Add(this.mUnitsInches);
            theUnitsGroupBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            theUnitsGroupBox.Name = "theUnitsGroupBox";
            theUnitsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mUnitsMillimeters, "mUnitsMillimeters");
            this.mUnitsMillimeters.Name = "mUnitsMillimeters";
            this.mUnitsMillimeters.TabStop = true;
            this.mUnitsMillimeters.UseVisualStyleBackColor = true;
            this.mUnitsMillimeters.CheckedChanged += new global::System.EventHandler(this.HandleUnitsChanged);
            componentResourceManager.ApplyResources(this.mUnitsInches, "mUnitsInches");
            this.mUnitsInches.Name = "mUnitsInches";
            this.mUnitsInches.TabStop = true;
            this.mUnitsInches.UseVisualStyleBackColor = true;
            this.mUnitsInches.CheckedChanged += new global::System.EventHandler(this.HandleUnitsChanged);
            componentResourceManager.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mOkButton);
            theButtonLayout.Controls.Add(this.mCancelButton);
            theButtonLayout.Name = "theButtonLayout";
            componentResourceManager.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new global::System.EventHandler(this.HandleOkButtonClick);
            componentResourceManager.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mRouteDetailsGroupBox, "mRouteDetailsGroupBox");
            this.mRouteDetailsGroupBox.BackColor = global::System.Drawing.SystemColors.Control;
            this.mRouteDetailsGroupBox.Controls.Add(this.mNotesCheckBox);
            this.mRouteDetailsGroupBox.Controls.Add(this.mDirectionsCheckBox);
            this.mRouteDetailsGroupBox.Controls.Add(this.mStatisticsCheckBox);
            this.mRouteDetailsGroupBox.Controls.Add(this.mProfileCheckBox);
            this.mRouteDetailsGroupBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            this.mRouteDetailsGroupBox.Name = "mRouteDetailsGroupBox";
            this.mRouteDetailsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mNotesCheckBox, "mNotesCheckBox");
            this.mNotesCheckBox.Name = "mNotesCheckBox";
            this.mNotesCheckBox.UseVisualStyleBackColor = true;
            this.mNotesCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
            componentResourceManager.ApplyResources(this.mDirectionsCheckBox, "mDirectionsCheckBox");
            this.mDirectionsCheckBox.Name = "mDirectionsCheckBox";
            this.mDirectionsCheckBox.UseVisualStyleBackColor = true;
            this.mDirectionsCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
            componentResourceManager.ApplyResources(this.mStatisticsCheckBox, "mStatisticsCheckBox");
            this.mStatisticsCheckBox.Name = "mStatisticsCheckBox";
            this.mStatisticsCheckBox.UseVisualStyleBackColor = true;
            this.mStatisticsCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
            componentResourceManager.ApplyResources(this.mProfileCheckBox, "mProfileCheckBox");
            this.mProfileCheckBox.Name = "mProfileCheckBox";
            this.mProfileCheckBox.UseVisualStyleBackColor = true;
            this.mProfileCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
            this.mGeoCacheDetailsGroupBox.BackColor = global::System.Drawing.SystemColors.Control;
            this.mGeoCacheDetailsGroupBox.Controls.Add(this.mHintsCheckBox);
            this.mGeoCacheDetailsGroupBox.Controls.Add(this.mLogsCheckBox);
            componentResourceManager.ApplyResources(this.mGeoCacheDetailsGroupBox, "mGeoCacheDetailsGroupBox");
            this.mGeoCacheDetailsGroupBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            this.mGeoCacheDetailsGroupBox.Name = "mGeoCacheDetailsGroupBox";
            this.mGeoCacheDetailsGroupBox.Visible = false;
            this.mGeoCacheDetailsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mHintsCheckBox, "mHintsCheckBox");
            this.mHintsCheckBox.Name = "mHintsCheckBox";
            this.mHintsCheckBox.UseVisualStyleBackColor = true;
            this.mHintsCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
            componentResourceManager.ApplyResources(this.mLogsCheckBox, "mLogsCheckBox");
            this.mLogsCheckBox.Name = "mLogsCheckBox";
            this.mLogsCheckBox.UseVisualStyleBackColor = true;
            this.mLogsCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
            componentResourceManager.ApplyResources(this.mTopTableLayout, "mTopTableLayout");
            this.mTopTableLayout.Controls.Add(theButtonLayout, 2, 3);
            this.mTopTableLayout.Controls.Add(thePaperGroupBox, 0, 3);
            this.mTopTableLayout.Controls.Add(this.mPageLayoutGroupBox, 0, 0);
            this.mTopTableLayout.Controls.Add(this.mPageOverlapMarginsGroupBox, 1, 1);
            this.mTopTableLayout.Controls.Add(theOrientationGroupBox, 0, 2);
            this.mTopTableLayout.Controls.Add(this.mMarginsGroupBox, 1, 2);
            this.mTopTableLayout.Controls.Add(this.mRouteDetailsGroupBox, 2, 2);
            this.mTopTableLayout.Controls.Add(theUnitsGroupBox, 1, 0);
            this.mTopTableLayout.Controls.Add(this.mMapDetailsGroupBox, 2, 0);
            this.mTopTableLayout.Name = "mTopTableLayout";
            componentResourceManager.ApplyResources(this.mPageLayoutGroupBox, "mPageLayoutGroupBox");
            this.mPageLayoutGroupBox.MinimumSize = new global::System.Drawing.Size(150, 100);
            this.mPageLayoutGroupBox.Name = "mPageLayoutGroupBox";
            this.mTopTableLayout.SetRowSpan(this.mPageLayoutGroupBox, 2);
            this.mPageLayoutGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mPageOverlapMarginsGroupBox, "mPageOverlapMarginsGroupBox");
            this.mPageOverlapMarginsGroupBox.Controls.Add(thePageOverlapMarginsPanel);
            this.mPageOverlapMarginsGroupBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            this.mPageOverlapMarginsGroupBox.Name = "mPageOverlapMarginsGroupBox";
            this.mPageOverlapMarginsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mMarginsGroupBox, "mMarginsGroupBox");
            this.mMarginsGroupBox.Controls.Add(theMarginsPanel);
            this.mMarginsGroupBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            this.mMarginsGroupBox.Name = "mMarginsGroupBox";
            this.mMarginsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mMapDetailsGroupBox, "mMapDetailsGroupBox");
            this.mMapDetailsGroupBox.Controls.Add(this.mFindResultsCheckBox);
            this.mMapDetailsGroupBox.Controls.Add(this.mGridCheckBox);
            this.mMapDetailsGroupBox.Controls.Add(this.mDeclinationCheckBox);
            this.mMapDetailsGroupBox.Controls.Add(this.mScaleCheckBox);
            this.mMapDetailsGroupBox.Controls.Add(this.mMiniMapCheckBox);
            this.mMapDetailsGroupBox.Controls.Add(this.mMapCheckBox);
            this.mMapDetailsGroupBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            this.mMapDetailsGroupBox.Name = "mMapDetailsGroupBox";
            this.mTopTableLayout.SetRowSpan(this.mMapDetailsGroupBox, 2);
            this.mMapDetailsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mFindResultsCheckBox, "mFindResultsCheckBox");
            this.mFindResultsCheckBox.Name = "mFindResultsCheckBox";
            this.mFindResultsCheckBox.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mGridCheckBox, "mGridCheckBox");
            this.mGridCheckBox.Name = "mGridCheckBox";
            this.mGridCheckBox.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mDeclinationCheckBox, "mDeclinationCheckBox");
            this.mDeclinationCheckBox.Name = "mDeclinationCheckBox";
            this.mDeclinationCheckBox.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mScaleCheckBox, "mScaleCheckBox");
            this.mScaleCheckBox.Name = "mScaleCheckBox";
            this.mScaleCheckBox.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mMiniMapCheckBox, "mMiniMapCheckBox");
            this.mMiniMapCheckBox.Name = "mMiniMapCheckBox";
            this.mMiniMapCheckBox.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.mMapCheckBox, "mMapCheckBox");
            this.mMapCheckBox.Name = "mMapCheckBox";
            this.mMapCheckBox.UseVisualStyleBackColor = true;
            this.mMapCheckBox.CheckedChanged += new global::System.EventHandler(this.HandleMapCheckBoxCheckedChanged);
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTopTableLayout);
            this.Name = "PrintPageSetupForm_t";
            thePaperGroupBox.ResumeLayout(false);
            thePaperPanel.ResumeLayout(false);
            thePaperPanel.PerformLayout();
            thePageOverlapMarginsPanel.ResumeLayout(false);
            thePageOverlapMarginsPanel.PerformLayout();
            theOrientationGroupBox.ResumeLayout(false);
            theOrientationGroupBox.PerformLayout();
            theMarginsPanel.ResumeLayout(false);
            theMarginsPanel.PerformLayout();
            theUnitsGroupBox.ResumeLayout(false);
            theUnitsGroupBox.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            this.mRouteDetailsGroupBox.ResumeLayout(false);
            this.mRouteDetailsGroupBox.PerformLayout();
            this.mGeoCacheDetailsGroupBox.ResumeLayout(false);
            this.mTopTableLayout.ResumeLayout(false);
            this.mTopTableLayout.PerformLayout();
            this.mPageOverlapMarginsGroupBox.ResumeLayout(false);
            this.mPageOverlapMarginsGroupBox.PerformLayout();
            this.mMarginsGroupBox.ResumeLayout(false);
            this.mMarginsGroupBox.PerformLayout();
            this.mMapDetailsGroupBox.ResumeLayout(false);
            this.mMapDetailsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Loads the stored properties and page settings into the controls. It runs once from the
        /// constructor, after the paper combos are filled and the margin bounds are set. The
        /// multi-page size is set before EnableDisablePOMargins runs, because that method reads it.
        /// Margins are loaded while mMarginsInInches is true.
        /// </summary>
        private void SetControlValues() {
            global::System.Drawing.Size pageLayout = this.mProperties.PageLayout;
            this.mMultiPageControl.CurrentSize = pageLayout;
            this.mMultiPageControl.Enabled = this.mProperties.MultipageAllowed;
            Module1.SetMarginFromHundredths(this.mMarginsLeft, this.mPageSettings.Margins.Left);
            Module1.SetMarginFromHundredths(this.mMarginsRight, this.mPageSettings.Margins.Right);
            Module1.SetMarginFromHundredths(this.mMarginsTop, this.mPageSettings.Margins.Top);
            Module1.SetMarginFromHundredths(this.mMarginsBottom, this.mPageSettings.Margins.Bottom);
            Module1.SetMarginFromHundredths(this.mPOMarginsLeft, this.mProperties.OverlapMargins.Left);
            Module1.SetMarginFromHundredths(this.mPOMarginsRight, this.mProperties.OverlapMargins.Right);
            Module1.SetMarginFromHundredths(this.mPOMarginsTop, this.mProperties.OverlapMargins.Top);
            Module1.SetMarginFromHundredths(this.mPOMarginsBottom, this.mProperties.OverlapMargins.Bottom);
            this.EnableDisablePOMargins();
            // Checking the inches button raises HandleUnitsChanged. Since mMarginsInInches is
            // already true, RefreshMarginUnits returns without scaling anything.
            this.mUnitsInches.Checked = true;
            if (this.mPageSettings.Landscape) {
                this.mLandscape.Checked = true;
            }
            else {
                this.mPortrait.Checked = true;
            }
            this.SetPaperSizeCombo(this.mPageSettings.PaperSize);
            this.SetPaperSourceCombo(this.mPageSettings.PaperSource);
            this.SetMapOptionValues();
        }
        
        /// <summary>
        /// Writes the dialog's state back into mProperties and mPageSettings. Margins are converted
        /// to hundredths from whichever unit is showing. HandleOkButtonClick calls it only after
        /// CheckPageSizeLimits passes.
        /// </summary>
        private void GetControlValues() {
            global::System.Drawing.Size size = this.mMultiPageControl.CurrentSize;
            this.mProperties.PageLayout = size;
            this.mProperties.OverlapMargins.Left = Module1.GetMarginInHundredths(this.mPOMarginsLeft, this.mMarginsInInches);
            this.mProperties.OverlapMargins.Right = Module1.GetMarginInHundredths(this.mPOMarginsRight, this.mMarginsInInches);
            this.mProperties.OverlapMargins.Top = Module1.GetMarginInHundredths(this.mPOMarginsTop, this.mMarginsInInches);
            this.mProperties.OverlapMargins.Bottom = Module1.GetMarginInHundredths(this.mPOMarginsBottom, this.mMarginsInInches);
            this.mPageSettings.Margins.Left = Module1.GetMarginInHundredths(this.mMarginsLeft, this.mMarginsInInches);
            this.mPageSettings.Margins.Right = Module1.GetMarginInHundredths(this.mMarginsRight, this.mMarginsInInches);
            this.mPageSettings.Margins.Top = Module1.GetMarginInHundredths(this.mMarginsTop, this.mMarginsInInches);
            this.mPageSettings.Margins.Bottom = Module1.GetMarginInHundredths(this.mMarginsBottom, this.mMarginsInInches);
            this.mPageSettings.Landscape = this.mLandscape.Checked;
            // The "as" casts give null when a combo has no selected item, for example when the
            // printer reports no paper sizes or sources.
            this.mPageSettings.PaperSize = this.mPaperSizeCombo.SelectedItem as PaperSize;
            this.mPageSettings.PaperSource = this.mPaperSourceCombo.SelectedItem as global::System.Drawing.Printing.PaperSource;
            this.GetMapOptionValues();
        }
        
        /// <summary>
        /// Chooses which details group box to show and sets its check boxes, based on what the
        /// print job contains. With no route, track or geocache, every detail box is cleared and
        /// disabled and the map is forced on, so the page always has something to print. With only
        /// geocaches, the geocache box replaces the route box in the table. With a route or track,
        /// the route box is relabeled, and route wins when both are present. Setting Checked here
        /// fires the change handlers, so the map box can be toggled several times before
        /// SetMapCheckBoxes sets the final state.
        /// </summary>
        private void SetMapOptionValues() {
            this.mMapCheckBox.Checked = this.mProperties.ShowMap;
            if (!this.mProperties.RoutePresent && !this.mProperties.TrackPresent) {
                if (!this.mProperties.GeocachePresent) {
                    this.mHintsCheckBox.Checked = false;
                    this.mLogsCheckBox.Checked = false;
                    this.mStatisticsCheckBox.Checked = false;
                    this.mDirectionsCheckBox.Checked = false;
                    this.mProfileCheckBox.Checked = false;
                    this.mNotesCheckBox.Checked = false;
                    this.mRouteDetailsGroupBox.Visible = false;
                    this.mStatisticsCheckBox.Enabled = false;
                    this.mDirectionsCheckBox.Enabled = false;
                    this.mProfileCheckBox.Enabled = false;
                    this.mNotesCheckBox.Enabled = false;
                    this.mMapCheckBox.Checked = true;
                    this.mMapCheckBox.Enabled = false;
                }
                else {
                    this.mTopTableLayout.SuspendLayout();
                    this.mRouteDetailsGroupBox.Visible = false;
                    // The route box is removed and the geocache box is added without a cell
                    // position, so the table layout places it in the next free cell.
                    this.mTopTableLayout.Controls.Remove(this.mRouteDetailsGroupBox);
                    this.mTopTableLayout.Controls.Add(this.mGeoCacheDetailsGroupBox);
                    this.mGeoCacheDetailsGroupBox.Visible = true;
                    this.mTopTableLayout.ResumeLayout(false);
                    this.mTopTableLayout.PerformLayout();
                    this.mMapCheckBox.Enabled = true;
                    // Options that have no data behind them are cleared and disabled, so
                    // GetMapOptionValues writes false for them.
                    if (!this.mProperties.AreHintsPresent) {
                        this.mHintsCheckBox.Checked = false;
                        this.mHintsCheckBox.Enabled = false;
                    }
                    else {
                        this.mHintsCheckBox.Checked = this.mProperties.ShowHints;
                    }
                    if (!this.mProperties.AreLogsPresent) {
                        this.mLogsCheckBox.Checked = false;
                        this.mLogsCheckBox.Enabled = false;
                    }
                    else {
                        this.mLogsCheckBox.Checked = this.mProperties.ShowLogs;
                    }
                }
            }
            else {
                if (this.mProperties.RoutePresent) {
                    this.mRouteDetailsGroupBox.Text = Module1.GetResManager2().GetString("Route Details");
                    this.mDirectionsCheckBox.Text = Module1.GetResManager2().GetString("Route Directions");
                    this.mRouteDetailsGroupBox.Visible = true;
                }
                else if (this.mProperties.TrackPresent) {
                    this.mRouteDetailsGroupBox.Text = Module1.GetResManager2().GetString("Track Details");
                    this.mDirectionsCheckBox.Text = Module1.GetResManager2().GetString("Track Points");
                    this.mRouteDetailsGroupBox.Visible = true;
                }
                this.mStatisticsCheckBox.Checked = this.mProperties.ShowStatistics;
                this.mDirectionsCheckBox.Checked = this.mProperties.ShowDirections;
                if (!this.mProperties.AreNotesPresent) {
                    this.mNotesCheckBox.Checked = false;
                    this.mNotesCheckBox.Enabled = false;
                }
                else {
                    this.mNotesCheckBox.Checked = this.mProperties.ShowNotes;
                }
                if (!this.mProperties.CanProfileBeShown) {
                    this.mProfileCheckBox.Checked = false;
                    this.mProfileCheckBox.Enabled = false;
                }
                else {
                    this.mProfileCheckBox.Checked = this.mProperties.ShowProfile;
                }
                // If none of the four route or track details ends up checked, the map is forced on
                // and locked so at least one element is printed.
                if (!this.mProfileCheckBox.Checked && !this.mNotesCheckBox.Checked && !this.mStatisticsCheckBox.Checked && !this.mDirectionsCheckBox.Checked) {
                    this.mMapCheckBox.Checked = true;
                    this.mMapCheckBox.Enabled = false;
                }
            }
            this.SetMapCheckBoxes();
        }
        
        /// <summary>
        /// Makes the map sub-options follow the map check box. When the map is on, each sub-option
        /// is reloaded from mProperties. This means unchecking and rechecking the map restores the
        /// stored values, not the user's unsaved edits. When the map is off, each sub-option is
        /// cleared and disabled.
        /// </summary>
        private void SetMapCheckBoxes() {
            bool @checked = this.mMapCheckBox.Checked;
            if (@checked) {
                this.mDeclinationCheckBox.Checked = this.mProperties.ShowMagneticVariation;
                this.mScaleCheckBox.Checked = this.mProperties.ShowScale;
                this.mMiniMapCheckBox.Checked = this.mProperties.ShowMinimap;
                this.mGridCheckBox.Checked = this.mProperties.ShowGrid;
                this.mFindResultsCheckBox.Checked = this.mProperties.ShowFindResults;
            }
            else {
                this.mDeclinationCheckBox.Checked = false;
                this.mScaleCheckBox.Checked = false;
                this.mMiniMapCheckBox.Checked = false;
                this.mGridCheckBox.Checked = false;
                this.mFindResultsCheckBox.Checked = false;
            }
            this.mDeclinationCheckBox.Enabled = @checked;
            this.mScaleCheckBox.Enabled = @checked;
            this.mMiniMapCheckBox.Enabled = @checked;
            this.mGridCheckBox.Enabled = @checked;
            this.mFindResultsCheckBox.Enabled = @checked;
        }
        
        /// <summary>
        /// Copies every option check box into mProperties, including boxes that are hidden or
        /// disabled. Those carry the false values forced by SetMapOptionValues and
        /// SetMapCheckBoxes.
        /// </summary>
        private void GetMapOptionValues() {
            this.mProperties.ShowMagneticVariation = this.mDeclinationCheckBox.Checked;
            this.mProperties.ShowScale = this.mScaleCheckBox.Checked;
            this.mProperties.ShowMinimap = this.mMiniMapCheckBox.Checked;
            this.mProperties.ShowMap = this.mMapCheckBox.Checked;
            this.mProperties.ShowNotes = this.mNotesCheckBox.Checked;
            this.mProperties.ShowStatistics = this.mStatisticsCheckBox.Checked;
            this.mProperties.ShowDirections = this.mDirectionsCheckBox.Checked;
            this.mProperties.ShowProfile = this.mProfileCheckBox.Checked;
            this.mProperties.ShowHints = this.mHintsCheckBox.Checked;
            this.mProperties.ShowLogs = this.mLogsCheckBox.Checked;
            this.mProperties.ShowGrid = this.mGridCheckBox.Checked;
            this.mProperties.ShowFindResults = this.mFindResultsCheckBox.Checked;
        }
        
        /// <summary>
        /// Selects the combo entry by exact paper name. It falls back first to the name from the
        /// printer's default page settings, then to the first entry, and finally to -1, which means
        /// no selection, when the list is empty.
        /// </summary>
        private void SetPaperSizeCombo(PaperSize aPaperSize) {
            int index = this.mPaperSizeCombo.FindStringExact(aPaperSize.PaperName);
            if (index != -1) {
                this.mPaperSizeCombo.SelectedIndex = index;
            }
            else {
                index = this.mPaperSizeCombo.FindStringExact(this.mDefaultPageSettings.PaperSize.PaperName);
                if (index != -1) {
                    this.mPaperSizeCombo.SelectedIndex = index;
                }
                else {
                    int fallbackIndex;
                    if (this.mPaperSizeCombo.Items.Count <= 0) {
                        fallbackIndex = -1;
                    }
                    else {
                        fallbackIndex = 0;
                    }
                    this.mPaperSizeCombo.SelectedIndex = fallbackIndex;
                }
            }
        }
        
        /// <summary>
        /// Uses the same fallback chain as SetPaperSizeCombo, matching on SourceName: first the
        /// current source, then the default page's source, then the first entry, then no selection.
        /// </summary>
        private void SetPaperSourceCombo(global::System.Drawing.Printing.PaperSource aPaperSource) {
            int index = this.mPaperSourceCombo.FindStringExact(aPaperSource.SourceName);
            if (index != -1) {
                this.mPaperSourceCombo.SelectedIndex = index;
            }
            else {
                index = this.mPaperSourceCombo.FindStringExact(this.mDefaultPageSettings.PaperSource.SourceName);
                if (index != -1) {
                    this.mPaperSourceCombo.SelectedIndex = index;
                }
                else {
                    int fallbackIndex;
                    if (this.mPaperSourceCombo.Items.Count <= 0) {
                        fallbackIndex = -1;
                    }
                    else {
                        fallbackIndex = 0;
                    }
                    this.mPaperSourceCombo.SelectedIndex = fallbackIndex;
                }
            }
        }
        
        /// <summary>
        /// Builds a fresh PrinterSettings object and points it at the dialog's printer by name. It
        /// reads that printer's default page only if the name is valid. Otherwise it keeps the page
        /// that was read before the rename. The result is cloned so the fallback values stay
        /// separate from the settings being edited.
        /// </summary>
        private global::System.Drawing.Printing.PageSettings GetDefaultPageSettings() {
            global::System.Drawing.Printing.PrinterSettings printerSettings = null;
            global::System.Drawing.Printing.PageSettings page = null;
            printerSettings = new global::System.Drawing.Printing.PrinterSettings();
            page = printerSettings.DefaultPageSettings;
            printerSettings.PrinterName = this.mPrinterSettings.PrinterName;
            if (printerSettings.IsValid) {
                page = printerSettings.DefaultPageSettings;
            }
            global::System.Drawing.Printing.PageSettings pageSetting = page.Clone() as global::System.Drawing.Printing.PageSettings;
            return pageSetting;
        }
        
        /// <summary>
        /// Converts all eight margin boxes when the selected unit differs from mMarginsInInches,
        /// then updates the group box titles. Switching units raises CheckedChanged on both radio
        /// buttons, once for the box being unchecked and once for the box being checked. Only the
        /// call that sees a mismatch does any scaling; the other returns early. For example, a
        /// margin of 0.25 becomes 0.25 × InchesToMillimeters when switching to millimeters.
        /// </summary>
        private void RefreshMarginUnits() {
            double factor = 1;
            if (this.mUnitsInches.Checked && !this.mMarginsInInches) {
                this.mMarginsInInches = true;
                factor = Module1.MillimetersToInches;
            }
            else if (this.mUnitsMillimeters.Checked && this.mMarginsInInches) {
                this.mMarginsInInches = false;
                factor = Module1.InchesToMillimeters;
            }
            else {
                return;
            }
            Module1.ScaleMarginValues(this.mPOMarginsLeft, factor);
            Module1.ScaleMarginValues(this.mPOMarginsRight, factor);
            Module1.ScaleMarginValues(this.mPOMarginsTop, factor);
            Module1.ScaleMarginValues(this.mPOMarginsBottom, factor);
            Module1.ScaleMarginValues(this.mMarginsLeft, factor);
            Module1.ScaleMarginValues(this.mMarginsRight, factor);
            Module1.ScaleMarginValues(this.mMarginsTop, factor);
            Module1.ScaleMarginValues(this.mMarginsBottom, factor);
            this.SetMarginDescriptors();
        }
        
        /// <summary>
        /// Retitles both margin group boxes as "&lt;saved title&gt; (&lt;unit&gt;)", using the
        /// title captured in the constructor. For example, a title of "Margins" becomes "Margins
        /// (Inches)". The boxes are set to grow only, so a longer unit name can widen them but they
        /// never shrink.
        /// </summary>
        private void SetMarginDescriptors() {
            string text = null;
            string unitsName;
            if (this.mMarginsInInches) {
                unitsName = Module1.GetResManager2().GetString("Inches");
            }
            else {
                unitsName = Module1.GetResManager2().GetString("Millimeters");
            }
            text = unitsName;
            this.mMarginsGroupBox.Text = string.Format("{0} ({1})", this.mMarginsGroupBoxText, text);
            this.mPageOverlapMarginsGroupBox.Text = string.Format("{0} ({1})", this.mPageOverlapMarginsGroupBoxText, text);
            Module1.SetAutoSizeMode(this.mPageOverlapMarginsGroupBox, AutoSizeMode.GrowOnly);
            Module1.SetAutoSizeMode(this.mMarginsGroupBox, AutoSizeMode.GrowOnly);
        }
        
        private void EnableDisablePOMargins() {
            bool flag;
            global::System.Drawing.Size currentSize = this.mMultiPageControl.CurrentSize;
            // Overlap margins matter only when the layout spans more than one page. For example,
            // 1×1 disables them, while 2×1 or 1×3 enables them. A zero width or height also counts
            // as a single page.
            flag = !(currentSize.Width <= 1 && currentSize.Height <= 1);
            this.mPOMarginsLeft.Enabled = flag;
            this.mPOMarginsRight.Enabled = flag;
            this.mPOMarginsTop.Enabled = flag;
            this.mPOMarginsBottom.Enabled = flag;
        }
        
        /// <summary>
        /// Returns true when the chosen paper and typed margins fall within the limits set by
        /// mProperties. Otherwise it shows a message giving the short-side and long-side limits in
        /// the unit currently shown, and returns false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool CheckPageSizeLimits() {
            global::System.Drawing.Printing.Margins margins = null;
            string message;
            string format = null;
            bool result;
            string longSide;
            string shortSide = null;
            longSide = null;
            message = null;
            margins = new global::System.Drawing.Printing.Margins();
            margins.Left = Module1.GetMarginInHundredths(this.mMarginsLeft, this.mMarginsInInches);
            margins.Right = Module1.GetMarginInHundredths(this.mMarginsRight, this.mMarginsInInches);
            margins.Top = Module1.GetMarginInHundredths(this.mMarginsTop, this.mMarginsInInches);
            margins.Bottom = Module1.GetMarginInHundredths(this.mMarginsBottom, this.mMarginsInInches);
            global::System.Drawing.Rectangle bounds = Module1.PaperBounds(this.mPrinterSettings.DefaultPageSettings);
            global::System.Drawing.Size size = bounds.Size;
            // When no paper size is selected, the size stays at the bounds of
            // mPrinterSettings.DefaultPageSettings. Landscape swaps the selected paper's width and
            // height.
            PaperSize selectedPaperSize = this.mPaperSizeCombo.SelectedItem as PaperSize;
            if (selectedPaperSize != null) {
                size = this.mLandscape.Checked ? new global::System.Drawing.Size(selectedPaperSize.Height, selectedPaperSize.Width) : new global::System.Drawing.Size(selectedPaperSize.Width, selectedPaperSize.Height);
            }
            // The limit is checked against the paper size and orientation chosen in the dialog, or
            // the bounds of the printer's current default page when no paper size is selected, with
            // the margins as typed. The margins are converted to hundredths of an inch first,
            // whatever unit is shown.
            if (this.mProperties.CheckPageSizeLimits(size, margins)) {
                result = true;
            }
            else {
                // The localized format takes the short-side limit, the long-side limit and the
                // unit name, in that order.
                format = Module1.GetResManager2().GetString("You have exceeded the page size limits");
                if (!this.mMarginsInInches) {
                    // The millimeter limits are passed as they are. The inch limits below are
                    // scaled from hundredths with two decimals, so a limit of 1100 is shown as
                    // "11.00".
                    message = string.Format(format, this.mProperties.ShortSideSizeLimitMM, this.mProperties.LongSideSizeLimitMM, Module1.GetResManager2().GetString("Millimeters"));
                }
                else {
                    shortSide = string.Format("{0:#0.00}", (float)((float)this.mProperties.ShortSideSizeLimit * 0.009999999776482582));
                    longSide = string.Format("{0:#0.00}", (float)((float)this.mProperties.LongSideSizeLimit * 0.009999999776482582));
                    message = string.Format(format, shortSide, longSide, Module1.GetResManager2().GetString("Inches"));
                }
                MessageBox.Show(this, message, Module1.GetResManager2().GetString("Printing restriction"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// The OK button's DialogResult is OK, which would close the form. Resetting it to None
        /// after a failed check keeps the dialog open with the user's edits intact. Values are
        /// written back only when the check passes.
        /// </summary>
        private void HandleOkButtonClick(object sender, EventArgs e) {
            if (this.CheckPageSizeLimits()) {
                this.GetControlValues();
                return;
            }
            base.DialogResult = System.Windows.Forms.DialogResult.None;
        }
        
        private void HandleMapCheckBoxCheckedChanged(object sender, EventArgs e) {
            this.SetMapCheckBoxes();
        }
        
        /// <summary>
        /// Shared by the four route/track check boxes and the hints and logs boxes. Hints and logs
        /// are not tested in the condition. When a geocache is present the map always stays
        /// enabled, because the condition then fails. Setting mMapCheckBox.Checked here can raise
        /// HandleMapCheckBoxCheckedChanged and refresh the map sub-options.
        /// </summary>
        private void HandleMainElementCheckBoxCheckedChanged(object sender, EventArgs e) {
            if (!this.mDirectionsCheckBox.Checked && !this.mStatisticsCheckBox.Checked && !this.mNotesCheckBox.Checked && !this.mProfileCheckBox.Checked && !this.mProperties.GeocachePresent) {
                this.mMapCheckBox.Checked = true;
                this.mMapCheckBox.Enabled = false;
            }
            else {
                this.mMapCheckBox.Enabled = true;
            }
        }
        
        private void HandleUnitsChanged(object sender, EventArgs e) {
            this.RefreshMarginUnits();
        }
        
        /// <summary>
        /// Raised by the multi-page control whenever the user changes the page grid.
        /// </summary>
        private void HandlePageLayoutChanged() {
            this.EnableDisablePOMargins();
        }
        
        /// <summary>
        /// When disposing is true, the component container is released first. base.Dispose(true)
        /// sits in a finally block so it runs even if that release throws.
        /// </summary>
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if (!disposing) {
                base.Dispose(false);
            }
            else {
                try {
                    this.DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            }
        }
    }
}
