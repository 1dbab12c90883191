using System.Drawing;

namespace bc
{
	/// <summary>
	/// The profile area of a printed page: the derived printer makes the plotter for its route or
	/// track, which draws into the area (given in inches, as the page is laid out).
	/// </summary>
	abstract partial class TurnDirectionsPrinter_t
	{
		/// <summary>
		/// Plots the profile into an area of aSize at the current origin.
		/// </summary>
		private unsafe void PlotProfile( Graphics aGraphics, SizeF aSize )
		{
			gdi.Rect_t lRect;
			Module1.InitRect( &lRect, 0, 0, (int)( aSize.Width * aGraphics.DpiX ), (int)( aSize.Height * aGraphics.DpiY ) );

			clr.clb lPlotter = new clr.clb();
			try
			{
				GetProfilePlotter( ref lPlotter, lRect );
				if( lPlotter != null && lPlotter.op_MemberSelection() != null )
				{
					Module1.DrawProfilePlot( lPlotter.op_MemberSelection(), aGraphics, new RectangleF( PointF.Empty, aSize ) );
				}
			}
			finally
			{
				if( lPlotter != null )
				{
					lPlotter.Dispose();
				}
			}
		}
	}
}
