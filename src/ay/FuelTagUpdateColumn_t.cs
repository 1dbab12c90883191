/*
 * Numbers eFuelFlow as 1 and eSpeed as 2; 0 is eInvalid.
 */
using System.Windows.Forms;

namespace ay
{
	enum FuelTagUpdateColumn_t
	{
		eInvalid = 0,
		eFuelFlow,
		eSpeed
	}
}
