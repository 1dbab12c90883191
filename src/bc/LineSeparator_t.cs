/*
 * A panel that draws a single dark gray horizontal line across its full width at half its height,
 * so it can serve as a divider.
 */
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    internal class LineSeparator_t : Panel
    {
        public LineSeparator_t()
            : base()
        {
            bool setupSuccessful = false;

            try
            {
                // Double buffering keeps the line from flickering when the panel is resized and
                // repainted.
                base.DoubleBuffered = true;

                setupSuccessful = true;
            }
            finally
            {
                if (!setupSuccessful)
                {
                    base.Dispose(true);
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            int linePosition = 0;
            Pen lineColor = null;
            Graphics graphics = null;
            lineColor = null;

            base.OnPaint(e);

            graphics = e.Graphics;
            lineColor = Pens.DarkGray;

            int lineWidth = Width;
            // Integer division rounds down: a panel 9 pixels high draws the line at y = 4.
            linePosition = Height / 2;
            Point lineEnd = new Point(lineWidth, linePosition);
            Point lineStart = new Point(0, linePosition);
            graphics.DrawLine(lineColor, lineStart, lineEnd);

        }

    }
}
