/*
 * Holds a display group and a handle to a route id, whose raw pointer TargetRouteId returns.
 * Disposal runs ReleaseResources and then, in a finally block, always disposes the handle.
 */
using System;

using bc;
using Native;

namespace cj
{
	class RouteInfoTag_t : IDisposable
	{
		DisplayGroup_t mTargeDisplayGroup;
		readonly RouteIdHandle mTargetRouteId;
		
		public DisplayGroup_t TargetDisplayGroup { get { return mTargeDisplayGroup; } }
		public unsafe Database.RouteId_t * TargetRouteId { get { return mTargetRouteId.Get(); } }

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					mTargetRouteId.Dispose();
				}
			}
		}
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
