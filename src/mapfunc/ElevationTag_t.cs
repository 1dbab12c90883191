using System;

namespace mapfunc
{
	/// <summary>
	/// We wrap the XCeedTag_t inside an ElevationTag_t.  We use this system in order to take advantage
	/// of the ComboBox auto-formatting.
	/// </summary>
	class ElevationTag_t
	{
		private int mType;
		private string mName;

		public object Self
		{
			get
			{
				return this;
			}
		}
		
		public mat.ElevationUnits_t Type
		{
			get
			{
				// The stored int is cast without a range check, so a value outside
				// ElevationUnits_t comes back as an undefined enum value.
				return (mat.ElevationUnits_t)mType;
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
