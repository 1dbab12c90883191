/*
 * Map tool that erases the part of a feature between two positions. mDragging marks a drag in
 * progress. On a left mouse release during a drag, if mEraseSegment holds a polyline,
 * mFeatureErase.Erase gets its first and last positions and the panel's target. StopDragFeedback
 * then resets the start and stop positions, frees the segment and disposes the marker overlays.
 * Escape cancels a drag, and leaving the panel removes only the marker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace bc {
internal partial class FeatureEraseTool_t : PanningTool_t {
   private FeatureEraseIntf_t mFeatureErase;
   /// <summary>
   /// Owns its polyline; Reset deletes it, and Get returns null when no segment exists.
   /// </summary>
   private readonly Native.PolylineHandle mEraseSegment;
   private List<Native.OverlayIntf_t> mOverlays;
   private readonly Native.DibSectionHandle mRemoveMarker;
   private bool mDragging;
   private readonly Native.NativePositionHolder mLastStartPosition;
   private readonly Native.NativePositionHolder mLastStopPosition;
   private Point mLastMousePosition;

   public override void Select ()
   {
      base.Select();
      mFeatureErase.Select();
   }

   public override void Deselect ()
   {
      base.Deselect();
      mFeatureErase.Deselect();
   }

   public void FeatureChanged ()
   {
      StopDragFeedback ();
   }

   protected override void RegisterHandlers (Panel aControl)
   {
      base.RegisterHandlers (aControl);
      aControl.MouseLeave += this.HandleMouseLeave;
      aControl.MouseMove += this.HandleMouseMove;
      aControl.MouseDown += this.HandleMouseDown;
      aControl.MouseUp += this.HandleMouseUp;
      aControl.KeyUp += this.HandleKeyUp;
   }

   protected override void UnregisterHandlers (Panel aControl)
   {
      base.UnregisterHandlers (aControl);
      aControl.MouseLeave -= this.HandleMouseLeave;
      aControl.MouseMove -= this.HandleMouseMove;
      aControl.MouseDown -= this.HandleMouseDown;
      aControl.MouseUp -= this.HandleMouseUp;
      aControl.KeyUp -= this.HandleKeyUp;
   }

   protected override void SetCursor (Panel aControl)
   {
      aControl.Cursor = Module1.GetCursorFactory().FeatureEraseTool();
   }

   private void HandleMouseLeave (object sender ,EventArgs e)
   {
      RemoveOverlayMarker ();
   }

   private unsafe void HandleMouseUp (object sender ,MouseEventArgs e)
   {
      Panel lPanel = null;
      Tool_t.ToolTarget_t lTarget = null;
      lPanel = (Panel)sender;
      if(!IsInhibited (lPanel)
	    && mDragging) {
         if(e.Button == MouseButtons.Left) {
            // Without a segment no erase happens, yet the drag still ends below.
            if(mEraseSegment.Get () != null ) {
               lTarget = mTargets[lPanel];
               mFeatureErase.Erase (Module1.PolylineFirstPosition (mEraseSegment.op_MemberSelection()) ,Module1.PolylineBack (mEraseSegment.op_MemberSelection()) ,lTarget);
            }
            mDragging = false;
         }
      }
      // Runs on every mouse up, even on an inhibited panel or with another button, so feedback
      // never outlives a release.
      StopDragFeedback ();
   }

   private void HandleKeyUp (object sender, KeyEventArgs e)
   {
      // Escape is handled only while the tool is selected, and it ends the drag as well as the
      // feedback.
      if(IsSelected()) {
         switch( e.KeyCode) {
         case System.Windows.Forms.Keys.Escape:
            mDragging = false;
            StopDragFeedback();
            break;
         }
      }
   }

   void StopDragFeedback ()
   {
      mLastStartPosition.Reset();
      mLastStopPosition.Reset();
      RemoveOverlayMarker();
   }

   void RemoveOverlayMarker ()
   {
      // Leaves the segment null, so a following mouse up skips Erase.
      mEraseSegment.Reset();
      // Each overlay is disposed and the list emptied, removing the on-map marker.
      Module1.DisposeAndClearList<Native.OverlayIntf_t >(mOverlays);
   }

   protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      // Handles are released innermost-last: stop and start positions, the marker bitmap, then
      // mEraseSegment, whose Dispose deletes any polyline it still holds.
      if(aDisposing) {
         try {
            Destruct ();
         } finally {
            try {
               base.Dispose (true);
            } finally {
               try {
                  ((IDisposable)(this.mLastStopPosition)).Dispose ();
               } finally {
                  try {
                     ((IDisposable)(this.mLastStartPosition)).Dispose ();
                  } finally {
                     try {
                        ((IDisposable)(this.mRemoveMarker)).Dispose();
                     } finally {
                        ((IDisposable)mEraseSegment).Dispose();
                     }
                  }
               }
            }
         }
      }
      else {
         base.Dispose (false);
         return ;
      }
   }

}
}
