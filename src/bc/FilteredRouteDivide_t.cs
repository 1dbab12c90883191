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
		/// Each Select must be paired with a Deselect removing the same three subscriptions, or
		/// RouteChanged runs once per extra subscription.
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
		#region IDisposable implementation

		/// <summary>
		/// There is nothing of its own to release, but both paths still call the base dispose.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
				}
				finally
				{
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
