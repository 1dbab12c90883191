/*
 * Declares a parameterless void delegate here and, in namespace bt, one that takes a
 * NumericUpDown.
 */
namespace bo {
	internal delegate void Delegate_t();
}

namespace bt {
	using System.Windows.Forms;
	internal delegate void SelectTextDelegate_t(NumericUpDown p0);
}
