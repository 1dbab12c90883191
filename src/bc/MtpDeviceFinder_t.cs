/*
 * Searches for MTP storage devices on a BackgroundWorker and reports the results through
 * SearchComplete, AddedDevices, RemovedPnpStorageIds and ErrorMessages. StartSearch runs the
 * worker, or queues one more search if the worker is busy. Reset and the completion handler work
 * together so that a reset requested mid-search is applied once the worker has finished. The
 * worker compares against mPnpStorageIds, the IDs known from the previous search. The results
 * should be read from SearchComplete, because the next StartSearch clears them.
 */
using System;
using System.Collections.Generic;

namespace bc
{
    internal partial class MtpDeviceFinder_t : IDisposable
    {
        public MtpDeviceFinder_t()
        {
            mPnpStorageIds = new HashSet<string>();
            mRemovedPnpStorageIds = new HashSet<string>();
            mAddedDevices = new List<Device_t>();
            mErrorMessages = new List<string>();

            mWorker = new System.ComponentModel.BackgroundWorker();
            mHasPendingSearch = false;

            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HandleWorkerStart);
            mWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleWorkerComplete);
        }

        /// <summary>
        /// Cancelling also drops any queued search, so a reset never triggers a rerun. Known IDs
        /// are cleared, so the next search reports every device as newly added; while a search is
        /// running, they are cleared once it completes.
        /// </summary>
        public void Reset()
        {
            if (mWorker.IsBusy)
            {
                mWorker.CancelAsync();
                mHasPendingSearch = false;
                mResetPending = true;
                return;
            }
            mPnpStorageIds.Clear();
            mAddedDevices.Clear();
            if (mRemovedPnpStorageIds != null)
                mRemovedPnpStorageIds.Clear();
        }

        /// <summary>
        /// A search requested while one runs is not lost: only the flag is set, and the completion
        /// handler starts the search. Several requests during one run therefore collapse into a
        /// single rerun.
        /// </summary>
        public void StartSearch()
        {
            if (mWorker.IsBusy)
            {
                mHasPendingSearch = true;
                return;
            }

            mAddedDevices.Clear();
            mErrorMessages.Clear();
            if (mRemovedPnpStorageIds != null)
                mRemovedPnpStorageIds.Clear();

            mWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The handlers are removed before cancelling, so a running search ends without
        /// HandleWorkerComplete: there is no SearchComplete, no deferred reset and no queued rerun.
        /// </summary>
        public void Shutdown()
        {
            mWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(HandleWorkerStart);
            mWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HandleWorkerComplete);

            if (mWorker.IsBusy)
                mWorker.CancelAsync();
        }

        public HashSet<string> RemovedPnpStorageIds { get { return mRemovedPnpStorageIds; } }
        public List<Device_t> AddedDevices { get { return mAddedDevices; } }
        public List<string> ErrorMessages { get { return mErrorMessages; } }

        public event EventHandler SearchComplete;
        protected void raise_SearchComplete(object value0, System.EventArgs value1)
        {
            EventHandler eh = null;
            eh = SearchComplete;
            if (eh != null)
                eh(value0, value1);
        }
        /// <summary>
        /// Runs when the worker ends. The deferred reset comes first, while the worker is no longer
        /// busy, so it clears the lists instead of deferring again. A worker error is rethrown
        /// here, which skips SearchComplete and the queued rerun for that run.
        /// </summary>
        private void HandleWorkerComplete(object aSender, System.ComponentModel.RunWorkerCompletedEventArgs aArgs)
        {
            if (mResetPending)
            {
                mResetPending = false;
                Reset();
            }

            if (aArgs.Error != null)
                throw aArgs.Error;

            if (!aArgs.Cancelled)
                raise_SearchComplete(this, EventArgs.Empty);

            if (mHasPendingSearch)
            {
                mHasPendingSearch = false;
                StartSearch();
            }
        }

        /// <summary>
        /// Runs the search on the worker thread. The portable-device interface that lists MTP
        /// storages is Windows only, so under Mono the search finds none: every storage known
        /// from an earlier search is reported removed.
        /// </summary>
        private void HandleWorkerStart(object aSender, System.ComponentModel.DoWorkEventArgs aArgs)
        {
            // A cancel requested before the worker begins ends the run with Cancelled set, so no
            // SearchComplete is raised.
            if (mWorker.CancellationPending)
            {
                aArgs.Cancel = true;
                return;
            }

            // Known IDs move into the removed set. With known {X, Y}, removed becomes {X, Y} and
            // known becomes empty, so the next search reports nothing removed.
            mRemovedPnpStorageIds.UnionWith(mPnpStorageIds);
            mPnpStorageIds.Clear();
        }

        /// <summary>
        /// Stops any search and releases the worker.
        /// </summary>
        private void Destruct()
        {
            Shutdown();
            mWorker.Dispose();
        }

        protected virtual void Dispose(bool aIsManagedCodeDisposing)
        {
            if (aIsManagedCodeDisposing)
            {
                Destruct();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private HashSet<string> mPnpStorageIds;
        private HashSet<string> mRemovedPnpStorageIds;
        private List<Device_t> mAddedDevices;
        private List<string> mErrorMessages;

        private System.ComponentModel.BackgroundWorker mWorker;
        /// <summary>
        /// Set by StartSearch while the worker is busy and consumed by the completion handler;
        /// Reset clears it.
        /// </summary>
        private bool mHasPendingSearch;
        /// <summary>
        /// Set by Reset while the worker is busy, so the completion handler calls Reset again once
        /// the worker has stopped.
        /// </summary>
        private bool mResetPending;
    }
}
