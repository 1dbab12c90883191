namespace bc
{
	/// <summary>
	/// The tools of the tool belt that draw and edit tracks and follow-path routes on the map:
	/// each tool works through the feature editor of its kind, which is bound to the tool. They
	/// are registered before the map becomes the belt's target (MainForm_t.Map.cs).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void InitializeFeatureTools()
		{
			ToolBelt_t lToolBelt = Module1.GetToolBelt();

			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eTrackCreate, new FeatureDrawTool_t( new TrackDraw_t() ) );

			TrackErase_t lTrackErase = new TrackErase_t();
			FeatureEraseTool_t lTrackEraseTool = new FeatureEraseTool_t( lTrackErase );
			lTrackErase.Initialize( lTrackEraseTool );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eTrackErase, lTrackEraseTool );

			TrackDivide_t lTrackDivide = new TrackDivide_t();
			FeatureDivideTool_t lTrackDivideTool = new FeatureDivideTool_t( lTrackDivide );
			lTrackDivide.Initialize( lTrackDivideTool );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eTrackDivide, lTrackDivideTool );

			FilteredRouteDraw_t lRouteDraw = new FilteredRouteDraw_t();
			FeatureDrawTool_t lRouteDrawTool = new FeatureDrawTool_t( lRouteDraw );
			lRouteDraw.Initialize( lRouteDrawTool );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eAutoRouteCreate, lRouteDrawTool );

			FilteredRouteErase_t lRouteErase = new FilteredRouteErase_t();
			FeatureEraseTool_t lRouteEraseTool = new FeatureEraseTool_t( lRouteErase );
			lRouteErase.Initialize( lRouteEraseTool );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eAutoRouteErase, lRouteEraseTool );

			FilteredRouteDivide_t lRouteDivide = new FilteredRouteDivide_t();
			FeatureDivideTool_t lRouteDivideTool = new FeatureDivideTool_t( lRouteDivide );
			lRouteDivide.Initialize( lRouteDivideTool );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eAutoRouteDivide, lRouteDivideTool );
		}
	}
}
