using System.Drawing;

namespace bc
{
	/// <summary>
	/// The zoom and pan of the printed map and minimap, and their images. A zoom or pan of the map
	/// drops both images (the minimap shows where the map lies); a zoom of the minimap drops only
	/// its own.
	/// </summary>
	internal partial class PrintMapController_t
	{
		public unsafe bool CanMapZoomIn
		{
			get { return Module1.PrintMapCanZoomIn(mMapCanvas.op_MemberSelection()); }
		}

		public unsafe bool CanMapZoomOut
		{
			get { return Module1.PrintMapCanZoomOut(mMapCanvas.op_MemberSelection()); }
		}

		public unsafe bool CanMinimapZoomIn
		{
			get { return Module1.PrintMinimapCanZoomIn(mMinimapCanvas.op_MemberSelection()); }
		}

		public unsafe bool CanMinimapZoomOut
		{
			get { return Module1.PrintMinimapCanZoomOut(mMinimapCanvas.op_MemberSelection()); }
		}

		public unsafe void ZoomMapIn()
		{
			if (CanMapZoomIn)
			{
				Module1.PrintMapZoom(mMapCanvas.op_MemberSelection(), true);
				MapLayoutHasChanged();
			}
		}

		public unsafe void ZoomMapOut()
		{
			if (CanMapZoomOut)
			{
				Module1.PrintMapZoom(mMapCanvas.op_MemberSelection(), false);
				MapLayoutHasChanged();
			}
		}

		public unsafe void ZoomMinimapIn()
		{
			if (CanMinimapZoomIn)
			{
				Module1.PrintMinimapZoom(mMinimapCanvas.op_MemberSelection(), true);
				MinimapLayoutHasChanged();
			}
		}

		public unsafe void ZoomMinimapOut()
		{
			if (CanMinimapZoomOut)
			{
				Module1.PrintMinimapZoom(mMinimapCanvas.op_MemberSelection(), false);
				MinimapLayoutHasChanged();
			}
		}

		/// <summary>
		/// Moves the printed map by aDelta of its own pixels.
		/// </summary>
		public unsafe void PanMap(SizeF aDelta)
		{
			Module1.PanPrintMap(Native.NativePositionHolder.op_PointerDereference(mMapCenter), Module1.PrintMapZoomLevel(mMapCanvas.op_MemberSelection()), aDelta.Width, aDelta.Height);
			MapLayoutHasChanged();
		}

		/// <summary>
		/// The map of the layout's extents around the centre, drawn on first use and kept until the
		/// layout, zoom or centre changes.
		/// </summary>
		public unsafe Gdiplus.Bitmap* GetMapImage()
		{
			return Module1.GetOrRenderMapBitmap(mMapCanvas.op_MemberSelection(), Native.NativePositionHolder.op_PointerDereference(mMapCenter), mMapLayout.MapScreenExtents, Module1.PrintMapZoomLevel(mMapCanvas.op_MemberSelection()));
		}

		/// <summary>
		/// The minimap as its canvas holds it (none before the engine draws one).
		/// </summary>
		public unsafe Gdiplus.Bitmap* GetMinimapImage()
		{
			return Module1.GetCanvasBitmap((PrintCanvasImageBase_t*)mMinimapCanvas.op_MemberSelection());
		}

		/// <summary>
		/// The map as a managed image (for the printer), copied from the native one on first use
		/// and kept until the images are cleared; at the layout's 72 pixels to the inch, so that
		/// a page's map portion (inches) is its pixels over the resolution. Null while the engine
		/// draws no map.
		/// </summary>
		public unsafe Bitmap GetManagedMapImage()
		{
			if (mManagedMapImage.op_LogicalNot())
			{
				Gdiplus.Bitmap* lMap = GetMapImage();
				Size lSize = mMapLayout.MapSize;
				if (lMap == null || lSize.Width <= 0 || lSize.Height <= 0)
				{
					return null;
				}
				Bitmap lImage = new Bitmap(lSize.Width, lSize.Height);
				lImage.SetResolution(72f, 72f);
				using (Graphics lGraphics = Graphics.FromImage(lImage))
				{
					Module1.DrawNativeImage(lGraphics, (Gdiplus.Image*)lMap, new Rectangle(Point.Empty, lSize));
				}
				mManagedMapImage.Reset(lImage);
			}
			return mManagedMapImage.Get();
		}
	}
}
