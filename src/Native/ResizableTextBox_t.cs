using System;
using System.Drawing;
using System.Windows.Forms;

namespace Native
{
    /// <summary>
    /// Name box of the properties windows: a word-wrapping box whose height follows its text,
    /// within MinimumSize and MaximumSize (a zero maximum height sets no upper limit). Enter
    /// writes the text to the bound object instead of starting a new line.
    /// </summary>
    internal class ResizableTextBox_t : TextBox
    {
        public ResizableTextBox_t()
        {
            Multiline = true;
            WordWrap = true;
            AcceptsReturn = false;
            ScrollBars = ScrollBars.None;
        }

        protected override void OnTextChanged( EventArgs e )
        {
            base.OnTextChanged( e );
            FitHeightToText();
        }

        protected override void OnSizeChanged( EventArgs e )
        {
            base.OnSizeChanged( e );
            FitHeightToText();
        }

        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown( e );
            if ( !e.Handled && e.KeyCode == Keys.Enter )
            {
                foreach ( Binding binding in DataBindings )
                {
                    binding.WriteValue();
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Measures the wrapped text at the current width and sets the height that shows it all,
        /// clamped to the minimum and maximum heights. Setting the same height again does nothing,
        /// so the size change this causes ends here.
        /// </summary>
        private void FitHeightToText()
        {
            if ( mFitting || Width <= 0 )
            {
                return;
            }
            mFitting = true;
            try
            {
                int lTextWidth = Math.Max( 1, ClientSize.Width - Padding.Horizontal - 4 );
                Size lText = TextRenderer.MeasureText( Text.Length > 0 ? Text : " ", Font, new Size( lTextWidth, int.MaxValue ), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl );
                int lHeight = lText.Height + ( Height - ClientSize.Height ) + 4;
                lHeight = Math.Max( lHeight, MinimumSize.Height );
                if ( MaximumSize.Height > 0 )
                {
                    lHeight = Math.Min( lHeight, MaximumSize.Height );
                }
                if ( lHeight != Height )
                {
                    Height = lHeight;
                }
            }
            finally
            {
                mFitting = false;
            }
        }

        private bool mFitting;
    }
}
