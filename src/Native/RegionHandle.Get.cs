namespace Native
{
	unsafe internal partial class RegionHandle
	{
		/// <summary>
		/// The held region, or null; the handle keeps owning it.
		/// </summary>
		public geo.Region_t* Get()
		{
			return mPtr;
		}
	}
}
