/*
 * Declares a delegate type whose handlers receive one NumericUpDown control and return nothing.
 */
using System.Windows.Forms;

namespace bj
{
  internal delegate void SelectTextDelegate_t( NumericUpDown control );
}
