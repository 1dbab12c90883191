namespace bc
{
	/// <summary>
	/// The constructor and release of the KML overlay balloon: it shows the overlay's name.
	/// </summary>
	partial class SimpleKmlOverlayProperties_t
	{
		public SimpleKmlOverlayProperties_t(KmlOverlayTag_t aOverlay)
			: base(null, aOverlay)
		{
			mOverlay = aOverlay;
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
