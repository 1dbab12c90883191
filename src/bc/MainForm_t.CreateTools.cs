namespace bc
{
	/// <summary>
	/// The tools of the tool belt that create user data on the map: waypoints, annotations,
	/// photo and video waypoints, and the area of a BirdsEye imagery download. They are
	/// registered before the map becomes the belt's target (MainForm_t.Map.cs).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void InitializeCreateTools()
		{
			ToolBelt_t lToolBelt = Module1.GetToolBelt();
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eWaypointCreate, new WaypointCreateTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eAnnotationCreate, new AnnotationCreateTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.ePhotoWaypointCreate, new PhotoWaypointCreateTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eVideoWaypointCreate, new VideoWaypointCreateTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate, new BirdsEyeImageryCreateTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw, new BirdsEyeImageryDrawTool_t() );
			Module1.GetBirdsEyeDialogInstance().Initialize();
		}
	}
}
