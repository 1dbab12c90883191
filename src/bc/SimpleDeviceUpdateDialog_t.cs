/*
 * A form that shows an available device update and lets the user start or decline it. It displays
 * the device's short name, the current and new version strings and the update size, all converted
 * from native strings. The Update button passes the stored device to the native module's
 * BeginDeviceUpdate, Cancel reports the cancellation to the device, and both then close the form.
 */
namespace bc
{
  using System;
  using System.ComponentModel;
  using System.Text;
  using System.Windows.Forms;
  using System.Data;
  using global::bc;
  using std;
  using NativeModule = global::Module1;

  class SimpleDeviceUpdateDialog_t : BaseAppForm_t
  {
    #region Overrides

    /// <summary>
    /// Components are disposed only on explicit disposal, and the finally block still disposes the
    /// base form if that step throws.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing ) {
        try {
          DisposeComponents();
        } finally {
          base.Dispose( disposing );
        }
      } else {
        base.Dispose( disposing );
      }
    }

    #region Member Data

    private Container components;
    private TableLayoutPanel mMainLayout;
    private Button mUpdateButton;
    private Button mCancelButton;
    private Label mUpdateAvailableLabel;
    private Label mCurrentVersionLabel;
    private Label mUpdateVersionLabel;
    private Label mUpdateSizeLabel;
    private UpdateDevice_t mUpdateDevice;

    #endregion

    #endregion

    #region Public Methods and Constructors

    public unsafe SimpleDeviceUpdateDialog_t( Form aOwner, UpdateDevice_t aDevice, NativeString_t* aOldVersionString, NativeString_t* aNewVersionString, NativeString_t* aUpdateSize ) 
      : base( aOwner )
    {
      mUpdateDevice = aDevice;
      // Despite its name, this flag marks that setup succeeded; if a step throws, it stays false
      // and the finally block disposes the half-built form before the exception propagates.
      bool DisposeCalled = false;
      try {
        InitializeComponent();
        mUpdateButton.Enabled = true;
        mCancelButton.Enabled = true;
        mUpdateAvailableLabel.Text = string.Format(	 NativeModule.GetResManager2().GetString( "An update is available for {0}" ), aDevice.ShortName );
        mCurrentVersionLabel.Text = NativeModule.ToManagedString( (NativeStd.NativeString*)aOldVersionString );
        mUpdateVersionLabel.Text = NativeModule.ToManagedString( (NativeStd.NativeString*)aNewVersionString );
        mUpdateSizeLabel.Text = NativeModule.ToManagedString( (NativeStd.NativeString*)aUpdateSize );
        DisposeCalled = true;
      } finally {
        if( !DisposeCalled ) {
          base.Dispose( true );
        }
      }
    }
    #endregion

    #region Private Class

    private void DisposeComponents()
    {
      if( components != null ) {
        IDisposable DY = components;
        if( DY != null ) {
          DY.Dispose();
        }
      }
    }

    private void InitializeComponent()
    {
      ComponentResourceManager theResources = null;
      TableLayoutPanel theUpdateInfoTable;
      GroupBox theGroupBox;
      TableLayoutPanel theInnerLayout;
      FlowLayoutPanel theFlowLayoutPanel = null;
      Label theCurrentVersionLabel, theUpdateSizeLabel, theUpdateVersionLabel;
      GroupBox theUpdateInfoGroupBox = null;
      theInnerLayout = null;
      theGroupBox = null;
      theUpdateInfoTable = null;
      theUpdateVersionLabel = null;
      theUpdateSizeLabel = null;
      theCurrentVersionLabel = null;
      theResources = new ComponentResourceManager( typeof( SimpleDeviceUpdateDialog_t ) );
      mCancelButton = new Button();
      mUpdateButton = new Button();
      mUpdateAvailableLabel = new Label();
      mUpdateVersionLabel = new Label();
      mUpdateSizeLabel = new Label();
      mCurrentVersionLabel = new Label();
      mMainLayout = new TableLayoutPanel();
      theFlowLayoutPanel = new FlowLayoutPanel();
      theUpdateInfoGroupBox = new GroupBox();
      theInnerLayout = new TableLayoutPanel();
      theGroupBox = new GroupBox();
      theUpdateInfoTable = new TableLayoutPanel();
      theUpdateVersionLabel = new Label();
      theUpdateSizeLabel = new Label();
      theCurrentVersionLabel = new Label();
      theFlowLayoutPanel.SuspendLayout();
      theInnerLayout.SuspendLayout();
      theGroupBox.SuspendLayout();
      theUpdateInfoTable.SuspendLayout();
      mMainLayout.SuspendLayout();
      SuspendLayout();
      theResources.ApplyResources( theFlowLayoutPanel, "theFlowLayoutPanel" );
      theFlowLayoutPanel.Controls.Add( mCancelButton );
      theFlowLayoutPanel.Controls.Add( mUpdateButton );
      theFlowLayoutPanel.Name = "theFlowLayoutPanel";
      theResources.ApplyResources( mCancelButton, "mCancelButton" );
      mCancelButton.Name = "mCancelButton";
      mCancelButton.UseVisualStyleBackColor = true;
      mCancelButton.Click += new EventHandler( HandleCancelClicked );
      theResources.ApplyResources( mUpdateButton, "mUpdateButton" );
      mUpdateButton.Name = "mUpdateButton";
      mUpdateButton.UseVisualStyleBackColor = true;
      mUpdateButton.Click += new EventHandler( HandleUpdateClicked );
      theResources.ApplyResources( theUpdateInfoGroupBox, "theUpdateInfoGroupBox" );
      theUpdateInfoGroupBox.Name = "theUpdateInfoGroupBox";
      theUpdateInfoGroupBox.TabStop = false;
      theResources.ApplyResources( theInnerLayout, "mInnerLayout" );
      theInnerLayout.Controls.Add( mUpdateAvailableLabel, 0, 0 );
      theInnerLayout.Controls.Add( theGroupBox, 0, 1 );
      theInnerLayout.Name = "mInnerLayout";
      theResources.ApplyResources( mUpdateAvailableLabel, "mUpdateAvailableLabel" );
      var theMaximumSize = new System.Drawing.Size( 300, 0 );
      mUpdateAvailableLabel.MaximumSize = theMaximumSize;
      mUpdateAvailableLabel.Name = "mUpdateAvailableLabel";
      theResources.ApplyResources( theGroupBox, "theGroupBox" );
      theGroupBox.Controls.Add( theUpdateInfoTable );
      theGroupBox.Name = "theGroupBox";
      theGroupBox.TabStop = false;
      theResources.ApplyResources( theUpdateInfoTable, "theUpdateInfoTable" );
      theUpdateInfoTable.Controls.Add( theUpdateVersionLabel, 1, 1 );
      theUpdateInfoTable.Controls.Add( mUpdateVersionLabel, 2, 1 );
      theUpdateInfoTable.Controls.Add( theUpdateSizeLabel, 1, 2 );
      theUpdateInfoTable.Controls.Add( mUpdateSizeLabel, 2, 2 );
      theUpdateInfoTable.Controls.Add( theCurrentVersionLabel, 1, 0 );
      theUpdateInfoTable.Controls.Add( mCurrentVersionLabel, 2, 0 );
      theUpdateInfoTable.Name = "theUpdateInfoTable";
      theResources.ApplyResources( theUpdateVersionLabel, "theUpdateVersionLabel" );
      theUpdateVersionLabel.Name = "theUpdateVersionLabel";
      theResources.ApplyResources( mUpdateVersionLabel, "mUpdateVersionLabel" );
      mUpdateVersionLabel.Name = "mUpdateVersionLabel";
      theResources.ApplyResources( theUpdateSizeLabel, "theUpdateSizeLabel" );
      theUpdateSizeLabel.Name = "theUpdateSizeLabel";
      theResources.ApplyResources( mUpdateSizeLabel, "mUpdateSizeLabel" );
      mUpdateSizeLabel.Name = "mUpdateSizeLabel";
      theResources.ApplyResources( theCurrentVersionLabel, "theCurrentVersionLabel" );
      theCurrentVersionLabel.Name = "theCurrentVersionLabel";
      theResources.ApplyResources( mCurrentVersionLabel, "mCurrentVersionLabel" );
      mCurrentVersionLabel.Name = "mCurrentVersionLabel";
      theResources.ApplyResources( mMainLayout, "mMainLayout" );
      mMainLayout.Controls.Add( theInnerLayout, 0, 0 );
      mMainLayout.Controls.Add( theFlowLayoutPanel, 0, 1 );
      mMainLayout.Name = "mMainLayout";
      theResources.ApplyResources( this, "$this" );
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add( mMainLayout );
      Name = "SimpleDeviceUpdateDialog_t";
      theFlowLayoutPanel.ResumeLayout( false );
      theFlowLayoutPanel.PerformLayout();
      theInnerLayout.ResumeLayout( false );
      theInnerLayout.PerformLayout();
      theGroupBox.ResumeLayout( false );
      theGroupBox.PerformLayout();
      theUpdateInfoTable.ResumeLayout( false );
      theUpdateInfoTable.PerformLayout();
      mMainLayout.ResumeLayout( false );
      mMainLayout.PerformLayout();
      ResumeLayout( false );
      PerformLayout();
    }

    private void HandleCancelClicked( object sender, EventArgs e )
    {
      // The device is told that the user declined before the form closes.
      mUpdateDevice.HandleUserCancelled();
      Close();
    }

    private void HandleUpdateClicked( object sender, EventArgs e )
    {
      NativeModule.BeginDeviceUpdate( mUpdateDevice );
      Close();
    }

    #endregion
  };
}
