/*
 * A resizable form that shows one image at a time from a list, with left and right buttons and a
 * "current / total" label for paging. Pages are 1-based: the CurrentPage setter refreshes the
 * label and shows mPhotoList[CurrentPage - 1], and the TotalPages setter refreshes the label. The
 * constructors fill the list and set the page state. OnLoad then shows the starting page and sizes
 * the client area to the image, and the two button handlers step the page within 1..TotalPages.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;

namespace bc {
	/// <summary>
	/// Photo viewer.
	/// </summary>
	internal class PhotoViewerForm_t : BaseAppForm_t {
		private System.Windows.Forms.TableLayoutPanel mMainLayout;
		private System.Windows.Forms.PictureBox mPhoto;
		private System.Windows.Forms.FlowLayoutPanel mPagingLayout;
		private System.Windows.Forms.Button mPageLeft;
		private System.Windows.Forms.Label mPageLabel;
		private System.Windows.Forms.Button mPageRight;
		private ToolTip mToolTip;
		private System.ComponentModel.Container components;
		private UInt32 mCurrentPage;
		private UInt32 mTotalPages;
		private List<System.Drawing.Image> mPhotoList;

		private void Dispose_() {
			if(components != null) {
				IDisposable disposable__=components;
				if(disposable__!=null) {
					disposable__.Dispose();
				}
				components= null;
			}
		}

		/// <summary>
		/// This constructor is to view external photos.
		/// </summary>
		public PhotoViewerForm_t(Form aOwner, String aName, List<System.Drawing.Image> aPhotos, int aIndex) : base(aOwner) {

			// aIndex is used as a 1-based page, so it must lie between 1 and aPhotos.Count. For
			// three photos and aIndex 2, the form opens on the second photo with the label "2 /
			// 3".
			mCurrentPage = (UInt32)aIndex;
			mTotalPages = 1;
			mPhotoList = aPhotos;

			try {
				InitializeComponent();

				FormBorderStyle = FormBorderStyle.Sizable;
				Text = aName;

				// Set after InitializeComponent because this setter updates the label and buttons
				// created there.
				TotalPages = (UInt32)mPhotoList.Count;
			} catch {
				// A failure during setup disposes the half-built form before the exception is
				// rethrown.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// This constructor is to view app photos.
		/// </summary>
		public PhotoViewerForm_t(Form aOwner, String aName, System.Drawing.Image aPhoto) : base(aOwner) {

			mCurrentPage = 1;
			mTotalPages = 1;
			mPhotoList = new List<System.Drawing.Image>();

			try {
				InitializeComponent();

				FormBorderStyle = FormBorderStyle.Sizable;
				Text = aName;

				mPhotoList.Add(aPhoto);
				TotalPages = 1;
			} catch {
				base.Dispose(true);
				throw;
			}
		}

		#region Protected methods
		protected override void OnLoad(EventArgs e) {
			CurrentPage = mCurrentPage;

			// mPhoto.Image is already set by the CurrentPage assignment above. The client height
			// adds the paging row and twice the layout's vertical margin.
			int imaceHeightTotal = mPhoto.Image.Height + mPagingLayout.Height + mMainLayout.Margin.Vertical*2;
			int widthTotal = mPhoto.Image.Width  + mMainLayout.Margin.Horizontal;
			
			SetClientSizeCore(widthTotal, imaceHeightTotal);
			
			base.OnLoad(e); 
		}
		#endregion

		#region Protected properties
		protected UInt32 CurrentPage {
			get {
				return mCurrentPage;
			}
			set {
				mCurrentPage = value;
				UpdatePageLabel();
				UpdatePhoto();
			}
		}

		protected UInt32 TotalPages {
			get {
				return mTotalPages;
			}
			set {
				mTotalPages = value;
				UpdatePageLabel();
			}
		}
		#endregion

		#region Private methods
		private void UpdatePageLabel() {
			// With one page or none, the label and both buttons are hidden.
			if(TotalPages <= 1) {
				mPageLabel.Visible = false;
				mPageLeft.Visible = false;
				mPageRight.Visible = false;
			} else {
				StringBuilder s = new StringBuilder();
				s.Append(CurrentPage);
				s.Append(" / ");
				s.Append(TotalPages);
				mPageLabel.Text = s.ToString();

				mPageLabel.Visible = true;
				mPageLeft.Visible = true;
				mPageRight.Visible = true;
				// On the last page only Left is enabled, and on page 1 only Right. Because
				// TotalPages exceeds 1 here, one page cannot be both first and last.
				if(CurrentPage == TotalPages) {
					mPageLeft.Enabled = true;
					mPageRight.Enabled = false;
				} else if(CurrentPage == 1) {
					mPageLeft.Enabled = false;
					mPageRight.Enabled = true;
				} else {
					mPageLeft.Enabled = true;
					mPageRight.Enabled = true;
				}
			}
		}

		private void UpdatePhoto() {
			mPhoto.Image = mPhotoList[(int)CurrentPage - 1];
		}
		#endregion

		private void InitializeComponent() {

			ToolStripContainer theToolStripContainer=null;

			StatusStrip statusStrip =null;

			// ----------------------------
			components= new System.ComponentModel.Container();
			ComponentResourceManager resources=new ComponentResourceManager(typeof(PhotoViewerForm_t));
			mMainLayout = new System.Windows.Forms.TableLayoutPanel();
			mPhoto = new System.Windows.Forms.PictureBox();
			mPagingLayout = new System.Windows.Forms.FlowLayoutPanel();
			mPageLeft = new System.Windows.Forms.Button();
			mPageLabel = new System.Windows.Forms.Label();
			mPageRight = new System.Windows.Forms.Button();

			this.mToolTip=new System.Windows.Forms.ToolTip(this.components);

			theToolStripContainer = new ToolStripContainer();
			statusStrip= new StatusStrip();

			// ----------------------------
			theToolStripContainer.BottomToolStripPanel.SuspendLayout();
			theToolStripContainer.ContentPanel.SuspendLayout();
			theToolStripContainer.SuspendLayout();
			this.mMainLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPhoto)).BeginInit();
			this.mPagingLayout.SuspendLayout();
			this.SuspendLayout();

			// 
			// theToolStripContainer.BottomToolStripPanel
			// 
			theToolStripContainer.BottomToolStripPanel.Controls.Add(statusStrip);
			// 
			// theToolStripContainer.ContentPanel
			// 
			theToolStripContainer.ContentPanel.Controls.Add(this.mMainLayout);
			resources.ApplyResources(theToolStripContainer.ContentPanel, "theToolStripContainer.ContentPanel");
			resources.ApplyResources(theToolStripContainer, "theToolStripContainer");
			theToolStripContainer.LeftToolStripPanelVisible = false;
			theToolStripContainer.Name = "theToolStripContainer";
			theToolStripContainer.RightToolStripPanelVisible = false;
			theToolStripContainer.TopToolStripPanelVisible = false;
			// 
			// statusStrip
			// 
			resources.ApplyResources(statusStrip, "theStatusStrip");
			statusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			statusStrip.Name = "theStatusStrip";
			// 
			// mMainLayout
			// 
			resources.ApplyResources(this.mMainLayout, "mMainLayout");
			this.mMainLayout.Controls.Add(this.mPhoto, 0, 0);
			this.mMainLayout.Controls.Add(this.mPagingLayout, 0, 1);
			this.mMainLayout.Name = "mMainLayout";
			// 
			// mPhoto
			// 
			resources.ApplyResources(this.mPhoto, "mPhoto");
			this.mPhoto.Name = "mPhoto";
			this.mPhoto.TabStop = false;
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
			this.mToolTip.SetToolTip(this.mPageLeft, resources.GetString("mPageLeft.ToolTip"));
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
			this.mToolTip.SetToolTip(this.mPageRight, resources.GetString("mPageRight.ToolTip"));
			this.mPageRight.UseVisualStyleBackColor = true;
			this.mPageRight.Click += new System.EventHandler(this.HandlePageRightClick);
			// 
			// PhotoViewerForm_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theToolStripContainer);
			this.Name = "PhotoViewerForm_t";

			theToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
			theToolStripContainer.BottomToolStripPanel.PerformLayout();

			theToolStripContainer.ContentPanel.ResumeLayout(false);
			theToolStripContainer.ResumeLayout(false);
			theToolStripContainer.PerformLayout();

			this.mMainLayout.ResumeLayout(false);
			this.mMainLayout.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(this.mPhoto)).EndInit();

			this.mPagingLayout.ResumeLayout(false);
			this.mPagingLayout.PerformLayout();

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Steps stay within 1..TotalPages, which keeps UpdatePhoto's index inside the list.
		/// </summary>
		private void HandlePageLeftClick(Object sender, EventArgs e) {
			if(CurrentPage > 1) {
				CurrentPage = CurrentPage - 1;
			}
		}

		private void HandlePageRightClick(Object sender, EventArgs e) {
			if(CurrentPage < TotalPages) {
				CurrentPage = CurrentPage + 1;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing) {

			// The owned components go first, then the form itself in a finally block, so the form
			// is disposed even if releasing the components throws.
			if(disposing) {
				try {
					Dispose_();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
	}
}
