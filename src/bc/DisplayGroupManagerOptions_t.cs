/*
 * Adds an empty public constructor to the user-scoped settings class.
 */
using System.Windows.Forms;
namespace bc
{	
	internal partial class DisplayGroupManagerOptions_t
	{
		public DisplayGroupManagerOptions_t()
		{
		}
	}
}
