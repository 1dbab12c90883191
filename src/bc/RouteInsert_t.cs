/*
 * Abstract route insert mode that joins RouteEditor_t to FeatureInsertIntf_t. Initialize stores
 * the owning tool. Select subscribes to the active route's before-change, updated and deleted
 * events, and Deselect removes those subscriptions. An update or deletion of the route aborts the
 * drawing in progress. Subclasses supply the insert steps: CanInsert, Start, AddPoints and Finish.
 */
using System.Windows.Forms;

namespace bc {
internal abstract partial class RouteInsert_t : RouteEditor_t, FeatureInsertIntf_t {
   private FeatureInsertTool_t mTool;

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public abstract bool SupportsDragging ();
   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public abstract unsafe bool CanInsert (geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget);
   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public abstract unsafe bool Start (geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget);
   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public abstract unsafe bool AddPoints (geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget);

   public abstract void Finish ();

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public abstract bool DisplayPopupList ();
   public RouteInsert_t ()
   {
      mTool = null;
   }

   private void Destruct ()
   {
   }

   public virtual void Initialize (FeatureInsertTool_t aTool)
   {
      mTool = aTool;
   }

   public virtual void Select ()
   {
      // Each Select adds one more subscription, so Select must be paired with Deselect; two
      // Selects in a row would make each event fire its handler twice.
      Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange += new ActiveDataEventHandler_t(this.RouteChanged);
      Module1.GetActiveDataInstance().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(this.RouteUpdated);
      Module1.GetActiveDataInstance().Events().ActiveRouteDeleted += new ActiveDataEventHandler_t(this.RouteDeleted);
   }

   public virtual void Deselect ()
   {
      // Removal succeeds with fresh delegates because they compare equal by target and method.
      Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange -= new ActiveDataEventHandler_t(this.RouteChanged);
      Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(this.RouteUpdated);
      Module1.GetActiveDataInstance().Events().ActiveRouteDeleted -= new ActiveDataEventHandler_t(this.RouteDeleted);
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public virtual bool DisplayAnnotatedRubberBand ()
   {
      // By default this follows the application-wide setting for route rubber bands.
      bool lR = Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForRoutes();
      return lR;
   }

   protected void RouteUpdated ()
   {
      AbortDrawing ();
   }

   void RouteDeleted ()
   {
      AbortDrawing ();
   }

   protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      if(aDisposing) {
         // Destruct runs before base disposal, and the base still runs if Destruct throws.
         try {
            Destruct ();
         } finally {
            base.Dispose (true);
         }
      }
      else {
         base.Dispose (false);
         return ;
      }
   }

}
}
