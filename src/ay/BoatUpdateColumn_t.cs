/*
 * Numbers the boat update columns from 1; 0, eInvalid, means no column.
 */
using System.Windows.Forms;

namespace ay
{
	enum BoatUpdateColumn_t
	{
		eInvalid = 0,
		eName,
		eCruisingSpeed,
		eFuelCapacity,
		eIsDefault
	}
}
