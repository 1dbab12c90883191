/*
 * A panel that hosts a native sonar display held in a NativeSonarDisplayHandle and exposes its
 * pointer, its display list and its view controller. Shutdown and Dispose unhook Resize and reset
 * the native display's state before the handle deletes it; Dispose frees the handle itself last.
 * InvalidateView invalidates the panel and queues an Update through BeginInvoke.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace bc
{
  partial class SonarView_t : Panel, Native.ToolOverlayIntf_t
  {
    unsafe void CleanUpDisplayPtr()
    {
      // Unhooked first, so a resize cannot reach a display being released.
      Resize -= HandleResize;

      if (mDisplay.Get() != null) {
        // The display state is reset while the pointer is still valid; Reset then deletes the
        // object and empties the handle.
        Module1.ResetDisplayState(mDisplay.op_MemberSelection());
        mDisplay.Reset();
      }
    }

    public void InvalidateView()
    {
      // BeginInvoke needs a window handle, so nothing is done before one exists.
      if (this.IsHandleCreated == false) {
        return;
      }

      this.Invalidate();
      // Update is queued to the UI thread and runs after the current message.
      this.BeginInvoke(new ck.InvokeDelegate(this.Update));
    }

    public unsafe SonarDisplay_t* Display()
    {
      return Native.NativeSonarDisplayHandle.op_PointerDereference(mDisplay);
    }

    public unsafe map.DisplayList_t* DisplayList()
    {
      return Module1.GetDisplayList((snr.SonarDisplay_t*)mDisplay.op_MemberSelection());
    }

    public ViewController_t ViewController()
    {
      return mViewController;
    }

    public virtual bool DisplayEnabled { get { return mEnabled; } }
    public virtual bool DisplayVisible { get { return mShown; } }

    public unsafe void Shutdown()
    {
      Resize -= HandleResize;

      if (mDisplay.Get() != null) {
        Module1.ResetDisplayState(mDisplay.op_MemberSelection());
        mDisplay.Reset();
      }
    }

    public void ShowDisplay()
    {
      mShown = true;
    }

    public void HideDisplay()
    {
      mShown = false;
    }

    /// <summary>
    /// Left empty so nothing is erased before painting.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    private System.ComponentModel.Container components;
    protected bool mEnabled;
    protected bool mShown;
    protected readonly Native.NativeSonarDisplayHandle mDisplay;
    protected ViewController_t mViewController;
    protected unsafe map.ToolDisplayLayer_t* mToolLayer;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SuspendLayout();
      //
      // SonarView_t
      //
      this.CausesValidation = false;
      this.Resize += new System.EventHandler(this.HandleResize);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// The native display is released first, and mDisplay is disposed in the innermost finally, so
    /// it happens even if an earlier step throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing == true) {
        try {
          if (components != null) {
            components.Dispose();
          }

          CleanUpDisplayPtr();
        }
        finally {
          try {
            base.Dispose(true);
          }
          finally {
            mDisplay.Dispose();
          }
        }
      }
      else {
        base.Dispose(false);
      }
    }

  }


}
