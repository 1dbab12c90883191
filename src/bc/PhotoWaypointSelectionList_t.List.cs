using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// The filling of the list: one item a photo waypoint of the shown stack (its tag is the
    /// waypoint, its text the name), whose thumbnail the background worker makes one at a time.
    /// </summary>
    internal partial class PhotoWaypointSelectionList_t
    {
        /// <summary>
        /// The longer side of a thumbnail, in pixels.
        /// </summary>
        private const int mcImageSize = 96;

        public PhotoWaypointSelectionList_t()
        {
            mStackId = new StackIdHandle();
            mDisplayGroup = null;
            mPendingImageRequests = new List<ImageRequest_t>();

            mImageCreator = new BackgroundWorker();
            mImageCreator.WorkerSupportsCancellation = true;
            mImageCreator.DoWork += new DoWorkEventHandler(HandleImageCreateDoWork);
            mImageCreator.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandleImageCreateCompleted);

            View = System.Windows.Forms.View.LargeIcon;
            LargeImageList = new ImageList();
            LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            LargeImageList.ImageSize = new Size(mcImageSize, mcImageSize);

            // Shown until a group is displayed (no art for it: a blank picture over the list).
            mLoadingImage = new PictureBox();
            mLoadingImage.Dock = DockStyle.Fill;
            mLoadingImage.SizeMode = PictureBoxSizeMode.CenterImage;
            mLoadingImage.Visible = true;
            Controls.Add(mLoadingImage);
        }

        /// <summary>
        /// Lists the photo waypoints of the shown group in the shown stack and asks the worker for
        /// their thumbnails. Requests of the previous filling that wait are dropped; one that runs
        /// finishes on an item no longer listed.
        /// </summary>
        private unsafe void RefreshList()
        {
            foreach (ImageRequest_t lRequest in mPendingImageRequests)
            {
                lRequest.Dispose();
            }
            mPendingImageRequests.Clear();

            BeginUpdate();
            SelectedIndices.Clear();
            Items.Clear();
            LargeImageList.Images.Clear();

            uint lStackId = mStackId.Get() != null ? *mStackId.Get() : 0;
            foreach (WaypointTag_t lWaypoint in Module1.GetPhotoWaypointStack(mDisplayGroup, lStackId))
            {
                ListViewItem lItem = new ListViewItem(lWaypoint.Name);
                lItem.Tag = lWaypoint;
                Items.Add(lItem);

                if (lWaypoint.PhotoWaypoint != null)
                {
                    Add(new ImageRequest_t(lItem, lWaypoint.PhotoWaypoint.FilePath, mcImageSize));
                }
            }
            EndUpdate();

            mLoadingImage.Visible = false;
        }

        /// <summary>
        /// Runs on the worker: reads the photo and scales it to the request's size. A file that
        /// is gone or is no image leaves the request without an image (the item keeps none).
        /// </summary>
        private void HandleImageCreateDoWork(object sender, DoWorkEventArgs e)
        {
            ImageRequest_t lRequest = (ImageRequest_t)e.Argument;
            if (mImageCreator.CancellationPending == true)
            {
                lRequest.Dispose();
                e.Cancel = true;
                return;
            }

            try
            {
                using (Image lImage = Image.FromFile(lRequest.ImagePath))
                {
                    double lScale = Math.Min(1.0, (double)lRequest.ImageSize / Math.Max(lImage.Width, lImage.Height));
                    Size lSize = new Size(Math.Max(1, (int)(lImage.Width * lScale)), Math.Max(1, (int)(lImage.Height * lScale)));
                    lRequest.Image = new Bitmap(lImage, lSize);
                }
            }
            catch (Exception)
            {
                // Image.FromFile throws for a missing file and (OutOfMemoryException) for a file
                // that holds no image it can read.
                lRequest.Image = null;
            }
            e.Result = lRequest;
        }

        /// <summary>
        /// Stops the worker, drops the waiting requests and releases the thumbnails.
        /// </summary>
        private void Destroy()
        {
            mImageCreator.CancelAsync();
            mImageCreator.DoWork -= new DoWorkEventHandler(HandleImageCreateDoWork);
            mImageCreator.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(HandleImageCreateCompleted);
            mImageCreator.Dispose();

            foreach (ImageRequest_t lRequest in mPendingImageRequests)
            {
                lRequest.Dispose();
            }
            mPendingImageRequests.Clear();

            ImageList lImages = LargeImageList;
            LargeImageList = null;
            if (lImages != null)
            {
                lImages.Dispose();
            }
        }

        private partial class ImageRequest_t
        {
            /// <summary>
            /// The image list keeps its own copy of an added thumbnail, so the request's one goes.
            /// </summary>
            private void Destroy()
            {
                if (mImage != null)
                {
                    mImage.Dispose();
                    mImage = null;
                }
            }
        }
    }
}
