/*
 * A combo box with a fixed drop-down list whose items, each an IconComboBoxItem_t, it draws
 * itself: an optional square icon followed by the item text. OnMeasureItem sizes the drop-down to
 * the widest text plus the icon, and OnDrawItem paints each row in the system selection or window
 * colours.
 */
using System;
using cli;

using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	internal class IconComboBox_t : ComboBox
	{
		public IconComboBox_t()
		{
			// Draw controls our way.
			DropDownStyle = ComboBoxStyle.DropDownList;
			// Owner drawing is what makes the control call OnMeasureItem and OnDrawItem.
			DrawMode = DrawMode.OwnerDrawVariable;
		}

		protected override void OnMeasureItem( MeasureItemEventArgs e )
		{
			base.OnMeasureItem ( e );

			using ( Graphics g = CreateGraphics() )
			{
				int max_len = 0;

				foreach ( IconComboBoxItem_t i in Items )
				{
					int item_len = (int)g.MeasureString ( i.ItemString, Font ).Width;
					if ( item_len > max_len )
					{
						max_len = item_len;
					}
				}

				// For example, widest text 120, 10 items with a MaxDropDownItems of 8, a 17-pixel
				// scroll bar and an ItemHeight of 16 give 120 + 17 + 16 = 153.
				if ( Items.Count > MaxDropDownItems )
					max_len += SystemInformation.VerticalScrollBarWidth;

				DropDownWidth = max_len + ItemHeight;
			}
		}

		protected override void OnDrawItem ( DrawItemEventArgs e )
		{
			IconComboBoxItem_t item = null;
			System.Drawing.Brush brush = null;

			base.OnDrawItem ( e );
			e.DrawBackground ();

			// Index -1 means there is no item to paint, so only the background and the focus
			// rectangle are drawn.
			if ( e.Index != -1 )
			{
				bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;

				brush = System.Drawing.SystemBrushes.WindowText;

				if ( selected == true )
				{
					e.Graphics.FillRectangle ( System.Drawing.SystemBrushes.HotTrack, e.Bounds );
					brush = System.Drawing.SystemBrushes.HighlightText;
				}
				else
				{
					e.Graphics.FillRectangle ( System.Drawing.SystemBrushes.Window, e.Bounds );
				}

				item = Items[ e.Index ] as IconComboBoxItem_t;

				if ( item.ItemImage != null )
				{
					Rectangle rectangle = e.Bounds;
					e.Graphics.DrawImage ( item.ItemImage, e.Bounds.X, rectangle.Y, ItemHeight, ItemHeight );
				}

				// The text starts ItemHeight pixels to the right, past the square icon drawn at
				// the left edge.
				RectangleF rect = new RectangleF ( e.Bounds.X + ItemHeight, e.Bounds.Y, DropDownWidth, ItemHeight );
				e.Graphics.DrawString ( item.ItemString, Font, brush, rect );
			}

			e.DrawFocusRectangle ();
		}
	}
}
