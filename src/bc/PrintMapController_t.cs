/*
 * Holds the native map and minimap canvases, scales, centre, bounding box and rendered bitmap
 * behind a print map layout, and tells listeners through MapChanged and MinimapChanged when images
 * must be drawn again. A layout change clears every image before MapChanged is raised, so handlers
 * find empty images to redraw. A minimap change resets only the minimap canvas. Dispose releases
 * the native handles, and the canvas and scale handles delete their native objects.
 */
using System;
using System.Drawing.Imaging;

namespace bc
{
	internal partial class PrintMapController_t : IDisposable
	{
		public delegate void EventHandler_t();

		public event PrintMapController_t.EventHandler_t MapChanged;

		public event PrintMapController_t.EventHandler_t MinimapChanged;

		private PrintProperties_t mPrintProperties;
		private PrintMapLayout_t mMapLayout;
		private readonly Native.NativeCanvasMapHandle mMapCanvas;
		private readonly Native.NativeCanvasMinimapHandle mMinimapCanvas;
		private readonly Native.NativePositionHolder mMapCenter;
		private readonly Native.NativeScaleHandle mMapZoomScale;
		private readonly Native.NativeScaleHandle mMinimapZoomScale;
		private readonly Native.SafeBitmapHandle mManagedMapImage;
		private readonly Native.BoundingBoxHandle mBoundingBox;
		private bool mCanZoomToBox;

		/// <summary>The page layout the map is printed with.</summary>
		public PrintMapLayout_t MapLayout
		{
			get { return mMapLayout; }
		}

		/// <summary>
		/// Lays the pages out again after the paper, margins or page count changed, and drops the
		/// rendered images so they are drawn for the new layout.
		/// </summary>
		public void RefreshLayout()
		{
			mMapLayout.Refresh(mPrintProperties);
			this.MapLayoutHasChanged();
		}

		/// <summary>
		/// The native canvases are reset in place through their base type, so the handles keep the
		/// same pointers. Only the managed bitmap handle is emptied.
		/// </summary>
		public unsafe void ClearImages()
		{
			Module1.ResetPrintCanvasImage((PrintCanvasImageBase_t*)mMapCanvas.op_MemberSelection());
			Module1.ResetPrintCanvasImage((PrintCanvasImageBase_t*)mMinimapCanvas.op_MemberSelection());
			mManagedMapImage.Reset();
		}

		/// <summary>
		/// The delegate is copied to a local first, so a listener that unsubscribes between the
		/// null check and the call cannot leave a null to invoke.
		/// </summary>
		protected void raise_MapChanged()
		{
			var handler = this.MapChanged;
			if (handler != null)
			{
				handler();
			}
		}

		protected void raise_MinimapChanged()
		{
			var handler = this.MinimapChanged;
			if (handler != null)
			{
				handler();
			}
		}

		protected virtual void OnMapChanged()
		{
			this.raise_MapChanged();
		}

		protected virtual void OnMinimapChanged()
		{
			this.raise_MinimapChanged();
		}

		private void MapLayoutHasChanged()
		{
			this.ClearImages();
			this.OnMapChanged();
		}

		private unsafe void MinimapLayoutHasChanged()
		{
			Module1.ResetPrintCanvasImage((PrintCanvasImageBase_t*)mMinimapCanvas.op_MemberSelection());
			this.OnMinimapChanged();
		}

		/// <summary>
		/// The layout and the properties belong to the print job: only the references go.
		/// </summary>
		private void ReleaseResources()
		{
			mMapLayout = null;
			mPrintProperties = null;
		}

		/// <summary>
		/// The nested finally blocks make each handle's Dispose run even if an earlier one throws,
		/// going from the bounding box back to the map canvas. Dispose(false) does nothing here;
		/// the canvas and scale handles have their own finalizers.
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
						((IDisposable)mBoundingBox).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)mManagedMapImage).Dispose();
						}
						finally
						{
							try
							{
								((IDisposable)mMinimapZoomScale).Dispose();
							}
							finally
							{
								try
								{
									((IDisposable)mMapZoomScale).Dispose();
								}
								finally
								{
									try
									{
										((IDisposable)mMapCenter).Dispose();
									}
									finally
									{
										try
										{
											((IDisposable)mMinimapCanvas).Dispose();
										}
										finally
										{
											((IDisposable)mMapCanvas).Dispose();
										}
									}
								}
							}
						}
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
