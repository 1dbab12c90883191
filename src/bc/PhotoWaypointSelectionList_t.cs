/*
 * Lists the photos of a display group in a list view and builds their thumbnails one at a time on
 * a BackgroundWorker. Display stores the group and a native copy of the stack id, then refreshes
 * the list. With a null group it instead clears the list and shows the loading image. Add starts
 * the worker, or queues the request while the worker is busy. When a request completes, its image
 * goes into LargeImageList, the request is disposed and the oldest queued request starts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace bc
{
    internal partial class PhotoWaypointSelectionList_t : ListView
    {
        public unsafe void Display(DisplayGroup_t aDisplayGroup, uint* aStackId)
        {
            // Returns early when the group is the same, or when a stack id is already held and
            // equals *aStackId. A new group with a matching stack id therefore changes nothing.
            if (mDisplayGroup == aDisplayGroup || (mStackId.Get() != null && *mStackId.Get() == *aStackId))
            {
                return;
            }

            mDisplayGroup = aDisplayGroup;
            // The stack id is copied into a native uint allocated by Module1.@new. mStackId.Reset
            // deletes the copy held before. If the allocation yields null, the handle is left
            // empty.
            uint* stackId = (uint*)Module1.@new(sizeof(uint));
            if (stackId != null)
            {
                *stackId = *aStackId;
            }
            mStackId.Reset(stackId);

            if (mDisplayGroup != null)
            {
                RefreshList();
            }
            else
            {
                mLoadingImage.Visible = true;
                SelectedIndices.Clear();
                Items.Clear();
            }
        }

        public void Display(DisplayGroup_t aDisplayGroup)
        {
            if (mDisplayGroup == aDisplayGroup)
            {
                return;
            }

            mDisplayGroup = aDisplayGroup;

            if (mDisplayGroup != null)
            {
                RefreshList();
            }
            else
            {
                mLoadingImage.Visible = true;
                SelectedIndices.Clear();
                Items.Clear();
            }
        }

        /// <summary>
        /// Only one image is built at a time; while the worker runs, requests wait in
        /// mPendingImageRequests.
        /// </summary>
        private void Add(ImageRequest_t aRequest)
        {
            if (mImageCreator.IsBusy == true)
            {
                mPendingImageRequests.Add(aRequest);
            }
            else
            {
                mImageCreator.RunWorkerAsync(aRequest);
            }
        }

        private void HandleImageCreateCompleted(Object _unnamed000, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns before the queue is checked, so this call starts no pending
            // request.
            if (e.Cancelled == true)
            {
                return;
            }

            ImageRequest_t result = null;
            if (e.Result != null)
            {
                result = (ImageRequest_t)e.Result;

                if (result.Image != null)
                {
                    LargeImageList.Images.Add(result.Image);
                    // The new image is the last one in the list, so its index is Count − 1. For
                    // example, it is 4 after the fifth image is added.
                    result.ListViewItem.ImageIndex = LargeImageList.Images.Count - 1;
                }

                ImageRequest_t imageRequest = result;
                // The request is disposed only after its image has been added to the image list.
                using (imageRequest) { } result = null;
            }

            if (mPendingImageRequests.Count > 0)
            {
                // The oldest pending request runs next, first in, first out.
                ImageRequest_t request = mPendingImageRequests[0];
                mPendingImageRequests.RemoveAt(0);
                mImageCreator.RunWorkerAsync(request);
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // The native stack id copy is released in the innermost finally. It is
                        // therefore deleted even when Destroy or the base dispose throws.
                        mStackId.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private BackgroundWorker mImageCreator;
        private List<ImageRequest_t> mPendingImageRequests;
        private DisplayGroup_t mDisplayGroup;
        private readonly StackIdHandle mStackId;
        private PictureBox mLoadingImage;

        private partial class ImageRequest_t : IDisposable
        {
            /// <summary>
            /// Carries one thumbnail job: the list item to update, the photo path and the size.
            /// Image starts null, and the completion handler adds it to the list only when
            /// something has set it.
            /// </summary>
            public ImageRequest_t(ListViewItem aListViewItem, string aImagePath, int aImageSize)
            {
                mListViewItem = aListViewItem;
                mImagePath = aImagePath;
                mImageSize = aImageSize;
                mImage = null;
            }

            public ListViewItem ListViewItem
            {
                get { return mListViewItem; }
            }

            public string ImagePath
            {
                get { return mImagePath; }
            }

            public int ImageSize
            {
                get { return mImageSize; }
            }

            public Image Image
            {
                get { return mImage; }
                set { mImage = value; }
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
            {
                if (disposing == true)
                {
                    Destroy();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            private ListViewItem mListViewItem;
            private string mImagePath;
            private int mImageSize;
            private Image mImage;
        }
    }
}
