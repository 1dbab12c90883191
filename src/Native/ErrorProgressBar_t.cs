using System;
using System.Drawing;
using System.Windows.Forms;

namespace Native
{
  /// <summary>
  /// A .NET Progress bar that is specialized for HomePort.
  /// </summary>
  public class ErrorProgressBar_t : ProgressBar
  {
    /// <summary>
    /// The error state for the progress bar.
    /// </summary>
    private bool mErrorState = false;

    /// <summary>
    /// The error state for the progress bar.
    /// </summary>
    public bool ErrorState
    {
      set
      {
        mErrorState = value;

        if (mErrorState)
        {
          // UserPaint makes OnPaint run, so the red bar can be drawn. Setting Value to Maximum
          // fills the bar.
          SetStyle(ControlStyles.UserPaint, true);
          UpdateStyles();
          Value = Maximum;
        }
        else
        {
          SetStyle(ControlStyles.UserPaint, false);
          UpdateStyles();
        }

        Invalidate();
      }
      get
      {
        return mErrorState;
      }
    }

    /// <summary>
    /// Overriding the on paint message that is called when refreshing
    /// the control's display. This version specializes the paint when
    /// reporting an error state.
    /// </summary>
    /// <param name="e">
    /// Paint Event Arguments.
    /// </param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      if (mErrorState)
      {
        Rectangle rect = new Rectangle(0, 0, Width, Height);

        if (ProgressBarRenderer.IsSupported)
        {
          ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rect);
        }

        // The bar is inset by 2 pixels on each side. For example, Width 204 at Value 50 of Maximum
        // 100 gives a fill width of 98. If Maximum is 0, the double division does not throw, but
        // the cast result is not meaningful.
        rect.Width = (int)(rect.Width * ((double)Value / (double)Maximum)) - 4;
        rect.Height = rect.Height - 4;

        using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 200, 0, 0)))
        {
          e.Graphics.FillRectangle(brush, 2, 2, rect.Width, rect.Height);
        }
      }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public ErrorProgressBar_t()
    {
    }
  }
}
