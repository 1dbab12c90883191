/*
 * Shows station notes in a paging text box with previous/next buttons and a "current / total" page
 * label. The text box reports page-count changes through NumberOfPagesChanged, and the handler
 * stores the count and clamps the current page into range. Button clicks move the text box, step
 * the page counter within 1..mNumPages, and then refresh the label. The label and both buttons are
 * hidden whenever there is at most one page.
 */
namespace bc
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;

	/// <summary>
	/// UserControl for tide notes tab contents
	/// </summary>
	internal partial class TideNotesTab_t : System.Windows.Forms.UserControl
	{
		#region Tide Display Variables

        // GUI for displaying notes and picture
        private System.Windows.Forms.Button mPreviousButton;
        private System.Windows.Forms.Button mNextButton;
        private PagingTextBox_t mNotesTextBox;
        private Label mPageLabel;

        /// <summary>
        /// 0 means no page is selected yet; otherwise this holds a 1-based page number.
        /// </summary>
        uint mCurrentPage = 0;
        uint mNumPages = 0;

		#endregion // Tide Display Variables

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A GUI used to contain and display notes text 
		/// </summary>
		public TideNotesTab_t()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Paired with the unsubscription in ReleaseComponents.
			mNotesTextBox.NumberOfPagesChanged += this.HandleNumPagesChanged;
		}

        /// <summary>
        /// Setting either property redraws the label. The click handlers change the fields directly
        /// and refresh only once.
        /// </summary>
        protected uint CurrentPage
        {
            get { return mCurrentPage; }
            set 
            {
                mCurrentPage = value;
                this.UpdatePageLabel();
            }
        }

        protected uint NumPages
        {
            get { return mNumPages; }
            set
            {
                mNumPages = value;
                this.UpdatePageLabel();
            }
        }

		#region Class Constructor and Destructor

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TideNotesTab_t));
            this.mNotesTextBox = new PagingTextBox_t();
            this.mPageLabel = new System.Windows.Forms.Label();
            this.mNextButton = new System.Windows.Forms.Button();
            this.mPreviousButton = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            theTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.12281F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.58479F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.29239F));
            tableLayoutPanel1.Controls.Add(this.mNotesTextBox, 0, 0);
            tableLayoutPanel1.Controls.Add(theTableLayoutPanel2, 1, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(685, 318);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // mNotesTextBox
            // 
            tableLayoutPanel1.SetColumnSpan(this.mNotesTextBox, 3);
            this.mNotesTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mNotesTextBox.Location = new System.Drawing.Point(3, 3);
            this.mNotesTextBox.Name = "mNotesTextBox";
            this.mNotesTextBox.Size = new System.Drawing.Size(679, 277);
            this.mNotesTextBox.TabIndex = 1;
            this.mNotesTextBox.Text = "";
            // 
            // theTableLayoutPanel2
            // 
            theTableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            theTableLayoutPanel2.AutoSize = true;
            theTableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            theTableLayoutPanel2.ColumnCount = 3;
            theTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            theTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            theTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            theTableLayoutPanel2.Controls.Add(this.mPageLabel, 1, 0);
            theTableLayoutPanel2.Controls.Add(this.mNextButton, 2, 0);
            theTableLayoutPanel2.Controls.Add(this.mPreviousButton, 0, 0);
            theTableLayoutPanel2.Location = new System.Drawing.Point(306, 286);
            theTableLayoutPanel2.Name = "tableLayoutPanel2";
            theTableLayoutPanel2.RowCount = 1;
            theTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            theTableLayoutPanel2.Size = new System.Drawing.Size(64, 29);
            theTableLayoutPanel2.TabIndex = 0;
            // 
            // mPageLabel
            // 
            this.mPageLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mPageLabel.AutoSize = true;
            this.mPageLabel.Location = new System.Drawing.Point(32, 8);
            this.mPageLabel.Name = "mPageLabel";
            this.mPageLabel.Size = new System.Drawing.Size(0, 13);
            this.mPageLabel.TabIndex = 2;
            // 
            // mNextButton
            // 
            this.mNextButton.Image = ((System.Drawing.Image)(resources.GetObject("mNextButton.Image")));
            this.mNextButton.AutoSize = true;
            this.mNextButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mNextButton.Location = new System.Drawing.Point(38, 3);
            this.mNextButton.Name = "mNextButton";
            this.mNextButton.Size = new System.Drawing.Size(23, 23);
            this.mNextButton.TabIndex = 1;
            this.mNextButton.Text = ">";
            this.mNextButton.UseVisualStyleBackColor = true;
            this.mNextButton.Click += new System.EventHandler(this.HandleNextButtonClicked);
            // 
            // mPreviousButton
            // 
            this.mPreviousButton.Image = ((System.Drawing.Image)(resources.GetObject("mPreviousButton.Image")));
            this.mPreviousButton.AutoSize = true;
            this.mPreviousButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mPreviousButton.Location = new System.Drawing.Point(3, 3);
            this.mPreviousButton.Name = "mPreviousButton";
            this.mPreviousButton.Size = new System.Drawing.Size(23, 23);
            this.mPreviousButton.TabIndex = 0;
            this.mPreviousButton.Text = "<";
            this.mPreviousButton.UseVisualStyleBackColor = true;
            this.mPreviousButton.Click += new System.EventHandler(this.HandlePreviousButtonClick);
            // 
            // TideNotesTab_t
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.Name = "TideNotesTab_t";
            this.Size = new System.Drawing.Size(685, 318);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            theTableLayoutPanel2.ResumeLayout(false);
            theTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        #region MessageHandlers

        private void HandlePreviousButtonClick(object sender, System.EventArgs e)
        {
            // going to the previous page
            mNotesTextBox.GotoMyPreviousPage();
            // The counter stops at 1, although GotoMyPreviousPage is called regardless.
            if (mCurrentPage > 1)
            {
                mCurrentPage--;
            }
            this.UpdatePageLabel();
        }

        private void HandleNextButtonClicked(object sender, System.EventArgs e)
        {
            // going to the next page
            mNotesTextBox.GotoMyNextPage();
            // The counter stops at mNumPages; for example, on page 5 of 5 it stays at 5.
            if (mCurrentPage < mNumPages)
            {
                mCurrentPage++;
            }
            this.UpdatePageLabel();           
        }

        #endregion

        #region Helper Methods
        private void UpdatePageLabel()
        {
            // With zero or one page, the label and both buttons are hidden.
            if (NumPages <= 1)
            {
                this.mPageLabel.Visible = false;
                this.mPreviousButton.Visible = false;
                this.mNextButton.Visible = false;
            }
            else
            {
                StringBuilder theBuilder = new StringBuilder();
               
                // For example, page 2 of 5 gives "2 / 5".
                theBuilder.Append(CurrentPage);
                theBuilder.Append(" / ");
                theBuilder.Append(NumPages);

                mPageLabel.Text = theBuilder.ToString();
                
                mPageLabel.Visible = true;
                mPreviousButton.Visible = true;
                mNextButton.Visible = true;
            
                // disable buttons on the first and last page

                // last page
                if (CurrentPage == NumPages)
                {
                    // The last page is tested first. With at least two pages, page 1 can never
                    // also be the last, so the two tests never both match.
                    mPreviousButton.Enabled = true;
                    mNextButton.Enabled = false;
                }
                else if (CurrentPage == 1)
                {   // first page
                    mPreviousButton.Enabled = false;
                    mNextButton.Enabled = true;
                }
                else
                {   // in between the first and last page
                    // This branch is also reached when CurrentPage is 0. Setting NumPages to 3
                    // first shows "0 / 3" with both buttons enabled, until HandleNumPagesChanged
                    // sets CurrentPage to 1.
                    mPreviousButton.Enabled = true;
                    mNextButton.Enabled = true;
                }
            }
        }

        private void HandleNumPagesChanged(object aSender, EventArgs aArgs)
        {
            // Example: on page 5 when the count drops to 3, CurrentPage becomes 3. If the count
            // drops to 0, CurrentPage becomes 0 and the paging controls hide.
            this.NumPages = mNotesTextBox.MyNumPages;
            if (mCurrentPage == 0 && mNumPages > 0)
            {
                this.CurrentPage = 1;
            }
            else if (mCurrentPage > mNumPages)
            {
                this.CurrentPage = mNumPages;
            }
        }

        #endregion

        #region Class Constructor and Destructor


        /// <summary>
        /// Unhooks the notes box and disposes the designer's components.
        /// </summary>
        private void ReleaseComponents()
        {
            // Unhooks before disposing, so the text box keeps no handler pointing back at this
            // control.
            mNotesTextBox.NumberOfPagesChanged -= this.HandleNumPagesChanged;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseComponents();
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
    }
}
