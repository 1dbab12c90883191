/*
 * A wizard page where the user names a new geocache, picks its type and rates task difficulty,
 * terrain and size, while the position of the source waypoint is shown. Control event handlers
 * copy each entry into a cached string as it changes, and the public properties return those
 * strings rather than reading the controls. The constructor builds the controls, then Initialize
 * loads the warning text, fills the type list, copies the waypoint name and brings every label up
 * to date. The handlers are hooked up before that, so programmatic changes during Initialize
 * already refresh the strings. Next checks that a name and a type are present before moving on.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    internal partial class OpenCacheDataEntryPage_t : WizardPage_t
    {
        /// <summary>
        /// Each slider works in tenths: its integer range of 10 to 50 is divided by this factor to
        /// give ratings of 1.0 to 5.0.
        /// </summary>
        public const int mcSliderBarScaleFactor = 10;

        ///<remarks>Constructors</remarks>
        
        public OpenCacheDataEntryPage_t( OpenCachingCreateCacheDialog_t aParentDialog )
        {
            this.mParentDialog = aParentDialog;
            
            // Strings start empty, not null, so the properties have a value even for entries whose
            // handler never runs.
            this.mIncompleteInfoWarning = string.Empty;
            this.mGeocacheNameString = string.Empty;
            this.mGeocacheTypeString = string.Empty;
            this.mTaskDifficultyString = string.Empty;
            this.mTerrainDifficultyString = string.Empty;
            this.mGeocacheSizeString = string.Empty;
                        
            // Stays false if building or initializing the controls throws; the finally block then
            // disposes the page through the base class, and the exception keeps going.
            bool lCreationSuccessful = false;
            try
            {
                this.InitializeComponent();
                this.Initialize();
                lCreationSuccessful = true;
            }
            finally
            {
                if( !lCreationSuccessful )
                {
                    base.Dispose( true );
                }
            }
        }

        ///<remarks>Properties</remarks>
        
        public override void SetDefaultState()
        {
            // Anchoring to top, left and right makes the page stretch with the dialog's width but
            // keep its height.
            this.Anchor = ( ( ( AnchorStyles.Top | AnchorStyles.Left )
                            | AnchorStyles.Right ) );
                            
            this.mCacheNameTextBox.Focus();
        }
        
        public override bool EnableBack()
	    {
		    bool lEnable = true;
		    return lEnable;
	    }
	    
	    public override bool EnableNext()
	    {
		    bool lEnable = true;
		    return lEnable;
	    }
	    
	    public override bool EnableCancel()
	    {
		    bool lEnable = true;
		    return lEnable;
	    }
	    
	    public override void HandleBackClicked( object sender, System.EventArgs e )
	    {
	        // Back returns to the user agreement page without checking anything entered here.
	        this.mParentDialog.ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eUserAgreementPage );
	    }
	    
	    public override void HandleNextClicked( object sender, System.EventArgs e )
	    {
	        // When the name or type is missing, the page stays put and shows the localized warning
	        // in an error message box.
	        if( this.CanProceedToNextPage() )
	        {
	            this.mParentDialog.ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDescAndHintsPage );
	        }
	        else
	        {
	            MessageBox.Show( this,
	                            this.mIncompleteInfoWarning,
	                            Module1.GetResManager2().GetString( "Warning" ),
	                            MessageBoxButtons.OK,
	                            MessageBoxIcon.Error );
	        }
	    }
        
        public OpenCachingCreateCacheDialog_t ParentDialog
        {
            get
            {
                OpenCachingCreateCacheDialog_t lParentDialog = this.mParentDialog;
                return lParentDialog;
            }
        }        
        
        /// <summary>
        /// The getters return the strings that the change handlers keep current, not the control
        /// values themselves.
        /// </summary>
        public string GeocacheName
        {
            get
            {
                string lCacheName = this.mGeocacheNameString;
                return lCacheName;
            }
        }
        
        public string GeocacheType
        {
            get
            {
                string lCacheType = this.mGeocacheTypeString;
                return lCacheType;
            }
        }
        
        public string TaskDifficulty
        {
            get
            {
                string lTaskDifficulty = this.mTaskDifficultyString;
                return lTaskDifficulty;
            }
        }
        
        public string TerrainDifficulty
        {
            get
            {
                string lTerrainDifficulty = this.mTerrainDifficultyString;
                return lTerrainDifficulty;
            }
        }
        
        public string GeocacheSize
        {
            get
            {
                string lCacheSize = this.mGeocacheSizeString;
                return lCacheSize;
            }
        }
        
        ///<remarks>Methods</remarks>
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeInternal()
        {
            if( components != null )
            {
                IDisposable lComponents = components;
                if( lComponents != null )
                {
                    lComponents.Dispose();
                }
            }
        }
        
        protected void Initialize()
        {   
            this.InitializeControlTextFromResources();
            // The type list is filled before the waypoint name and the labels; its default
            // selection raises SelectedIndexChanged, which already stores the type name.
            this.InitializeCacheTypeComboBox();
            
            this.InitializeFormGeocacheData();
            // Slider Scroll events fire only when the user moves a slider, so this call is what
            // gives the value labels and rating strings their starting text, from the designer
            // value of 10 (1.0 after scaling).
            this.UpdateControls();
        }
        
        /// <summary>
        /// Sets the warning shown while the name or the type is missing.
        /// </summary>
        protected void InitializeControlTextFromResources()
        {
            this.mIncompleteInfoWarning = Module1.GetResManager2().GetString( "Please enter a name and choose a type for the geocache." );
        }

        /// <summary>
        /// The new geocache starts with the name of the waypoint it is made from.
        /// </summary>
        protected void InitializeFormGeocacheData()
        {
            WaypointTag_t lWaypoint = this.mParentDialog.WaypointTag;
            // With no waypoint, the name box and string keep their empty start, and Next will
            // refuse until the user types a name.
            if( lWaypoint != null )
            {
                // Setting Text raises TextChanged, whose handler stores the same name; the direct
                // assignment after it also covers the case where the text does not change.
                this.mCacheNameTextBox.Text = lWaypoint.Name;
                this.mGeocacheNameString = lWaypoint.Name;
            }
        }

        /// <summary>
        /// Shows where the geocache lies: the position of its waypoint, which cannot be edited
        /// here.
        /// </summary>
        private unsafe void UpdateCoordinatesTextBox()
        {
            WaypointTag_t lWaypoint = this.mParentDialog.WaypointTag;
            // A missing waypoint, a missing position or a position that reports itself invalid all
            // leave the box empty.
            PositionTag_t lPosition = ( lWaypoint != null ) ? lWaypoint.Position : null;
            if( lPosition == null || !lPosition.IsValid )
            {
                this.mCoordinatesTextBox.Text = string.Empty;
                return;
            }
            // A position is latitude then longitude, in semicircles.
            geo.Position_t lNative;
            ( ( int* )&lNative )[ 0 ] = lPosition.Latitude;
            ( ( int* )&lNative )[ 1 ] = lPosition.Longitude;
            // The two ints are written into a native position struct through a pointer, and the
            // struct's address is what Module1.PositionText formats.
            this.mCoordinatesTextBox.Text = Module1.PositionText( &lNative );
        }

        /// <summary>
        /// Keeps the chosen type's name, which is what the page hands on.
        /// </summary>
        private void HandleCacheTypeChanged( object sender, EventArgs e )
        {
            object lItem = this.mCacheTypeComboBox.SelectedItem;
            // SelectedItem is null when nothing is selected, which maps to an empty type string;
            // otherwise the item's ToString yields its display name.
            this.mGeocacheTypeString = ( lItem != null ) ? lItem.ToString() : string.Empty;
        }

        protected void InitializeCacheTypeComboBox()
        {  
            uint lForeachLooper;
            occ.GeocacheType_t lFirstCacheType;
            
            // Remains -1 if eTraditionalGeocacheType is never added; then no item is preselected,
            // and Next will refuse until the user picks one.
            int lIndexOfNotFoundCacheType = -1;
            
            ax.CacheTypeComboBoxItem_t lItem = null;
            // The enum values 0 to 3 are tried in turn; the one equal to eWaypointType is skipped,
            // so it never appears in the list.
            for( lForeachLooper = 0; lForeachLooper <= 3; lForeachLooper++ )
            {
                lFirstCacheType = ( occ.GeocacheType_t )lForeachLooper;
                if( lFirstCacheType != occ.GeocacheType_t.eWaypointType )
                {
                    lItem = new ax.CacheTypeComboBoxItem_t( ( uint )lFirstCacheType,
                                                            Module1.GetGeocacheTypeName( lFirstCacheType ) );
                    int lNewIndex = this.mCacheTypeComboBox.Items.Add( lItem );
                    if( lFirstCacheType == occ.GeocacheType_t.eTraditionalGeocacheType )
                    {
                        lIndexOfNotFoundCacheType = lNewIndex;
                    }
                }
            }
            
		    if( lIndexOfNotFoundCacheType != -1 )
		    {
		        this.mCacheTypeComboBox.SelectedIndex = lIndexOfNotFoundCacheType;
		    }
        }

        private void HandleCacheNameChanged( object sender, EventArgs e )
        {
            // Runs on every text change, so the cached name always matches the box.
            this.mGeocacheNameString = this.mCacheNameTextBox.Text;
        }

        /// <summary>
        /// The three slider handlers just recompute their own label and string from the slider's
        /// current value.
        /// </summary>
        private void HandleTaskDifficultySliderBarScrolled( object sender, EventArgs e )
        {
            this.UpdateTaskDifficultyGroup();
        }

        private void HandleTerrainDifficultySliderBarScrolled( object sender, EventArgs e )
        {
            this.UpdateTerrainDifficultyGroup();
        }

        private void HandleCacheSizeSliderBarScrolled( object sender, EventArgs e )
        {   
            this.UpdateCacheSizeGroup();
        }
        
        private bool CanProceedToNextPage()
        {
            // The name is checked on the text box itself; a name made only of spaces passes, since
            // only null or empty is refused.
            bool lCanProceed =
                ( ( !string.IsNullOrEmpty( this.mCacheNameTextBox.Text ) )
                    && ( this.mCacheTypeComboBox.SelectedIndex != -1 ) );
                    
            return lCanProceed;
        }
        
        private void UpdateControls()
        {
            this.UpdateBasicInfoGroup();
            this.UpdateRatingGroup();
        }
        
        private void UpdateBasicInfoGroup()
        {
            this.UpdateCacheNameTextBox();
            this.UpdateCacheTypeComboBox();
            this.UpdateCoordinatesTextBox();
        }
        
        private void UpdateCacheNameTextBox()
        {
        }
        
        private void UpdateCacheTypeComboBox()
        {
        }
        
        private void UpdateRatingGroup()
        {
            this.UpdateTaskDifficultyGroup();
            this.UpdateTerrainDifficultyGroup();
            this.UpdateCacheSizeGroup();
        }
        
        private void UpdateTaskDifficultyGroup()
        {
            int lDivisor = mcSliderBarScaleFactor;
            decimal lDecimalValue, lDecimalScaleFactor;
            // Worked example: a slider value of 25 becomes 25m / 10m = 2.5m, converted to a float
            // for Module1.FormatRatingOneDecimal; decimal division keeps the tenths exact before
            // that conversion.
            lDecimalValue = ( decimal )this.mTaskDifficultySliderBar.Value;
            lDecimalScaleFactor = ( decimal )lDivisor;
            lDecimalValue = ( lDecimalValue / lDecimalScaleFactor );
            this.mTaskDifficultyValueLabel.Text =
                Module1.FormatRatingOneDecimal( decimal.ToSingle( lDecimalValue ) );
            this.mTaskDifficultyString = this.mTaskDifficultyValueLabel.Text;
        }
        
        private void UpdateTerrainDifficultyGroup()
        {
            // Same scaling as task difficulty: the range of 10 to 50 becomes 1.0 to 5.0.
            int lDivisor = mcSliderBarScaleFactor;
            decimal lDecimalValue, lDecimalScaleFactor;
            lDecimalValue = ( decimal )this.mTerrainDifficultySliderBar.Value;
            lDecimalScaleFactor = ( decimal )lDivisor;
            lDecimalValue = ( lDecimalValue / lDecimalScaleFactor );
            this.mTerrainDifficultyValueLabel.Text =
                Module1.FormatRatingOneDecimal( decimal.ToSingle( lDecimalValue ) );
            this.mTerrainDifficultyString = this.mTerrainDifficultyValueLabel.Text;
        }
        
        private void UpdateCacheSizeGroup()
        {
            // Size uses the same tenths scale as the ratings, so GeocacheSize returns a formatted
            // number, for example from 3.0 at slider value 30, rather than a size name.
            int lDivisor = mcSliderBarScaleFactor;
            decimal lDecimalValue, lDecimalScaleFactor;
            lDecimalValue = ( decimal )this.mCacheSizeSliderBar.Value;
            lDecimalScaleFactor = ( decimal )lDivisor;
            lDecimalValue = ( lDecimalValue / lDecimalScaleFactor );
            this.mCacheSizeValueLabel.Text =
                Module1.FormatRatingOneDecimal( decimal.ToSingle( lDecimalValue ) );
            this.mGeocacheSizeString = this.mCacheSizeValueLabel.Text;
        }
        
        /// <summary>
        /// Names, type and coordinates fill column 0, and the three rating groups fill column 1
        /// under their headings; every slider runs from 10 to 50 with ticks every 5 and starts at
        /// 10, and the name, type and slider events are hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources;
            resources = new System.ComponentModel.ComponentResourceManager( typeof( OpenCacheDataEntryPage_t ) );
            this.mBasicInfoLabel = new System.Windows.Forms.Label();
            this.mCoordinatesGroupBox = new System.Windows.Forms.GroupBox();
            this.mCoordinatesTextBox = new System.Windows.Forms.TextBox();
            this.mCacheTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.mCacheTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mCacheNameGroupBox = new System.Windows.Forms.GroupBox();
            this.mCacheNameTextBox = new System.Windows.Forms.TextBox();
            this.mCacheSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.mCacheSizeValueLabel = new System.Windows.Forms.Label();
            this.mCacheSizeSliderBar = new System.Windows.Forms.TrackBar();
            this.mTerrainDifficultyGroupBox = new System.Windows.Forms.GroupBox();
            this.mTerrainDifficultyValueLabel = new System.Windows.Forms.Label();
            this.mTerrainDifficultySliderBar = new System.Windows.Forms.TrackBar();
            this.mTaskDifficultyGroupBox = new System.Windows.Forms.GroupBox();
            this.mTaskDifficultyValueLabel = new System.Windows.Forms.Label();
            this.mTaskDifficultySliderBar = new System.Windows.Forms.TrackBar();
            this.mMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mRatingLabel = new System.Windows.Forms.Label();
            this.mCoordinatesGroupBox.SuspendLayout();
            this.mCacheTypeGroupBox.SuspendLayout();
            this.mCacheNameGroupBox.SuspendLayout();
            this.mCacheSizeGroupBox.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mCacheSizeSliderBar ) ).BeginInit();
            this.mTerrainDifficultyGroupBox.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mTerrainDifficultySliderBar ) ).BeginInit();
            this.mTaskDifficultyGroupBox.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mTaskDifficultySliderBar ) ).BeginInit();
            this.mMainTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBasicInfoLabel
            // 
            resources.ApplyResources( this.mBasicInfoLabel, "mBasicInfoLabel" );
            this.mBasicInfoLabel.Name = "mBasicInfoLabel";
            // 
            // mCoordinatesGroupBox
            // 
            resources.ApplyResources( this.mCoordinatesGroupBox, "mCoordinatesGroupBox" );
            this.mCoordinatesGroupBox.Controls.Add( this.mCoordinatesTextBox );
            this.mCoordinatesGroupBox.Name = "mCoordinatesGroupBox";
            this.mCoordinatesGroupBox.TabStop = false;
            // 
            // mCoordinatesTextBox
            // 
            resources.ApplyResources( this.mCoordinatesTextBox, "mCoordinatesTextBox" );
            this.mCoordinatesTextBox.Name = "mCoordinatesTextBox";
            this.mCoordinatesTextBox.TabStop = false;
            // 
            // mCacheTypeGroupBox
            // 
            resources.ApplyResources( this.mCacheTypeGroupBox, "mCacheTypeGroupBox" );
            this.mCacheTypeGroupBox.Controls.Add( this.mCacheTypeComboBox );
            this.mCacheTypeGroupBox.Name = "mCacheTypeGroupBox";
            this.mCacheTypeGroupBox.TabStop = false;
            // 
            // mCacheTypeComboBox
            // 
            resources.ApplyResources( this.mCacheTypeComboBox, "mCacheTypeComboBox" );
            this.mCacheTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCacheTypeComboBox.FormattingEnabled = true;
            this.mCacheTypeComboBox.Name = "mCacheTypeComboBox";
            this.mCacheTypeComboBox.SelectedIndexChanged += new System.EventHandler( this.HandleCacheTypeChanged );
            // 
            // mCacheNameGroupBox
            // 
            resources.ApplyResources( this.mCacheNameGroupBox, "mCacheNameGroupBox" );
            this.mCacheNameGroupBox.Controls.Add( this.mCacheNameTextBox );
            this.mCacheNameGroupBox.Name = "mCacheNameGroupBox";
            this.mCacheNameGroupBox.TabStop = false;
            // 
            // mCacheNameTextBox
            // 
            resources.ApplyResources( this.mCacheNameTextBox, "mCacheNameTextBox" );
            this.mCacheNameTextBox.Name = "mCacheNameTextBox";
            this.mCacheNameTextBox.TextChanged += new System.EventHandler( this.HandleCacheNameChanged );
            // 
            // mCacheSizeGroupBox
            // 
            resources.ApplyResources( this.mCacheSizeGroupBox, "mCacheSizeGroupBox" );
            this.mCacheSizeGroupBox.Controls.Add( this.mCacheSizeValueLabel );
            this.mCacheSizeGroupBox.Controls.Add( this.mCacheSizeSliderBar );
            this.mCacheSizeGroupBox.Name = "mCacheSizeGroupBox";
            this.mCacheSizeGroupBox.TabStop = false;
            // 
            // mCacheSizeValueLabel
            // 
            resources.ApplyResources( this.mCacheSizeValueLabel, "mCacheSizeValueLabel" );
            this.mCacheSizeValueLabel.Name = "mCacheSizeValueLabel";
            // 
            // mCacheSizeSliderBar
            // 
            resources.ApplyResources( this.mCacheSizeSliderBar, "mCacheSizeSliderBar" );
            this.mCacheSizeSliderBar.Maximum = 50;
            this.mCacheSizeSliderBar.Minimum = 10;
            this.mCacheSizeSliderBar.Name = "mCacheSizeSliderBar";
            this.mCacheSizeSliderBar.TickFrequency = 5;
            this.mCacheSizeSliderBar.Value = 10;
            this.mCacheSizeSliderBar.Scroll += new System.EventHandler( this.HandleCacheSizeSliderBarScrolled );
            // 
            // mTerrainDifficultyGroupBox
            // 
            resources.ApplyResources( this.mTerrainDifficultyGroupBox, "mTerrainDifficultyGroupBox" );
            this.mTerrainDifficultyGroupBox.Controls.Add( this.mTerrainDifficultyValueLabel );
            this.mTerrainDifficultyGroupBox.Controls.Add( this.mTerrainDifficultySliderBar );
            this.mTerrainDifficultyGroupBox.Name = "mTerrainDifficultyGroupBox";
            this.mTerrainDifficultyGroupBox.TabStop = false;
            // 
            // mTerrainDifficultyValueLabel
            // 
            resources.ApplyResources( this.mTerrainDifficultyValueLabel, "mTerrainDifficultyValueLabel" );
            this.mTerrainDifficultyValueLabel.Name = "mTerrainDifficultyValueLabel";
            // 
            // mTerrainDifficultySliderBar
            // 
            resources.ApplyResources( this.mTerrainDifficultySliderBar, "mTerrainDifficultySliderBar" );
            this.mTerrainDifficultySliderBar.Maximum = 50;
            this.mTerrainDifficultySliderBar.Minimum = 10;
            this.mTerrainDifficultySliderBar.Name = "mTerrainDifficultySliderBar";
            this.mTerrainDifficultySliderBar.TickFrequency = 5;
            this.mTerrainDifficultySliderBar.Value = 10;
            this.mTerrainDifficultySliderBar.Scroll += new System.EventHandler( this.HandleTerrainDifficultySliderBarScrolled );
            // 
            // mTaskDifficultyGroupBox
            // 
            resources.ApplyResources( this.mTaskDifficultyGroupBox, "mTaskDifficultyGroupBox" );
            this.mTaskDifficultyGroupBox.Controls.Add( this.mTaskDifficultyValueLabel );
            this.mTaskDifficultyGroupBox.Controls.Add( this.mTaskDifficultySliderBar );
            this.mTaskDifficultyGroupBox.Name = "mTaskDifficultyGroupBox";
            this.mTaskDifficultyGroupBox.TabStop = false;
            // 
            // mTaskDifficultyValueLabel
            // 
            resources.ApplyResources( this.mTaskDifficultyValueLabel, "mTaskDifficultyValueLabel" );
            this.mTaskDifficultyValueLabel.Name = "mTaskDifficultyValueLabel";
            // 
            // mTaskDifficultySliderBar
            // 
            resources.ApplyResources( this.mTaskDifficultySliderBar, "mTaskDifficultySliderBar" );
            this.mTaskDifficultySliderBar.Maximum = 50;
            this.mTaskDifficultySliderBar.Minimum = 10;
            this.mTaskDifficultySliderBar.Name = "mTaskDifficultySliderBar";
            this.mTaskDifficultySliderBar.TickFrequency = 5;
            this.mTaskDifficultySliderBar.Value = 10;
            this.mTaskDifficultySliderBar.Scroll += new System.EventHandler( this.HandleTaskDifficultySliderBarScrolled );
            // 
            // mMainTableLayout
            // 
            resources.ApplyResources( this.mMainTableLayout, "mMainTableLayout" );
            this.mMainTableLayout.Controls.Add( this.mBasicInfoLabel, 0, 0 );
            this.mMainTableLayout.Controls.Add( this.mRatingLabel, 1, 0 );
            this.mMainTableLayout.Controls.Add( this.mCacheNameGroupBox, 0, 1 );
            this.mMainTableLayout.Controls.Add( this.mCacheTypeGroupBox, 0, 2 );
            this.mMainTableLayout.Controls.Add( this.mCoordinatesGroupBox, 0, 3 );
            this.mMainTableLayout.Controls.Add( this.mTaskDifficultyGroupBox, 1, 1 );
            this.mMainTableLayout.Controls.Add( this.mTerrainDifficultyGroupBox, 1, 2 );
            this.mMainTableLayout.Controls.Add( this.mCacheSizeGroupBox, 1, 3 );
            this.mMainTableLayout.Name = "mMainTableLayout";
            // 
            // mRatingLabel
            // 
            resources.ApplyResources( this.mRatingLabel, "mRatingLabel" );
            this.mRatingLabel.Name = "mRatingLabel";
            // 
            // $this
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.mMainTableLayout );
            this.Name = "OpenCacheDataEntryPage_t";
            this.mCoordinatesGroupBox.ResumeLayout( false );
            this.mCoordinatesGroupBox.PerformLayout();
            this.mCacheTypeGroupBox.ResumeLayout( false );
            this.mCacheNameGroupBox.ResumeLayout( false );
            this.mCacheNameGroupBox.PerformLayout();
            this.mCacheSizeGroupBox.ResumeLayout( false );
            this.mCacheSizeGroupBox.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mCacheSizeSliderBar ) ).EndInit();
            this.mTerrainDifficultyGroupBox.ResumeLayout( false );
            this.mTerrainDifficultyGroupBox.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mTerrainDifficultySliderBar ) ).EndInit();
            this.mTaskDifficultyGroupBox.ResumeLayout( false );
            this.mTaskDifficultyGroupBox.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mTaskDifficultySliderBar ) ).EndInit();
            this.mMainTableLayout.ResumeLayout( false );
            this.mMainTableLayout.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        
        private System.Windows.Forms.TableLayoutPanel mMainTableLayout;
        private System.Windows.Forms.TableLayoutPanel mBasicInfoTableLayout;
        private System.Windows.Forms.Label mBasicInfoLabel;
        private System.Windows.Forms.GroupBox mCacheNameGroupBox;
        private System.Windows.Forms.TextBox mCacheNameTextBox;
        private System.Windows.Forms.GroupBox mCacheTypeGroupBox;
        private System.Windows.Forms.ComboBox mCacheTypeComboBox;
        private System.Windows.Forms.GroupBox mCoordinatesGroupBox;
        private System.Windows.Forms.TextBox mCoordinatesTextBox;
        private System.Windows.Forms.Label mRatingLabel;
        private System.Windows.Forms.GroupBox mTaskDifficultyGroupBox;
        private System.Windows.Forms.Label mTaskDifficultyValueLabel;
        private System.Windows.Forms.TrackBar mTaskDifficultySliderBar;
        private System.Windows.Forms.GroupBox mTerrainDifficultyGroupBox;
        private System.Windows.Forms.Label mTerrainDifficultyValueLabel;
        private System.Windows.Forms.TrackBar mTerrainDifficultySliderBar;
        private System.Windows.Forms.GroupBox mCacheSizeGroupBox;
        private System.Windows.Forms.Label mCacheSizeValueLabel;
        private System.Windows.Forms.TrackBar mCacheSizeSliderBar;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// With disposing true the container is released first, and the base class still runs if
        /// that throws; with false only the base class runs.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    this.DisposeInternal();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
        
        ///<remarks>Instance variables</remarks>
        
        private OpenCachingCreateCacheDialog_t mParentDialog;

        ///
        /// Cache strings
        ///

        private string mIncompleteInfoWarning;
        /// <summary>
        /// Cached entries, each kept in step with its control by a change handler or update method.
        /// </summary>
        private string mGeocacheNameString;
        private string mGeocacheTypeString;
        private string mTaskDifficultyString;
        private string mTerrainDifficultyString;
        private string mGeocacheSizeString;   
    } // OpenCacheDataEntryPage_t        
} // bc
