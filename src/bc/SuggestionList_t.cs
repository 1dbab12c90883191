/*
 * A borderless drop-down form shows suggestions beneath an attached control, follows that control
 * as it moves or resizes, and turns its keys into list navigation. Show(Control) moves the size,
 * key and leave hooks from the previous control to the new one, then slides the form open below
 * it, and Hide slides it shut. Index changes and picks from the inner list box are raised again as
 * this form's own events. Losing focus hides the list, and disposing removes every hook.
 * AutoCompleteTextBox_t sends Return to its attached controller instead of normal key handling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace bc
{
  public partial class SuggestionList_t : Form
  {
    /// <summary>
    /// Flags for AnimateWindow: showing slides downward with AW_ACTIVATE, and hiding slides upward
    /// with AW_HIDE.
    /// </summary>
    const uint  AW_VER_POSITIVE = 0x00000004;
    const uint  AW_VER_NEGATIVE = 0x00000008;
    const uint  AW_HIDE = 0x00010000;
    const uint  AW_ACTIVATE = 0x00020000;

    [DllImport("user32.dll")]
    static extern bool  AnimateWindow(int aHandle, uint aTime, uint aFlags);

    SuggestionListBox_t  mListBox;
    Control  mControl = null;

    public event EventHandler  SelectedItemClicked = null;
    public event EventHandler  SelectedIndexChanged = null;

    /// <summary>
    /// Copying the delegate to a local first means a handler removed between the null test and the
    /// call cannot cause a null call.
    /// </summary>
    protected void  RaiseSelectedItemClicked(object aSender, EventArgs aArgs)
    {
      EventHandler  handler = SelectedItemClicked;
      if (handler != null)
      {
        handler(aSender, aArgs);
      }
    }

    protected void  RaiseSelectedIndexChanged(object aSender, EventArgs aArgs)
    {
      EventHandler  handler = SelectedIndexChanged;
      if (handler != null)
      {
        handler(aSender, aArgs);
      }
    }

    /// <summary>
    /// The form follows its owner form's moves and hides on deactivation. The list box's KeyUp goes
    /// to the same handler as the control's, so Return and Escape work wherever focus is.
    /// </summary>
    public SuggestionList_t(Form aOwner)
    {
      InitializeComponent();
      Owner = aOwner;
      StartPosition = FormStartPosition.Manual;

      Owner.LocationChanged += HandleOwnerLocationChanged;
      Deactivate += HandleFormDeactivating;
      
      mListBox.SelectedIndexChanged += HandleListBoxSelectedIndexChanged;
      mListBox.SelectedItemClicked += HandleListBoxSelectedItemClicked;
      mListBox.KeyUp += HandleControlKeyUp;
      mListBox.SizeChanged += HandleListBoxSizeChanged;
    }

    public void  BeginUpdate()
    {
      mListBox.BeginUpdate();
    }

    public void  EndUpdate()
    {
      mListBox.EndUpdate();
    }

    /// <summary>
    /// Only acts when hidden. The width and position are set before the animation so it starts from
    /// the right place, and focus then goes back to the control so typing continues.
    /// </summary>
    void  Show()
    {
      if (!this.Visible)
      {
        HandleControlSizedChanged(this, EventArgs.Empty);
        UpdateLocation();

        AnimateWindow(Handle.ToInt32(), 100, AW_ACTIVATE | AW_VER_POSITIVE);

        this.Visible = true;
        mControl.Focus();
      }
    }

    /// <summary>
    /// Calling again with the same control skips the rewiring and only shows the form. A new
    /// control causes the old one's hooks to be removed and the list to hide first.
    /// </summary>
    public void  Show(Control aOwner)
    {
      if (aOwner != mControl)
      {
        if (mControl != null)
        {
          mControl.SizeChanged -= HandleControlSizedChanged;
          mControl.KeyDown -= HandleControlKeyDown;
          mControl.KeyUp -= HandleControlKeyUp;
          mControl.PreviewKeyDown -= HandleControlPreviewKeyDown;
          mControl.Leave -= HandleControlLeave;
        }

        Hide();
        mControl = aOwner;

        mControl.SizeChanged += HandleControlSizedChanged;
        mControl.KeyDown += HandleControlKeyDown;
        mControl.KeyUp += HandleControlKeyUp;
        mControl.PreviewKeyDown += HandleControlPreviewKeyDown;
        mControl.Leave += HandleControlLeave;
      }

      Show();
    }

    /// <summary>
    /// Shadows Form.Hide, so callers through this type get the slide-up animation. A hidden form is
    /// left alone.
    /// </summary>
    public new void  Hide()
    {
      if (this.Visible)
      {
        AnimateWindow(Handle.ToInt32(), 100, AW_HIDE | AW_VER_NEGATIVE);
        this.Visible = false;
      }
    }

    /// <summary>
    /// A WM_PRINT, such as AnimateWindow can send when it captures the window, marks a hidden form
    /// Visible before normal handling.
    /// </summary>
    protected override void  WndProc(ref Message aMessage)
    {
      const int  WM_PRINT = 0x0317;

      if (aMessage.Msg == WM_PRINT && !Visible)
      {
        Visible = true;
      }

      base.WndProc(ref aMessage);
    }

    public Control  OwnerControl
    {
      get { return mControl; }
    }

    public ListBox.ObjectCollection  Items
    {
      get { return mListBox.Items; }
    }

    public int  SelectedIndex
    {
      get { return mListBox.SelectedIndex; }
    }

    void  InitializeComponent()
    {
      ComponentResourceManager  resources = new ComponentResourceManager(typeof(SuggestionList_t));
      this.mListBox = new SuggestionListBox_t();
      this.SuspendLayout();
      // 
      // mListBox
      // 
      resources.ApplyResources(this.mListBox, "mListBox");
      this.mListBox.FormattingEnabled = true;
      this.mListBox.Name = "mListBox";
      this.mListBox.TabStop = false;
      // 
      // SuggestionList_t
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.ControlBox = false;
      this.Controls.Add(this.mListBox);
      this.DoubleBuffered = true;
      this.ForeColor = Color.DarkGray;
      this.FormBorderStyle = FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SuggestionList_t";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }

    /// <summary>
    /// The form and the list box both match the attached control's width.
    /// </summary>
    void  HandleControlSizedChanged(object a, EventArgs b)
    {
      Width = mControl.Width;
      mListBox.Width = mControl.Width;
    }

    void  HandleOwnerLocationChanged(object a, EventArgs b)
    {
      UpdateLocation();
    }

    /// <summary>
    /// The control's Location is relative to its parent, so it is mapped to the screen through the
    /// parent and then moved down by the control's height. For example, a control at (10,20) in a
    /// parent whose origin is at (300,200) on screen, 24 high, puts the list at (310,244).
    /// </summary>
    void  UpdateLocation()
    {
      if (mControl == null)
      {
        return;
      }

      Point  offset = mControl.Location;
      Point  loc = mControl.Parent.PointToScreen(offset);

      loc.Y += mControl.Height;
      Location = loc;
    }

    /// <summary>
    /// Tab would normally move focus, so marking it an input key lets KeyDown see it.
    /// </summary>
    void  HandleControlPreviewKeyDown(object a, PreviewKeyDownEventArgs aArgs)
    {
      if (aArgs.KeyCode == Keys.Tab)
      {
        aArgs.IsInputKey = true;
      }
    }

    /// <summary>
    /// Keys are marked handled even at the ends, so the control never acts on them while the list
    /// is shown. With 3 items, Down from index 2 stays at 2, Down with no selection (-1) goes to 0,
    /// and Up from 0 or -1 does nothing.
    /// </summary>
    void  HandleControlKeyDown(object a, KeyEventArgs aArgs)
    {
      if (Visible)
      {
        if (aArgs.KeyCode == Keys.Down || (aArgs.KeyCode == Keys.Tab && !aArgs.Shift))
        {
          aArgs.Handled = true;
          if (mListBox.SelectedIndex < Items.Count - 1 && mListBox.Items.Count > 0)
          {
            mListBox.SelectedIndex = mListBox.SelectedIndex + 1;
          }
        }

        if (aArgs.KeyCode == Keys.Up || (aArgs.KeyCode == Keys.Tab && aArgs.Shift))
        {
          aArgs.Handled = true;
          if (mListBox.SelectedIndex > 0 && mListBox.Items.Count > 0)
          {
            mListBox.SelectedIndex = mListBox.SelectedIndex - 1;
          }
        }
      }
    }

    /// <summary>
    /// Return raises SelectedItemClicked only when an item is selected, and Escape hides the list.
    /// </summary>
    void  HandleControlKeyUp(object a, KeyEventArgs aArgs)
    {
      if (Visible)
      {
        if (aArgs.KeyCode == Keys.Return)
        {
          aArgs.Handled = true;
          if (mListBox.SelectedIndex > -1)
          {
            RaiseSelectedItemClicked(this, EventArgs.Empty);
          }
        }

        if (aArgs.KeyCode == Keys.Escape)
        {
          aArgs.Handled = true;
          Hide();
        }
      }
    }

    void  HandleListBoxSelectedIndexChanged(object a, EventArgs b)
    {
      RaiseSelectedIndexChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// SelectedIndexChanged is raised before SelectedItemClicked, so listeners see the new index
    /// before the pick. Both are raised inside the scope of detach, which is disposed after them.
    /// </summary>
    void  HandleListBoxSelectedItemClicked(object a, EventArgs aArgs)
    {
      using (Native.Detach_t detach = new Native.Detach_t(mListBox, "SelectedIndexChanged", HandleListBoxSelectedIndexChanged))
      {
        RaiseSelectedIndexChanged(this, EventArgs.Empty);
        RaiseSelectedItemClicked(this, aArgs);
      }
    }

    /// <summary>
    /// Focus that moved into this form, as when the list is clicked, keeps it open.
    /// </summary>
    void  HandleControlLeave(object a, EventArgs b)
    {
      if (!ContainsFocus && Visible)
      {
        Hide();
      }
    }

    void  HandleFormDeactivating(object a, EventArgs b)
    {
      // defer the handling until the deactivate event has been processed
      object[]  eventArgs = new object[]
      {
        a,
        b
      };

      // When the posted call runs, focus has settled, so mControl.ContainsFocus shows where it
      // went.
      BeginInvoke(new EventHandler(HandleFormDeactivated), eventArgs);
    }

    void  HandleFormDeactivated(object aSender, EventArgs aArgs)
    {
      if (!mControl.ContainsFocus && Visible)
      {
        Hide();
      }
    }

    /// <summary>
    /// The form grows to the list's preferred height only while it holds 6 items or fewer, and it
    /// never shrinks here. With 4 items, a preferred height of 80 and Height 60, it becomes 80.
    /// </summary>
    void  HandleListBoxSizeChanged(object a, EventArgs b)
    {
      if (mListBox.Items.Count <= 6 && Height < mListBox.PreferredHeight)
      {
        Height = mListBox.PreferredHeight;
      }
    }

    /// <summary>
    /// Unhooks the owner form, the list box and the attached control.
    /// </summary>
    void  OnDispose()
    {
      if (Owner != null)
      {
        Owner.LocationChanged -= HandleOwnerLocationChanged;
      }
      Deactivate -= HandleFormDeactivating;

      mListBox.SelectedIndexChanged -= HandleListBoxSelectedIndexChanged;
      mListBox.SelectedItemClicked -= HandleListBoxSelectedItemClicked;
      mListBox.KeyUp -= HandleControlKeyUp;
      mListBox.SizeChanged -= HandleListBoxSizeChanged;

      if (mControl != null)
      {
        mControl.SizeChanged -= HandleControlSizedChanged;
        mControl.KeyDown -= HandleControlKeyDown;
        mControl.KeyUp -= HandleControlKeyUp;
        mControl.PreviewKeyDown -= HandleControlPreviewKeyDown;
        mControl.Leave -= HandleControlLeave;
        mControl = null;
      }
    }

    /// <summary>
    /// base.Dispose runs even if unhooking throws. The finalizer path skips unhooking, because
    /// other managed objects may already be gone.
    /// </summary>
    protected override void  Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        try
        {
          OnDispose();
        }
        finally
        {
          base.Dispose(aDisposing);
        }
      }
      else
      {
        base.Dispose(aDisposing);
      }
    }
  }

  partial class AutoCompleteTextBox_t : TextBox
  {
    AutoCompleteController_t  mAutoComplete = null;

    public AutoCompleteController_t  CustomAutoComplete
    {
      get { return mAutoComplete; }
      // Setting a controller attaches it to this box straight away.
      set
      {
        mAutoComplete = value;
        mAutoComplete.Attach(this);
      }
    }

    protected override bool  ProcessCmdKey(ref Message aMessage, Keys aKeyData)
    {
      // Returning true stops any further handling of Return once the controller has it. Other
      // keys, or a box without focus or controller, get normal processing.
      if (mAutoComplete != null && Focused && aKeyData == Keys.Return)
      {
        mAutoComplete.HandleEnter();
        return true;
      }
      else
      {
        return base.ProcessCmdKey(ref aMessage, aKeyData);
      }
    }

    /// <summary>
    /// The controller belongs to whoever set it: the box only lets go of it.
    /// </summary>
    void  OnDispose()
    {
      mAutoComplete = null;
    }

    /// <summary>
    /// Same pattern as the list form: the controller is let go before base.Dispose, which runs even
    /// if that step throws.
    /// </summary>
    protected override void  Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        try
        {
          OnDispose();
        }
        finally
        {
          base.Dispose(aDisposing);
        }
      }
      else
      {
        base.Dispose(aDisposing);
      }
    }
  };
}
