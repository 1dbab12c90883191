/*
 * Keeps one shared UTC time plus a flag saying whether it is known, and raises TimeChanged only
 * when the flag or the stored time really changes.
 */
using System;

using clr;

namespace bc
{
	internal delegate void ApplicationTimeEventHandler_t();

	internal class ApplicationTime_t : Singleton_t<ApplicationTime_t>
	{
		private bool mIsKnown;
		private DateTime mUtcTime;

		private ApplicationTime_t()
		{
			mIsKnown = false;
			mUtcTime = DateTime.UtcNow;
		}

		public event ApplicationTimeEventHandler_t TimeChanged;

		public bool IsKnown { get { return mIsKnown; } }

		public DateTime UtcTime
		{
			get { return mUtcTime; }
			set
			{
				// An unknown time is set and fires the event even if the value matches, because
				// the flag turns to known.
				if (!IsKnown || mUtcTime != value)
				{
					mIsKnown = true;
					mUtcTime = value;
					if (TimeChanged != null) TimeChanged();
				}
			}
		}

		/// <summary>
		/// Only the flag is cleared, so UtcTime still returns the last value.
		/// </summary>
		public void MakeUnknown()
		{
			if (mIsKnown)
			{
				mIsKnown = false;
				if (TimeChanged != null) TimeChanged();
			}
		}
	}
}
