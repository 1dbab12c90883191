using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
	/// <summary>
	/// Helpers that the Ui screens and the plot legends share: the main window, the translated
	/// strings and the colour-box legend drawing.
	/// </summary>
	internal static class HotworkBe
	{
		/// <summary>
		/// The program's main window, the owner of the Ui dialogs.
		/// </summary>
		public static Form MainWindowHandle
		{
			get
			{
				return Module1.GetApplication().MainWindowHandle;
			}
		}

		/// <summary>
		/// The text in the user's language, looked up by its English text.
		/// </summary>
		public static string LngGetString(string aText)
		{
			return Module1.GetResourceManager().GetString(aText);
		}

		/// <summary>
		/// Draws a legend entry in aBounds: a square of aColor as high as the bounds, framed in the
		/// text colour, and aText after it, vertically centred.
		/// </summary>
		public static void DrawColorBox(Graphics aGraphics, Rectangle aBounds, Color aColor, string aText, Color aTextColor, Font aFont)
		{
			int lSide = aBounds.Height - 4;
			Rectangle lBox = new Rectangle(aBounds.Left + 2, aBounds.Top + 2, lSide, lSide);
			using (SolidBrush lBrush = new SolidBrush(aColor))
			{
				aGraphics.FillRectangle(lBrush, lBox);
			}
			using (Pen lPen = new Pen(aTextColor))
			{
				aGraphics.DrawRectangle(lPen, lBox);
			}
			Rectangle lTextBounds = new Rectangle(lBox.Right + 4, aBounds.Top, aBounds.Right - lBox.Right - 4, aBounds.Height);
			TextRenderer.DrawText(aGraphics, aText, aFont, lTextBounds, aTextColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
