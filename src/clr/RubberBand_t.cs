/*
 * Draws a rubber band that follows the mouse over a WinForms control. Each new mouse position is
 * stored as the end point, passed on to any end band set by AnchorEnd, and followed by Update.
 * Update asks mRedisplay to repaint the old Box, grown by the line width, and then redraws. Box
 * joins this band's rectangle with the end band's and clips the result to the client area.
 */
using Native;
using ProjectorIntf_t = map.GeoProjectorIntf_t;
namespace clr
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using geo;
	using map;
	using gdb;
	using ak;

	internal partial class RubberBand_t : RubberBandIntf_t, IDisposable
	{
		protected Control mControl;
		protected RedisplayIntf_t mRedisplay;
		protected unsafe ProjectorIntf_t* mProjector;
		protected readonly ViaPoints_t mViaPoints;
		protected Point mEndPoint;
		protected Point mLastMousePosition;
		protected Rectangle mEraseRect;
		protected RubberBand_t mEndRubberband;
		protected int mLineWidth;
		protected Pen mPen;
		protected bool mTrackMouseMovement;
		
		/// <summary>
		/// Erase runs before mEndRubberband is replaced, so it clears the area the old band
		/// covered; Draw then paints the new state. The new band gets false from
		/// TrackMouseMovement.
		/// </summary>
		public virtual unsafe void AnchorEnd(Position_t* aPosition)
		{
			Erase();
			mEndRubberband = new RubberBand_t(mControl, mRedisplay, mProjector, aPosition, mLineWidth);
			mEndRubberband.TrackMouseMovement(false);
			Draw();
		}
		
		public virtual unsafe Polyline_t* ViaPoints()
		{
			Polyline_t* self__ = mViaPoints.Self;
			return self__;
		}
		
		/// <summary>
		/// Example: a client area of 0,0,800,600 and a union of -10,-10,50,50 intersect to
		/// 0,0,40,40.
		/// </summary>
		public Rectangle Box()
		{
			Rectangle rectangle_ = mEraseRect;
			if (mEndRubberband != null) 
			{
				Rectangle rect2_ = mEndRubberband.Box();
				rectangle_ = Rectangle.Union(rectangle_, rect2_);
			}
			rectangle_ = Rectangle.Intersect(mControl.ClientRectangle, rectangle_);
			Rectangle box_ = rectangle_;
			return box_;
		}
		
		public void Draw()
		{
			Render();
		}
		
		internal virtual void HandleMouseMove(object sender, MouseEventArgs e)
		{
			// A repeated position returns early, so there is no repaint when the pointer has not
			// moved.
			if (e.Location == mLastMousePosition) return;
			Point lastMousePosition__ = mLastMousePosition = e.Location;
			if (mEndRubberband != null) 
			{
				// The end band receives the same event before this band moves its own end point.
				mEndRubberband.HandleMouseMove(sender, e);
			}
			Point lastClick__ = mEndPoint = e.Location;
			Update();
		}

		protected void Erase()
		{
			Rectangle erase_ = Box();
			// Growing the box by the line width also repaints the stroke's edges. Example: width 3
			// turns 10,10,20,20 into 7,7,26,26.
			erase_.Inflate(mLineWidth, mLineWidth);
			mRedisplay.RedisplayRect(erase_);
		}

		/// <summary>
		/// Folds each point in through the single-point overload; an empty array returns aRectangle
		/// unchanged.
		/// </summary>
		protected Rectangle ExpandRect(Rectangle aRectangle, Point[] aPoints)
		{
			int i = 0;
			Point[] points_ = aPoints;
			for ( ; i < points_.Length; i++) 
			{
				Point point_ = points_[i];
				aRectangle = ExpandRect(aRectangle, point_);
			}
			Rectangle _ = aRectangle;
			return _;
		}
		
		private void Update()
		{
			Erase();
			Draw();
		}

		#region IDisposable Support

		/// <summary>
		/// The finally block disposes mViaPoints even if Dispose__ throws. When aDisposing is
		/// false, nothing is released.
		/// </summary>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing == true) 
			{
				// Dispose managed resources.
				try 
				{
					Dispose__();
				} 
				finally 
				{
					((IDisposable)mViaPoints).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
