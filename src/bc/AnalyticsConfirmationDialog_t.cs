/*
 * Confirmation dialog that opens a clicked link's target, and that runs ControlDestroyedHandler on
 * explicit disposal before the base dialog disposes.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class AnalyticsConfirmationDialog_t : DontShowThisMessageAgainDialog_t
	{
		private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
	string str = null;
	str = e.Link.LinkData as string;
	// Links with no string data, or with empty text, are ignored, so OpenUrl never receives empty
	// input.
	if (!string.IsNullOrEmpty(str))
	{
		Module1.OpenUrl(str);
	}
}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ControlDestroyedHandler();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
