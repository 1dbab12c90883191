/*
 * Gives the program's dialogs a common base: construction runs Init for shared window settings and
 * the application icon, then sets the owner. The ShowDialog methods hide Form.ShowDialog with new
 * and pass the form to Module1's dialog manager, so only calls made through a BaseAppForm_t
 * reference reach them; a Form-typed reference still calls Form.ShowDialog. Esc cancels and closes
 * the form, and AdjustFormSize lets derived forms shrink an oversized window while keeping its
 * shape.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;

namespace bc
{
    class BaseAppForm_t : Form
    {
        #region Private constants

        /// <summary>
        /// Share of the screen's working area, in each dimension, that AdjustFormSize lets a form
        /// fill.
        /// </summary>
        private const double MaxScreenSizeFactor = 0.95f;

        #endregion

        #region Constructors/destructors

        public BaseAppForm_t(Form aOwner)
        {
            // Set only after Init and the Owner assignment both succeed; if either throws, the
            // finally disposes the half-built form and the exception still propagates.
            bool lCompleated = false;
            try
            {
                Init();
                Owner = aOwner;

                lCompleated = true;
            }
            finally
            {
                if (!lCompleated)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Uses the application's MainWindowHandle as the owner.
        /// </summary>
        public BaseAppForm_t() : this(Module1.GetApplication().MainWindowHandle) {}

        #endregion

        #region Implementation IForm

        public new DialogResult ShowDialog(IWin32Window aOwner)
        {
            // Owner becomes null when aOwner is not a Form, while aOwner itself is still passed to
            // the dialog manager.
            Owner = aOwner as Form;

            DialogResult lResult = Module1.GetDialogManager().Invoke(this, aOwner);

            return lResult;
        }

        public new DialogResult ShowDialog()
        {
            DialogResult lResult = Module1.GetDialogManager().Invoke(this);

            return lResult;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Just close down the Form if Esc is pressed
        /// </summary>
        /// <param name="aArgs"></param>
        protected override void OnKeyDown(KeyEventArgs aArgs)
        {
            if (aArgs.KeyCode == Keys.Escape)
            {
                // DialogResult is set before Close so a modal caller receives Cancel.
                DialogResult = DialogResult.Cancel;

                base.OnKeyDown(aArgs);
                Close();
            }
            else
            {
                base.OnKeyDown(aArgs);
            }
        }

        protected virtual void AdjustFormSize()
        {
            bool lSizeChanged = false;

            Size lNewSize = this.Size;
            int lNewWidth = this.Size.Width;
            int lNewHeight = this.Size.Height;

            double lAspectRatio = (double) lNewHeight / (double) lNewWidth;

            Screen lThisScreen = null;

            lThisScreen = Screen.FromControl(this);

            Rectangle lScreenBounds = lThisScreen.WorkingArea;

            int lScreenWidth = (int) (lScreenBounds.Width * MaxScreenSizeFactor);
            int lScreenHeight = (int) (lScreenBounds.Height * MaxScreenSizeFactor);

            // Height is checked first, then width is checked against the resulting size.
            if (lNewHeight > lScreenHeight)
            {
                // Example: an 800x1200 form (ratio 1.5) on a 1920x1000 working area has limits
                // 1824x950, so it becomes 950 high and (int)(950/1.5)=633 wide, and the width
                // check then passes.
                lNewHeight = lScreenHeight;
                lNewWidth = (int) (lNewHeight / lAspectRatio);
                lSizeChanged = true;
            }
            // Runs on the width left by the height step; if width must shrink, height shrinks by
            // the same ratio and so stays under its limit.
            if (lNewWidth > lScreenWidth)
            {
                lNewWidth = lScreenWidth;
                lNewHeight = (int) (lNewWidth * lAspectRatio);
                lSizeChanged = true;
            }

            if (lSizeChanged)
            {
                this.SuspendLayout();

                // A resized form is moved to desktop coordinates 0,0.
                this.Top = 0;
                this.Left = 0;
                lNewSize = new System.Drawing.Size(lNewWidth, lNewHeight);
                this.Size = lNewSize;

                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        protected void Init()
        {
            AutoScaleMode = AutoScaleMode.Font;

            Icon = Module1.GetResManager().Icon("Application");
            // Lets OnKeyDown see Esc even when a child control has focus.
            KeyPreview = true;
            
            //
            // Settings I wish to use on all forms
            //
            MaximizeBox     = false;
            MinimizeBox     = false;
            ShowInTaskbar   = false;
            StartPosition   = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Base disposal runs even if DisposeManagedObjects throws; the finalizer path
                // skips managed cleanup.
                try
                {
                    DisposeManagedObjects();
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

        #endregion

        #region Private methods

        void DisposeManagedObjects()
        {
        }

        #endregion
    }
}
