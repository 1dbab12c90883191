namespace IxsaniaBase
{
	/// <summary>
	/// The ZoomTag_t class is used by the DesktopMapper user interface forms to get the details on a
	/// zoom level as a string so it can be used with the Windows Forms UI controls without further conversions.
	/// </summary>
	class ZoomTag_t
	{
		private uint mZoomLevel;
		private string mName;

		/// <summary>
		/// The constructor for the ZoomTag_t.
		/// </summary>
		/// <param name="aZoomLevel">The zoom level.</param>
		/// <param name="aName">The string to display to the user.</param>
		public unsafe ZoomTag_t( uint aZoomLevel, std.wstring* aName )
		{
			mZoomLevel = aZoomLevel;
			// The native string is converted once here and the pointer is not kept, so ToString
			// and the combo box never touch unmanaged memory after construction.
			mName = Module1.ToManagedString( (NativeStd.NativeString*)aName );
		}

		/// <summary>
		/// This property is the zoom level of the ZoomTag_t.
		/// </summary>
		public uint ZoomLevel
		{
			get
			{
				return mZoomLevel;
			}
		}

		/// <summary>
		/// This returns the string to display in the combo box.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return mName;
		}
	}
}
