/*
 * Extends RubberBand_t in three ways. It restarts a timer only on real mouse movement. It rounds a
 * floating point before expanding a rectangle. It draws text with a white one-pixel outline.
 * Disposal runs ClassDestructor before the base cleanup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using geo;
using map;

namespace clr
{
    partial class AnnotatedRubberBand_t : RubberBand_t
    {
        private unsafe NearestSearchIntf_t* mNearestSearch;
        private Timer mTimer;

        internal override void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // Move events at the same location as mLastMousePosition are ignored, so they neither
            // update the band nor start mTimer.
            if (e.Location != mLastMousePosition)
            {
                base.HandleMouseMove(sender, e);
                mTimer.Start();
            }
        }

        private Rectangle ExpandRect(ValueType aRectangle, ValueType aPoint)
        {
            ValueType roundedPoint = null;

            // The boxed point must be a PointF, or the cast throws InvalidCastException;
            // Point.Round rounds each coordinate to the nearest integer.
            roundedPoint = Point.Round((PointF)aPoint);
            Rectangle rectangle = base.ExpandRect(aRectangle, roundedPoint);
            return rectangle;
        }

        private void DrawString(Graphics aGraphics, string aString, Font aFont, Brush aBrush, float aX, float aY)
        {
            Brush outlineBrush = null;

            outlineBrush = new SolidBrush(Color.White);
            // Three white copies, shifted left, up, and down-right by one pixel, sit under the
            // text drawn last in aBrush, which gives it a light halo.
            aGraphics.DrawString(s: aString, font: aFont, brush: outlineBrush, x: (float)(aX - 1.0), y: aY);
            aGraphics.DrawString(s: aString, font: aFont, brush: outlineBrush, x: aX, y: (float)(aY - 1.0));
            aGraphics.DrawString(s: aString, font: aFont, brush: outlineBrush, x: (float)(aX + 1.0), y: (float)(aY + 1.0));
            aGraphics.DrawString(s: aString, font: aFont, brush: aBrush, x: aX, y: aY);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    ClassDestructor();
                }
                finally
                {
                    // The base cleanup is in a finally, so it still runs when ClassDestructor
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
