namespace bc
{
	/// <summary>
	/// The route trail toolbar: the trail options of the selected route.
	/// </summary>
	internal partial class MainForm_t
	{
		private RouteTrailToolBar_t mRouteTrailToolbar;

		partial void InitializeRouteTrailToolbar()
		{
			mRouteTrailToolbar = new RouteTrailToolBar_t();
			mRouteTrailToolbar.Name = "mRouteTrailToolbar";
			AddToolbar( mRouteTrailToolbar );
		}
	}
}
