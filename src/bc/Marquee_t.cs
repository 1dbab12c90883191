/*
 * Keeps a drag rectangle in the native marquee held by mImpl. EnableMouseMove hooks the control's
 * MouseMove and captures the mouse; each move then recomputes the box from the fixed start point
 * and raises MarqueeChanged. Dispose takes the handler and capture off the control before freeing
 * the native marquee.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Global = global::Module1;

namespace bc
{
	unsafe internal partial class Marquee_t : Native.MarqueeIntf_t, IDisposable
	{
		public virtual Rectangle Box()
		{
			return (Global.ToDrawingRectangle(Global.GetMarqueeRect(mImpl.Get())));
		}
		
		/// <summary>
		/// The box spans the two points, whichever corners they are; the start point stays the
		/// anchor that mouse moves drag the box from.
		/// </summary>
		public virtual void UpdateBox(Point aStartPoint, Point aEndPoint)
		{
			mStartPoint = aStartPoint;
			// For example, a start of (50,40) and an end of (10,70) give left 10, top 40, right 50
			// and bottom 70, a box 40 wide and 30 high.
			Rectangle box = Rectangle.FromLTRB(Math.Min(aStartPoint.X, aEndPoint.X), Math.Min(aStartPoint.Y, aEndPoint.Y),
				Math.Max(aStartPoint.X, aEndPoint.X), Math.Max(aStartPoint.Y, aEndPoint.Y));
			Global.SetRect(Global.GetMarqueeRect(mImpl.Get()), box);
			OnMarqueeChanged(EventArgs.Empty);
		}

		private void HandleMouseMove(object aSender, MouseEventArgs aArgs)
		{
			UpdateBox(mStartPoint, aArgs.Location);
		}

		/// <summary>
		/// Lets the control's mouse go.
		/// </summary>
		private void OnDispose()
		{
			if (mControl != null)
			{
				DisableMouseMove();
			}
		}

		public virtual event EventHandler MarqueeChanged;
		
		protected void OnMarqueeChanged(EventArgs e)
		{
			EventHandler handler = null;
			
			// Copying the event into a local first means a handler removed after the null check is
			// not called through a null reference.
			handler = MarqueeChanged;
			if	(handler != null)
			{
				handler(this, e);
			}
		}
	
		private void EnableMouseMove()
		{
			mControl.MouseMove += new MouseEventHandler(HandleMouseMove);
			// Capture keeps moves outside the control's bounds coming to HandleMouseMove while the
			// drag lasts.
			mControl.Capture = true;
		}
		
		private void DisableMouseMove()
		{
			mControl.Capture = false;
			mControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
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
		private Point mStartPoint;
		private readonly Native.MarqueeHandle mImpl;
	}
}
