/*
 * Shows a title above one or more paging controls and a left/right pager below them, presenting
 * the pages of all the controls as one numbered sequence. Only the active control is visible.
 * CurrentPage counts across all controls, and NumPages is the sum of their MyNumPages, recomputed
 * whenever any of them raises NumberOfPagesChanged. A click first pages inside the active control
 * and, at its first or last page, switches to the neighbouring control, landing on that control's
 * last or first page. Disposal unhooks the page-count handlers the constructors attached.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace bc
{
    partial class PageBalloonPanel_t : UserControl
    {
        Container components;
        TableLayoutPanel mMainLayout;
        PictureBox mPhotoIcon;
        Label mTitle;
        FlowLayoutPanel mPagingLayout;
        Button mPageLeft;
        Label mPageLabel;
        Button mPageRight;

        /// <summary>
        /// Both counters are 1-based and start at 1, so the pager stays hidden until the controls
        /// report more than one page in total.
        /// </summary>
        uint mCurrentPage = 1;
        uint mNumPages = 1;

        List<PagingControlIntf_t> mPagingControls = null;
        int mActiveControlIndex = 0;
        /// <summary>
        /// Returns the visible control. mActiveControlIndex changes only in ActivateNextControl and
        /// ActivatePreviousControl, which keep it between 0 and the last index.
        /// </summary>
        PagingControlIntf_t ActiveControl()
        {
            PagingControlIntf_t lPagingControl = mPagingControls[mActiveControlIndex];
            return lPagingControl;
        }


        public PageBalloonPanel_t(String aTitle, PagingControlIntf_t aPagingControl)
        {
            Control lPagingControlUC = null;

            bool lOk = false;
            // If any setup step throws, the base control is disposed in finally before the
            // exception propagates, so a half-built panel does not keep its child controls.
            try
            {
                InitializeComponent();

                mTitle.Text = aTitle;

                mPagingControls = new List<PagingControlIntf_t>();
                mPagingControls.Add(aPagingControl);

                lPagingControlUC = (Control)aPagingControl;
                lPagingControlUC.Visible = true;
                lPagingControlUC.Dock = DockStyle.Top;
                mMainLayout.Controls.Add(lPagingControlUC, 0, 1);

                aPagingControl.NumberOfPagesChanged += new EventHandler(HandleNumPagesChanged);
                this.NumPages = aPagingControl.MyNumPages;
                lOk = true;
            }
            finally
            {
                if (!lOk)
                {
                    base.Dispose(true);
                }
            }
        }


        public PageBalloonPanel_t(String aTitle, List<PagingControlIntf_t> aPagingControls)
        {
            // The caller's list itself is kept, not a copy.
            mPagingControls = aPagingControls;
            Control lPagingControlUC = null;
            uint lNumPages;

            bool lOk = false;
            try
            {
                InitializeComponent();

                mTitle.Text = aTitle;
                lNumPages = 0;
                foreach (PagingControlIntf_t lPagingControl in mPagingControls)
                {
                    lPagingControlUC = (Control)lPagingControl;
                    // A control is shown while the running total is still 0. With page counts 2
                    // and 3, only the first control is shown; a first control with 0 pages leaves
                    // the second shown as well.
                    if (lNumPages == 0)
                    {
                        lPagingControlUC.Visible = true;
                    }
                    else
                    {
                        lPagingControlUC.Visible = false;
                    }
                    lPagingControlUC.Dock = DockStyle.Top;

                    // All controls go in the same cell, column 0 row 1, between the title and the
                    // pager; visibility decides which one is seen.
                    mMainLayout.Controls.Add(lPagingControlUC, 0, 1);
                    lPagingControl.NumberOfPagesChanged += new EventHandler(HandleNumPagesChanged);
                    lNumPages += lPagingControl.MyNumPages;
                }
                this.NumPages = lNumPages;
                lOk = true;
            }
            finally
            {
                if (!lOk)
                {
                    base.Dispose(true);
                }
            }
        }

        protected uint CurrentPage
        {
            get { return mCurrentPage; }
            set
            {
                mCurrentPage = value;
                UpdatePageLabel();
            }
        }

        protected uint NumPages
        {
            get { return mNumPages; }
            set
            {
                mNumPages = value;
                UpdatePageLabel();
            }
        }

        /// <summary>
        /// With 5 pages and page 2 the label reads "2 / 5" and both buttons are enabled. At page 5
        /// only the left button works, and at page 1 only the right. One page or none hides the
        /// label and both buttons.
        /// </summary>
        private void UpdatePageLabel()
        {
            StringBuilder lStrBuf = null;
            if (NumPages <= 1)
            {
                mPageLabel.Visible = false;
                mPageLeft.Visible = false;
                mPageRight.Visible = false;
            }
            else
            {
                lStrBuf = new StringBuilder();
                lStrBuf.Append(CurrentPage);
                lStrBuf.Append(" / ");
                lStrBuf.Append(NumPages);
                mPageLabel.Text = lStrBuf.ToString();

                mPageLabel.Visible = true;
                mPageLeft.Visible = true;
                mPageRight.Visible = true;

                if (CurrentPage == NumPages)
                {
                    mPageLeft.Enabled = true;
                    mPageRight.Enabled = false;
                }
                else if (CurrentPage == 1)
                {
                    mPageLeft.Enabled = false;
                    mPageRight.Enabled = true;
                }
                else
                {
                    mPageLeft.Enabled = true;
                    mPageRight.Enabled = true;
                }


            }
        }

        private Boolean ActivateNextControl()
        {
            Control lDeactiveControl = null;
            bool lResult;

            // Returns false at the last control. Otherwise layout is suspended, so hiding one
            // control and showing the next happen in one layout pass. The new control is moved to
            // its first page before it is shown, matching the global counter moving up by one.
            if (mActiveControlIndex < mPagingControls.Count - 1)
            {
                this.SuspendLayout();
                mMainLayout.SuspendLayout();
                lDeactiveControl = (Control)ActiveControl();
                lDeactiveControl.Visible = false;

                mActiveControlIndex++;

                ActiveControl().GotoMyFirstPage();

                lDeactiveControl = (Control)ActiveControl();
                lDeactiveControl.Visible = true;

                mMainLayout.ResumeLayout(false);
                this.ResumeLayout(false);
                lResult = true;
            }
            else
            {
                lResult = false;
            }
            return lResult;
        }

        private Boolean ActivatePreviousControl()
        {
            Control lDeactiveControl = null;
            bool lResult;

            // Mirror of ActivateNextControl: the previous control is moved to its last page,
            // matching the global counter moving down by one, and false is returned at the first
            // control.
            if (mActiveControlIndex > 0)
            {
                this.SuspendLayout();
                mMainLayout.SuspendLayout();
                lDeactiveControl = (Control)ActiveControl();
                lDeactiveControl.Visible = false;

                mActiveControlIndex--;

                ActiveControl().GotoMyLastPage();

                lDeactiveControl = (Control)ActiveControl();
                lDeactiveControl.Visible = true;

                mMainLayout.ResumeLayout(false);
                this.ResumeLayout(false);
                lResult = true;
            }
            else
            {
                lResult = false;
            }
            return lResult;
        }


        private void HandleNumPagesChanged(Object aSender, EventArgs aArgs)
        {
            uint lNumPages;
            lNumPages = 0;
            foreach (PagingControlIntf_t lPagingControl in mPagingControls)
            {
                lNumPages += lPagingControl.MyNumPages;
            }
            // The field is clamped directly so that the NumPages setter below updates the label
            // once; e.g. on page 5, when the total drops to 3, the label becomes "3 / 3". A total
            // of 0 leaves the current page as it was.
            if (mCurrentPage > lNumPages && lNumPages > 0)
            {
                mCurrentPage = lNumPages;
            }
            NumPages = lNumPages;
        }


        /// <summary>
        /// Builds the child controls. Their sizes, positions and texts come from the resources
        /// under the names given, except the title's maximum size of 350 by 20.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;

            resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBalloonPanel_t));
            this.mPhotoIcon = new System.Windows.Forms.PictureBox();
            this.mTitle = new System.Windows.Forms.Label();
            this.mPagingLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mPageLeft = new System.Windows.Forms.Button();
            this.mPageLabel = new System.Windows.Forms.Label();
            this.mPageRight = new System.Windows.Forms.Button();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.FlowLayoutPanel lTitleLayout = null;
            lTitleLayout = new System.Windows.Forms.FlowLayoutPanel();
            lTitleLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPhotoIcon)).BeginInit();
            this.mPagingLayout.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTitleLayout
            // 
            resources.ApplyResources(lTitleLayout, "theTitleLayout");
            lTitleLayout.Controls.Add(this.mPhotoIcon);
            lTitleLayout.Name = "theTitleLayout";
            // 
            // mPhotoIcon
            // 
            resources.ApplyResources(this.mPhotoIcon, "mPhotoIcon");
            this.mPhotoIcon.Name = "mPhotoIcon";
            this.mPhotoIcon.TabStop = false;
            // 
            // mTitle
            // 
            resources.ApplyResources(this.mTitle, "mTitle");
            System.Drawing.Size lTitleMaxSize =new System.Drawing.Size(350,20);
            this.mTitle.MaximumSize = lTitleMaxSize;
            this.mTitle.Name = "mTitle";
            // 
            // mPagingLayout
            // 
            resources.ApplyResources(this.mPagingLayout, "mPagingLayout");
            this.mPagingLayout.Controls.Add(this.mPageLeft);
            this.mPagingLayout.Controls.Add(this.mPageLabel);
            this.mPagingLayout.Controls.Add(this.mPageRight);
            this.mPagingLayout.Name = "mPagingLayout";
            // 
            // mPageLeft
            // 
            resources.ApplyResources(this.mPageLeft, "mPageLeft");
            this.mPageLeft.Name = "mPageLeft";
            this.mPageLeft.UseVisualStyleBackColor = true;
            this.mPageLeft.Click += new System.EventHandler(this.HandlePageLeftClick);
            // 
            // mPageLabel
            // 
            resources.ApplyResources(this.mPageLabel, "mPageLabel");
            this.mPageLabel.Name = "mPageLabel";
            // 
            // mPageRight
            // 
            resources.ApplyResources(this.mPageRight, "mPageRight");
            this.mPageRight.Name = "mPageRight";
            this.mPageRight.UseVisualStyleBackColor = true;
            this.mPageRight.Click += new System.EventHandler(this.HandlePageRightClick);
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mTitle, 0, 0);
            this.mMainLayout.Controls.Add(this.mPagingLayout, 0, 2);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.Name = "PageBalloonPanel_t";
            lTitleLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPhotoIcon)).EndInit();
            this.mPagingLayout.ResumeLayout(false);
            this.mPagingLayout.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        /// <summary>
        /// Steps back inside the active control while it is past its first page. Otherwise it moves
        /// to the previous control, already on its last page; the global page drops by one either
        /// way. Nothing changes on the first page of the first control.
        /// </summary>
        private void HandlePageLeftClick(object sender, EventArgs e)
        {
            if (ActiveControl().MyCurrentPage > 1)
            {
                ActiveControl().GotoMyPreviousPage();
                CurrentPage--;
            }
            else if (ActivatePreviousControl())
            {
                CurrentPage--;
            }            
        }

        /// <summary>
        /// Steps forward inside the active control until its last page, then moves to the next
        /// control on its first page. Nothing changes on the last page of the last control.
        /// </summary>
        private void HandlePageRightClick(object sender, EventArgs e)
        {
            if (ActiveControl().MyCurrentPage < ActiveControl().MyNumPages)
            {
                ActiveControl().GotoMyNextPage();
                CurrentPage++;
            }
            else if (ActivateNextControl())
            {
                CurrentPage++;
            }

        }



        /// <summary>
        /// Unhooks the paging controls and disposes the designer's components.
        /// </summary>
        private void DisposeManaged()
        {
            if (mPagingControls != null)
            {
                foreach (PagingControlIntf_t lPagingControl in mPagingControls)
                {
                    lPagingControl.NumberOfPagesChanged -= new EventHandler(HandleNumPagesChanged);
                }
            }
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose runs in finally, so the base control is released even if unhooking
                // throws.
                try
                {
                    DisposeManaged();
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
