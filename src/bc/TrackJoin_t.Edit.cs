using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The order of the tracks to join (the join dialog moves, reverses and highlights them), the
	/// preview of the joined track, and the join itself (Finish) or its abandon (Rollback).
	/// </summary>
	partial class TrackJoin_t
	{
		public virtual string Caption()
		{
			return Module1.GetResManager2().GetString("Join Tracks");
		}

		public virtual void MoveFeatureUp(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			int lIndex = mTracks.IndexOf(aFeature);
			if (lIndex > 0)
			{
				mTracks[lIndex] = mTracks[lIndex - 1];
				mTracks[lIndex - 1] = aFeature;
				UpdateJoinedTrack();
			}
		}

		public virtual void MoveFeatureDown(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			int lIndex = mTracks.IndexOf(aFeature);
			if (lIndex >= 0 && lIndex < mTracks.Count - 1)
			{
				mTracks[lIndex] = mTracks[lIndex + 1];
				mTracks[lIndex + 1] = aFeature;
				UpdateJoinedTrack();
			}
		}

		/// <summary>
		/// The feature must be a ch.Track_t, as in ReverseFeature; null highlights none.
		/// </summary>
		public virtual unsafe void HighlightFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			ch.Track_t lTrack = (ch.Track_t)aFeature;
			Module1.HighlightJoinTrack(lTrack != null ? lTrack.mTrack.op_MemberSelection() : null);
		}

		/// <summary>
		/// Joins the tracks in the order shown.
		/// </summary>
		public virtual unsafe void Finish()
		{
			Module1.HighlightJoinTrack(null);
			Module1.JoinTracksInOrder(mTracks);
		}

		/// <summary>
		/// Abandons the join: nothing is stored, the preview goes.
		/// </summary>
		public virtual unsafe void Rollback()
		{
			Module1.HighlightJoinTrack(null);
			Module1.PreviewJoinedTracks(new List<FeatureJoinIntf_t.FeatureIntf_t>());
		}

		/// <summary>
		/// Shows the joined track for the current order and directions.
		/// </summary>
		private void UpdateJoinedTrack()
		{
			Module1.PreviewJoinedTracks(mTracks);
		}
	}
}
