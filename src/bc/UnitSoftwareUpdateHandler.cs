namespace bc {
using System.Windows.Forms;

/// <summary>
/// Carries no arguments; handlers get no details about the update.
/// </summary>
internal delegate void UnitSoftwareUpdateHandler();
}
