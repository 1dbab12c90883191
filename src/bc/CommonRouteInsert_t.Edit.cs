namespace bc {
/// <summary>
/// Inserting into the active route with the insert tool: the points go into the route's leg
/// closest to the click (mClosestLeg), through the same active route edits as the other route
/// inserts (stubs/gdb/Module1.RouteEdits.cs).
/// </summary>
internal partial class CommonRouteInsert_t {
   public override unsafe bool CanInsert (geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
   {
      return Module1.CanInsertIntoActiveRoute(aSearchPosition, aInsertLine);
   }

   public override unsafe bool Start (geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
   {
      return Module1.StartActiveRouteInsert(aPolyline);
   }

   public override unsafe bool AddPoints (geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
   {
      return Module1.AddActiveRouteInsertPoints(aPolyline);
   }
}
}
