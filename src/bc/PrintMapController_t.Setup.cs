namespace bc
{
	/// <summary>
	/// The making of the printed map's controller: the page layout of the print properties, the
	/// map and minimap canvases (empty until first drawn), and the map's centre, taken from the
	/// main map view.
	/// </summary>
	internal partial class PrintMapController_t
	{
		public unsafe PrintMapController_t(PrintProperties_t aPrintProperties)
		{
			mPrintProperties = aPrintProperties;
			mMapLayout = new PrintMapLayout_t(aPrintProperties);
			mMapCanvas = new Native.NativeCanvasMapHandle((PrintCanvasMapImage_t*)Module1.NewZeroedBlock((uint)sizeof(PrintCanvasMapImage_t)));
			// The minimap canvas is read and reset as a canvas image (its bitmap at +4).
			mMinimapCanvas = new Native.NativeCanvasMinimapHandle((PrintCanvasMinimapImage_t*)Module1.NewZeroedBlock((uint)sizeof(PrintCanvasImageBase_t)));
			geo.Position_t* lCenter = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
			*lCenter = Module1.GetMainMapCenter();
			mMapCenter = new Native.NativePositionHolder(lCenter);
			mMapZoomScale = new Native.NativeScaleHandle();
			mMinimapZoomScale = new Native.NativeScaleHandle();
			mManagedMapImage = new Native.SafeBitmapHandle();
			mBoundingBox = new Native.BoundingBoxHandle();
			mCanZoomToBox = false;
		}
	}
}
