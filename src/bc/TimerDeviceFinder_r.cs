/*
 * Detects removable drives that appear and disappear, working on a BackgroundWorker. Each run
 * collects the ready removable drive letters other than A and B and compares them with the set
 * from the previous run. It records the removed letters, passes the new ones to AddNewDrives, and
 * then calls ProcessOtherDeviceChanges. If no cancellation is pending, completion raises
 * SearchComplete, after which the results can be read through the properties. Shutdown detaches
 * the worker handlers and asks a running search to stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace bc
{
	internal partial class TimerDeviceFinder_r : IDisposable
	{
		#region event handling

		public event EventHandler SearchComplete;

		protected void RaiseSearchComplete(object aSender, EventArgs aArgs)
		{
			EventHandler handler = SearchComplete;
			if (handler != null)
			{
				handler(aSender, aArgs);
			}
		}
		#endregion

		/// <summary>
		/// The letters seen on the previous run, which is the baseline for the next comparison.
		/// </summary>
		private HashSet<char> mDriveLetters;
		private HashSet<string> mDeviceIds;
		private List<Device_t> mAddedDevices;
		/// <summary>
		/// Rebuilt on each run by ProcessDriveChanges, so it holds only the latest run's removals.
		/// </summary>
		private HashSet<char> mRemovedDriveLetters;
		private HashSet<string> mRemovedDeviceIds;
		private List<string> mErrorMessages;
		private BackgroundWorker mWorker;

		public TimerDeviceFinder_r()
		{
			mDriveLetters = new HashSet<char>();
			mDeviceIds = new HashSet<string>();
			mAddedDevices = new List<Device_t>();
			mErrorMessages = new List<string>();
			mWorker = new BackgroundWorker();
			// Without this, the CancelAsync call in Shutdown would throw
			// InvalidOperationException.
			mWorker.WorkerSupportsCancellation = true;
			mWorker.DoWork += HandleWorkerStart;
			mWorker.RunWorkerCompleted += HandleWorkerComplete;
		}
		public void Shutdown()
		{
			mWorker.DoWork -= HandleWorkerStart;
			// With the completion handler removed, a search that finishes after Shutdown raises no
			// SearchComplete.
			mWorker.RunWorkerCompleted -= HandleWorkerComplete;
			if (mWorker.IsBusy)
			{
				mWorker.CancelAsync();
			}
		}

		public List<Device_t> AddedDevices
		{
			get
			{
				return mAddedDevices;
			}
		}
		public HashSet<char> RemovedDriveLetters
		{
			get
			{
				return mRemovedDriveLetters;
			}
		}
		public HashSet<string> RemovedDeviceIds
		{
			get
			{
				return mRemovedDeviceIds;
			}
		}
		public List<string> ErrorMessages
		{
			get
			{
				return mErrorMessages;
			}
		}

		private HashSet<char> GetNewDriveLetters()
		{
			char driveLetter;
			DriveInfo driveInfo;
			HashSet<char> newDriveLetters = null;
			DriveInfo[] allDrives = null;
			driveInfo = null;
			newDriveLetters = new HashSet<char>();
			allDrives = DriveInfo.GetDrives();
			foreach (DriveInfo drive in allDrives)
			{
				driveInfo = drive;
				// Drives that are not removable, or that have an empty name, are skipped.
				if (driveInfo.DriveType != DriveType.Removable || string.IsNullOrEmpty(driveInfo.Name))
				{
					continue;
				}
				// The letter is the first character of the root name, for example 'E' from "E:\".
				driveLetter = driveInfo.Name[0];
				switch (driveLetter)
				{
					// A and B are dropped in both cases before IsReady is checked.
					case 'A':
					case 'a':
					{
					}
					break;
					case 'B':
					case 'b':
					{
					}
					break;
					default:
					{
						// A removable drive that is not ready is left out of the set, so it counts
						// as removed if it was ready last time.
						if (driveInfo.IsReady)
						{
							newDriveLetters.Add(driveLetter);
						}
					}
					break;
				}
			}
			return newDriveLetters;
		}
		private void ProcessDriveChanges()
		{
			HashSet<char> intersection, newDrives;
			HashSet<char> newDriveLetters = null;
			intersection = null;
			newDrives = null;
			newDriveLetters = GetNewDriveLetters();
			// Example: the previous set is {E,F} and the current one is {F,G}. The intersection is
			// {F}, the new drives are {G}, and the removed letters are {E}.
			intersection = new HashSet<char>(newDriveLetters);
			intersection.IntersectWith(mDriveLetters);
			newDrives = new HashSet<char>(newDriveLetters);
			newDrives.ExceptWith(intersection);
			mRemovedDriveLetters = new HashSet<char>(mDriveLetters);
			mRemovedDriveLetters.ExceptWith(intersection);
			if (newDrives.Count != 0)
			{
				AddNewDrives(newDrives);
			}
			// The full current set becomes the baseline, including letters that were already
			// present.
			mDriveLetters = newDriveLetters;
		}

		#region Event relays

		private void HandleWorkerStart(object aSender, DoWorkEventArgs aArgs)
		{
			// Cancellation is checked before and after each step. Setting Cancel makes the
			// completion report Cancelled, which keeps SearchComplete from being raised.
			if (mWorker.CancellationPending)
			{
				aArgs.Cancel = true;
			}
			else
			{
				ProcessDriveChanges();
				if (mWorker.CancellationPending)
				{
					aArgs.Cancel = true;
				}
				else
				{
					ProcessOtherDeviceChanges();
					if (mWorker.CancellationPending)
					{
						aArgs.Cancel = true;
					}
				}
			}
		}
		private void HandleWorkerComplete(object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			if (aArgs.Error != null)
			{
				// An exception thrown during DoWork is rethrown here on the completion thread, so
				// it is not silently lost.
				throw  aArgs.Error;
			}
			if (!aArgs.Cancelled)
			{
				RaiseSearchComplete(this, EventArgs.Empty);
			}
		}
		#endregion

		#region IDisposable implementation

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// Managed cleanup runs only on the Dispose path. With no finalizer declared, false
				// is never passed from here.
				ReleaseManagedResources();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable implementation

	} //class TimerDeviceFinder_r
} //namespace bc
