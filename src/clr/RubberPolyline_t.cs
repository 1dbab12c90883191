/*
 * Draws a polyline through mPoints on a control with an anti-aliased, semi-transparent black pen.
 * An end band from AnchorEnd can be added. Draw draws that band first and then the segments,
 * widening the erase bounds held in mStartErasePoint and mEndErasePoint. Erase repaints Box, grown
 * by the line width, through mRedisplay. Update erases only when an end band exists. Dispose
 * releases mPolyline.
 */
using Native;
using ProjectorIntf_t = map.GeoProjectorIntf_t;
namespace clr
{
	using System;
	using System.Windows.Forms;
	using geo;
	using map;
	using System.Collections.Generic;
	using System.Drawing;
	using gdb;
	using ak;

	internal partial class RubberPolyline_t : RubberPolylineIntf_t, IDisposable
	{
		private Control mControl;
		private RedisplayIntf_t mRedisplay;
		private unsafe ProjectorIntf_t* mProjector;
		/// <summary>
		/// Control-space points; each segment joins a point to the one before it.
		/// </summary>
		private List<Point> mPoints;
		private readonly ViaPoints_t mPolyline;
		private RubberBand_t mEndRubberband;
		/// <summary>
		/// Together with mEndErasePoint, these are erase bounds that Draw widens as it visits each
		/// point.
		/// </summary>
		private Point mStartErasePoint;
		private Point mEndErasePoint;
		/// <summary>
		/// Kept unsigned and cast to int for Inflate and for the RubberBand_t constructor.
		/// </summary>
		private uint mLineWidth;

		/// <summary>
		/// Created lazily on the first Draw that has at least two points.
		/// </summary>
		private Pen mPen;
		
		public virtual unsafe Polyline_t* Polyline()
		{
			Polyline_t* self__ = mPolyline.Self;
			return self__;
		}
		
		public virtual unsafe void AnchorEnd(Position_t* aPosition)
		{
			Erase();
			mEndRubberband = new RubberBand_t(mControl, mRedisplay, mProjector, aPosition, (int) mLineWidth);
			mEndRubberband.TrackMouseMovement(false);
			Draw();
		}
		
		private void Update()
		{
			// Without an end band nothing is erased, and Draw paints over what is already shown.
			if (mEndRubberband != null) 
			{
				Erase();
			}
			Draw();
		}

		/// <summary>
		/// Joins the rectangle built from the erase points with the end band's box, then clips the
		/// result to the client area.
		/// </summary>
		private Rectangle Box()
		{
			Rectangle rectangle_ = new Rectangle(mStartErasePoint.X, mStartErasePoint.Y, mEndErasePoint.X, mEndErasePoint.Y);
			if (mEndRubberband != null) 
			{
				Rectangle rect2_ = mEndRubberband.Box();
				rectangle_ = Rectangle.Union(rectangle_, rect2_);
			}
			rectangle_ = Rectangle.Intersect(mControl.ClientRectangle, rectangle_);
			Rectangle box_ = rectangle_;
			return box_;
		}

		private void Erase()
		{
			Rectangle erase_ = Box();
			erase_.Inflate((int) mLineWidth, (int) mLineWidth);
			mRedisplay.RedisplayRect(erase_);
		}
		
		private void Draw()
		{
			Graphics g_ = null;
			if (mEndRubberband != null) 
			{
				mEndRubberband.Draw();
			}
			// A single point or an empty list makes no segment; the end band has already been
			// drawn by this point.
			if (mPoints.Count < 2) return;
			g_ = mControl.CreateGraphics();
			g_.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (mPen == null) 
			{
				// Alpha 150 of 255 gives a see-through black.
				Color color_ = Color.FromArgb(150, 0, 0, 0);
				mPen = new Pen(color_, mLineWidth);
			}
			// Without an end band only the newest segment is drawn: with 5 points, i starts at 4
			// and draws points 3 to 4. With an end band, i starts at 1 and all 4 segments are
			// redrawn.
			int i = (mEndRubberband != null) ? 1 : mPoints.Count - 1;
			for ( ; i < mPoints.Count; i++) 
			{
				Point endPoint = mPoints[i - 1];
				Point startPoint = mPoints[i];
				#region New code for LineWidth
				// Moves the erase bounds outward whenever a point lies beyond them.
				if (mStartErasePoint.Y > startPoint.Y) 
				{
					mStartErasePoint.Y = startPoint.Y;
				}
				else 
				if (mEndErasePoint.Y < startPoint.Y) {
					mEndErasePoint.Y = startPoint.Y;
				}
				if (mStartErasePoint.X > startPoint.X) 
				{
					mStartErasePoint.X = startPoint.X;
				}
				else 
				if (mEndErasePoint.X < startPoint.X) 
				{
					mEndErasePoint.X = startPoint.X;
				}
				#endregion
				g_.DrawLine(mPen, endPoint, startPoint);
			}
			IDisposable _;
			// The Graphics object is made by CreateGraphics on each call and released here.
			if ((_ = g_) != null) 
			{
				_.Dispose();
			}
		}
		
		#region IDisposable Support
		
		/// <summary>
		/// The finally block disposes mPolyline even if Dispose__ throws.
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
					((IDisposable)mPolyline).Dispose();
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
