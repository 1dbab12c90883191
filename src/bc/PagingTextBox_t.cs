/*
 * Shows read-only rich text as pages of whole lines, with no scroll bars. Each change to the text
 * ends in CountTextPages, which divides the wrapped line count by the number of lines that fit the
 * control's height. It publishes the result through MyNumPages and NumberOfPagesChanged. The Goto
 * methods move the view by sending WM_VSCROLL messages to the window and keep the 1-based
 * mCurrentPage in step. A resize is handled later through BeginInvoke: AdjustHeight snaps the
 * height to whole lines, and then the pages are recounted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class PagingTextBox_t : RichTextBox, PagingControlIntf_t, PropertiesTextBoxIntf_t
    {
        /// <summary>
        /// Fills the box with aItemText and counts its pages straight away. mNumLinesPerPage is
        /// still 0 at this point, so CountTextPages derives it from the initial 110-pixel height.
        /// If anything fails, the partly built control is disposed before the exception is
        /// rethrown.
        /// </summary>
        public PagingTextBox_t(string aItemText)
        {
            try
            {
                Init();
                this.Text = aItemText;
                CountTextPages();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public PagingTextBox_t()
        {
            try
            {
                Init();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Until EndUpdate runs, CountTextPages returns at once, so MyNumPages keeps its old value
        /// while text is appended in bulk. EndUpdate then counts once.
        /// </summary>
        public void BeginUpdate()
        {
            mSuspended = true;
        }

        public void EndUpdate()
        {
            mSuspended = false;
            CountTextPages();
        }

        public void AppendText(string aText, mpl.TextEntity_t.Type_t aType)
        {
            Module1.ApplyTextEntityFormat(this, aText, aType);
            CountTextPages();
        }

        public void AppendNameValuePairs(string aName, string aValue)
        {
            Module1.AppendLabeledValue(this, aName, aValue);
            CountTextPages();
        }

        /// <summary>
        /// On page 1 nothing is sent and the page stays put. Otherwise the view scrolls up one page
        /// and then one more line.
        /// </summary>
        public unsafe void GotoMyPreviousPage()
        {
            if (MyCurrentPage > 1)
            {
                mCurrentPage--;
                Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)Win32.Message_t.WM_VSCROLL, (uint)Win32.Scrollbar_t.SB_PAGEUP, 0);
                Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)Win32.Message_t.WM_VSCROLL, (uint)Win32.Scrollbar_t.SB_LINEUP, 0);
            }
        }

        public unsafe void GotoMyNextPage()
        {
            if (MyCurrentPage < MyNumPages)
            {
                mCurrentPage++;
                Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)Win32.Message_t.WM_VSCROLL, (uint)Win32.Scrollbar_t.SB_PAGEDOWN, 0);
                Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)Win32.Message_t.WM_VSCROLL, (uint)Win32.Scrollbar_t.SB_LINEDOWN, 0);
            }
        }

        public unsafe void GotoMyFirstPage()
        {
            mCurrentPage = 1;
            Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)Win32.Message_t.WM_VSCROLL, (uint)Win32.Scrollbar_t.SB_TOP, 0);
        }

        public unsafe void GotoMyLastPage()
        {
            mCurrentPage = MyNumPages;
            Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)Win32.Message_t.WM_VSCROLL, (uint)Win32.Scrollbar_t.SB_BOTTOM, 0);
        }

        public event EventHandler NumberOfPagesChanged;

        protected virtual void RaiseNumberOfPagesChanged(object aSender, EventArgs aArgs)
        {
            EventHandler handler = NumberOfPagesChanged;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        public uint MyNumPages
        {
            get { return mNumPages; }
            set
            {
                if (mNumPages != value)
                {
                    mNumPages = value;
                    RaiseNumberOfPagesChanged(this, EventArgs.Empty);
                }
            }
        }

        public uint MyCurrentPage
        {
            get { return mCurrentPage; }
        }

        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            Module1.OpenUrl(e.LinkText);
            base.OnLinkClicked(e);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SETFOCUS is swallowed here, so the RichTextBox base never handles it. Every other
            // message goes through to the base.
            if (m.Msg == (int)Win32.Message_t.WM_SETFOCUS)
            {
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private void Init()
        {
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            Cursor = Cursors.Default;
            MinimumSize = new Size(200, 13);
            Size = new Size(200, 110);
            ReadOnly = true;
            ScrollBars = RichTextBoxScrollBars.None;

            Resize += new EventHandler(HandleResize);
        }

        private void AdjustHeight()
        {
            // Lines per page is the height over the font height, rounded to even on a tie. For
            // example, a 110-pixel box with a 13-pixel font gives 110 / 13 = 8.46, so 8 lines.
            mNumLinesPerPage = Math.Round((double)Height / (double)Font.Height);

            Padding p = Padding;
            // The snapped height is 8 × 13 plus the vertical padding; with no padding that is 104,
            // so the box shrinks from 110. HandleResize is detached around the Height change so
            // that setting it does not queue another resize pass.
            int totalHeight = (int)(mNumLinesPerPage * Font.Height + p.Vertical);
            if (Height != totalHeight)
            {
                Resize -= new EventHandler(HandleResize);
                Height = totalHeight;
                Resize += new EventHandler(HandleResize);
            }
        }

        /// <summary>
        /// Works out how many pages the text takes: the lines shown on a page (from the height,
        /// as AdjustHeight snaps it) and the text's lines, wrapped ones included. Nothing is
        /// counted between BeginUpdate and EndUpdate.
        /// </summary>
        private void CountTextPages()
        {
            if (mSuspended)
            {
                return;
            }
            if (mNumLinesPerPage <= 0)
            {
                // Before the first resize pass mNumLinesPerPage is still 0. In that case it is
                // taken from the current height here, never below 1.
                mNumLinesPerPage = Math.Max(1.0, Math.Round((double)Height / (double)Font.Height));
            }
            // Empty text still counts as one line. Otherwise the line count is the 0-based line of
            // the last character plus one, wrapped lines included.
            int lLines = TextLength == 0 ? 1 : GetLineFromCharIndex(TextLength - 1) + 1;
            // Pages are lines over lines per page, rounded up, with a minimum of 1. For example,
            // 20 lines at 8 per page gives ceil(2.5) = 3.
            uint lPages = (uint)Math.Max(1, (int)Math.Ceiling(lLines / Math.Max(1.0, mNumLinesPerPage)));
            // NumberOfPagesChanged handlers run here, before the clamp below. They can therefore
            // still see a current page beyond the new count, e.g. page 5 of 3, until it is pulled
            // back to 3.
            MyNumPages = lPages;
            if (mCurrentPage > lPages)
            {
                mCurrentPage = lPages;
            }
        }

        private void HandleResize(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle, so resizes that happen before the handle exists
            // are ignored.
            if (IsHandleCreated == true)
            {
                BeginInvoke(new cr.ResizeChangedHandler_t(HandleSizeChanged));
            }
        }

        private void HandleSizeChanged()
        {
            AdjustHeight();
            CountTextPages();
        }

        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing == true)
            {
                try
                {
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

        private uint mNumPages = 1;
        private uint mCurrentPage = 1;
        private double mNumLinesPerPage = 0;
        private bool mSuspended = false;
    }
}
