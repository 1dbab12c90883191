/*
 * Passes polyline reads and point additions to the native rubber polyline held by mImpl, and frees
 * it on Dispose after OnDispose has dropped the control reference.
 */
using System;
using System.Windows.Forms;
using Global = global::Module1;

namespace bc
{
	unsafe internal partial class RubberPolyline_t : Native.RubberPolylineIntf_t, IDisposable
	{
		public virtual geo.Polyline_t* Polyline()
		{
			return (Global.GetRubberPolyline(mImpl.Get()));
		}
		
		/// <summary>
		/// AnchorEnd and AddPoint reach two different native calls, AddRubberPolylinePoint and
		/// AppendRubberPolylinePoint.
		/// </summary>
		public virtual void AnchorEnd(geo.Position_t* aPosition)
		{
			Global.AddRubberPolylinePoint(mImpl.Get(), aPosition);
		}
		
		public virtual void AddPoint(geo.Position_t* aPosition)
		{
			Global.AppendRubberPolylinePoint(mImpl.Get(), aPosition);
		}
		
		/// <summary>
		/// Lets go of the control it is drawn over; the native band is freed by Dispose.
		/// </summary>
		protected virtual void OnDispose()
		{
			mControl = null;
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if	(disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					mImpl.Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
				
		private Control mControl;
		private readonly Native.RubberPolylineHandle mImpl;
	}
}
