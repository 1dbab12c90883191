/*
 * Tab page base whose subclasses must implement clearing their shown content.
 */
using System.Windows.Forms;

namespace Native {
internal abstract class ClearableTabPage_t : TabPage
{
	public abstract void ClearControl();
}
}
