using System;

namespace mapfunc
{
	/// <summary>
	/// We wrap the XCeedTag_t inside an TemperatureTag_t.  We use this system in order to take advantage
	/// of the ComboBox auto-formatting.
	/// </summary>
	class TemperatureTag_t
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

		public mat.TemperatureUnits_t Type
		{
			get
			{
				// The stored int is cast without a range check, so any int comes back as a
				// TemperatureUnits_t, defined or not.
				return (mat.TemperatureUnits_t)mType;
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
