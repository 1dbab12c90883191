/*
 * Declares SelectTextDelegate_t, a void delegate type that takes one NumericUpDown control.
 */
using System.Windows.Forms;

namespace bv
{
	delegate void SelectTextDelegate_t(NumericUpDown num);
}
