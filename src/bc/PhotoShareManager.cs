/*
 * Runs photo-sharing requests (login, album listing and photo upload) on one BackgroundWorker and
 * reports their outcome through events. Each Start method attaches its own DoWork and completion
 * handlers plus the shared progress forwarder, then starts the worker. The matching completion
 * handler detaches all three, then raises either the cancelled event or the completed event with
 * the module's success flag and message. Album and upload results are moved into lists owned here,
 * which PhotoAlbums and UploadResults expose. Because the worker is shared, requests run one at a
 * time, and with the Picasa module, album and upload requests use the session that a successful
 * login creates.
 */
using Native;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Google.GData.Client;
using Google.GData.Photos;
using Google.GData.Extensions;


delegate void PhotoShareManagerRequestCancelHandler_t();
/// <summary>
/// aSucceded and aMessage are copied from the module's result object; aMessage holds either
/// localized text or an exception message.
/// </summary>
delegate void PhotoShareManagerRequestCompleteHandler_t(bool aSucceded, string aMessage);

namespace bc
{
	partial class PhotoShareManager_t : IDisposable
	{
		#region data

		/// <summary>
		/// Lists the available services, indexed by mSelectedPhotoShareModuleIndex; the constructor
		/// adds just the Picasa module, so the list has one entry at index 0.
		/// </summary>
		private List<PhotoShareModuleIntf_t> mPhotoShareModules = new List<PhotoShareModuleIntf_t>();
		/// <summary>
		/// This one worker serves every kind of request. Handlers are attached for each request and
		/// removed on completion, so a later request does not also run the previous request's
		/// DoWork.
		/// </summary>
		private BackgroundWorker mWorker = new BackgroundWorker();

		/// <summary>
		/// The initial value of 1 is replaced in the constructor by the stored setting, clamped
		/// into range.
		/// </summary>
		private int mSelectedPhotoShareModuleIndex = 1;

		/// <summary>
		/// Filled by HandleRequestAlbumsCompleted; the items are disposed when a newer response
		/// replaces them or when this object is disposed.
		/// </summary>
		private List<PhotoAlbum_t> mPhotoAlbums = new List<PhotoAlbum_t>();
		/// <summary>
		/// Filled by HanldeUploadPhotosCompleted; the items are disposed when replaced or on
		/// Dispose.
		/// </summary>
		private List<PhotoUpload_t> mUploadResults = new List<PhotoUpload_t>();

		#endregion


		#region public events

		public event PhotoShareManagerRequestCompleteHandler_t LoginRequestCompleted;
		public event PhotoShareManagerRequestCancelHandler_t LoginRequestCancelled;

		public event PhotoShareManagerRequestCompleteHandler_t AlbumsRequestCompleted;
		public event PhotoShareManagerRequestCancelHandler_t AlbumsRequestCancelled;

		public event PhotoShareManagerRequestCompleteHandler_t UploadPhotosCompleted;
		public event PhotoShareManagerRequestCancelHandler_t UploadPhotosCancelled;

		/// <summary>
		/// Raised for each progress report of the request that is running; the sender is the
		/// worker, and UserState carries the module's status text.
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged;

		#endregion


		#region public methods

		public PhotoShareManager_t()
		{
			mPhotoShareModules.Add(new PicasaPhotoShareModule_t());

			// Clamping example with one module: a stored 3 becomes Min(0, 3) = 0, and a stored -2
			// becomes Max(0, -2) = 0.
			mSelectedPhotoShareModuleIndex = Module1.GetUserSettings().ApplicationOptions.SelectedPhotoShareService;
			mSelectedPhotoShareModuleIndex = Math.Max(0, mSelectedPhotoShareModuleIndex);
			mSelectedPhotoShareModuleIndex = Math.Min(mPhotoShareModules.Count - 1, mSelectedPhotoShareModuleIndex);

			// Both flags are needed, because without them ReportProgress and CancelAsync throw
			// InvalidOperationException.
			mWorker.WorkerReportsProgress = true;
			mWorker.WorkerSupportsCancellation = true;
		}

		public void CancelRequestAsync()
		{
			// Cancellation is cooperative. This call only sets the worker's flag, which the module
			// checks between steps, and a second call while the flag is already set does nothing.
			if (!this.CancellationPending)
			{
				mWorker.CancelAsync();
			}
		}

		/// <summary>
		/// An in-range index is kept and any other value falls back to 1. Either way the result is
		/// saved in the user settings, and the constructor clamps it again the next time it runs.
		/// </summary>
		public void SelectPhotoShareModule(int aIndex)
		{
			if ((aIndex >= 0) && (aIndex < mPhotoShareModules.Count))
			{
				mSelectedPhotoShareModuleIndex = aIndex;
			}
			else
			{
				mSelectedPhotoShareModuleIndex = 1;
			}

			Module1.GetUserSettings().ApplicationOptions.SelectedPhotoShareService = mSelectedPhotoShareModuleIndex;
		}

		public string SelectedPhotoShareModuleName()
		{
			string name = "";

			// HasSelectedPhotoShareModule treats index 1 as no selection, and in that case the
			// returned name stays empty.
			if (HasSelectedPhotoShareModule())
			{
				name = SelectedPhotoShareModule().Name();
			}

			return (name);
		}

		public int SelectedPhotoShareModuleIndex()
		{
			int index = mSelectedPhotoShareModuleIndex;

			return (index);
		}

		public List<string> PhotoShareModules()
		{
			List<string> names = null;

			PhotoShareModuleIntf_t photoShareModule = null;

			names = new List<string>();

			foreach (PhotoShareModuleIntf_t photoShareModule_loopVariable in mPhotoShareModules)
			{
				photoShareModule = photoShareModule_loopVariable;
				names.Add(photoShareModule.Name());
			}

			return (names);
		}

		#endregion


		/// <summary>
		/// Logs in to the selected service on the worker; LoginRequestCompleted or
		/// LoginRequestCancelled tells the outcome.
		/// </summary>
		public void StartLogin(string aUserName, string aPassword)
		{
			PhotoShareModuleLoginArgs_t args = new PhotoShareModuleLoginArgs_t(aUserName, aPassword);
			// This needs an idle worker, because RunWorkerAsync throws InvalidOperationException
			// while the worker is busy. The credentials reach the module through
			// DoWorkEventArgs.Argument.
			mWorker.DoWork += HandleRequestLogin;
			mWorker.RunWorkerCompleted += HandleRequestLoginCompleted;
			mWorker.ProgressChanged += HandleProgressChanged;
			mWorker.RunWorkerAsync(args);
		}

		/// <summary>
		/// Asks the selected service for the user's albums on the worker; PhotoAlbums holds them
		/// once AlbumsRequestCompleted is raised.
		/// </summary>
		public void StartRequestAlbums()
		{
			mWorker.DoWork += HandleRequestAlbums;
			mWorker.RunWorkerCompleted += HandleRequestAlbumsCompleted;
			mWorker.ProgressChanged += HandleProgressChanged;
			mWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Uploads the photos into the album on the worker; UploadResults holds the outcome once
		/// UploadPhotosCompleted is raised.
		/// </summary>
		public void StartUploadPhotos(List<PhotoUpload_t> aPhotos, string aAlbumId)
		{
			mWorker.DoWork += HandleUploadPhotos;
			mWorker.RunWorkerCompleted += HanldeUploadPhotosCompleted;
			mWorker.ProgressChanged += HandleProgressChanged;
			// The module moves the photos from these args into its own result list, which later
			// becomes UploadResults.
			mWorker.RunWorkerAsync(new PhotoShareModuleUploadArgs_t(aPhotos, aAlbumId));
		}


		#region private methods

		private void HandleRequestLogin(Object sender, DoWorkEventArgs aArgs)
		{
			// Runs on the worker thread. The module reads its input from aArgs.Argument and either
			// sets aArgs.Result or sets aArgs.Cancel.
			SelectedPhotoShareModule().Login(mWorker, aArgs);
		}

		private void HandleRequestAlbums(Object sender, DoWorkEventArgs aArgs)
		{
			SelectedPhotoShareModule().RequestAlbums(mWorker, aArgs);
		}

		private void HandleUploadPhotos(Object sender, DoWorkEventArgs aArgs)
		{
			SelectedPhotoShareModule().UploadPhotos(mWorker, aArgs);
		}

		/// <summary>
		/// Stops a request in progress and disposes the albums and results held.
		/// </summary>
		private void ReleaseResources()
		{
			// CancelAsync only requests a stop; it does not wait for the worker to finish.
			if (mWorker.IsBusy)
			{
				mWorker.CancelAsync();
			}
			Module1.DisposeAndClearList(mPhotoAlbums);
			Module1.DisposeAndClearList(mUploadResults);
			mWorker.Dispose();
		}

		private void HandleRequestLoginCompleted(Object sender, RunWorkerCompletedEventArgs aArgs)
		{
			PhotoShareModuleResult_t photoShareModuleResult = null;

			// Detaching first means this handler and HandleRequestLogin do not fire again for the
			// next request on the shared worker.
			mWorker.DoWork -= HandleRequestLogin;
			mWorker.RunWorkerCompleted -= HandleRequestLoginCompleted;
			mWorker.ProgressChanged -= HandleProgressChanged;

			if (aArgs.Cancelled == true)
			{
				if (this.LoginRequestCancelled != null)
				{
					this.LoginRequestCancelled();
				}
			}
			else
			{
				// Result is read only when the request was not cancelled, because the module
				// leaves it unset on cancellation.
				photoShareModuleResult = (PhotoShareModuleResult_t)aArgs.Result;
				if (this.LoginRequestCompleted != null)
				{
					this.LoginRequestCompleted(photoShareModuleResult.mSucceded, photoShareModuleResult.mMessage);
				}
			}
		}

		private void HandleRequestAlbumsCompleted(Object sender, RunWorkerCompletedEventArgs aArgs)
		{
			PhotoShareModuleAlbumRequestResult_t albumRequestResult = null;

			mWorker.DoWork -= HandleRequestAlbums;
			mWorker.RunWorkerCompleted -= HandleRequestAlbumsCompleted;
			mWorker.ProgressChanged -= HandleProgressChanged;

			if (aArgs.Cancelled == true)
			{
				if (this.AlbumsRequestCancelled != null)
				{
					this.AlbumsRequestCancelled();
				}
			}
			else
			{
				albumRequestResult = (PhotoShareModuleAlbumRequestResult_t)aArgs.Result;

				// The old albums are disposed before the new ones are moved in, so the list holds
				// only the latest response.
				Module1.DisposeAndClearList(mPhotoAlbums);
				albumRequestResult.Transfer(mPhotoAlbums);

				if (this.AlbumsRequestCompleted != null)
				{
					this.AlbumsRequestCompleted(albumRequestResult.mSucceded, albumRequestResult.mMessage);
				}
			}
		}

		private void HanldeUploadPhotosCompleted(Object sender, RunWorkerCompletedEventArgs aArgs)
		{
			PhotoShareModuleUploadRequestResult_t uploadRequestResult = null;

			mWorker.DoWork -= HandleUploadPhotos;
			mWorker.RunWorkerCompleted -= HanldeUploadPhotosCompleted;
			mWorker.ProgressChanged -= HandleProgressChanged;

			if (aArgs.Cancelled == true)
			{
				if (this.UploadPhotosCancelled != null)
				{
					this.UploadPhotosCancelled();
				}
			}
			else
			{
				uploadRequestResult = (PhotoShareModuleUploadRequestResult_t)aArgs.Result;

				// Same replacement as for albums: earlier upload results are disposed before the
				// new ones are transferred.
				Module1.DisposeAndClearList(mUploadResults);
				uploadRequestResult.Transfer(mUploadResults);

				if (this.UploadPhotosCompleted != null)
				{
					this.UploadPhotosCompleted(uploadRequestResult.mSucceded, uploadRequestResult.mMessage);
				}
			}
		}

		private void HandleProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			if (ProgressChanged != null)
			{
				// Forwards the worker's event unchanged, so subscribers see the worker as the
				// sender.
				ProgressChanged(sender, e);
			}
		}

		private PhotoShareModuleIntf_t SelectedPhotoShareModule()
		{
			PhotoShareModuleIntf_t photoShareModule = mPhotoShareModules[mSelectedPhotoShareModuleIndex];
			return photoShareModule;
		}

		private bool HasSelectedPhotoShareModule()
		{
			// Index 1 counts as no selection; every other value counts as a selected module.
			bool hasPhotoShareModule = (mSelectedPhotoShareModuleIndex == 1) ? false : true;
			return hasPhotoShareModule;
		}

		#endregion


		#region public properties
		public List<PhotoAlbum_t> PhotoAlbums
		{
			get
			{
				return (mPhotoAlbums);
			}
		}

		public List<PhotoUpload_t> UploadResults
		{
			get
			{
				return (mUploadResults);
			}
		}

		public bool IsBusy
		{
			get
			{
				// True from RunWorkerAsync until the completion handler has run.
				return (mWorker.IsBusy);
			}
		}

		public bool CancellationPending
		{
			get
			{
				return (mWorker.CancellationPending);
			}
		}

		#endregion


		#region IDisposable
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// Managed cleanup runs only on the aDisposing path, which Dispose() takes.
				ReleaseResources();
			}
		}
		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
		#endregion
	}
};
