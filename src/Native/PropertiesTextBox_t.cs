using System.Drawing;
using System.Windows.Forms;

namespace Native
{
    /// <summary>
    /// Text box of the properties pages. Its bindings update on validation, so Enter writes the
    /// typed text to the bound object at once and Escape puts the bound value back. A read-only
    /// box keeps the window colour, so shown values do not look disabled.
    /// </summary>
    internal class PropertiesTextBox_t : TextBox
    {
        public PropertiesTextBox_t()
        {
        }

        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown( e );
            if ( e.Handled || ReadOnly )
            {
                return;
            }
            if ( e.KeyCode == Keys.Enter )
            {
                foreach ( Binding binding in DataBindings )
                {
                    // A text that the binding's parse refuses leaves the bound value as it is, as
                    // when the box validates: Mono's Binding drops the formattingEnabled it is
                    // made with, so its WriteValue lets the parse's FormatException out.
                    try
                    {
                        binding.WriteValue();
                    }
                    catch ( System.FormatException )
                    {
                    }
                }
                SelectAll();
                e.SuppressKeyPress = true;
            }
            else if ( e.KeyCode == Keys.Escape )
            {
                foreach ( Binding binding in DataBindings )
                {
                    binding.ReadValue();
                }
                SelectAll();
                e.SuppressKeyPress = true;
            }
        }

        protected override void OnReadOnlyChanged( System.EventArgs e )
        {
            base.OnReadOnlyChanged( e );
            if ( ReadOnly )
            {
                BackColor = SystemColors.Window;
            }
        }
    }
}
