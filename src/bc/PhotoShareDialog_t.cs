/*
 * Runs a wizard that uploads the geotagged photos among a list of waypoints to a photo-sharing
 * service the user picks. ShowPage swaps one page into a single layout cell, and Back and Next
 * clicks are forwarded to whichever page is shown; that page decides each button's visibility,
 * text and enabled state. Pages call Login and UploadPictures, which start asynchronous manager
 * requests and show the communication page. The manager's completion events then move on to the
 * album, login or finish page. Closing is refused while a request is busy and requests a
 * cancellation instead.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

#region ManagedOnly

namespace bc
{
	internal partial class PhotoShareDialog_t : BaseAppForm_t
	{
		private IContainer components;

		private TableLayoutPanel mMainLayout;

		private Button mBackButton;
		private Button mNextButton;
		private Button mFinishButton;
		private Button mCancelButton;

		private PhotoShareServiceSelectPage_t mServiceSelectPage;
		private PhotoShareLoginPage_t mLoginPage;
		private PhotoShareAlbumSelectionPage_t mAlbumSelectPage;
		private PhotoShareCommunicationPage_t mCommunicationPage;
		private PhotoShareFinishPage_t mFinishPage;

		/// <summary>
		/// The page now placed in mMainLayout. It stays null until the constructor shows the
		/// service page, which is why ConfigureButtons checks for null.
		/// </summary>
		private WizardPage_t mControlInView;

		private List<WaypointTag_t> mWaypoints;

		private PhotoShareManager_t mPhotoShareManager;

		public PhotoShareDialog_t(List<WaypointTag_t> aWaypoints)
		{
			mWaypoints = aWaypoints;
			mPhotoShareManager = new PhotoShareManager_t();

			bool lSucceeded = false;

			try
			{
				InitializeComponent();
				mServiceSelectPage = new PhotoShareServiceSelectPage_t(this);
				mLoginPage = new PhotoShareLoginPage_t(this);
				mAlbumSelectPage = new PhotoShareAlbumSelectionPage_t(this);
				mCommunicationPage = new PhotoShareCommunicationPage_t(this);
				mFinishPage = new PhotoShareFinishPage_t(this);

				mPhotoShareManager.LoginRequestCompleted += HandleLoginCompleted;
				// Every kind of cancellation goes to one handler that sets DialogResult to Cancel.
				mPhotoShareManager.LoginRequestCancelled += HandleRequestCancelled;

				mPhotoShareManager.UploadPhotosCompleted += HandleUploadPhotosCompleted;
				mPhotoShareManager.UploadPhotosCancelled += HandleRequestCancelled;

				mPhotoShareManager.AlbumsRequestCompleted += HandleAlbumsRequestCompleted;
				mPhotoShareManager.AlbumsRequestCancelled += HandleRequestCancelled;

				mPhotoShareManager.ProgressChanged += HandleProgressChanged;

				ShowPage(mServiceSelectPage);
				
				lSucceeded = true;
			}
			finally
			{
				if (!lSucceeded) base.Dispose(true);
			}
		}

		public void ShowPage(WizardPage_t aPage)
		{
			// Showing the page already in view does nothing, so SetDefaultState does not reset its
			// state.
			if (!ReferenceEquals(mControlInView, aPage))
			{
				// Pinning the minimum to the current size keeps the cell from shrinking when a
				// smaller page replaces a larger one, so the dialog only grows as pages change.
				var lMinimumSize = mMainLayout.Size;
				mMainLayout.MinimumSize = lMinimumSize;
				
				mMainLayout.Controls.Clear();
				mControlInView = aPage;
				mMainLayout.Controls.Add(mControlInView, 0, 0);
				mControlInView.SetDefaultState();
				ConfigureButtons();
			}
		}

		public void Login(string aUserName, string aPassword)
		{
			mPhotoShareManager.StartLogin(string.Copy(aUserName), string.Copy(aPassword));
			ShowPage(mCommunicationPage);
		}

		public void UploadPictures(string aAlbumId)
		{
			var lList = new List<PhotoUpload_t>();
			// Only waypoints that are geotagged photos and carry a photo waypoint are queued. If
			// none qualify, the upload still starts with an empty list.
			foreach (var lTag in mWaypoints)
			{
				if (lTag.IsGeotaggedPhoto && lTag.PhotoWaypoint != null)
				{
					Native.ImageHolder lThumbnail = null;
					lTag.CreateThumbnail(ref lThumbnail, 100);

					// If building the upload throws, the finally disposes the thumbnail and the
					// exception skips the later Dispose. Otherwise that later Dispose runs, so
					// each thumbnail holder is disposed once.
					bool lSucceeded = false;
					try
					{
						var lUpload = new PhotoUpload_t(lTag.Name, lTag.PhotoWaypoint.FilePath, string.Empty, lThumbnail);
						lList.Add(lUpload);
						lSucceeded = true;
					}
					finally
					{
						if (!lSucceeded) lThumbnail.Dispose();
					}
					lThumbnail.Dispose();
				}
			}

			var lAlbumId = string.Copy(aAlbumId);
			mPhotoShareManager.StartUploadPhotos(lList, lAlbumId);
			ShowPage(mCommunicationPage);
		}

		public void IntializePhotoShareModules(ComboBox aComboBox)
		{
			// Clearing first keeps repeated calls from listing a service twice.
			aComboBox.Items.Clear();
			
			foreach (var lServiceName in mPhotoShareManager.PhotoShareModules())
				aComboBox.Items.Add(lServiceName);
		}

		public void InitializeAlbums(PhotoAlbumList_t aAlbumList)
		{
			aAlbumList.FillAlbums(mPhotoShareManager.PhotoAlbums);
		}

		public void InitializePhotos(PhotoUploadList_t aPhotoList)
		{
			aPhotoList.FillPhotos(mPhotoShareManager.UploadResults);
		}

		public void SelectPhotoShareModule(int aIndex)
		{
			mPhotoShareManager.SelectPhotoShareModule(aIndex);
		}

		public string SelectedPhotoShareModuleName()
		{
			return mPhotoShareManager.SelectedPhotoShareModuleName();
		}

		public int SelectedPhotoShareModuleIndex()
		{
			return mPhotoShareManager.SelectedPhotoShareModuleIndex();
		}

		public WizardPage_t ServiceSelectPage
		{
			get { return mServiceSelectPage; }
		}

		public WizardPage_t LoginPage
		{
			get { return mLoginPage; }
		}

		public WizardPage_t CommunicationPage
		{
			get { return mCommunicationPage; }
		}

		public WizardPage_t AlbumSelectPage
		{
			get { return mAlbumSelectPage; }
		}

		public WizardPage_t FinishPage
		{
			get { return mFinishPage; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// While a request runs, the close is vetoed, and a cancellation is requested unless
			// one is already pending. The dialog stays open until a later close finds the manager
			// idle.
			if (mPhotoShareManager.IsBusy)
			{
				if (!mPhotoShareManager.CancellationPending)
					mPhotoShareManager.CancelRequestAsync();

				e.Cancel = true;
			}

			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			var lResources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareDialog_t));

			mCancelButton = new System.Windows.Forms.Button();
			mFinishButton = new System.Windows.Forms.Button();
			mNextButton = new System.Windows.Forms.Button();
			mBackButton = new System.Windows.Forms.Button();
			var mColumn = new System.Windows.Forms.ColumnHeader();
			mMainLayout = new System.Windows.Forms.TableLayoutPanel();
			var theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			var theFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			var theDivider = new System.Windows.Forms.PictureBox();
			var theBannerLayout = new System.Windows.Forms.TableLayoutPanel();
			var theBanner = new System.Windows.Forms.PictureBox();
			theTableLayoutPanel.SuspendLayout();
			theFlowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(theDivider)).BeginInit();
			theBannerLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(theBanner)).BeginInit();
			this.SuspendLayout();
			
			lResources.ApplyResources(mColumn, "theAlbumHeader");

			lResources.ApplyResources(theTableLayoutPanel, "tableLayoutPanel1");
			theTableLayoutPanel.CausesValidation = false;
			theTableLayoutPanel.Controls.Add(theFlowLayoutPanel, 0, 2);
			theTableLayoutPanel.Controls.Add(theDivider, 0, 1);
			theTableLayoutPanel.Controls.Add(theBannerLayout, 0, 0);
			theTableLayoutPanel.Name = "tableLayoutPanel1";
			
			lResources.ApplyResources(theFlowLayoutPanel, "flowLayoutPanel1");
			theFlowLayoutPanel.CausesValidation = false;
			theFlowLayoutPanel.Controls.Add(mCancelButton);
			theFlowLayoutPanel.Controls.Add(mFinishButton);
			theFlowLayoutPanel.Controls.Add(mNextButton);
			theFlowLayoutPanel.Controls.Add(mBackButton);
			theFlowLayoutPanel.Name = "flowLayoutPanel1";
			
			lResources.ApplyResources(mCancelButton, "mCancelButton");
			mCancelButton.CausesValidation = false;
			mCancelButton.MinimumSize = new System.Drawing.Size(80, 24);
			mCancelButton.Name = "mCancelButton";
			mCancelButton.UseVisualStyleBackColor = true;
			mCancelButton.Click += HandleCancelClicked;

			lResources.ApplyResources(mFinishButton, "mFinishButton");
			mFinishButton.MinimumSize = new System.Drawing.Size(80, 24);
			mFinishButton.Name = "mFinishButton";
			mFinishButton.UseVisualStyleBackColor = true;
			mFinishButton.Click += HandleFinishClicked;

			lResources.ApplyResources(mNextButton, "mNextButton");
			mNextButton.MinimumSize = new System.Drawing.Size(80, 24);
			mNextButton.Name = "mNextButton";
			mNextButton.UseVisualStyleBackColor = true;
			mNextButton.Click += HandleNextClicked;

			lResources.ApplyResources(mBackButton, "mBackButton");
			mBackButton.MinimumSize = new System.Drawing.Size(80, 24);
			mBackButton.Name = "mBackButton";
			mBackButton.UseVisualStyleBackColor = true;
			mBackButton.Click += new System.EventHandler(HandleBackClicked);
			
			lResources.ApplyResources(theDivider, "theDivider");
			theDivider.Name = "theDivider";
			theDivider.TabStop = false;
			
			lResources.ApplyResources(theBannerLayout, "theBannerLayout");
			theBannerLayout.BackColor = System.Drawing.SystemColors.Control;
			theBannerLayout.CausesValidation = false;
			theBannerLayout.Controls.Add(mMainLayout, 1, 0);
			theBannerLayout.Controls.Add(theBanner, 0, 0);
			theBannerLayout.Name = "theBannerLayout";
			
			lResources.ApplyResources(mMainLayout, "mMainLayout");
			mMainLayout.CausesValidation = false;
			mMainLayout.MinimumSize = new System.Drawing.Size(366, 280);
			mMainLayout.Name = "mMainLayout";
			
			lResources.ApplyResources(theBanner, "theBanner");
			theBanner.Name = "theBanner";
			theBanner.TabStop = false;
			
			lResources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theTableLayoutPanel);
			this.Name = "PhotoShareDialog_t";
			theTableLayoutPanel.ResumeLayout(false);
			theTableLayoutPanel.PerformLayout();
			theFlowLayoutPanel.ResumeLayout(false);
			theFlowLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(theDivider)).EndInit();
			theBannerLayout.ResumeLayout(false);
			theBannerLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(theBanner)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private void HandleLoginCompleted(bool aSucceeded, string aMessage)
		{
			// A successful login goes straight on to the album request and leaves the
			// communication page shown. A failure returns to the login page and shows the message.
			if (aSucceeded)
				mPhotoShareManager.StartRequestAlbums();
			else
			{
				ShowPage(mLoginPage);
				mLoginPage.ShowText(aMessage);
			}
		}

		private void HandleAlbumsRequestCompleted(bool aSucceeded, string aMessage)
		{
			// A failed album request leaves nothing to choose, so it jumps to the finish page and
			// shows its message.
			if (aSucceeded)
				ShowPage(mAlbumSelectPage);
			else
			{
				ShowPage(mFinishPage);
				mFinishPage.ShowText(aMessage);
			}
		}

		private void HandleUploadPhotosCompleted(bool aSucceeded, string aMessage)
		{
			// The finish page shows the message whether or not the upload succeeded.
			ShowPage(mFinishPage);
			mFinishPage.ShowText(aMessage);
		}

		private void HandleProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The progress report carries the current file name in UserState.
			var lFileName = (string)e.UserState;
			mCommunicationPage.UpdateProgress(lFileName, e.ProgressPercentage);
		}

		private void HandleBackClicked(object sender, EventArgs e)
		{
			mControlInView.HandleBackClicked(sender, e);
		}

		private void HandleNextClicked(object sender, EventArgs e)
		{
			mControlInView.HandleNextClicked(sender, e);
		}

		private void HandleFinishClicked(object sender, EventArgs e)
		{
			Close();
		}

		private void HandleCancelClicked(object sender, EventArgs e)
		{
			// Disabling the button blocks repeated clicks. On a modal form, setting DialogResult
			// starts a close, which OnFormClosing vetoes while a request is running.
			mCancelButton.Enabled = false;
			DialogResult = DialogResult.Cancel;
		}

		private void HandleRequestCancelled()
		{
			DialogResult = DialogResult.Cancel;
		}

		private void ConfigureButtons()
		{
			if (mControlInView == null)
				return;

			mBackButton.Visible = mControlInView.VisibleBack();
			mBackButton.Enabled = mControlInView.EnableBack();

			mNextButton.Visible = mControlInView.VisibleNext();
			mNextButton.Enabled = mControlInView.EnableNext();
			mNextButton.Text = mControlInView.NextText();

			mFinishButton.Visible = mControlInView.VisibleFinish();
			mFinishButton.Text = mControlInView.FinishText();
			mFinishButton.Enabled = mControlInView.EnableFinish();

			mCancelButton.Visible = mControlInView.VisibleCancel();
			mCancelButton.Enabled = mControlInView.EnableCancel();
			mCancelButton.Text = mControlInView.CancelText();

			// Enter goes to the first enabled button among Finish, Next and Cancel. If none is
			// enabled, the previous AcceptButton stays.
			if (mFinishButton.Enabled)
				AcceptButton = mFinishButton;
			else if (mNextButton.Enabled)
				AcceptButton = mNextButton;
			else if (mCancelButton.Enabled)
				AcceptButton = mCancelButton;
		}
				
		/// <summary>
		/// Unhooks the manager and lets it and the designer's components go.
		/// </summary>
		private void nativeDispose()
		{
			// Handlers are removed before the manager is disposed so that no later manager event
			// reaches this form. The field is then nulled so a second call skips this block.
			if (mPhotoShareManager != null)
			{
				mPhotoShareManager.LoginRequestCompleted -= HandleLoginCompleted;
				mPhotoShareManager.LoginRequestCancelled -= HandleRequestCancelled;
				mPhotoShareManager.UploadPhotosCompleted -= HandleUploadPhotosCompleted;
				mPhotoShareManager.UploadPhotosCancelled -= HandleRequestCancelled;
				mPhotoShareManager.AlbumsRequestCompleted -= HandleAlbumsRequestCompleted;
				mPhotoShareManager.AlbumsRequestCancelled -= HandleRequestCancelled;
				mPhotoShareManager.ProgressChanged -= HandleProgressChanged;
				mPhotoShareManager.Dispose();
				mPhotoShareManager = null;
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					nativeDispose();
				}
				finally
				{
					base.Dispose(true);
				} // try-finally
			}
			else
			{
				base.Dispose(false);
			} // if-else
		}
	}
}
#endregion
