/*
 * Lists column kinds. eBegin equals eImage (0), and eEnd (11) follows eDescent, which bounds the
 * range.
 */
using Native;
using System.Windows.Forms;

namespace bk
{
	enum ColumnType_t
	{
		eBegin = 0,
			eImage = eBegin,
			eDirections,
			eLength,

			eTime,
			eTotalDistance,
			eTotalTime,
			eHeading,
			ePosition,
			eElevation,
			eAscent,
			eDescent,
		eEnd,
	}
}
