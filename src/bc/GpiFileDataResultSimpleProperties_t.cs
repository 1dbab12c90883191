/*
 * Displays one result as a title, an optional image and an HTML description in a web browser,
 * above a strip of action buttons. Once the HTML has loaded, the control grows to fit the content
 * when it fits within 315 by 275, and otherwise switches the browser to a fixed 325 by 275 area
 * with scroll bars. DocumentComplete is raised only when that step leaves the scroll-bar setting
 * as it was. Position is stored as given, and PositionChanged is passed on from
 * HandlePositionChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    internal partial class GpiFileDataResultSimpleProperties_t : UserControl, PositionableIntf_t
    {
    #region PositionableIntf_t
        /// <summary>
        /// Setting the position does not raise PositionChanged; that event only comes through
        /// HandlePositionChanged.
        /// </summary>
        public virtual PositionTag_t Position 
        {
            get
            {
                return mPosition;
            }
            set
            {
                mPosition = value;
            }
        }
        public virtual event EventHandler PositionChanged;

        protected virtual void raise_PositionChanged(Object aSender, EventArgs aArgs)
        {
            EventHandler handler = PositionChanged;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }
    #endregion

        /// <summary>
        /// The image handle gives up its bitmap to the picture box, so afterwards aImage is empty
        /// and the control is the owner; an empty handle hides the picture box.
        /// </summary>
        public GpiFileDataResultSimpleProperties_t(String aName, PositionTag_t aPosition, SafeBitmapHandle aImage)
        {
            mPosition = aPosition;

            InitializeComponent();
            mTitle.Text = aName; 
            bool displayImage = false;
            if (aImage.Get() != null)
            {
                mImage.Image = (Image)aImage.Release();
                displayImage = true;
            }
            mImage.Visible = displayImage;
        }

        /// <summary>
        /// Suspends the innermost layout first; ResumeButtonLayout resumes in the same order, so
        /// both should be called as a pair around changes to the buttons.
        /// </summary>
        public void SuspendButtonLayout()
        {
            this.ActionButtons.SuspendLayout();
            this.mTableLayout.SuspendLayout();
            this.SuspendLayout();
        }

        public void ResumeButtonLayout()
        {
            this.ActionButtons.ResumeLayout();
            this.mTableLayout.ResumeLayout();
            this.ResumeLayout();
        }

        public BalloonPropertyActions_t ActionButtons
        {
            get
            {
                return mActionButtons;
            }
        }
        
        public String DisplayHtml
        {
            get
            {
                return mBrowser.DocumentText;
            }
            set
            {
                // Only the exact empty string hides the browser; a null value is not equal to
                // String.Empty and leaves it visible.
                if (value == String.Empty)
                {
                    mBrowser.Visible = false;
                }
                else
                {
                    mBrowser.Visible = true;
                }
                mBrowser.DocumentText = value;
            }
        }

        public event EventHandler DocumentComplete;

        protected void raise_DocumentComplete(Object aSender, EventArgs aArgs)
        {
            EventHandler handler = DocumentComplete;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        /// <summary>
        /// Passes the original sender along instead of this control.
        /// </summary>
        private void HandlePositionChanged(Object aSender, EventArgs aArgs)
        {
            raise_PositionChanged(aSender, aArgs);
        }

        /// <summary>
        /// Example: content 250 by 120 in a browser 200 by 100 gives widthAdjust 50 and
        /// heightAdjust 20; 250 and 120 are within 315 and 275, so the control, the browser's
        /// parent and the browser each grow by 50 and 20. Content 400 by 150 gives 400 &gt; 315, so
        /// the fixed scrolling size is used instead.
        /// </summary>
        private void HandleDocumentCompleted(object aSender, WebBrowserDocumentCompletedEventArgs aArgs)
        {
            int heightAdjust = 0;
            int widthAdjust = 0;

            //
            // Get dimensions of the html text
            // Adjust the height and width of this form, and all the controls that make up this form, accordingly.
            //
            if (mBrowser.Document.Body.ScrollRectangle.Height > mBrowser.Height)
            {
                heightAdjust = mBrowser.Document.Body.ScrollRectangle.Height - mBrowser.Height;
            }
            if (mBrowser.Document.Body.ScrollRectangle.Width > mBrowser.Width)
            {
                widthAdjust = mBrowser.Document.Body.ScrollRectangle.Width - mBrowser.Width;
            }

            // Read before the size decision so the event at the end can tell whether this pass
            // changed the scroll-bar setting.
            bool wasScrollBarEnabled = mBrowser.ScrollBarsEnabled;
            if (mBrowser.Width + widthAdjust > 315 || 
                mBrowser.Height + heightAdjust > 275)
            {
                mBrowser.ScrollBarsEnabled = true;
                mBrowser.Width = 325;
                mBrowser.Parent.Width = 325;
                mBrowser.Height = 275;
                mBrowser.Parent.Height = 275;
                // Docking to fill makes the browser follow its parent's size from here on instead
                // of the explicit sizes set just above.
                mBrowser.Dock = DockStyle.Fill;
            }
            else
            {
                this.Height += heightAdjust;
                mBrowser.Parent.Height += heightAdjust;
                mBrowser.Height += heightAdjust;

                this.Width += widthAdjust;
                mBrowser.Parent.Width += widthAdjust;
                mBrowser.Width += widthAdjust;
            }

            // The browser starts with scroll bars off, so the growing path raises the event and
            // the first switch to the scrolling path does not.
            if (wasScrollBarEnabled == mBrowser.ScrollBarsEnabled)
            {
                raise_DocumentComplete(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Disposes the components the designer made.
        /// </summary>
        private void ReleaseControlResources()
        {
            if ( components != null )
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The designer container is disposed first, and the finally block makes sure the base
        /// control is still disposed if that throws.
        /// </summary>
        protected override void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                try
                {
                    ReleaseControlResources();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpiFileDataResultSimpleProperties_t));
            System.Windows.Forms.TableLayoutPanel theTitleLayoutPanel;
            System.Windows.Forms.Panel theDescriptionPanel;
            System.Windows.Forms.TableLayoutPanel theDescriptionLayout;
            this.mTitle = new System.Windows.Forms.Label();
            this.mImage = new System.Windows.Forms.PictureBox();
            this.mBrowser = new System.Windows.Forms.WebBrowser();
            this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mActionButtons = new BalloonPropertyActions_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theTitleLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theDescriptionPanel = new System.Windows.Forms.Panel();
            theDescriptionLayout = new System.Windows.Forms.TableLayoutPanel();
            theTitleLayoutPanel.SuspendLayout();
            theDescriptionPanel.SuspendLayout();
            theDescriptionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mImage)).BeginInit();
            this.mTableLayout.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(theTitleLayoutPanel, "theTitleLayoutPanel");
            theTitleLayoutPanel.Controls.Add(this.mTitle, 0, 0);
            theTitleLayoutPanel.Name = "theTitleLayoutPanel";

            resources.ApplyResources(this.mTitle, "mTitle");
            this.mTitle.Name = "mTitle";

            resources.ApplyResources(theDescriptionPanel, "theDescriptionPanel");
            theDescriptionPanel.Controls.Add(theDescriptionLayout);
            theDescriptionPanel.Name = "theDescriptionPanel";

            resources.ApplyResources(theDescriptionLayout, "theDescriptionLayout");
            theDescriptionLayout.Controls.Add(this.mImage, 0, 0);
            theDescriptionLayout.Controls.Add(this.mBrowser, 1, 0);
            theDescriptionLayout.Name = "theDescriptionLayout";

            resources.ApplyResources(this.mImage, "mImage");
            this.mImage.MaximumSize = new System.Drawing.Size(90, 90);
            this.mImage.Name = "mImage";
            this.mImage.TabStop = false;

            this.mBrowser.IsWebBrowserContextMenuEnabled = false;
            resources.ApplyResources(this.mBrowser, "mBrowser");
            this.mBrowser.MinimumSize = new System.Drawing.Size(180, 100);
            this.mBrowser.Name = "mBrowser";
            this.mBrowser.ScriptErrorsSuppressed = true;
            this.mBrowser.ScrollBarsEnabled = false;
            this.mBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleDocumentCompleted);

            resources.ApplyResources(this.mTableLayout, "mTableLayout");
            this.mTableLayout.Controls.Add(theTitleLayoutPanel, 0, 0);
            this.mTableLayout.Controls.Add(theDescriptionPanel, 0, 1);
            this.mTableLayout.Controls.Add(this.mActionButtons, 0, 2);
            this.mTableLayout.Name = "mTableLayout";

            resources.ApplyResources(this.mActionButtons, "mActionButtons");
            this.mActionButtons.MinimumSize = new System.Drawing.Size(0, 10);
            this.mActionButtons.Name = "mActionButtons";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayout);
            this.Name = "GpiFileDataResultSimpleProperties_t";
            theTitleLayoutPanel.ResumeLayout(false);
            theTitleLayoutPanel.PerformLayout();
            theDescriptionPanel.ResumeLayout(false);
            theDescriptionPanel.PerformLayout();
            theDescriptionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mImage)).EndInit();
            this.mTableLayout.ResumeLayout(false);
            this.mTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel mTableLayout;
        private System.Windows.Forms.Label mTitle;
        private System.Windows.Forms.PictureBox mImage;
        private System.Windows.Forms.WebBrowser mBrowser;
        private BalloonPropertyActions_t mActionButtons;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.ComponentModel.IContainer components;
        private PositionTag_t mPosition;
    }
}
