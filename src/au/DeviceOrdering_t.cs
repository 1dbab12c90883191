/*
 * Orders four device kinds from 0 to 3; eMaxOrder, 4, equals their count.
 */
namespace au {
	
	internal enum DeviceOrdering_t : int {
		eUpdate = 3,
		eMap = 2,
		eAdventure = 1,
		eData = 0,
		eMaxOrder = 4
	}
}
