/*
 * Declares a wizard dialog that exposes its header label, navigation and option buttons and
 * tooltip, and that sets a banner from a background image and a logo.
 */
namespace bc
{
using System.Drawing;
using System.Windows.Forms;

interface WizardDialogIntf_t
{
    void SetBannerImage(Image aBackground, Image aLogo);

    Label HeaderLbl { get; }
    Button BackBtn { get; }
    Button CloseBtn { get; }
    Button NextBtn { get; }
    Button OptionBtn { get; }
    ToolTip ToolTip { get; }
}
}
