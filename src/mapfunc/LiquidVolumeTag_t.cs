using System;

namespace mapfunc
{
	/// <summary>
	/// We wrap the XCeedTag_t inside an LiquidVolumeTag_t.  We use this system in order to take advantage
	/// of the ComboBox auto-formatting.
	/// </summary>
	class LiquidVolumeTag_t
	{
		private int mType;
		private string mName;

		/// <summary>
		/// Exposes the tag itself as a property, so a binding that names a member can hand back the
		/// whole tag rather than one field.
		/// </summary>
		public object Self
		{
			get
			{
				return this;
			}
		}

		public mat.LiquidVolumeUnits_t Type
		{
			get
			{
				return (mat.LiquidVolumeUnits_t)mType;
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
