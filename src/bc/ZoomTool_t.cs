/*
 * Zoom tool built on the panning tool. A left press opens a marquee on the target's overlay, and
 * the left release zooms to it or zooms in at the point. A right press and release zoom out at the
 * point. Flags pair each release with a press accepted while the tool was selected and not
 * inhibited.
 */
using q;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
namespace bc;
internal partial class ZoomTool_t : PanningTool_t
{
   Cursor mCursor;
   bool mLButtonDown;
   bool mRButtonDown;
   Native.MarqueeIntf_t mMarquee;
   public ZoomTool_t()
   {
      mCursor = Module1.GetCursorFactory().ZoomTool();
      mLButtonDown = false;
      mRButtonDown = false;
      mMarquee = null;
   }
   /// <summary>
   /// Disposes the marquee but leaves the field set. Callers clear mMarquee themselves where
   /// needed.
   /// </summary>
   void ReleaseMarquee ()
   {
      IDisposable disposable = mMarquee as IDisposable;
      if (disposable != null)
      {
         disposable.Dispose();
      }
   }
   public override void Deselect()
   {
      base.Deselect();
      IDisposable disposable = mMarquee as IDisposable;
      if (disposable != null)
      {
         disposable.Dispose();
      }
      mMarquee = null;
   }
   protected override void RegisterHandlers(Panel aControl)
   {
      base.RegisterHandlers(aControl);
      aControl.MouseDown += new MouseEventHandler(HandleMouseDown);
      aControl.MouseUp += new MouseEventHandler(HandleMouseUp);
   }
   protected override void UnregisterHandlers(Panel aControl)
   {
      base.UnregisterHandlers(aControl);
      aControl.MouseDown -= new MouseEventHandler(HandleMouseDown);
      aControl.MouseUp -= new MouseEventHandler(HandleMouseUp);
   }
   protected override void SetCursor(Panel aControl)
   {
      aControl.Cursor = mCursor;
   }
   void HandleMouseDown(object sender, MouseEventArgs e)
   {
      Panel panel = null;
      Tool_t.ToolTarget_t target = null;

      panel = (Panel)sender;
      // Presses are ignored while the tool is not selected or the panel is inhibited, and the
      // panel does not take focus then.
      if (!this.IsSelected() || IsInhibited(panel))
      {
      }
      else
      {
         panel.Focus();
         if (e.Button == MouseButtons.Left)
         {
            mLButtonDown = true;
            // Disposes any marquee left from an earlier press whose release was not handled,
            // before starting a new one.
            IDisposable disposable = mMarquee as IDisposable;
            if (disposable != null)
            {
               disposable.Dispose();
            }
            // The indexer needs the panel to be a registered target.
            target = mTargets[panel];
            System.Drawing.Point location = e.Location;

            mMarquee = target.Overlay.CreateMarquee(location);
         }
         else if (e.Button == MouseButtons.Right)
         {
            mRButtonDown = true;
         }
      }
   }
   /// <summary>
   /// Releasing the left button zooms in: to the marquee when one was dragged open, otherwise
   /// one step about the click. Releasing the right button zooms out one step about the click.
   /// </summary>
   void HandleMouseUp(object sender, MouseEventArgs e)
   {
      Panel panel = (Panel)sender;
      // A release ignored here leaves the button flag set until the next accepted press.
      if (!this.IsSelected() || IsInhibited(panel))
      {
         return;
      }
      Tool_t.ToolTarget_t target = mTargets[panel];
      if (e.Button == MouseButtons.Left && mLButtonDown)
      {
         mLButtonDown = false;
         // The box is read before the marquee is disposed. With no marquee it is empty and leads
         // to a point zoom.
         Rectangle box = mMarquee != null ? mMarquee.Box() : Rectangle.Empty;
         ReleaseMarquee();
         mMarquee = null;
         // Both sides must exceed the system drag size. If that size were 4×4, a 30×2 drag would
         // count as a click and zoom in one step.
         if (box.Width > SystemInformation.DragSize.Width && box.Height > SystemInformation.DragSize.Height)
         {
            target.Controller.ZoomToBox(box);
         }
         else
         {
            target.Controller.ZoomIn(e.Location);
         }
      }
      else if (e.Button == MouseButtons.Right && mRButtonDown)
      {
         mRButtonDown = false;
         target.Controller.ZoomOut(e.Location);
      }
   }
   /// <summary>
   /// Disposes any marquee before the base tears down.
   /// </summary>
   protected override void Dispose(bool aIsDisposing)
   {
      if (aIsDisposing)
      {
         try
         {
            ReleaseMarquee();
         }
         finally
         {
            base.Dispose(true);
         }
      }
      else
      {
         base.Dispose(false);
      }
   }
} // bc.ZoomTool_t
