/*
 * Numbers the update columns for boats and fuel tags; zero means no valid column.
 */
namespace cc {
	internal enum BoatUpdateColumn_t : int {
		eIsDefault = 4,
		eFuelCapacity = 3,
		eCruisingSpeed = 2,
		eName = 1,
		eInvalid = 0
	}
	internal enum FuelTagUpdateColumn_t : int {
		eSpeed = 2,
		eFuelFlow = 1,
		eInvalid = 0
	}
}
