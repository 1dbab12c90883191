/*
 * Joins tracks: it exposes the joined track features, reverses one track's segment and then
 * refreshes the joined result, supplies a track icon, and disposes the native endpoints handle
 * when disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace bc
{
	/// <summary>
	/// A class that manages the joining of two or more tracks.
	/// </summary>
	partial class TrackJoin_t : FeatureJoinIntf_t, IDisposable
	{
		#region Fields
		private List<FeatureJoinIntf_t.FeatureIntf_t> mTracks;
		private readonly Native.EndPointsHandle mEndpoints;
		#endregion Fields

		#region FeatureJoinIntf_t Members

		public virtual unsafe void ReverseFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			// Only track features are accepted; any other feature type makes this cast throw.
			ch.Track_t track = (ch.Track_t)aFeature;
			Module1.ReverseTrackSegment(track.mTrack.op_MemberSelection());
			// The joined track is rebuilt after each reversal so it follows the new segment
			// direction.
			UpdateJoinedTrack();
		}

		public virtual List<FeatureJoinIntf_t.FeatureIntf_t> Features
		{
			get
			{
				return mTracks;
			}
		}

		public virtual Icon Icon()
		{
			Bitmap picture = (Bitmap)Module1.GetResManager().Image("Track");
			Icon result = System.Drawing.Icon.FromHandle(picture.GetHicon());
			return result;
		}

		#endregion FeatureJoinIntf_t Members

		#region IDisposable Members

		public void ReleaseManagedResources() {
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The endpoints handle is disposed in the finally block even if the managed
				// release throws.
				try
				{
				
					ReleaseManagedResources();
				
				}
				finally
				{
					((IDisposable)mEndpoints).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable Members
	}
}
