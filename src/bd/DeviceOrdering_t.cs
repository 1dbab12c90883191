/*
 * Orders four device kinds 0 to 3; eMaxOrder, 4, equals their count.
 */
namespace bd
{
	enum DeviceOrdering_t
	{
		eData,
		eAdventure,
		eMap,
		eUpdate,
		eMaxOrder
	}
}
