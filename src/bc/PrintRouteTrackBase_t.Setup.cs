using System.Collections.Generic;
using System.Drawing;
using Native;

namespace bc
{
	/// <summary>
	/// The making of a printed route or track section, its elevation profile and its cleanup.
	/// Lengths are in inches (the page units the sections draw in), font sizes in points.
	/// </summary>
	internal abstract partial class PrintRouteTrackBase_t
	{
		/// <summary>
		/// The section's layout before it knows its print job; a section made this way takes the
		/// print properties from the controller constructor below.
		/// </summary>
		protected PrintRouteTrackBase_t()
		{
			mPageDetailsStack = new Stack<PageDetails_t>();
			// The section's pages are numbered from 1, as the geocache pages are.
			mStartingPageNumber = 1;
			// The maker's logo of the page header: no art for it, a blank (transparent) image of
			// the logo's proportions, as the geocache pages have.
			mDorlerenLogoSize = new SizeF(1.5f, 0.4f);
			mDorlerenLogo = new ImageHolder(new Bitmap((int)(mDorlerenLogoSize.Width * 100f), (int)(mDorlerenLogoSize.Height * 100f)));
			mFontName = "Arial";
			mLargeFontSize = 14.0f;
			mSmallFontSize = 10.0f;
			mHeaderGapAfterLogo = 0.1f;
			mHeaderGapBeforeLine = 0.05f;
			mLineGap = 0.05f;
			// The directions start on a page only while a tenth of its height is left.
			mSpaceRequiredForDirectionsPercentage = 10.0f;
			mProfileToPageHeightRatio = 0.3f;
			mProfileMinHeightInches = 1.5f;
			mProfileMaxHeightInches = 3.0f;
			mGapAfterProfile = 0.2f;
		}

		/// <summary>
		/// A section of the print job that aController runs, printed with its properties.
		/// </summary>
		protected PrintRouteTrackBase_t(PrintController_t aController) : this()
		{
			mPrintProperties = aController.PrintProperties;
		}

		/// <summary>
		/// Draws the elevation profile into aSizeOfGraph at the origin; the section gives the
		/// plotter (none when it has no profile).
		/// </summary>
		private unsafe void PlotProfile(Graphics aGraphics, SizeF aSizeOfGraph)
		{
			gdi.Rect_t lRect;
			float* lCorners = (float*)&lRect;
			lCorners[0] = 0.0f;
			lCorners[1] = 0.0f;
			lCorners[2] = aSizeOfGraph.Width * aGraphics.DpiX;
			lCorners[3] = aSizeOfGraph.Height * aGraphics.DpiY;

			ProfilePlotHandle lPlotter = new ProfilePlotHandle();
			try
			{
				GetProfilePlotter(ref lPlotter, lRect);
				if (lPlotter.Get() != null)
				{
					Module1.DrawProfilePlot(lPlotter.op_MemberSelection(), aGraphics, new RectangleF(PointF.Empty, aSizeOfGraph));
				}
			}
			finally
			{
				lPlotter.Dispose();
			}
		}

		/// <summary>
		/// The pages laid out go; the logo is disposed after this.
		/// </summary>
		private void ClearPrintPageDetails()
		{
			mPageDetailsStack.Clear();
		}
	}

	internal partial class DrivingDirectionsLineFormatter_t
	{
		/// <summary>
		/// The formatter holds nothing but its fonts, which Dispose releases after this.
		/// </summary>
		private void DestructDrivingDirectionsLineFormatter()
		{
		}
	}
}
