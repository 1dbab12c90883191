/*
 * Draws a selection box straight onto a control's surface, between a fixed start point and an end
 * point that follows the mouse. Construction subscribes to MouseMove, captures the mouse and draws
 * a zero-size box. Each move repaints the old box area through RedisplayIntf_t, clamps the new end
 * point inside the control and draws again, then raises MarqueeChanged. Disposal undoes the
 * subscription and capture, erases the box and frees the pen and brush, which Render creates on
 * first use.
 */
using Native;
using brdr_mgr;
using System.Windows.Forms;
using System;
using System.CodeDom.Compiler;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;

namespace clr
{
    internal partial class Marquee_t : MarqueeIntf_t, IDisposable
    {
        private Control mControl = null;
        private RedisplayIntf_t mRedisplay = null;
        private Point mStartPoint;
        private Point mEndPoint;
        /// <summary>
        /// One width in pixels serves three uses: the pen width, how far Erase enlarges the repaint
        /// area, and the margin PointInWindow keeps from the client edge.
        /// </summary>
        private int mBorderWidth;
        private Pen mPen = null;
        private Brush mBrush = null;

        public Marquee_t(Control aControl, RedisplayIntf_t aRedisplay, Point aStartPoint, int aBorderWidth)
        {
            mControl = aControl;
            mRedisplay = aRedisplay;
            mStartPoint = aStartPoint;
            mEndPoint = aStartPoint;
            mBorderWidth = aBorderWidth;
            mPen = null;
            mBrush = null;
            Init();
        }

        /// <summary>
        /// This overload fixes the border width at 2 pixels.
        /// </summary>
        public Marquee_t(Control aControl, RedisplayIntf_t aRedisplay, Point aStartPoint)
        {
            mControl = aControl;
            mRedisplay = aRedisplay;
            mStartPoint = aStartPoint;
            mEndPoint = aStartPoint;
            mBorderWidth = 2;
            mPen = null;
            mBrush = null;
            Init();
        }

        public virtual void Update(Point aPoint)
        {
            // Erase has to run first because Box reads mEndPoint, which Draw then overwrites; in
            // the other order, the old box would stay on screen.
            Erase();
            Draw(aPoint);
        }

        /// <summary>
        /// Draw does not erase the previous box; moves that replace the box go through Update or
        /// UpdateBox.
        /// </summary>
        public virtual void Draw(Point aPoint)
        {
            Point clampedPoint = PointInWindow(aPoint);

            mEndPoint = clampedPoint;
            Render();
            OnMarqueeChanged();
        }

        public virtual void Erase()
        {
            Rectangle eraseRect = default(Rectangle);

            eraseRect = Box();
            // The area is enlarged by the border width on every side so the border strokes drawn
            // along the edges are repainted too. For example, a box of (10,10,50,30) with width 2
            // repaints (8,8,54,34).
            eraseRect.Inflate(mBorderWidth, mBorderWidth);
            mRedisplay.RedisplayRect(eraseRect);
        }

        public virtual Rectangle Box()
        {
            Rectangle box = default(Rectangle);
            // The corners are normalised so any drag direction gives a positive size. For example,
            // start (50,40) and end (10,60) give (10,40,40,20).
            Rectangle newBox = new Rectangle(Math.Min(mStartPoint.X, mEndPoint.X), Math.Min(mStartPoint.Y, mEndPoint.Y), Math.Abs(mStartPoint.X - mEndPoint.X), Math.Abs(mStartPoint.Y - mEndPoint.Y));

            box = newBox;
            return box;
        }

        private void Init()
        {
            mControl.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            // With capture set, MouseMove keeps arriving while the pointer is outside the control,
            // so the box can still follow it.
            mControl.Capture = true;
            // Start and end are still equal here, so the first box has zero size.
            Render();
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);

            Update(mousePoint);
        }

        private Point PointInWindow(Point aPoint)
        {
            Point clampedPoint = default(Point);
            Rectangle clientRect = mControl.ClientRectangle;

            // The client area is shrunk by the border width, and each axis is then clamped on its
            // own. For example, a client rectangle of (0,0,200,100) with width 2 turns (250,-5)
            // into (198,2).
            clientRect.Inflate(-mBorderWidth, -mBorderWidth);
            if (aPoint.X > clientRect.Right)
            {
                aPoint.X = clientRect.Right;
            }
            else if (aPoint.X < clientRect.Left)
            {
                aPoint.X = clientRect.Left;
            }
            if (aPoint.Y > clientRect.Bottom)
            {
                aPoint.Y = clientRect.Bottom;
            }
            else if (aPoint.Y < clientRect.Top)
            {
                aPoint.Y = clientRect.Top;
            }
            clampedPoint = aPoint;
            return clampedPoint;
        }

        private void Render()
        {
            Graphics graphics = null;

            // A new Graphics is made on every render and disposed at the end; only the pen and
            // brush are kept between calls.
            graphics = mControl.CreateGraphics();
            if (mBrush == null)
            {
                // The fill uses alpha 40 and the border alpha 180, so the content under the box
                // stays visible.
                Color fillColor = Color.FromArgb(40, 40, 40, 80);

                mBrush = new SolidBrush(fillColor);
            }
            Rectangle fillRect = Box();

            graphics.FillRectangle(mBrush, fillRect);
            if (mPen == null)
            {
                Color borderColor = Color.FromArgb(180, 40, 40, 80);

                mPen = new Pen(borderColor, (float)mBorderWidth);
            }
            Rectangle borderRect = Box();

            graphics.DrawRectangle(mPen, borderRect);
            System.IDisposable disposable = graphics as System.IDisposable;

            if (disposable != null)
            {
                disposable.Dispose();
                return;
            }
        }

        /// <summary>
        /// Raised whenever the box changes.
        /// </summary>
        public event EventHandler MarqueeChanged;

        /// <summary>
        /// Moves the box to the two given opposite corners (the end kept inside the control) and
        /// redraws it.
        /// </summary>
        public virtual void UpdateBox(Point aStartPoint, Point aEndPoint)
        {
            Erase();
            // The start point is changed only after Erase, because Erase needs the old corners to
            // know which area to repaint.
            mStartPoint = aStartPoint;
            Draw(aEndPoint);
        }

        /// <summary>
        /// Tells the listeners of MarqueeChanged that the box changed.
        /// </summary>
        private void OnMarqueeChanged()
        {
            EventHandler lHandler = MarqueeChanged;
            if (lHandler != null)
            {
                lHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The destructor: stops following the mouse, releases the capture that Init took, erases
        /// the box from the control and frees the pen and brush.
        /// </summary>
        private void ClassDestructor()
        {
            // Removal works with a new delegate because delegates compare equal when their target
            // and method match.
            mControl.MouseMove -= new MouseEventHandler(this.HandleMouseMove);
            mControl.Capture = false;
            Erase();
            if (mPen != null)
            {
                mPen.Dispose();
                mPen = null;
            }
            if (mBrush != null)
            {
                mBrush.Dispose();
                mBrush = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path cleans up; nothing runs when disposing is false.
            if (disposing == true)
            {
                ClassDestructor();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
