using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Dividing with the divide tool: while the pointer moves over the map, the feature editor is
	/// asked for the line where a click would cut the feature (DivisionLine), which a rubber band
	/// shows; a left click divides there (HandleMouseClick).
	///
	/// The editor writes the line it finds into the result the tool hands it: a polyline pointer
	/// in the result's first word (0: none), which the tool then owns.
	/// </summary>
	internal partial class FeatureDivideTool_t
	{
		public FeatureDivideTool_t(FeatureDivideIntf_t aFeatureDivide)
		{
			mFeatureDivide = aFeatureDivide;
			mLastPosition = new Native.NativePositionHolder();
		}

		private unsafe void HandleMouseMove(object sender, MouseEventArgs e)
		{
			Panel lPanel = (Panel)sender;
			if (!IsSelected() || IsInhibited(lPanel))
			{
				return;
			}
			Tool_t.ToolTarget_t lTarget = mTargets[lPanel];
			geo.Position_t lPosition;
			if (!lTarget.Controller.PositionAt(e.Location, &lPosition))
			{
				StopRubberBanding();
				return;
			}
			geo.Position_t* lCopy = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
			*lCopy = lPosition;
			mLastPosition.Reset(lCopy);
			ulong lResult = 0;
			mFeatureDivide.DivisionLine((Globals.DivisionLineResult*)&lResult, lCopy, lTarget);
			geo.Polyline_t* lLine = *(geo.Polyline_t**)&lResult;
			if (lLine == null)
			{
				StopRubberBanding();
				return;
			}
			try
			{
				StartRubberBanding(lLine, lPanel);
			}
			finally
			{
				Module1.DeletePolyline(lLine);
			}
		}
	}
}
