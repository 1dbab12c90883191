using System;
using System.ComponentModel;
using System.IO;

namespace bc
{
	/// <summary>
	/// The file facts of the sonar recording: its size at once, and the date it was recorded and
	/// its duration from the background worker (HandleLoadStatsComplete shows them).
	/// </summary>
	partial class SonarPropertiesTab_t
	{
		private void InitializeFileProperties()
		{
			string lPath = mTrack.SonarFilePath;
			FileInfo lFile = string.IsNullOrEmpty(lPath) ? null : new FileInfo(lPath);

			mFileSize.Text = lFile != null && lFile.Exists ? FormatFileSize(lFile.Length) : string.Empty;
			mDateRecorded.Text = string.Empty;
			mDuration.Text = string.Empty;

			if (lFile != null && lFile.Exists && !mWorker.IsBusy)
			{
				mWorker.DoWork -= HandleLoadStats;
				mWorker.RunWorkerCompleted -= HandleLoadStatsComplete;
				mWorker.DoWork += HandleLoadStats;
				mWorker.RunWorkerCompleted += HandleLoadStatsComplete;
				mWorker.RunWorkerAsync(lPath);
			}
		}

		/// <summary>
		/// Runs on the worker: the recording date is the file's; the duration is known only to the
		/// sonar engine that decodes the log (Module1.GetSonarRecordingDuration), empty without one.
		/// </summary>
		private void HandleLoadStats(object sender, DoWorkEventArgs e)
		{
			string lPath = (string)e.Argument;
			string lDate = File.GetLastWriteTime(lPath).ToString("g");
			TimeSpan lDuration;
			string lDurationText = Module1.GetSonarRecordingDuration(lPath, out lDuration) ? lDuration.ToString() : string.Empty;
			e.Result = new at.AsyncReturnVal_t(lDate, lDurationText);
		}

		private static string FormatFileSize(long aBytes)
		{
			if (aBytes >= 1024 * 1024)
			{
				return string.Format("{0:0.0} MB", aBytes / (1024.0 * 1024.0));
			}
			return string.Format("{0:0} KB", Math.Ceiling(aBytes / 1024.0));
		}

		/// <summary>
		/// The shown recording is let go and the worker stops reporting to the tab.
		/// </summary>
		private void disposeManagedResources()
		{
			HideProperties();
			mWorker.DoWork -= HandleLoadStats;
			mWorker.RunWorkerCompleted -= HandleLoadStatsComplete;
			mWorker.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
