/*
 * Splits the printed map into pages, each a MapPage_t that records its grid position, margins,
 * centre and the rectangles for the map portion, map, minimap, footer and legend. Refresh rebuilds
 * the layout from print properties through SetupLayout, and callers fetch pages by index. When the
 * map spans more than one page, an image outlining each page's map portion over the screen extents
 * is drawn on first request. Dispose releases the handles for the native screen-extents rectangle
 * and the boundary bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;

namespace bc
{
	internal partial class PrintMapLayout_t : IDisposable
	{
		/// <summary>
		/// One printed page of the map: its page number, its column and row, and the regions placed
		/// on it. All rectangles are set after construction through the setters.
		/// </summary>
		public class MapPage_t
		{
			private int mPageNumber;
			private int mColumn;
			private int mRow;
			private Margins mMargins;
			private PointF mCenterPoint;
			private RectangleF mMapPortionRect;
			private RectangleF mFooterRect;
			private RectangleF mMapRect;
			private RectangleF mMinimapRect;
			private RectangleF mPageLegendRect;

			public MapPage_t(int aPageNumber, int aColumn, int aRow)
			{
				mPageNumber = aPageNumber;
				mColumn = aColumn;
				mRow = aRow;
				// New pages start with the default Margins, 100 hundredths of an inch on each
				// side, until a caller replaces them.
				mMargins = new Margins();
			}

			public override string ToString()
			{
				string result = string.Format("Page: PageNumber={0} Column={1} Row={2} Margins={3} CenterPoint={4} MapPortionSize={5} MapRect={6} FooterRect={7} PageLegendRect={8}", mPageNumber, mColumn, mRow, mMargins, mCenterPoint, mMapPortionRect, mMapRect, mFooterRect, mPageLegendRect);
				return result;
			}

			public int PageNumber
			{
				get
				{
					int result = mPageNumber;
					return result;
				}
			}

			public int Row
			{
				get
				{
					int result = mRow;
					return result;
				}
			}

			public int Column
			{
				get
				{
					int result = mColumn;
					return result;
				}
			}

			public Margins Margins
			{
				get
				{
					Margins result = mMargins;
					return result;
				}
				set
				{
					mMargins = value;
				}
			}

			public PointF CenterPoint
			{
				get
				{
					PointF result = mCenterPoint;
					return result;
				}
				set
				{
					mCenterPoint = value;
				}
			}

			public RectangleF MapPortionRect
			{
				get
				{
					RectangleF result = mMapPortionRect;
					return result;
				}
				set
				{
					mMapPortionRect = value;
				}
			}

			public RectangleF MapRect
			{
				get
				{
					RectangleF result = mMapRect;
					return result;
				}
				set
				{
					mMapRect = value;
				}
			}

			public RectangleF MinimapRect
			{
				get
				{
					RectangleF result = mMinimapRect;
					return result;
				}
				set
				{
					mMinimapRect = value;
				}
			}

			public RectangleF FooterRect
			{
				get
				{
					RectangleF result = mFooterRect;
					return result;
				}
				set
				{
					mFooterRect = value;
				}
			}

			public RectangleF PageLegendRect
			{
				get
				{
					RectangleF result = mPageLegendRect;
					return result;
				}
				set
				{
					mPageLegendRect = value;
				}
			}

			/// <summary>
			/// A zero legend width marks a page without a legend. Any other width, even a negative
			/// one, counts as having a legend.
			/// </summary>
			public bool PrintPageLegend
			{
				get
				{
					bool result = mPageLegendRect.Width != 0f;
					return result;
				}
			}
		}

		private Size mMapSize;
		private List<PrintMapLayout_t.MapPage_t> mMapPages;
		private readonly Native.SafeBitmapHandle mPageBoundaryImage;
		private readonly Native.NativeRectHandle mMapScreenExtents;
		private SizeF mMinimapSize;

		public void Refresh(PrintProperties_t aProperties)
		{
			SetupLayout(aProperties);
		}

		/// <summary>
		/// aPageNumber is a zero-based list index, so it runs from 0 to NumberOfPages - 1; anything
		/// outside that range throws ArgumentOutOfRangeException.
		/// </summary>
		public PrintMapLayout_t.MapPage_t GetMapPage(int aPageNumber)
		{
			PrintMapLayout_t.MapPage_t result = mMapPages[aPageNumber];
			return result;
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = null;
			stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Map Layout START");
			stringBuilder.AppendFormat("MapSize = {0}\n", mMapSize);
			stringBuilder.AppendFormat("Number of pages = {0}\n", mMapPages.Count);
			foreach (PrintMapLayout_t.MapPage_t mapPage in mMapPages)
			{
				stringBuilder.AppendLine(mapPage.ToString());
			}
			stringBuilder.AppendLine("Map Layout END");
			string result = stringBuilder.ToString();
			return result;
		}

		public int NumberOfPages
		{
			get
			{
				int result = mMapPages.Count;
				return result;
			}
		}

		public List<PrintMapLayout_t.MapPage_t> MapPageCollection
		{
			get
			{
				List<PrintMapLayout_t.MapPage_t> result = mMapPages;
				return result;
			}
		}

		public Size MapSize
		{
			get
			{
				Size result = mMapSize;
				return result;
			}
		}

		public Bitmap PageBoundaryImage
		{
			get
			{
				// The image is built lazily when the handle reports it empty, so the first read
				// pays the drawing cost.
				if (mPageBoundaryImage.op_LogicalNot())
				{
					this.GeneratePageBoundaryImage();
				}
				Bitmap result = mPageBoundaryImage.Get();
				return result;
			}
		}

		public unsafe gdi.Rect_t* MapScreenExtents
		{
			get
			{
				gdi.Rect_t* result = Native.NativeRectHandle.op_PointerDereference(mMapScreenExtents);
				return result;
			}
		}

		public SizeF MinimapSize
		{
			get
			{
				SizeF result = mMinimapSize;
				return result;
			}
		}

		private unsafe void GeneratePageBoundaryImage()
		{
			// A single page needs no boundaries, so nothing is drawn and the handle keeps whatever
			// it held.
			if (NumberOfPages == 1)
				return;
			// The bitmap takes the floats at byte offsets 8 and 12 of the native screen-extents
			// rectangle as its width and height, truncated to whole pixels; for example, 812.7
			// becomes 812.
			int width = (int)(*(float*)((byte*)mMapScreenExtents.op_MemberSelection() + 8));
			int height = (int)(*(float*)((byte*)mMapScreenExtents.op_MemberSelection() + 12));
			mPageBoundaryImage.Reset(new Bitmap(width, height, PixelFormat.Format32bppArgb));
			mPageBoundaryImage.op_MemberSelection().SetResolution(72f, 72f);
			using (Native.GraphicsMeasurer graphics = new Native.GraphicsMeasurer(Graphics.FromImage(mPageBoundaryImage.Get())))
			{
				graphics.op_MemberSelection().PageUnit = GraphicsUnit.Inch;
				// With the resolution set to 72 and page units in inches, the page rectangles are
				// drawn in inches. A pen of 5 / DpiX inches is therefore 5 pixels wide, about
				// 0.069 inch at 72 DPI. Alpha 160 of 255 keeps the gray outlines partly
				// transparent.
				using (Pen pen = new Pen(Color.FromArgb(160, Color.DarkGray), (float)(5.0 / (double)graphics.op_MemberSelection().DpiX)))
				{
					foreach (PrintMapLayout_t.MapPage_t mapPage in mMapPages)
					{
						RectangleF mapPortionRect = mapPage.MapPortionRect;
						graphics.op_MemberSelection().DrawRectangle(pen, mapPortionRect.X, mapPortionRect.Y, mapPortionRect.Width, mapPortionRect.Height);
					}
				}
			}
		}

		/// <summary>
		/// ReleaseResources runs first. The nested finally blocks then dispose the screen-extents
		/// handle and the boundary image, even if an earlier step throws.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					try
					{
						((IDisposable)mMapScreenExtents).Dispose();
					}
					finally
					{
						((IDisposable)mPageBoundaryImage).Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

	}
}
