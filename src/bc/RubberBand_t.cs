/*
 * Forwards anchoring, via points and the active state to the native rubber band held by mImpl.
 * Dispose lets go of the control through OnDispose and then frees the native band in a finally, so
 * the band is freed even if an override of OnDispose throws.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Global = global::Module1;

namespace bc
{
	unsafe internal partial class RubberBand_t : Native.RubberBandIntf_t, IDisposable
	{
		public virtual void AnchorEnd(geo.Position_t* aPosition)
		{
			Global.AnchorRubberBandEnd(mImpl.Get(), aPosition);
		}
		
		public virtual void AddVia(geo.Position_t* aViaPos)
		{
			Global.AddRubberBandVia(mImpl.Get(), aViaPos);
		}
		
		/// <summary>
		/// Adds the points of the given polyline as vias with one native call.
		/// </summary>
		public virtual void AddVias(geo.Polyline_t* aPolyline)
		{
			Global.AddRubberBandVias(mImpl.Get(), aPolyline);
		}
		
		public virtual geo.Polyline_t* ViaPoints()
		{
			return (Global.GetRubberBandViaPoints(mImpl.Get()));
		}
		
		public virtual void Active(bool aActive)
		{
			Global.SetRubberBandActive(mImpl.Get(), aActive);
		}
		
		/// <summary>
		/// Lets go of the control it is drawn over; the native band is freed by Dispose.
		/// </summary>
		protected virtual void OnDispose()
		{
			// Mouse tracking is switched off before the control reference is cleared.
			mTrackMouseMovement = false;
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
				
		protected Control mControl;
		protected Point mLastMousePosition;
		protected bool mTrackMouseMovement;
		protected readonly Native.RubberBandHandle mImpl;
	}
}
