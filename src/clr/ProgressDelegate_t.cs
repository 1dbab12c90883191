using Native;
namespace clr {
using System.Windows.Forms;

/// <summary>
/// Public, unlike the other delegates here, so it is visible outside the assembly.
/// </summary>
public delegate void ProgressDelegate_t (ProgressControl_t p0);
}
