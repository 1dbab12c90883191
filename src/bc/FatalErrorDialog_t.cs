/*
 * Shows the problem text and an error-report form headed by the product name. The constructor
 * copies the name, creates three empty native handles, builds the controls, and then switches
 * straight to the no-update layout. The update handlers can later swap the heading, and an update
 * error falls back to the no-update layout. Both buttons close the dialog; Send first shows a
 * notice that the report could not be sent. Dispose tears down the components, the form and then
 * each native handle in a chain of finally blocks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Native;


namespace bc
{
  // Summary:
  //    This is a Windows Form window class for a message dialog that alerts the user when the program 
  //    encounters an unrecoverable (fatal) error, such as an abort or out of memory error, and gives the user 
  //    the option to send an error report.
  //
  internal partial class FatalErrorDialog_t : Form
  {
    /// <summary>
    /// The dialog keeps its own copy of the application name. No software update check runs here
    /// (the updater is the engine's), so the report form is shown at once.
    /// </summary>
    public unsafe FatalErrorDialog_t( NativeStd.NativeString* aAppName, string aProblemText )
    {
      // mAppName owns this copy; the caller's string is not kept.
      mAppName = new DeviceIdentifier( Module1.NewNativeStringCopy( aAppName ) );
      mSoftwareUpdateManager = new SoftwareUpdateManagerHandle();
      mSoftwareUpdateObserver = new SoftwareUpdateObserverHandle();
      mErrorLogXml = new ErrorLogHandle();
      // This must come before the next line, which writes to mProblemTextBox, a control that only
      // InitializeComponent creates.
      InitializeComponent();
      mProblemTextBox.Text = aProblemText;
      // Runs last because it uses the controls and formats the heading from mAppName.
      HandleNoSoftwareUpdateAvailable();
    }

    //
    // FatalErrorDialog_t::HandleNoSoftwareUpdateAvailable
    //
    public virtual unsafe void HandleNoSoftwareUpdateAvailable()
    {
      SuspendLayout();
      mSendButton.Enabled = true;
      mSendButton.Visible = true;
      mNotSendButton.Enabled = true;
      mNotSendButton.Visible = true;
      mProblemLabel.Enabled = true;
      mProblemLabel.Visible = true;
      mProblemTextBox.Enabled = true;
      mProblemTextBox.Visible = true;
      mAutomaticSendLabel.Enabled = true;
      mAutomaticSendLabel.Visible = true;
      mPleaseFillLabel.Enabled = true;
      mPleaseFillLabel.Visible = true;
      mEmailLabel.Enabled = true;
      mEmailLabel.Visible = true;
      mEmailTextBox.Enabled = true;
      mEmailTextBox.Visible = true;
      mProblemDescriptionLabel.Enabled = true;
      mProblemDescriptionLabel.Visible = true;
      mProblemDescriptionTxtBox.Enabled = true;
      mProblemDescriptionTxtBox.Visible = true;
      mProblemDescriptionTxtBox.Enabled = true;
      mProblemDescriptionTxtBox.Visible = true;
      // Hides and disables the automatic-send link again after the block above showed it, so it is
      // the only report control left hidden.
      mAutomaticSendLabel.Visible = false;
      mAutomaticSendLabel.Enabled = false;
      // The looked-up text is used as a format string, with the product name as argument {0}.
      mProblemLabel.Text = String.Format( Module1.GetResManager2().GetString( "A problem occurred with" ), Module1.ToManagedString( mAppName.Get() ) );
      ResumeLayout( false );
      PerformLayout();
    }

    //
    // FatalErrorDialog_t::HandleSoftwareUpdateAvailable
    //
    /// <summary>
    /// With a newer version available the report is not asked for: the dialog tells the user to
    /// update and offers only to close.
    /// </summary>
    public virtual unsafe void HandleSoftwareUpdateAvailable()
    {
      // Changes only the close button and the heading; every other control keeps the state it
      // already had.
      SuspendLayout();
      mNotSendButton.Enabled = true;
      mNotSendButton.Visible = true;
      mProblemLabel.Enabled = true;
      mProblemLabel.Visible = true;
      mProblemLabel.Text = String.Format( Module1.GetResManager2().GetString( "A problem occurred with {0}. A newer version is available; please install it." ), Module1.ToManagedString( mAppName.Get() ) );
      ResumeLayout( false );
      PerformLayout();
    }

    //
    // FatalErrorDialog_t::HandleSoftwareUpdateError
    //
    public virtual void HandleSoftwareUpdateError()
    {
      // Falls back to the full report layout.
      HandleNoSoftwareUpdateAvailable();
    }

    private void ReleaseResources()
    {
      // Emptied here, before base.Dispose; the handle's own Dispose later finds null and deletes
      // nothing further.
      mSoftwareUpdateObserver.Reset();       // don't leak unmanaged memory
      if (components != null)
        components.Dispose();
    }

    //
    // FatalErrorDialog_t::Dispose
    //
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Each step sits in the finally of the one before, so a step that throws does not stop the
        // others; the order is components, form, error log, name, observer, manager.
        try
        {
          ReleaseResources();
        }
        finally
        {
          try
          {
            base.Dispose(true);
          }
          finally
          {
            try
            {
              ((IDisposable)mErrorLogXml).Dispose();
            }
            finally
            {
              try
              {
                ((IDisposable)mAppName).Dispose();
              }
              finally
              {
                try
                {
                  ((IDisposable)mSoftwareUpdateObserver).Dispose();
                }
                finally
                {
                  ((IDisposable)mSoftwareUpdateManager).Dispose();
                }
              }
            }
          }
        }
      }
      else
      {
        // The three handle classes have finalizers of their own that delete what they hold, so the
        // finalizer path leaves them alone.
        base.Dispose(false);
      }
    }

    /// <summary>
    /// Controls flow in flowLayoutPanel1 in the order they are added, with the button table last; a
    /// MaximumSize of 356 by 0 caps a label's width and leaves its height unbounded.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FatalErrorDialog_t));
      components = new System.ComponentModel.Container();
      tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      mSendButton = new System.Windows.Forms.Button();
      mNotSendButton = new System.Windows.Forms.Button();
      mProblemLabel = new System.Windows.Forms.Label();
      mProblemTextBox = new System.Windows.Forms.RichTextBox();
      mPleaseFillLabel = new System.Windows.Forms.Label();
      mEmailLabel = new System.Windows.Forms.Label();
      mEmailTextBox = new System.Windows.Forms.TextBox();
      mProblemDescriptionLabel = new System.Windows.Forms.Label();
      flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      mAutomaticSendLabel = new System.Windows.Forms.LinkLabel();
      mProblemDescriptionTxtBox = new System.Windows.Forms.RichTextBox();
      mToolTip = new System.Windows.Forms.ToolTip(components);
      tableLayoutPanel1.SuspendLayout();
      flowLayoutPanel1.SuspendLayout();
      SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(mSendButton, 0, 0);
      tableLayoutPanel1.Controls.Add(mNotSendButton, 1, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // mSendButton
      // 
      resources.ApplyResources(mSendButton, "mSendButton");
      mSendButton.Name = "mSendButton";
      mToolTip.SetToolTip(mSendButton, resources.GetString("mSendButton.ToolTip"));
      mSendButton.UseVisualStyleBackColor = true;
      mSendButton.Click += new System.EventHandler(this.HandleSendClick);
      // 
      // mNotSendButton
      // 
      resources.ApplyResources(mNotSendButton, "mNotSendButton");
      mNotSendButton.Name = "mNotSendButton";
      mToolTip.SetToolTip(mNotSendButton, resources.GetString("mNotSendButton.ToolTip"));
      mNotSendButton.UseVisualStyleBackColor = true;
      mNotSendButton.Click += new System.EventHandler(this.HandleNoThanksClick);
      // 
      // mProblemLabel
      // 
      resources.ApplyResources(mProblemLabel, "mProblemLabel");
      mProblemLabel.MaximumSize = new System.Drawing.Size(356, 0);
      mProblemLabel.Name = "mProblemLabel";
      // 
      // mProblemTextBox
      // 
      resources.ApplyResources(mProblemTextBox, "mProblemTextBox");
      mProblemTextBox.Name = "mProblemTextBox";
      // 
      // mPleaseFillLabel
      // 
      resources.ApplyResources(mPleaseFillLabel, "mPleaseFillLabel");
      mPleaseFillLabel.MaximumSize = new System.Drawing.Size(356, 0);
      mPleaseFillLabel.Name = "mPleaseFillLabel";
      // 
      // mEmailLabel
      // 
      resources.ApplyResources(mEmailLabel, "mEmailLabel");
      mEmailLabel.MaximumSize = new System.Drawing.Size(356, 0);
      mEmailLabel.Name = "mEmailLabel";
      // 
      // mEmailTextBox
      // 
      resources.ApplyResources(mEmailTextBox, "mEmailTextBox");
      mEmailTextBox.Name = "mEmailTextBox";
      // 
      // mProblemDescriptionLabel
      // 
      resources.ApplyResources(mProblemDescriptionLabel, "mProblemDescriptionLabel");
      mProblemDescriptionLabel.MaximumSize = new System.Drawing.Size(356, 0);
      mProblemDescriptionLabel.Name = "mProblemDescriptionLabel";
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
      flowLayoutPanel1.Controls.Add(mProblemLabel);
      flowLayoutPanel1.Controls.Add(mProblemTextBox);
      flowLayoutPanel1.Controls.Add(mAutomaticSendLabel);
      flowLayoutPanel1.Controls.Add(mPleaseFillLabel);
      flowLayoutPanel1.Controls.Add(mEmailLabel);
      flowLayoutPanel1.Controls.Add(mEmailTextBox);
      flowLayoutPanel1.Controls.Add(mProblemDescriptionLabel);
      flowLayoutPanel1.Controls.Add(mProblemDescriptionTxtBox);
      flowLayoutPanel1.Controls.Add(tableLayoutPanel1);
      flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // mAutomaticSendLabel
      // 
      resources.ApplyResources(mAutomaticSendLabel, "mAutomaticSendLabel");
      mAutomaticSendLabel.MaximumSize = new System.Drawing.Size(356, 0);
      mAutomaticSendLabel.Name = "mAutomaticSendLabel";
      // 
      // mProblemDescriptionTxtBox
      // 
      resources.ApplyResources(mProblemDescriptionTxtBox, "mProblemDescriptionTxtBox");
      mProblemDescriptionTxtBox.Name = "mProblemDescriptionTxtBox";
      // 
      // FatalErrorDialog_t
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(flowLayoutPanel1);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      Name = "FatalErrorDialog_t";
      ShowIcon = false;
      tableLayoutPanel1.ResumeLayout(false);
      flowLayoutPanel1.ResumeLayout(false);
      flowLayoutPanel1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
    /// <summary>
    /// Closing without sending; no report is built on this path.
    /// </summary>
    /// <summary>
    /// Error reports go to the maker's error-report service, which nothing serves here: the user
    /// is told that the report could not be sent, and the dialog closes.
    /// </summary>
    private void HandleSendClick(System.Object o, System.EventArgs e)
    {
      MessageBox.Show( this, Module1.GetResManager2().GetString( "The error report could not be sent." ), Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
      Close();
    }

    private void HandleNoThanksClick(System.Object o, System.EventArgs e)
    {
      Close();
    }


    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label mProblemLabel;
    private System.Windows.Forms.RichTextBox mProblemTextBox;
    private System.Windows.Forms.Label mPleaseFillLabel;
    private System.Windows.Forms.Label mEmailLabel;
    private System.Windows.Forms.TextBox mEmailTextBox;
    private System.Windows.Forms.Label mProblemDescriptionLabel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Button mSendButton;
    private System.Windows.Forms.Button mNotSendButton;
    private System.Windows.Forms.RichTextBox mProblemDescriptionTxtBox;
    private System.Windows.Forms.LinkLabel mAutomaticSendLabel;
    readonly private SoftwareUpdateManagerHandle mSoftwareUpdateManager;
    readonly private SoftwareUpdateObserverHandle mSoftwareUpdateObserver;
    private bool mCopyMode;
    readonly private DeviceIdentifier mAppName;
    private IContainer components;
    private System.Windows.Forms.ToolTip mToolTip;
    readonly private ErrorLogHandle mErrorLogXml;
  } // end class FatalErrorDialog_t
} // end namespace bc
