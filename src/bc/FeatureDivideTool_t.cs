/*
 * Map tool that divides a feature at a point. StartRubberBanding draws a band along a polyline of
 * at least two points. A left click while that band exists passes mLastPosition and the panel's
 * target to mFeatureDivide.Divide, then removes the band. Leaving the panel or a feature change
 * also removes it. Select and Deselect run the base first, then forward to mFeatureDivide.
 */
using System;
using System.Windows.Forms;

namespace bc {
internal partial class FeatureDivideTool_t : PanningTool_t {
   private FeatureDivideIntf_t mFeatureDivide;
   private Native.RubberBandIntf_t mRubberBand;
   private readonly Native.NativePositionHolder mLastPosition;

   private void Destruct ()
   {
   }

   public override void Select ()
   {
      base.Select ();
      mFeatureDivide.Select ();
   }

   public override void Deselect ()
   {
      base.Deselect ();
      mFeatureDivide.Deselect ();
   }

   public void FeatureChanged ()
   {
      StopRubberBanding ();
   }

   protected override void RegisterHandlers (Panel aControl)
   {
      base.RegisterHandlers (aControl);
      aControl.MouseLeave += new EventHandler(this.HandleMouseLeave);
      aControl.MouseMove += new MouseEventHandler(this.HandleMouseMove);
      aControl.MouseClick += new MouseEventHandler(this.HandleMouseClick);
      return ;
   }

   protected override void UnregisterHandlers (Panel aControl)
   {
      base.UnregisterHandlers (aControl);
      // Removal works with new delegate instances because delegates compare equal when they share
      // target and method.
      aControl.MouseLeave -= new EventHandler(this.HandleMouseLeave);
      aControl.MouseMove -= new MouseEventHandler(this.HandleMouseMove);
      aControl.MouseClick -= new MouseEventHandler(this.HandleMouseClick);
      return ;
   }

   protected override void SetCursor (Panel aControl)
   {
      aControl.Cursor = Module1.GetCursorFactory().FeatureDivideTool ();
      return ;
   }

   void HandleMouseLeave (object sender, EventArgs e)
   {
      StopRubberBanding ();
   }

   private unsafe void HandleMouseClick (object sender, MouseEventArgs e)
   {
      Panel lPanel = null;
      Tool_t.ToolTarget_t lTarget = null;
      lPanel = (Panel)sender;
      // A non-null mRubberBand is what marks a divide as pending; clicks on an inhibited panel or
      // with no band do nothing.
      if(!IsInhibited (lPanel)
	    && mRubberBand != null) {
         if(e.Button == MouseButtons.Left) {
            lTarget = mTargets[lPanel];
            mFeatureDivide.Divide (Native.NativePositionHolder.op_PointerDereference(mLastPosition) ,lTarget);
            StopRubberBanding ();
         }
      }
   }

   private unsafe void StartRubberBanding (geo.Polyline_t* aPolyline ,Panel aControl)
   {
      Tool_t.ToolTarget_t lTarget = null;
      // Any earlier band is removed first, so at most one exists.
      StopRubberBanding ();
      // With fewer than 2 points, no band is created, and since the old one is already gone, later
      // clicks are ignored.
      if(Module1.GetPolylinePointCount (aPolyline) >= 2u) {
         lTarget = mTargets[aControl];
         mRubberBand = lTarget.Overlay.CreateRubberBand (Module1.PolylineFirstPosition(aPolyline) ,10);
         mRubberBand.TrackMouseMovement (false);
         mRubberBand.AddVias (aPolyline);
      }
   }

   void StopRubberBanding ()
   {
      if(mRubberBand != null) {
         // The band is disposed only if it implements IDisposable, but the field is cleared either
         // way, so repeated calls do nothing.
         IDisposable lD = mRubberBand as IDisposable;
         if( lD != null ) {
            lD.Dispose();
         }
         mRubberBand = null;
      }
   }

   protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      // mLastPosition is disposed in the innermost finally, after base disposal.
      if(aDisposing) {
         try {
            Destruct ();
         } finally {
            try {
               base.Dispose (true);
            } finally {
               ((IDisposable)(this.mLastPosition)).Dispose ();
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
