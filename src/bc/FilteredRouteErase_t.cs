/*
 * Points the feature-erase tool at the database's active route. Finding a segment between two
 * search positions and erasing it are passed straight to Module1 active-route functions, whatever
 * target is given. Select and Deselect add and remove handlers for the three active-route events,
 * and each event calls FeatureChanged on the tool from Initialize, if one was set.
 */
using System;

namespace bc
{
	internal class FilteredRouteErase_t : RouteEditor_t, FeatureEraseIntf_t
	{
		private FeatureEraseTool_t mTool;
		public FilteredRouteErase_t()
		{
		}
		public virtual void Initialize(FeatureEraseTool_t aTool)
		{
			mTool = aTool;
		}
		/// <summary>
		/// Each Select must be paired with one Deselect, or the database events keep a reference to
		/// this object and notify it repeatedly.
		/// </summary>
		public virtual void Select()
		{
			HomePortApp.MMainDatabase.Events().BeforeActiveRouteChange += RouteChanged;
			HomePortApp.MMainDatabase.Events().ActiveRouteUpdated += RouteChanged;
			HomePortApp.MMainDatabase.Events().ActiveRouteDeleted += RouteChanged;
		}
		public virtual void Deselect()
		{
			HomePortApp.MMainDatabase.Events().BeforeActiveRouteChange -= RouteChanged;
			HomePortApp.MMainDatabase.Events().ActiveRouteUpdated -= RouteChanged;
			HomePortApp.MMainDatabase.Events().ActiveRouteDeleted -= RouteChanged;
		}
		public virtual unsafe Globals.EraseSegmentResult* EraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition, Tool_t.ToolTarget_t aTarget)
		{
			// aTarget is not used. The start and stop positions are passed on in that order, and
			// the caller's result buffer is returned as filled.
			return Module1.FindActiveRouteEraseSegment(aResult, aStartSearchPosition, aStopSearchPosition);
		}
		public virtual unsafe void Erase(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition, Tool_t.ToolTarget_t aTarget)
		{
			Module1.EraseActiveRouteSegment(aStartPosition, aStopPosition);
		}
		/// <summary>
		/// A change of the active route drops the segment the tool shows.
		/// </summary>
		private void RouteChanged()
		{
			if (mTool != null)
			{
				mTool.FeatureChanged();
			}
		}
		#region IDisposable implementation

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
				}
				finally
				{
					// Nothing of its own to release, so only the base class is disposed, inside
					// finally.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion IDisposable implementation

	} //class FilteredRouteErase_t
} //namespace bc
