using System;
using System.Collections.Generic;
using System.Linq;

namespace bc
{
    /// <summary>
    /// Common arguments provided with logins
    /// </summary>
    class PhotoShareModuleLoginArgs_t
    {
        /// <summary>
        /// Given by the caller; no check is made for null or empty values.
        /// </summary>
        public String mUsername;

        public String mPassword;

        public PhotoShareModuleLoginArgs_t(
            String aUsername,
            String aPassword)
        {
            mUsername = aUsername;

            mPassword = aPassword;
        }
    }

    /// <summary>
    /// Common arguments provided with uploads
    /// </summary>
    partial class PhotoShareModuleUploadArgs_t : IDisposable
    {
        public List<PhotoUpload_t> mPhotoUploads;

        public String mAlbumId;

        public PhotoShareModuleUploadArgs_t(List<PhotoUpload_t> aPhotos, String aAlbumId)
        {
            // Keeps the caller's list itself, not a copy, so this object and the caller share the
            // same instances.
            mPhotoUploads = aPhotos;

            mAlbumId = aAlbumId;
        }

        /// <summary>
        /// Transfers ownership of mPhotoUploads from this PhotoShareModuleUploadArgs_t instance to 
        /// the provided list. After this call occurs, it is the responsibility of the caller
        /// to handle deletion of the PhotoUpload_t instances stored within it.
        /// </summary>
        /// <param name="aPhotoUploads">List to take ownership of stored photos</param>
        public void Transfer(List<PhotoUpload_t> aPhotoUploads)
        {
            // Passing null throws before anything changes, and the stored photos stay owned here.
            aPhotoUploads.AddRange(mPhotoUploads);

            // The list is cleared and dropped so this instance no longer refers to the photos and
            // cannot release them later.
            mPhotoUploads.Clear();

            // After a transfer, anything reading mPhotoUploads gets null, so Transfer can be
            // called only once per instance.
            mPhotoUploads = null;
        }

        /// <summary>
        /// The photos still held (none after a transfer) are disposed and dropped.
        /// </summary>
        private void DisposeManagedResources()
        {
            if (mPhotoUploads != null)
            {
                Module1.DisposeAndClearList(mPhotoUploads);
                mPhotoUploads = null;
            }
        }

        protected virtual void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                // Runs only on an explicit Dispose; finalizer-driven cleanup does nothing here.
                DisposeManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Common arguments provided with operation results
    /// </summary>
    class PhotoShareModuleResult_t : IDisposable
    {
        public String mMessage;

        /// <summary>
        /// Starts false, so a result that is never filled in reads as a failure with an empty
        /// message.
        /// </summary>
        public Boolean mSucceded;

        public PhotoShareModuleResult_t()
        {
            mMessage = String.Empty;

            mSucceded = false;
        }

        /// <summary>
        /// Empty hook so derived results can add cleanup and chain to it in the same pattern.
        /// </summary>
        protected virtual void Dispose(Boolean aDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Args used to pass results of an albums request back to client
    /// </summary>
    partial class PhotoShareModuleAlbumRequestResult_t : PhotoShareModuleResult_t
    {
        /// <summary>
        /// Contains the results of the albums request
        /// </summary>
        public List<PhotoAlbum_t> mPhotoAlbums = new List<PhotoAlbum_t>();

        public PhotoShareModuleAlbumRequestResult_t()
            : base()
        {
        }

        /// <summary>
        /// Transfers ownership of mPhotoAlbums from this PhotoShareModuleAlbumRequestResult_t instance to 
        /// the provided list. After this call occurs, it is the responsibility of the caller
        /// to handle deletion of the PhotoAlbum_t instances stored within it.
        /// </summary>
        /// <param name="aPhotoAlbums">List to take ownership of stored albums</param>
        public void Transfer(List<PhotoAlbum_t> aPhotoAlbums)
        {
            // Moves the albums to the caller; after this mPhotoAlbums is null and a second call
            // throws.
            aPhotoAlbums.AddRange(mPhotoAlbums);

            mPhotoAlbums.Clear();

            mPhotoAlbums = null;
        }

        /// <summary>
        /// The albums still held (none after they were taken) are disposed and dropped.
        /// </summary>
        private void DisposeManagedResources()
        {
            if (mPhotoAlbums != null)
            {
                Module1.DisposeAndClearList(mPhotoAlbums);
                mPhotoAlbums = null;
            }
        }

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    // Called in finally so the base cleanup still runs if releasing the albums
                    // fails.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// Args used to pass results of a photo upload request back to client
    /// </summary>
    partial class PhotoShareModuleUploadRequestResult_t : PhotoShareModuleResult_t
    {
        /// <summary>
        /// Contains statuses for each photo upload
        /// </summary>
        public List<PhotoUpload_t> mUploadResults = new List<PhotoUpload_t>();

        public PhotoShareModuleUploadRequestResult_t()
            : base()
        {
        }

        /// <summary>
        /// Transfers ownership of mUploadResults from this PhotoShareModuleUploadRequestResult_t instance to 
        /// the provided list. After this call occurs, it is the responsibility of the caller
        /// to handle deletion of the PhotoUpload_t instances stored within it.
        /// </summary>
        /// <param name="aUploadResults">List to take ownership of stored results</param>
        public void Transfer(List<PhotoUpload_t> aUploadResults)
        {
            // Moves the upload statuses to the caller; after this mUploadResults is null and a
            // second call throws.
            aUploadResults.AddRange(mUploadResults);

            mUploadResults.Clear();

            mUploadResults = null;
        }

        /// <summary>
        /// The upload results still held (none after they were taken) are disposed and dropped.
        /// </summary>
        private void DisposeManagedResources()
        {
            if (mUploadResults != null)
            {
                Module1.DisposeAndClearList(mUploadResults);
                mUploadResults = null;
            }
        }

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    // Called in finally so the base cleanup still runs if releasing the upload
                    // results fails.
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
