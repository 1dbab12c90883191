/*
 * Points the feature-divide tool at the database's active route. Finding a division line and
 * dividing are passed straight to Module1 functions for the active route, whatever target is
 * given. Select subscribes to the three active-route events and Deselect removes them. Each event
 * makes the tool from Initialize refresh through FeatureChanged. Until Initialize is called,
 * events are ignored.
 */
using System;

namespace bc
{
	internal class FilteredRouteDivide_t : RouteEditor_t, FeatureDivideIntf_t
	{
		private FeatureDivideTool_t mTool;
		public FilteredRouteDivide_t()
		{
		}
		public virtual void Initialize(FeatureDivideTool_t aTool)
		{
			mTool = aTool;
		}
		/// <summary>
		/// Each Select must be paired with one Deselect. A second Select adds the handlers again,
		/// and each event would then notify the tool twice.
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
		public virtual unsafe Globals.DivisionLineResult* DivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition, Tool_t.ToolTarget_t aTarget)
		{
			// aTarget is not used, and the caller's result buffer is filled and returned by
			// Module1.
			return Module1.FindActiveRouteDivisionLine(aResult, aSearchPosition);
		}
		public virtual unsafe void Divide(geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			Module1.DivideActiveRouteAt(aPosition);
		}
		/// <summary>
		/// A change of the active route drops the division line the tool shows.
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
					// There is no state of its own to release, so only the base class is disposed,
					// inside finally.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion IDisposable implementation

	} //class FilteredRouteDivide_t
} //namespace bc
