namespace bc
{
	/// <summary>
	/// The constructor and release of the BirdsEye overlay balloon: it shows the overlay's name
	/// and sits at the middle of the overlay's bounding box.
	/// </summary>
	partial class SimpleJnxOverlayProperties_t
	{
		public unsafe SimpleJnxOverlayProperties_t(JnxOverlayTag_t aOverlay)
			: base(null, aOverlay)
		{
			mOverlay = aOverlay;
			mSelectionObserver = new Native.SelectionObserver2();

			// The box's corners are positions (latitude, longitude in semicircles) at +4 and +12.
			geo.Position_t* lBegin = Module1.BoxBegin(aOverlay.BoundingBox);
			geo.Position_t* lEnd = Module1.BoxEnd(aOverlay.BoundingBox);
			geo.Position_t lCenter;
			*(int*)&lCenter = (int)(((long)*(int*)lBegin + *(int*)lEnd) / 2);
			*((int*)&lCenter + 1) = (int)(((long)*((int*)lBegin + 1) + *((int*)lEnd + 1)) / 2);
			mPosition = new PositionTag_t(&lCenter);
		}

		/// <summary>
		/// The map product shown changed (the native selection observer tells): the balloon is
		/// drawn again over the new map.
		/// </summary>
		public void MapProductChanged()
		{
			Invalidate(true);
		}

		/// <summary>
		/// The overlay belongs to the tag cache: only the reference goes.
		/// </summary>
		private void ReleaseResources()
		{
			mOverlay = null;
		}
	}
}
