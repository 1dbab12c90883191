/*
 * Wraps a track and its track id, both held as disposable smart pointers, under a display name
 * that ToString returns; disposing the object releases the join-feature link, then the track, then
 * its id.
 */
namespace ae
{
	using System;
	using bc;

	internal class Track_t : FeatureJoinIntf_t.FeatureIntf_t, IDisposable
	{
		#region Public Members

		public readonly clr.TrackIdSmartPtr	mTrackId;
		public readonly clr.TrackSmartPtr	mTrack;
		public string mName;

		#endregion Public Members

		#region Object Method Outrides

		public override string ToString()
		{
			string lToString	= mName;
			return lToString;
		}

		#endregion Object Method Outrides

		#region Public Methods

		public void DestructJoinTrackFeature()
		{
		}

		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		#endregion Public Methods

		#region Based Overrides

		// Clean up any resources being used.
		protected virtual void Dispose (bool aDisposing)
		{
			// The nested finally blocks make each release step run even if an earlier step throws,
			// so mTrackId is still disposed when mTrack.Dispose fails.
			if (aDisposing)
			{
				try
				{
					DestructJoinTrackFeature();
				}
				finally
				{
					try
					{
						mTrack.Dispose();
					}
					finally
					{
						mTrackId.Dispose();
					}
				}
			}
		}

		#endregion Based Overrides
	}
}
