using System;
using System.Collections.Generic;
using System.IO;
using System.Management;

namespace bc
{
    internal partial class TimerDeviceFinder_t : IDisposable
    {
        public TimerDeviceFinder_t()
        {
            mDriveLetters = new HashSet<char>();
            mDeviceIds = new HashSet<string>();

            mAddedDevices = new List<Device_t>();
            mErrorMessages = new List<string>();

            mWorker = new System.ComponentModel.BackgroundWorker();

            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HandleWorkerStart);
            mWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleWorkerComplete);
        }

        /// <summary>
        /// While a search is running, the reset is deferred until it completes. Emptying the known
        /// sets makes every drive count as new on the next scan.
        /// </summary>
        public void Reset()
        {
            if (mWorker.IsBusy)
            {
                mResetPending = true;
                mWorker.CancelAsync();
                return;
            }
            mDriveLetters.Clear();
            mDeviceIds.Clear();

            mAddedDevices.Clear();
            if (mRemovedDriveLetters != null)
                mRemovedDriveLetters.Clear();
            if (mRemovedDeviceIds != null)
                mRemovedDeviceIds.Clear();
        }

        /// <summary>
        /// Handlers are detached before cancelling, so a late completion raises no event after
        /// shutdown.
        /// </summary>
        public void Shutdown()
        {
            mWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(HandleWorkerStart);
            mWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HandleWorkerComplete);

            if (mWorker.IsBusy)
                mWorker.CancelAsync();
        }

        /// <summary>
        /// Runs one search on the worker, unless one is running; SearchComplete tells when it is
        /// done. The devices and errors of the last search are dropped first.
        /// </summary>
        public void StartSearch()
        {
            if (!mWorker.IsBusy)
            {
                mAddedDevices.Clear();
                mErrorMessages.Clear();
                mWorker.RunWorkerAsync();
            }
        }

        public List<Device_t> AddedDevices { get { return mAddedDevices; } }

        /// <summary>
        /// Null until the first scan has computed drive changes.
        /// </summary>
        public HashSet<char> RemovedDriveLetters { get { return mRemovedDriveLetters; } }
        public HashSet<string> RemovedDeviceIds { get { return mRemovedDeviceIds; } }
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
        /// Collects letters of removable drives that are ready, skipping A and B in either case. A
        /// drive that is not ready is left out, so it counts as removed.
        /// </summary>
        private HashSet<char> GetNewDriveLetters()
        {
            char lDriveLetter;
            DriveInfo[] lDrives = null;
            DriveInfo lDrive = null;
            HashSet<char> lDriveLetters = null;

            lDriveLetters = new HashSet<char>();

            lDrives = DriveInfo.GetDrives();

            foreach (DriveInfo lDrive_loopVar in lDrives)
            {
                lDrive = lDrive_loopVar;
                if (lDrive.DriveType != DriveType.Removable || String.IsNullOrEmpty(lDrive.Name))
                    continue;
                lDriveLetter = lDrive.Name[0];
                switch (lDriveLetter)
                {
                    case 'A':
                    case 'a':
                    case 'B':
                    case 'b':
                        break;
                    default:
                        if (lDrive.IsReady)
                            lDriveLetters.Add(lDriveLetter);
                        break;
                }
            }
            return lDriveLetters;
        }

        /// <summary>
        /// Works out the differences against the last scan. With previous {E,F} and current {F,G}:
        /// common {F}, new {G}, removed {E}. Only new letters are probed before the known set is
        /// replaced.
        /// </summary>
        private void ProcessDriveChanges()
        {
            HashSet<char> lDriveLetters = null;
            lDriveLetters = GetNewDriveLetters();

            HashSet<char> lCommonDriveLetters = null;
            HashSet<char> lNewDriveLetters = null;

            lCommonDriveLetters = new HashSet<char>(lDriveLetters);
            lCommonDriveLetters.IntersectWith(mDriveLetters);

            lNewDriveLetters = new HashSet<char>(lDriveLetters);
            lNewDriveLetters.ExceptWith(lCommonDriveLetters);

            mRemovedDriveLetters = new HashSet<char>(mDriveLetters);
            mRemovedDriveLetters.ExceptWith(lCommonDriveLetters);

            if (lNewDriveLetters.Count > 0)
                AddNewDrives(lNewDriveLetters);
            // Replaced after probing, so a later scan compares against what this one saw.
            mDriveLetters = lDriveLetters;
        }

        /// <summary>
        /// On the worker: compares the drives with the last scan and probes the new ones.
        /// </summary>
        private void HandleWorkerStart(object aSender, System.ComponentModel.DoWorkEventArgs aArgs)
        {
            ProcessDriveChanges();
            ProcessOtherDeviceChanges();
            if (mWorker.CancellationPending)
                aArgs.Cancel = true;
        }

        /// <summary>
        /// The devices that are no drive, known by their device ids: as with the drives, the ids
        /// seen for the first time are probed for their devices and the ids gone since the last
        /// scan are reported removed.
        /// </summary>
        private void ProcessOtherDeviceChanges()
        {
            HashSet<string> lDeviceIds = Module1.GetConnectedDeviceIds();

            mRemovedDeviceIds = new HashSet<string>(mDeviceIds);
            mRemovedDeviceIds.ExceptWith(lDeviceIds);

            foreach (string lDeviceId in lDeviceIds)
            {
                if (!mDeviceIds.Contains(lDeviceId))
                    Module1.FindDevices(lDeviceId, mAddedDevices, mErrorMessages);
            }
            mDeviceIds = lDeviceIds;
        }

        /// <summary>
        /// Each new drive is probed for the devices on it (a memory card or a device in mass
        /// storage mode); what is found goes to AddedDevices, what fails to ErrorMessages.
        /// </summary>
        private void AddNewDrives(HashSet<char> aDriveLetters)
        {
            foreach (char lDriveLetter in aDriveLetters)
            {
                Module1.FindRemovableDevices(lDriveLetter, mAddedDevices, mErrorMessages);
            }
        }

        /// <summary>
        /// Stops the worker and lets it go.
        /// </summary>
        private void Destruct()
        {
            Shutdown();
            mWorker.Dispose();
        }

        /// <summary>
        /// A worker exception is rethrown on the completing thread; cancelled runs raise no
        /// completion.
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

        private HashSet<char> mDriveLetters;
        private HashSet<string> mDeviceIds;

        private List<Device_t> mAddedDevices;
        private HashSet<char> mRemovedDriveLetters;
        private HashSet<string> mRemovedDeviceIds;
        private List<string> mErrorMessages;

        private System.ComponentModel.BackgroundWorker mWorker;
        private bool mResetPending;
    }
}
