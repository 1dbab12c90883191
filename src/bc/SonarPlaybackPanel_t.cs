/*
 * Stacks four sonar views vertically in three nested horizontal split containers, with a playback
 * form in the row beneath, all inside a table layout. The constructor builds the controls, creates
 * each view's display and subscribes to the playback controller's start and display-type events.
 * Both events lead to ConfigurePanels, which shows, hides and docks split panels so that only
 * displayed views take space. Enable, disable and shutdown calls fan out to all four views, and
 * Dispose removes the controller subscriptions.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  internal class SonarPlaybackPanel_t : UserControl
  {
    #region Member Fields
    //Required designer variable.
    private Container components = null;

    /// <summary>
    /// The playback form sits in the table's second row; the third row is a fixed 20-pixel strip
    /// with no control in it.
    /// </summary>
    private SonarPlaybackForm_t mPlaybackControl = null;
    private SonarView_t mTopSonarView = null;
    private SonarView_t mMiddleSonarView = null;
    private SonarView_t mBottomSonarView = null;
    private SonarView_t mAdditionalSonarView = null;

    /// <summary>
    /// In the outer split, Panel1 holds the top view and Panel2 the inner split. In the inner
    /// split, Panel1 holds the middle view and Panel2 the additional split, whose Panel1 and Panel2
    /// hold the bottom and additional views.
    /// </summary>
    private SplitContainer mOuterSplitView = null;
    private SplitContainer mInnerSplitView = null;
    private SplitContainer mAdditionalSplitView = null;

    #endregion Member Fields

    #region Constructors
    public SonarPlaybackPanel_t()
    {
      try
      {
        InitializeComponent();

        // InitializeComponent must run first, because these properties return fields that it
        // assigns and that are null before it runs.
        TopSonarView.CreateDisplay(snr.SonarDisplayType_t.BeamDisplay);
        MiddleSonarView.CreateDisplay(snr.SonarDisplayType_t.BeamDisplay);
        BottomSonarView.CreateDisplay(snr.SonarDisplayType_t.BothDisplay);
        AdditionalSonarView.CreateDisplay(snr.SonarDisplayType_t.TargetTrackingDisplay);

        // The subscriptions are made only after all four displays exist, because both handlers
        // read those displays.
        Module1.GetPlaybackController().SonarPlaybackStart += new SonarPlaybackController_t.SonarPlaybackStartHandler_t(HandlePlaybackStarted);
        Module1.GetPlaybackController().SonarPlaybackTypeChanged += new SonarPlaybackController_t.SonarPlaybackTypeChanged_t(HandleDisplayTypeChanged);
      }
      catch
      {
        // If setup throws, the control is disposed before the exception is rethrown to the caller.
        base.Dispose(true);
        throw;
      }
    }
    #endregion Constructors

    #region Properties
    public SonarView_t TopSonarView { get { return mTopSonarView; } }
    public SonarView_t MiddleSonarView { get { return mMiddleSonarView; } }
    public SonarView_t BottomSonarView { get { return mBottomSonarView; } }
    public SonarView_t AdditionalSonarView { get { return mAdditionalSonarView; } }
    public SonarPlaybackForm_t SonarPlaybackControl { get { return mPlaybackControl; } }    
    #endregion Properties
 
    #region Methods
    #region Control Methods
    public void DisableDisplays()
    {
      TopSonarView.DisableDisplay();
      MiddleSonarView.DisableDisplay();
      BottomSonarView.DisableDisplay();
      AdditionalSonarView.DisableDisplay();
    }
    public void EnableDisplays()
    {
      TopSonarView.EnableDisplay();
      MiddleSonarView.EnableDisplay();
      BottomSonarView.EnableDisplay();
      AdditionalSonarView.EnableDisplay();
    }
    public void Shutdown()
    {
      TopSonarView.Shutdown();
      MiddleSonarView.Shutdown();
      BottomSonarView.Shutdown();
      AdditionalSonarView.Shutdown();

      SonarPlaybackControl.Shutdown();
    }
    #region Event Handler Methods
    private void HandlePlaybackStarted()
    {
      ConfigurePanels();
    }
    private void HandleDisplayTypeChanged()
    {
      ConfigurePanels();
    }
    #endregion Event Handler Methods
    #region Methods to Update the GUI State
    private unsafe void ConfigurePanels()
    {
      // Layout is suspended on all three containers so the show, hide and dock changes below are
      // laid out together at ResumeLayout.
      mOuterSplitView.SuspendLayout();
      mInnerSplitView.SuspendLayout();
      mAdditionalSplitView.SuspendLayout();

      // A view counts as visible only when the native display flag check and its DisplayVisible
      // property are both true.
      bool topViewVisible = Module1.IsDisplayFlagSet((snr.SonarDisplay_t*)TopSonarView.Display()) && TopSonarView.DisplayVisible;
      bool middleViewVisible = Module1.IsDisplayFlagSet((snr.SonarDisplay_t*)MiddleSonarView.Display()) && MiddleSonarView.DisplayVisible;
      bool botViewVisible = Module1.IsDisplayFlagSet((snr.SonarDisplay_t*)BottomSonarView.Display()) && BottomSonarView.DisplayVisible;
      bool additionalViewVisible = Module1.IsDisplayFlagSet((snr.SonarDisplay_t*)AdditionalSonarView.Display()) && AdditionalSonarView.DisplayVisible;
      bool topOnlyVisible = topViewVisible && !middleViewVisible && !botViewVisible && !additionalViewVisible;
      bool lowerViewsOnlyVisible = !topViewVisible && (middleViewVisible || botViewVisible || additionalViewVisible);
      bool topAndLowerViewsVisible = topViewVisible && (middleViewVisible || botViewVisible || additionalViewVisible);
      bool middleOnlyVisible = middleViewVisible && !botViewVisible && !additionalViewVisible;
      bool additionalWithoutMiddleVisible = !middleViewVisible && (middleViewVisible || additionalViewVisible);
      bool middleAndLowerViewsVisible = middleViewVisible && (botViewVisible || additionalViewVisible);
      bool botOnlyVisible = botViewVisible && !additionalViewVisible;
      bool additionalOnlyVisible = !botViewVisible && additionalViewVisible;
      bool botAndAdditionalVisible = botViewVisible && additionalViewVisible;


      // Each panel is shown when any view inside it is visible; when a whole subtree is hidden,
      // the parent's panel is hidden and the nested panels are not touched.
      if (topViewVisible) { mOuterSplitView.Panel1.Show(); }
      else { mOuterSplitView.Panel1.Hide(); }
      if (middleViewVisible || botViewVisible || additionalViewVisible)
      {
        mOuterSplitView.Panel2.Show();
        if (middleViewVisible) { mInnerSplitView.Panel1.Show(); }
        else { mInnerSplitView.Panel1.Hide(); }
        if (botViewVisible || additionalViewVisible)
        {
          mInnerSplitView.Panel2.Show();
          if( botViewVisible ) { mAdditionalSplitView.Panel1.Show(); }
          else { mAdditionalSplitView.Panel1.Hide(); }
          if (additionalViewVisible) { mAdditionalSplitView.Panel2.Show(); } else { mAdditionalSplitView.Panel2.Hide(); }
        }
        else 
        { 
          mInnerSplitView.Panel2.Hide();
        }
      }
      else
      {
        mOuterSplitView.Panel2.Hide();
      }
     
      // Three separate chains set docking for the outer, inner and additional splits. When no view
      // is visible, none of their conditions hold and docking is left as it was.
      if( topOnlyVisible )
      {
        mOuterSplitView.Panel1.Dock = DockStyle.Fill;
      }
      else if( lowerViewsOnlyVisible )
      {
        mOuterSplitView.Panel2.Dock = DockStyle.Fill;
      }
      else if( topAndLowerViewsVisible )
      {
        mOuterSplitView.Panel1.Dock = DockStyle.None;
        mOuterSplitView.Panel2.Dock = DockStyle.None;
      }

      if( middleOnlyVisible )
      {
        mInnerSplitView.Panel1.Dock = DockStyle.Fill;
      }
      else if( additionalWithoutMiddleVisible )
      {
        mInnerSplitView.Panel2.Dock = DockStyle.Fill;
      }
      else if( middleAndLowerViewsVisible )
      {
        mInnerSplitView.Panel1.Dock = DockStyle.None;
        mInnerSplitView.Panel2.Dock = DockStyle.None;
      }

      // With only the bottom view visible, outer Panel1 is hidden and outer Panel2 fills. Inner
      // Panel1 is hidden and inner Panel2 is shown, and the middle chain sets nothing.
      // botOnlyVisible then fills inner Panel2 and additional Panel1, while additional Panel2
      // stays hidden.
      if (botOnlyVisible)
      {
        mInnerSplitView.Panel2.Dock = DockStyle.Fill;
        mAdditionalSplitView.Panel1.Dock = DockStyle.Fill;
      }
      else if (additionalOnlyVisible)
      {
        mInnerSplitView.Panel2.Dock = DockStyle.Fill;
        mAdditionalSplitView.Panel2.Dock = DockStyle.Fill;
      }
      else if (botAndAdditionalVisible)
      {
        mInnerSplitView.Panel2.Dock = DockStyle.Fill;
        mAdditionalSplitView.Panel1.Dock = DockStyle.None;
        mAdditionalSplitView.Panel2.Dock = DockStyle.None;
      }

      mInnerSplitView.ResumeLayout();
      mOuterSplitView.ResumeLayout();
      mAdditionalSplitView.ResumeLayout();

    }
    #endregion Methods to Update the GUI State
    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          if (components != null)
          {
            components.Dispose();
          }


          // Removing a newly created delegate works because delegates compare by target and
          // method. Without the removal, the controller would keep calling into a disposed panel
          // and keep it alive.
          Module1.GetPlaybackController().SonarPlaybackStart -= new SonarPlaybackController_t.SonarPlaybackStartHandler_t(HandlePlaybackStarted);
          Module1.GetPlaybackController().SonarPlaybackTypeChanged -= new SonarPlaybackController_t.SonarPlaybackTypeChanged_t(HandleDisplayTypeChanged);
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    protected void InitializeComponent()
    {
      TableLayoutPanel theMainLayout = null;

      this.mOuterSplitView = new SplitContainer();
      this.mTopSonarView = new bc.SonarView_t();
      this.mInnerSplitView = new SplitContainer();
      this.mMiddleSonarView = new bc.SonarView_t();
      this.mAdditionalSplitView = new SplitContainer();
      this.mBottomSonarView = new bc.SonarView_t();
      this.mAdditionalSonarView = new bc.SonarView_t();

      this.mPlaybackControl = new bc.SonarPlaybackForm_t();

      theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theMainLayout.SuspendLayout();
      this.mOuterSplitView.Panel1.SuspendLayout();
      this.mOuterSplitView.Panel2.SuspendLayout();
      this.mOuterSplitView.SuspendLayout();
      this.mInnerSplitView.Panel1.SuspendLayout();
      this.mInnerSplitView.Panel2.SuspendLayout();
      this.mInnerSplitView.SuspendLayout();
      this.mAdditionalSplitView.Panel1.SuspendLayout();
      this.mAdditionalSplitView.Panel2.SuspendLayout();
      this.mAdditionalSplitView.SuspendLayout();
      this.SuspendLayout();

      // 
      // theMainLayout
      //
      theMainLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      theMainLayout.ColumnCount = 1;
      theMainLayout.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      theMainLayout.Controls.Add(this.mOuterSplitView, 0, 0);
      theMainLayout.Controls.Add(this.mPlaybackControl, 0, 1);
      theMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      theMainLayout.Location = new System.Drawing.Point(0, 0);
      theMainLayout.Name = "theMainLayout";
      theMainLayout.RowCount = 3;
      theMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      theMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      theMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      theMainLayout.Size = new System.Drawing.Size(567, 605);
      theMainLayout.TabIndex = 1;

      // 
      // mOuterSplitView
      // 
      this.mOuterSplitView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mOuterSplitView.Location = new System.Drawing.Point(0, 0);
      this.mOuterSplitView.Margin = new System.Windows.Forms.Padding(0);
      this.mOuterSplitView.Name = "mOuterSplitView";
      this.mOuterSplitView.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // mOuterSplitView.Panel1
      // 
      this.mOuterSplitView.Panel1.Controls.Add(this.mTopSonarView);
      // 
      // mOuterSplitView.Panel2
      // 
      this.mOuterSplitView.Panel2.Controls.Add(this.mInnerSplitView);
      this.mOuterSplitView.Size = new System.Drawing.Size(567, 554);
      this.mOuterSplitView.SplitterDistance = 133;
      this.mOuterSplitView.TabIndex = 2;
      // 
      // mTopSonarView
      // 
      this.mTopSonarView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mTopSonarView.Location = new System.Drawing.Point(0, 0);
      this.mTopSonarView.Margin = new System.Windows.Forms.Padding(0);
      this.mTopSonarView.Name = "mTopSonarView";
      this.mTopSonarView.Size = new System.Drawing.Size(567, 133);
      this.mTopSonarView.TabIndex = 0;

      // 
      // mInnerSplitView
      // 
      this.mInnerSplitView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mInnerSplitView.Location = new System.Drawing.Point(0, 0);
      this.mInnerSplitView.Margin = new System.Windows.Forms.Padding(0);
      this.mInnerSplitView.Name = "mInnerSplitView";
      this.mInnerSplitView.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // mInnerSplitView.Panel1
      // 
      this.mInnerSplitView.Panel1.Controls.Add(this.mMiddleSonarView);
      // 
      // mInnerSplitView.Panel2
      // 
      this.mInnerSplitView.Panel2.Controls.Add(this.mAdditionalSplitView);
      this.mInnerSplitView.Size = new System.Drawing.Size(567, 417);
      this.mInnerSplitView.SplitterDistance = 138;
      this.mInnerSplitView.TabIndex = 0;
      // 
      // mMiddleSonarView
      // 
      this.mMiddleSonarView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mMiddleSonarView.Location = new System.Drawing.Point(0, 0);
      this.mMiddleSonarView.Margin = new System.Windows.Forms.Padding(0);
      this.mMiddleSonarView.Name = "mMiddleSonarView";
      this.mMiddleSonarView.Size = new System.Drawing.Size(567, 138);
      this.mMiddleSonarView.TabIndex = 0;

      // 
      // mAdditionalSplitView
      // 
      this.mAdditionalSplitView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mAdditionalSplitView.Location = new System.Drawing.Point(0, 0);
      this.mAdditionalSplitView.Name = "mAdditionalSplitView";
      this.mAdditionalSplitView.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // mAdditionalSplitView.Panel1
      // 
      this.mAdditionalSplitView.Panel1.Controls.Add(this.mBottomSonarView);
      // 
      // mAdditionalSplitView.Panel2
      // 
      this.mAdditionalSplitView.Panel2.Controls.Add(this.mAdditionalSonarView);
      this.mAdditionalSplitView.Size = new System.Drawing.Size(567, 275);
      this.mAdditionalSplitView.SplitterDistance = 139;
      this.mAdditionalSplitView.TabIndex = 0;
      // 
      // mBottomSonarView
      // 
      this.mBottomSonarView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mBottomSonarView.Location = new System.Drawing.Point(0, 0);
      this.mBottomSonarView.Margin = new System.Windows.Forms.Padding(0);
      this.mBottomSonarView.Name = "mBottomSonarView";
      this.mBottomSonarView.Size = new System.Drawing.Size(567, 139);
      this.mBottomSonarView.TabIndex = 1;
      // 
      // mAdditonalSonarView
      // 
      this.mAdditionalSonarView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mAdditionalSonarView.Location = new System.Drawing.Point(0, 0);
      this.mAdditionalSonarView.Margin = new System.Windows.Forms.Padding(0);
      this.mAdditionalSonarView.Name = "mAdditionalSonarView";
      this.mAdditionalSonarView.Size = new System.Drawing.Size(567, 132);
      this.mAdditionalSonarView.TabIndex = 2;

      // 
      // mPlaybackControl
      // 
      this.mPlaybackControl.AutoSize = true;
      this.mPlaybackControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mPlaybackControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.mPlaybackControl.Location = new System.Drawing.Point(0, 555);
      this.mPlaybackControl.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.mPlaybackControl.MinimumSize = new System.Drawing.Size(60, 30);
      this.mPlaybackControl.Name = "mPlaybackControl";
      this.mPlaybackControl.Size = new System.Drawing.Size(567, 30);
      this.mPlaybackControl.TabIndex = 1;

      // 
      // SonarPlaybackPanel_t
      // 
      this.Controls.Add(theMainLayout);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "SonarPlaybackPanel_t";
      this.Size = new System.Drawing.Size(567, 605);
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      this.mOuterSplitView.Panel1.ResumeLayout(false);
      this.mOuterSplitView.Panel2.ResumeLayout(false);
      this.mOuterSplitView.ResumeLayout(false);
      this.mInnerSplitView.Panel1.ResumeLayout(false);
      this.mInnerSplitView.Panel2.ResumeLayout(false);
      this.mInnerSplitView.ResumeLayout(false);
      this.mAdditionalSplitView.Panel1.ResumeLayout(false);
      this.mAdditionalSplitView.Panel2.ResumeLayout(false);
      this.mAdditionalSplitView.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion Component Designer generated code
    #endregion Control Methods
    #endregion Methods
  }
}
