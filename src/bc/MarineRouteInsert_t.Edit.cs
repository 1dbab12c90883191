namespace bc
{
	/// <summary>
	/// Inserting into a marine route with the insert tool: the points go into the active route's
	/// leg closest to the click (mClosestLeg). The stored routes are the database's, which holds
	/// none here (stubs/gdb/Module1.RouteEdits.cs): no insert can start.
	/// </summary>
	internal partial class MarineRouteInsert_t
	{
		public MarineRouteInsert_t()
		{
			mClosestLeg = new Gps_Route_Leg_t();
		}

		public override unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
		{
			return Module1.CanInsertIntoActiveRoute(aSearchPosition, aInsertLine);
		}

		public override unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
		{
			return Module1.StartActiveRouteInsert(aPolyline);
		}

		public override unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
		{
			return Module1.AddActiveRouteInsertPoints(aPolyline);
		}

		/// <summary>
		/// The insert keeps nothing of its own besides the closest leg, which Dispose releases.
		/// </summary>
		private void ReleaseManaged()
		{
		}
	}
}
