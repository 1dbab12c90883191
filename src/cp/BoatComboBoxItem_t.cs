/*
 * Wraps a boat tag for list display. ToString and Text both return the boat's Name, so a list
 * control without a display member shows the name, while Boat returns the wrapped tag itself.
 */
namespace cp
{
	class BoatComboBoxItem_t
	{
		#region data

		bc.BoatTag_t mBoatTag;
		#endregion


		#region public methods

		public BoatComboBoxItem_t(bc.BoatTag_t aBoatTag)
		{
			mBoatTag = aBoatTag;
		}

		public override string ToString()
		{
			string text = mBoatTag.Name;
			return (text);
		}
		#endregion


		#region public properties
		public string Text
		{
			get
			{
				string text = mBoatTag.Name;
				return (text);
			}
		}

		public bc.BoatTag_t Boat
		{
			get
			{
				bc.BoatTag_t boatTag = mBoatTag;
				return (boatTag);
			}
		}
		#endregion
	}
}
