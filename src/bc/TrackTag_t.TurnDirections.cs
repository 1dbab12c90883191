using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// The rows of the printed turn-by-turn table of a track: one per point of the stored track.
    /// </summary>
    internal partial class TrackTag_t
    {
        /// <summary>
        /// One row per point of the stored track, numbered from 1; none when no track is stored
        /// under the tag's id.
        /// </summary>
        public unsafe List<TurnDirectionTrack_t> GetTurnDirections()
        {
            List<TurnDirectionTrack_t> lDirections = new List<TurnDirectionTrack_t>();
            gdb.Track_t* lTrack = Module1.FindTrack(Id);
            if (lTrack == null)
            {
                return lDirections;
            }

            uint lCount = Module1.GetTrackFlags(lTrack);
            for (uint i = 0; i < lCount; ++i)
            {
                // the track's iterator is the pointer to the point it stands on
                gdb.Trackpoint_t* lPoint = Module1.GetTrackPoint(lTrack, i);
                lDirections.Add(new TurnDirectionTrack_t((int)i + 1, (gdb.Track_t.jf*)&lPoint, lTrack));
            }
            return lDirections;
        }
    }
}
