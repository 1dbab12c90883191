/*
 * A user control that shows one waypoint's name and position in two borderless text boxes bound to
 * the waypoint, beside an icon that marks geotagged photos. The constructor builds the layout,
 * binds the text boxes, sizes them, makes them read-only when the user-data editor forbids
 * changes, and subscribes to the waypoint's position changes and to global geo-settings changes.
 * Position changes on the waypoint are re-raised through this control's PositionChanged event.
 * Dispose removes both subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  partial class WaypointProperties_t : UserControl, PositionableIntf_t
  {
    private Native.ResizableTextBox_t mName;
    private System.Windows.Forms.PictureBox mWaypointPicture;
    private System.Windows.Forms.TextBox           mPosition;

    public virtual event System.EventHandler PositionChanged;

    public WaypointProperties_t(WaypointTag_t aWptTag)
    {
      mWaypoint = aWptTag;
      // Stays true unless every step below succeeds, so a throw anywhere disposes the half-built
      // control in the finally block.
      bool lFailed = true;
      try
      {
        InitializeComponent();

        Display();

        SetSymbolImage();

        // Runs after Display so the width fits the bound position text.
        Module1.ShrinkToAutomaticWidth(mPosition);
        
        // The name box must be at least as wide as the shrunk position box, so this minimum is
        // taken from mPosition before mName is shrunk.
        Size lSize = mName.Size;
        lSize.Width = mPosition.Width;
        mName.MinimumSize = lSize;
        Module1.ShrinkToAutomaticWidth(mName);

        {
          bool lCanModify = Module1.GetUserDataEditor().CanModifyData();
          mName.ReadOnly = !lCanModify;
          mPosition.ReadOnly = !lCanModify;
        }

        mWaypoint.PositionChanged += new System.EventHandler(HandlePositionChanged);
        Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);

        lFailed = false;
      }
      finally
      {
        if (lFailed)
          base.Dispose(true);
      }
    }

    public WaypointTag_t Waypoint
    {
      get
      {
        return mWaypoint;
      }
    }

    #region PositionableIntf_t Members

    public virtual PositionTag_t Position
    {
      get
      {
        return mWaypoint.Position;
      }
      set
      {
        mWaypoint.Position = value;
      }
    }

    #endregion

    private void InitializeComponent()
    {
      System.Windows.Forms.TableLayoutPanel layoutPanel1;

      System.ComponentModel.ComponentResourceManager resources = null;
      layoutPanel1 = null;

      resources = new System.ComponentModel.ComponentResourceManager(typeof(WaypointProperties_t));
      this.mName = new Native.ResizableTextBox_t();
      this.mWaypointPicture = new System.Windows.Forms.PictureBox();
      this.mPosition = new System.Windows.Forms.TextBox();
      layoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      layoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mWaypointPicture)).BeginInit();
      this.SuspendLayout();
      // 
      // theMainLayout
      // 
      resources.ApplyResources(layoutPanel1, "theMainLayout");
      layoutPanel1.Controls.Add(this.mName, 1, 0);
      layoutPanel1.Controls.Add(this.mWaypointPicture, 0, 0);
      layoutPanel1.Controls.Add(this.mPosition, 1, 1);
      layoutPanel1.Name = "theMainLayout";
      // 
      // mName
      // 
      this.mName.BackColor = System.Drawing.SystemColors.Window;
      this.mName.BorderStyle = BorderStyle.None;
      resources.ApplyResources(this.mName, "mName");
      this.mName.MaximumSize = new System.Drawing.Size(175, 0);
      this.mName.MinimumSize = new System.Drawing.Size(50, 22);
      this.mName.Name = "mName";
      // 
      // mWaypointPicture
      // 
      resources.ApplyResources(this.mWaypointPicture, "mWaypointPicture");
      this.mWaypointPicture.Name = "mWaypointPicture";
      layoutPanel1.SetRowSpan(this.mWaypointPicture, 2);
      this.mWaypointPicture.TabStop = false;
      // 
      // mPosition
      // 
      this.mPosition.BackColor = System.Drawing.SystemColors.Window;
      this.mPosition.BorderStyle = BorderStyle.None;
      resources.ApplyResources(this.mPosition, "mPosition");
      this.mPosition.Name = "mPosition";
      // 
      // WaypointProperties_t
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(layoutPanel1);
      this.Name = "WaypointProperties_t";
      layoutPanel1.ResumeLayout(false);
      layoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mWaypointPicture)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void Display()
    {
      System.Windows.Forms.Binding lBinding = null;
      {
        // OnValidation writes an edit back to the waypoint only when the box validates, and the
        // Parse handler converts the typed name first.
        lBinding = new System.Windows.Forms.Binding("Text", mWaypoint, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
        lBinding.Parse += new System.Windows.Forms.ConvertEventHandler(Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleWptNameParse);
        mName.DataBindings.Add(lBinding);
      }

      {
        lBinding = new System.Windows.Forms.Binding("Text", mWaypoint, "Position", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
        // Format turns the waypoint position into display text, and Parse turns typed text back
        // into a position.
        lBinding.Format += new System.Windows.Forms.ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat);
        lBinding.Parse += new System.Windows.Forms.ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse);
        mPosition.DataBindings.Add(lBinding);
      }

      Module1.GetDelayedBinding().Register(mName);
      Module1.GetDelayedBinding().Register(mPosition);
    }

    private void SetSymbolImage()
    {
      if (mWaypoint.IsGeotaggedPhoto)
        mWaypointPicture.Image = Module1.GetResManager2().Image("Photo_30");
      else
        mWaypointPicture.Image = Module1.GetResManager2().Image("Waypoint_30");
    }
    
    private void HandlePositionChanged(object aSender, System.EventArgs aArgs)
    {
      // Copying to a local first keeps an unsubscribe between the null check and the call from
      // causing a null call; the waypoint, not this control, is passed on as sender.
      System.EventHandler lHandler = PositionChanged;
      if (lHandler != null)
        lHandler(aSender, aArgs);
    }

    private void HandleGeoSettingsChanged()
    {
      // Re-reads the bound position so its text is formatted again under the changed settings.
      Module1.GetDelayedBinding().ReadValue(mPosition);
    }

    /// <summary>
    /// Drops the subscriptions made by the constructor.
    /// </summary>
    private void ReleaseResources()
    {
      // A new delegate for the same target and method compares equal, so this removes the handler
      // added in the constructor.
      mWaypoint.PositionChanged -= new System.EventHandler(HandlePositionChanged);
      Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
    }

    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        try
        {
          ReleaseResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }

    private WaypointTag_t mWaypoint;
    private System.ComponentModel.Container mComponents;
  }
}
