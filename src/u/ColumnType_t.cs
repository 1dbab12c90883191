/*
 * Numbers the column kinds 0 to 10; eBegin shares 0 with eImage, and eEnd, 11, follows the last
 * kind.
 */
namespace u {
	internal enum ColumnType_t : int {
		eEnd = 11,
		eDescent = 10,
		eAscent = 9,
		eElevation = 8,
		ePosition = 7,
		eHeading = 6,
		eTotalTime = 5,
		eTotalDistance = 4,
		eTime = 3,
		eLength = 2,
		eDirections = 1,
		eImage = 0,
		eBegin = 0
	}
}
