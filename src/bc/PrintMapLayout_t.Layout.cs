using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace bc
{
	/// <summary>
	/// The laying out of the map pages. Page rectangles (MapRect, MinimapRect, FooterRect,
	/// PageLegendRect) are in the printer's display units (hundredths of an inch) from the page's
	/// top-left corner; MapPortionRect and CenterPoint are in inches within the whole map, whose
	/// image is rendered at mcMapPixelsPerInch (so MapSize and the screen extents are in its
	/// pixels, and DrawMapPageImage multiplies the portion by the image's resolution).
	/// </summary>
	internal partial class PrintMapLayout_t
	{
		/// <summary>The resolution of the whole map's image (GeneratePageBoundaryImage).</summary>
		private const float mcMapPixelsPerInch = 72f;

		/// <summary>The height of the footer under the map (scale, notes), 0.4 inch.</summary>
		private const float mcFooterHeight = 40f;

		/// <summary>The side of the page legend (where the page lies in the grid), 0.8 inch.</summary>
		private const float mcPageLegendSize = 80f;

		/// <summary>The minimap takes this part of the map's shorter side.</summary>
		private const float mcMinimapFraction = 0.25f;

		public unsafe PrintMapLayout_t(PrintProperties_t aProperties)
		{
			mMapPages = new List<PrintMapLayout_t.MapPage_t>();
			mPageBoundaryImage = new Native.SafeBitmapHandle();
			gdi.Rect_t* lExtents = (gdi.Rect_t*)Module1.@new((uint)sizeof(gdi.Rect_t));
			*lExtents = new gdi.Rect_t();
			mMapScreenExtents = new Native.NativeRectHandle(lExtents);
			SetupLayout(aProperties);
		}

		/// <summary>
		/// Lays out PageLayout.Width pages across by PageLayout.Height pages down (one page when
		/// the printout may not spread over several). Neighbouring pages share the overlap of the
		/// properties' OverlapMargins, on the sides where they touch; the last page down carries
		/// the page legend when there is more than one page.
		/// </summary>
		private unsafe void SetupLayout(PrintProperties_t aProperties)
		{
			mMapPages.Clear();
			mPageBoundaryImage.Reset();

			PageSettings lPageSettings = aProperties.PageSettings;
			Rectangle lBounds = Module1.PaperBounds(lPageSettings);
			Margins lPageMargins = lPageSettings.Margins;
			Margins lOverlap = aProperties.OverlapMargins;

			Size lGrid = aProperties.MultipageAllowed ? aProperties.PageLayout : new Size(1, 1);
			int lColumns = Math.Max(1, lGrid.Width);
			int lRows = Math.Max(1, lGrid.Height);
			bool lMultipage = lColumns * lRows > 1;

			// The map's part of a page: the page within its margins, less the footer.
			RectangleF lMapRect = new RectangleF(lPageMargins.Left, lPageMargins.Top,
				Math.Max(0, lBounds.Width - lPageMargins.Left - lPageMargins.Right),
				Math.Max(0, lBounds.Height - lPageMargins.Top - lPageMargins.Bottom - mcFooterHeight));
			RectangleF lFooterRect = new RectangleF(lMapRect.Left, lMapRect.Bottom, lMapRect.Width, mcFooterHeight);

			// Inches of the map that one page advances over its neighbour: its map less the overlap.
			float lStepX = Math.Max(0f, lMapRect.Width - lOverlap.Left - lOverlap.Right) / 100f;
			float lStepY = Math.Max(0f, lMapRect.Height - lOverlap.Top - lOverlap.Bottom) / 100f;
			float lPortionWidth = lMapRect.Width / 100f;
			float lPortionHeight = lMapRect.Height / 100f;

			float lMinimapSide = Math.Min(lMapRect.Width, lMapRect.Height) * mcMinimapFraction;
			mMinimapSize = aProperties.ShowMinimap ? new SizeF(lMinimapSide, lMinimapSide) : SizeF.Empty;

			int lPageNumber = 0;
			for (int lRow = 0; lRow < lRows; ++lRow)
			{
				for (int lColumn = 0; lColumn < lColumns; ++lColumn)
				{
					PrintMapLayout_t.MapPage_t lPage = new PrintMapLayout_t.MapPage_t(lPageNumber, lColumn, lRow);
					lPage.Margins = new Margins(lPageMargins.Left, lPageMargins.Right, lPageMargins.Top, lPageMargins.Bottom);
					lPage.MapRect = lMapRect;
					lPage.FooterRect = lFooterRect;
					lPage.MapPortionRect = new RectangleF(lColumn * lStepX, lRow * lStepY, lPortionWidth, lPortionHeight);
					lPage.CenterPoint = new PointF(lColumn * lStepX + lPortionWidth / 2f, lRow * lStepY + lPortionHeight / 2f);
					if (aProperties.ShowMinimap)
					{
						// In the map's lower-right corner of the first page.
						lPage.MinimapRect = lPageNumber == 0 ? new RectangleF(lMapRect.Right - lMinimapSide, lMapRect.Bottom - lMinimapSide, lMinimapSide, lMinimapSide) : RectangleF.Empty;
					}
					if (lMultipage)
					{
						float lLegendSide = Math.Min(mcPageLegendSize, lFooterRect.Height);
						lPage.PageLegendRect = new RectangleF(lFooterRect.Right - lLegendSide, lFooterRect.Top, lLegendSide, lLegendSide);
					}
					mMapPages.Add(lPage);
					++lPageNumber;
				}
			}

			// The whole map, in pixels of its image.
			float lMapWidth = (lColumns - 1) * lStepX + lPortionWidth;
			float lMapHeight = (lRows - 1) * lStepY + lPortionHeight;
			mMapSize = new Size((int)Math.Round(lMapWidth * mcMapPixelsPerInch), (int)Math.Round(lMapHeight * mcMapPixelsPerInch));

			// The screen extents: x, y, width, height as floats at +0, +4, +8, +12.
			float* lExtents = (float*)mMapScreenExtents.op_MemberSelection();
			lExtents[0] = 0f;
			lExtents[1] = 0f;
			lExtents[2] = mMapSize.Width;
			lExtents[3] = mMapSize.Height;
		}

		/// <summary>
		/// The pages go; the handles (boundary image, extents) are disposed by Dispose after this.
		/// </summary>
		private void ReleaseResources()
		{
			mMapPages.Clear();
		}
	}
}
