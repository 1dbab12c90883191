/*
 * Runs a four-page geotagging wizard. Each page gets this dialog in its constructor and moves the
 * wizard on by calling ShowPage, which puts that page in mMainLayout and asks it which buttons to
 * show, enable and label. Back and Next clicks go to the page in view, while Finish and Cancel
 * close the dialog. Three native photo collections and a time shift are owned by handle objects,
 * handed to the pages as raw pointers, and freed when the form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Native;
using NativeStd;
using Globals;

namespace bc
{
	internal partial class GeoTagDialog_t : global::bc.BaseAppForm_t
	{
		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Button mCancelButton;

		private global::System.Windows.Forms.Button mFinishButton;

		private global::System.Windows.Forms.Button mNextButton;

		private global::System.Windows.Forms.Button mBackButton;

		private global::bc.GeoTagLocationPage_t mLocationPage;

		private global::bc.GeoTagOptionsPage_t mOptionsPage;

		private global::bc.GeoTagPreviewPage_t mPreviewPage;

		private global::bc.GeoTagResultsPage_t mResultsPage;

		/// <summary>
		/// The page currently hosted in mMainLayout. It is null until the constructor's first
		/// ShowPage call, so ConfigureButtons checks for null.
		/// </summary>
		private global::bc.WizardPage_t mControlInView;

		private global::System.Windows.Forms.TableLayoutPanel mMainLayout;

		/// <summary>
		/// Each handle owns its native block and deletes it when disposed. Pointers taken from the
		/// properties below must not be used after Dispose.
		/// </summary>
		private readonly NativeHandle5 mPhotosMatches;

		private readonly NativeHandle5 mGeoTaggedPhotos;

		private readonly NativeHandle5 mGeoTagFailedPhotos;

		private readonly CumulativeTimeTracker mTimeShift;

		private global::bc.GeoTagOptions_t mOptions;

		/// <summary>
		/// The photo collections start empty (their count, at +28 as for a TreeMap, is zero) and
		/// the time shift at zero; the wizard opens on the folder of the photos.
		/// </summary>
		public unsafe GeoTagDialog_t()
		{
			mOptions = new GeoTagOptions_t();
			mPhotosMatches = new NativeHandle5((NativePhotoCollection*)Module1.NewZeroedBlock((uint)sizeof(TreeMap)));
			mGeoTaggedPhotos = new NativeHandle5((NativePhotoCollection*)Module1.NewZeroedBlock((uint)sizeof(TreeMap)));
			mGeoTagFailedPhotos = new NativeHandle5((NativePhotoCollection*)Module1.NewZeroedBlock((uint)sizeof(TreeMap)));
			mTimeShift = new CumulativeTimeTracker((TimeSpan_t*)Module1.NewZeroedBlock((uint)sizeof(TimeSpan_t)));
			// Must run before the pages are built and before ShowPage, which uses mMainLayout and
			// the four buttons that this call creates.
			InitializeComponent();
			mLocationPage = new GeoTagLocationPage_t(this);
			mOptionsPage = new GeoTagOptionsPage_t(this);
			mPreviewPage = new GeoTagPreviewPage_t(this);
			mResultsPage = new GeoTagResultsPage_t(this);
			// mControlInView is still null here, so the location page is always added and its
			// buttons configured.
			ShowPage(mLocationPage);
		}

		public void ShowPage(WizardPage_t aPage)
		{
			if (mControlInView != aPage)
			{
				// Pins the minimum size to the current size, so the layout can grow but never
				// shrinks when a smaller page replaces a larger one.
				global::System.Drawing.Size size = mMainLayout.Size;
				mMainLayout.MinimumSize = size;
				mMainLayout.Controls.Clear();
				mControlInView = aPage;
				mMainLayout.Controls.Add(mControlInView, 0, 0);
				// The page resets itself before ConfigureButtons, so the buttons reflect that
				// reset state.
				mControlInView.SetDefaultState();
				ConfigureButtons();
			}
			// Focus is given even when the page is already in view.
			mControlInView.Focus();
		}

		public WizardPage_t LocationPage
		{
			get
			{
				return mLocationPage;
			}
		}

		public WizardPage_t OptionsPage
		{
			get
			{
				return mOptionsPage;
			}
		}

		public WizardPage_t PreviewPage
		{
			get
			{
				return mPreviewPage;
			}
		}

		public WizardPage_t ResultsPage
		{
			get
			{
				return mResultsPage;
			}
		}

		public GeoTagOptions_t Options
		{
			get
			{
				return mOptions;
			}
		}

		/// <summary>
		/// Returns the pointer the handle holds. The handle keeps ownership, so callers must not
		/// delete it.
		/// </summary>
		public unsafe NativePhotoCollection* PhotoMatches
		{
			get
			{
				NativePhotoCollection* photos = NativeHandle5.Dereference(mPhotosMatches);
				return photos;
			}
		}

		public unsafe NativePhotoCollection* GeoTaggedPhotos
		{
			get
			{
				NativePhotoCollection* photos = NativeHandle5.Dereference(mGeoTaggedPhotos);
				return photos;
			}
		}

		public unsafe NativePhotoCollection* GeoTagFailedPhotos
		{
			get
			{
				NativePhotoCollection* photos = NativeHandle5.Dereference(mGeoTagFailedPhotos);
				return photos;
			}
		}

		public unsafe TimeSpan_t* TimeShift
		{
			get
			{
				TimeSpan_t* ptr = CumulativeTimeTracker.Dereference(mTimeShift);
				return ptr;
			}
		}

		/// <summary>
		/// Copies each page answer onto its button.
		/// </summary>
		private void ConfigureButtons()
		{
			if (mControlInView == null)
			{
				return;
			}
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
			// Picks Enter's default as Finish first, then Next, then Cancel. On the results page,
			// Finish is always enabled, so Enter finishes. If none is enabled, AcceptButton keeps
			// its previous value.
			if (mFinishButton.Enabled)
			{
				AcceptButton = mFinishButton;
			}
			else if (mNextButton.Enabled)
			{
				AcceptButton = mNextButton;
			}
			else if (mCancelButton.Enabled)
			{
				AcceptButton = mCancelButton;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = null;
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			global::System.Windows.Forms.PictureBox pictureBox;
			global::System.Windows.Forms.PictureBox pictureBox2;
			global::System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
			global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
			resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GeoTagDialog_t));
			mCancelButton = new global::System.Windows.Forms.Button();
			mFinishButton = new global::System.Windows.Forms.Button();
			mNextButton = new global::System.Windows.Forms.Button();
			mBackButton = new global::System.Windows.Forms.Button();
			mMainLayout = new global::System.Windows.Forms.TableLayoutPanel();
			pictureBox2 = new global::System.Windows.Forms.PictureBox();
			tableLayoutPanel2 = new global::System.Windows.Forms.TableLayoutPanel();
			pictureBox = new global::System.Windows.Forms.PictureBox();
			flowLayoutPanel = new global::System.Windows.Forms.FlowLayoutPanel();
			tableLayoutPanel3 = new global::System.Windows.Forms.TableLayoutPanel();
			((global::System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
			tableLayoutPanel2.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
			flowLayoutPanel.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(pictureBox2, "theIcon");
			pictureBox2.Name = "theIcon";
			pictureBox2.TabStop = false;
			resources.ApplyResources(tableLayoutPanel2, "theMainLayout");
			tableLayoutPanel2.Controls.Add(pictureBox, 0, 1);
			tableLayoutPanel2.Controls.Add(flowLayoutPanel, 0, 2);
			tableLayoutPanel2.Controls.Add(tableLayoutPanel3, 0, 0);
			tableLayoutPanel2.Name = "theMainLayout";
			resources.ApplyResources(pictureBox, "theDivider");
			pictureBox.Name = "theDivider";
			pictureBox.TabStop = false;
			resources.ApplyResources(flowLayoutPanel, "theButtonLayout");
			flowLayoutPanel.CausesValidation = false;
			flowLayoutPanel.Controls.Add(mCancelButton);
			flowLayoutPanel.Controls.Add(mFinishButton);
			flowLayoutPanel.Controls.Add(mNextButton);
			flowLayoutPanel.Controls.Add(mBackButton);
			flowLayoutPanel.Name = "theButtonLayout";
			resources.ApplyResources(mCancelButton, "mCancelButton");
			mCancelButton.CausesValidation = false;
			global::System.Drawing.Size size = new System.Drawing.Size(80, 24);
			mCancelButton.MinimumSize = size;
			mCancelButton.Name = "mCancelButton";
			mCancelButton.UseVisualStyleBackColor = true;
			mCancelButton.Click += new EventHandler(HandleCancelClicked);
			resources.ApplyResources(mFinishButton, "mFinishButton");
			global::System.Drawing.Size size2 = new System.Drawing.Size(80, 24);
			mFinishButton.MinimumSize = size2;
			mFinishButton.Name = "mFinishButton";
			mFinishButton.UseVisualStyleBackColor = true;
			mFinishButton.Click += new EventHandler(HandleFinishClicked);
			resources.ApplyResources(mNextButton, "mNextButton");
			global::System.Drawing.Size size3 = new System.Drawing.Size(80, 24);
			mNextButton.MinimumSize = size3;
			mNextButton.Name = "mNextButton";
			mNextButton.UseVisualStyleBackColor = true;
			mNextButton.Click += new EventHandler(HandleNextClicked);
			resources.ApplyResources(mBackButton, "mBackButton");
			global::System.Drawing.Size size4 = new System.Drawing.Size(80, 24);
			mBackButton.MinimumSize = size4;
			mBackButton.Name = "mBackButton";
			mBackButton.UseVisualStyleBackColor = true;
			mBackButton.Click += new EventHandler(HandleBackClicked);
			resources.ApplyResources(tableLayoutPanel3, "theTopLayout");
			tableLayoutPanel3.Controls.Add(mMainLayout, 0, 0);
			tableLayoutPanel3.Controls.Add(pictureBox2, 0, 0);
			tableLayoutPanel3.Name = "theTopLayout";
			resources.ApplyResources(mMainLayout, "mMainLayout");
			mMainLayout.CausesValidation = false;
			global::System.Drawing.Size size5 = new System.Drawing.Size(420, 200);
			mMainLayout.MinimumSize = size5;
			mMainLayout.Name = "mMainLayout";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel2);
			Name = "GeoTagDialog_t";
			((global::System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
			flowLayoutPanel.ResumeLayout(false);
			flowLayoutPanel.PerformLayout();
			tableLayoutPanel3.ResumeLayout(false);
			tableLayoutPanel3.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The page decides where Back leads by calling ShowPage itself.
		/// </summary>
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
			Close();
		}

		private void ShowErrorMessage(Exception aException)
		{
			MessageBox.Show(this, aException.Message, Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Disposes the components the designer made.
		/// </summary>
		private void ReleaseResources()
		{
			if ( components != null )
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Each step sits in the finally of the one before, so a throw in one still lets the rest
		/// run. The order is designer components, the base form, the time shift, then the failed,
		/// tagged and matched collections. When not disposing, only the base runs.
		/// </summary>
		protected override void Dispose(global::System.Boolean A_0)
		{
			if (A_0)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							mTimeShift.Dispose();
						}
						finally
						{
							try
							{
								mGeoTagFailedPhotos.Dispose();
							}
							finally
							{
								try
								{
									mGeoTaggedPhotos.Dispose();
								}
								finally
								{
									mPhotosMatches.Dispose();
								}
							}
						}
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
