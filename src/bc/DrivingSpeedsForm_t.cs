/*
 * Lets the user edit five driving speeds, from residential to interstate. Each speed is a
 * NumericUpDown held to 1 through 1000, with a units label beside it. mSpeedList starts from the
 * default speeds, and the controls are filled before their ValueChanged events are hooked, so only
 * later changes mark the form modified. A units change from the broadcaster calls
 * GetControlValues, switches mDistUnits, then refills the controls and labels. An OK close after
 * an edit calls GetControlValues again, and Dispose removes both kinds of subscription.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  internal partial class DrivingSpeedsForm_t : BaseAppForm_t
  {
    private bool mModified;
    private Materials.DistUnitsTypes_t mDistUnits;
    private UnitsOptionsBroadcastIntf_t mUnitsOptionsBroadcaster;
    private IList<double> mSpeedList;
    private System.Windows.Forms.NumericUpDown mInterstateUpDown;
    private System.Windows.Forms.NumericUpDown mMajorUpDown;
    private System.Windows.Forms.NumericUpDown mOtherUpDown;
    private System.Windows.Forms.NumericUpDown mCollectorUpDown;
    private System.Windows.Forms.NumericUpDown mResidentialUpDown;
    private System.Windows.Forms.Label mInterstateUnits;
    private System.Windows.Forms.Label mMajorUnits;
    private System.Windows.Forms.Label mOtherUnits;
    private System.Windows.Forms.Label mCollectorUnits;
    private System.Windows.Forms.Label mResidentialUnits;
    private System.Windows.Forms.Button mReset;
    /// <summary>
    /// The order is residential, collector, other, major, interstate, which is the reverse of the
    /// table rows, so its indexes are not row numbers.
    /// </summary>
    private IList<NumericUpDown> mControlList;
    private System.Windows.Forms.ToolTip mToolTip;
    private System.ComponentModel.IContainer components;

    //
    // DrivingSpeedsForm
    //
    public unsafe DrivingSpeedsForm_t( Form aOwner, UnitsOptionsBroadcastIntf_t aUnitsOptionsBroadcaster )
      : base( aOwner )
    {
      mModified = false;
      mDistUnits = Module1.GetDistanceUnits( Module1.GetUnitsSettings() );
      mUnitsOptionsBroadcaster = aUnitsOptionsBroadcaster;
      // Filled and read by GetControlValues and SetControlValues; it starts with the route
      // calculation's speeds, which the controls show first.
      mSpeedList = new List<double>( Module1.GetDefaultDrivingSpeeds() );
      mControlList = new List<NumericUpDown>();

      try
      {
        InitializeComponent();

        mControlList.Add( mResidentialUpDown );
        mControlList.Add( mCollectorUpDown );
        mControlList.Add( mOtherUpDown );
        mControlList.Add( mMajorUpDown );
        mControlList.Add( mInterstateUpDown );

        UpdateUnitLabels();
        SetControlValues();

        if ( mUnitsOptionsBroadcaster != null )
        {
          mUnitsOptionsBroadcaster.UnitsOptionsChanged +=
            new UnitsOptionsChangedHandler_t( HandleUnitsOptionChanged );
        }

        // Hooked after SetControlValues so the initial fill cannot reach HandleSpeedChanged and
        // set mModified.
        Register();
      }
      catch
      {
        // On failure the base Dispose runs rather than this override, so ReleaseResources is not
        // tried on a half-built form; the exception is then rethrown unchanged.
        base.Dispose( true );
        throw;
      }
    }

    public bool UserModified()
    {
      return mModified;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DrivingSpeedsForm_t ) );
      System.Windows.Forms.TableLayoutPanel theTable;
      System.Windows.Forms.Label theInterstateLabel;
      System.Windows.Forms.Label theMajorLabel;
      System.Windows.Forms.Label theOtherLabel;
      System.Windows.Forms.Label theCollectorLabel;
      System.Windows.Forms.Label theResidentialLabel;
      System.Windows.Forms.Button theClose;
      this.components = new System.ComponentModel.Container();
      theTable = new System.Windows.Forms.TableLayoutPanel();
      theInterstateLabel = new System.Windows.Forms.Label();
      theMajorLabel = new System.Windows.Forms.Label();
      theOtherLabel = new System.Windows.Forms.Label();
      theCollectorLabel = new System.Windows.Forms.Label();
      theResidentialLabel = new System.Windows.Forms.Label();
      this.mInterstateUpDown = new System.Windows.Forms.NumericUpDown();
      this.mMajorUpDown = new System.Windows.Forms.NumericUpDown();
      this.mOtherUpDown = new System.Windows.Forms.NumericUpDown();
      this.mCollectorUpDown = new System.Windows.Forms.NumericUpDown();
      this.mResidentialUpDown = new System.Windows.Forms.NumericUpDown();
      this.mInterstateUnits = new System.Windows.Forms.Label();
      this.mMajorUnits = new System.Windows.Forms.Label();
      this.mOtherUnits = new System.Windows.Forms.Label();
      this.mCollectorUnits = new System.Windows.Forms.Label();
      this.mResidentialUnits = new System.Windows.Forms.Label();
      this.mReset = new System.Windows.Forms.Button();
      this.mToolTip = new System.Windows.Forms.ToolTip( this.components );
      theClose = new System.Windows.Forms.Button();
      theTable.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.mInterstateUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mMajorUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mOtherUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mCollectorUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mResidentialUpDown ) ).BeginInit();
      this.SuspendLayout();
      // 
      // theTable
      // 
      resources.ApplyResources( theTable, "theTable" );
      theTable.Controls.Add( theInterstateLabel, 0, 0 );
      theTable.Controls.Add( theMajorLabel, 0, 1 );
      theTable.Controls.Add( theOtherLabel, 0, 2 );
      theTable.Controls.Add( theCollectorLabel, 0, 3 );
      theTable.Controls.Add( theResidentialLabel, 0, 4 );
      theTable.Controls.Add( this.mInterstateUpDown, 1, 0 );
      theTable.Controls.Add( this.mMajorUpDown, 1, 1 );
      theTable.Controls.Add( this.mOtherUpDown, 1, 2 );
      theTable.Controls.Add( this.mCollectorUpDown, 1, 3 );
      theTable.Controls.Add( this.mResidentialUpDown, 1, 4 );
      theTable.Controls.Add( this.mInterstateUnits, 2, 0 );
      theTable.Controls.Add( this.mMajorUnits, 2, 1 );
      theTable.Controls.Add( this.mOtherUnits, 2, 2 );
      theTable.Controls.Add( this.mCollectorUnits, 2, 3 );
      theTable.Controls.Add( this.mResidentialUnits, 2, 4 );
      theTable.Controls.Add( this.mReset, 0, 5 );
      theTable.Controls.Add( theClose, 1, 5 );
      theTable.Name = "theTable";
      // 
      // theInterstateLabel
      // 
      resources.ApplyResources( theInterstateLabel, "theInterstateLabel" );
      theInterstateLabel.Name = "theInterstateLabel";
      // 
      // theMajorLabel
      // 
      resources.ApplyResources( theMajorLabel, "theMajorLabel" );
      theMajorLabel.Name = "theMajorLabel";
      // 
      // theOtherLabel
      // 
      resources.ApplyResources( theOtherLabel, "theOtherLabel" );
      theOtherLabel.Name = "theOtherLabel";
      // 
      // theCollectorLabel
      // 
      resources.ApplyResources( theCollectorLabel, "theCollectorLabel" );
      theCollectorLabel.Name = "theCollectorLabel";
      // 
      // theResidentialLabel
      // 
      resources.ApplyResources( theResidentialLabel, "theResidentialLabel" );
      theResidentialLabel.Name = "theResidentialLabel";
      // 
      // mInterstateUpDown
      // 
      resources.ApplyResources( this.mInterstateUpDown, "mInterstateUpDown" );
      this.mInterstateUpDown.Maximum = new decimal( new int[] { 1000, 0, 0, 0 } );
      this.mInterstateUpDown.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
      this.mInterstateUpDown.Name = "mInterstateUpDown";
      this.mToolTip.SetToolTip( this.mInterstateUpDown, resources.GetString( "mInterstateUpDown.ToolTip" ) );
      this.mInterstateUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
      // 
      // mMajorUpDown
      // 
      resources.ApplyResources( this.mMajorUpDown, "mMajorUpDown" );
      this.mMajorUpDown.Maximum = new decimal( new int[] { 1000, 0, 0, 0 } );
      this.mMajorUpDown.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
      this.mMajorUpDown.Name = "mMajorUpDown";
      this.mToolTip.SetToolTip( this.mMajorUpDown, resources.GetString( "mMajorUpDown.ToolTip" ) );
      this.mMajorUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
      // 
      // mOtherUpDown
      // 
      resources.ApplyResources( this.mOtherUpDown, "mOtherUpDown" );
      this.mOtherUpDown.Maximum = new decimal( new int[] { 1000, 0, 0, 0 } );
      this.mOtherUpDown.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
      this.mOtherUpDown.Name = "mOtherUpDown";
      this.mToolTip.SetToolTip( this.mOtherUpDown, resources.GetString( "mOtherUpDown.ToolTip" ) );
      this.mOtherUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
      // 
      // mCollectorUpDown
      // 
      resources.ApplyResources( this.mCollectorUpDown, "mCollectorUpDown" );
      this.mCollectorUpDown.Maximum = new decimal( new int[] { 1000, 0, 0, 0 } );
      this.mCollectorUpDown.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
      this.mCollectorUpDown.Name = "mCollectorUpDown";
      this.mToolTip.SetToolTip( this.mCollectorUpDown, resources.GetString( "mCollectorUpDown.ToolTip" ) );
      this.mCollectorUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
      // 
      // mResidentialUpDown
      // 
      resources.ApplyResources( this.mResidentialUpDown, "mResidentialUpDown" );
      this.mResidentialUpDown.Maximum = new decimal( new int[] { 1000, 0, 0, 0 } );
      this.mResidentialUpDown.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
      this.mResidentialUpDown.Name = "mResidentialUpDown";
      this.mToolTip.SetToolTip( this.mResidentialUpDown, resources.GetString( "mResidentialUpDown.ToolTip" ) );
      this.mResidentialUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
      // 
      // mInterstateUnits
      // 
      resources.ApplyResources( this.mInterstateUnits, "mInterstateUnits" );
      this.mInterstateUnits.Name = "mInterstateUnits";
      // 
      // mMajorUnits
      // 
      resources.ApplyResources( this.mMajorUnits, "mMajorUnits" );
      this.mMajorUnits.Name = "mMajorUnits";
      // 
      // mOtherUnits
      // 
      resources.ApplyResources( this.mOtherUnits, "mOtherUnits" );
      this.mOtherUnits.Name = "mOtherUnits";
      // 
      // mCollectorUnits
      // 
      resources.ApplyResources( this.mCollectorUnits, "mCollectorUnits" );
      this.mCollectorUnits.Name = "mCollectorUnits";
      // 
      // mResidentialUnits
      // 
      resources.ApplyResources( this.mResidentialUnits, "mResidentialUnits" );
      this.mResidentialUnits.Name = "mResidentialUnits";
      // 
      // mReset
      // 
      resources.ApplyResources( this.mReset, "mReset" );
      this.mReset.Name = "mReset";
      this.mToolTip.SetToolTip( this.mReset, resources.GetString( "mReset.ToolTip" ) );
      this.mReset.UseVisualStyleBackColor = true;
      this.mReset.Click += new System.EventHandler( this.HandleResetClicked );
      // 
      // theClose
      // 
      resources.ApplyResources( theClose, "theClose" );
      theTable.SetColumnSpan( theClose, 2 );
      theClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      theClose.Name = "theClose";
      theClose.UseVisualStyleBackColor = true;
      // 
      // DrivingSpeedsForm_t
      // 
      this.AcceptButton = theClose;
      resources.ApplyResources( this, "$this" );
      this.Controls.Add( theTable );
      this.Name = "DrivingSpeedsForm_t";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.HandleFormClosing );
      theTable.ResumeLayout( false );
      theTable.PerformLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.mInterstateUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mMajorUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mOtherUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mCollectorUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mResidentialUpDown ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();

    }
    #endregion

    private void HandleFormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
    {
      // theClose sets DialogResult to OK; closing any other way, or closing with no edit, skips
      // the read-back.
      if ( DialogResult == System.Windows.Forms.DialogResult.OK && mModified )
      {
        GetControlValues();
      }
    }

    private void HandleSpeedChanged( object sender, System.EventArgs e )
    {
      mModified = true;
    }

    private void HandleUnitsOptionChanged( Materials.AreaUnits_t aAreaUnits, Materials.DepthUnits_t aDepthUnits, Materials.DistUnitsTypes_t aDistUnits, Materials.ElevationUnits_t aElevationUnits, Materials.LiquidVolumeUnits_t aVolumeUnits, Materials.TemperatureUnits_t aTempUnits, Materials.WeightUnitsTypes_t aWeightUnits, Materials.PressureUnits_t aPressureUnits )
    {
      // The read happens before mDistUnits changes and the refill after, so the read sees the old
      // units and the refill sees aDistUnits.
      GetControlValues();
      mDistUnits = aDistUnits;
      SetControlValues();
      UpdateUnitLabels();
    }

    private void Register()
    {
      mInterstateUpDown.ValueChanged += new System.EventHandler( HandleSpeedChanged );
      mMajorUpDown.ValueChanged += new System.EventHandler( HandleSpeedChanged );
      mOtherUpDown.ValueChanged += new System.EventHandler( HandleSpeedChanged );
      mCollectorUpDown.ValueChanged += new System.EventHandler( HandleSpeedChanged );
      mResidentialUpDown.ValueChanged += new System.EventHandler( HandleSpeedChanged );
    }

    private void Unregister()
    {
      // Removing with a new delegate works because delegates compare equal by target and method.
      mInterstateUpDown.ValueChanged -= new System.EventHandler( HandleSpeedChanged );
      mMajorUpDown.ValueChanged -= new System.EventHandler( HandleSpeedChanged );
      mOtherUpDown.ValueChanged -= new System.EventHandler( HandleSpeedChanged );
      mCollectorUpDown.ValueChanged -= new System.EventHandler( HandleSpeedChanged );
      mResidentialUpDown.ValueChanged -= new System.EventHandler( HandleSpeedChanged );
    }

    /// <summary>
    /// Ends the subscriptions of the constructor, then releases the components.
    /// </summary>
    private void ReleaseResources()
    {
      Unregister();
      if ( mUnitsOptionsBroadcaster != null )
      {
        // Without this the broadcaster keeps a reference to the disposed form and goes on calling
        // HandleUnitsOptionChanged; nulling the field makes a second Dispose skip this step.
        mUnitsOptionsBroadcaster.UnitsOptionsChanged -= new UnitsOptionsChangedHandler_t( HandleUnitsOptionChanged );
        mUnitsOptionsBroadcaster = null;
      }
      if ( components != null )
      {
        components.Dispose();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        try
        {
          ReleaseResources();
        }
        finally
        {
          // Placed in finally so the base releases the window and controls even if an
          // unsubscription throws.
          base.Dispose( true );
        }
      }
      else
      {
        // On the finalizer path only the base runs, since the managed objects touched above may
        // already be finalized.
        base.Dispose( false );
      }
    }
  }
}
