using System;
using System.Collections.Generic;
using System.Text;
using gdb;
using Native;

namespace bc
{
    /// <summary>
    /// The part of the track tag that ties it to the stored track: one shared tag per id (made on
    /// first request and filled from the stored track), the values taken from an update, and the
    /// user's edits saved back.
    /// </summary>
    internal partial class TrackTag_t
    {
        /// <summary>
        /// A tag of the track with this id; it keeps its own copy of the id (Module1.StoreTrackId)
        /// and starts with empty values until the stored track's values arrive.
        /// </summary>
        private unsafe TrackTag_t(TrackId_t* aId)
        {
            uint lIdCopy = 0;
            Module1.StoreTrackId((NativeStd.TrackIdRef*)&lIdCopy, aId);
            mId = new TrackHandle2((TrackId_t*)lIdCopy);
            mBoundingBox = new BoundingBoxHandle();
            mStartTime = new NativeCalculatedTimeHandle();

            mName = Module1.ToManagedString((NativeStd.NativeString*)((byte*)aId + 4));
            mNotes = string.Empty;
            mLinks = new List<string>();
            mSonarFilePath = string.Empty;
            mElapsedTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Makes the shared tag of this id, registers it under aKey and fills it from the stored
        /// track, when there is one.
        /// </summary>
        private static unsafe TrackTag_t CreateTag(TrackId_t* aId, string aKey)
        {
            TrackTag_t lTag = new TrackTag_t(aId);
            mTagMap[aKey] = lTag;
            Track_t* lTrack = Module1.FindTrack(aId);
            if (lTrack != null)
            {
                lTag.trk_update(aId, lTrack);
            }
            return lTag;
        }

        /// <summary>
        /// The key is the id's content as Module1.StoreTrackId copies it: the two name strings at
        /// offsets 4 and 32 and the plain fields from offset 60, in hexadecimal; equal ids share
        /// one tag.
        /// </summary>
        private static unsafe string IdToKey(TrackId_t* aId)
        {
            StringBuilder lKey = new StringBuilder();
            lKey.Append(Module1.ToManagedString((NativeStd.NativeString*)((byte*)aId + 4)));
            lKey.Append('\u0001');
            lKey.Append(Module1.ToManagedString((NativeStd.NativeString*)((byte*)aId + 32)));
            lKey.Append('\u0001');
            int lSize = sizeof(TrackId_t);
            for (int i = 60; i < lSize; i++)
            {
                lKey.Append(((byte*)aId)[i].ToString("x2"));
            }
            return lKey.ToString();
        }

        /// <summary>
        /// Disposes every tag of the map and empties it; the next request makes new ones.
        /// </summary>
        private static void UnregisterAllTags<TKey, TTag>(Dictionary<TKey, TTag> aTagMap) where TTag : IDisposable
        {
            foreach (TTag lTag in aTagMap.Values)
            {
                if (lTag != null)
                {
                    lTag.Dispose();
                }
            }
            aTagMap.Clear();
        }

        /// <summary>
        /// Takes the stored track's values: its name (the id's name), notes (at +8), colour (at
        /// +4) and the path of its sonar recording, and raises the events of those that changed;
        /// values taken here are not saved back and do not mark the tag changed.
        /// </summary>
        private unsafe void trk_update(TrackId_t* aId, Track_t* aValue)
        {
            mReceivingUpdate = true;
            try
            {
                Name = Module1.ToManagedString((NativeStd.NativeString*)((byte*)aId + 4));
                Notes = Module1.ToManagedString(Module1.GetTrackNotes(aValue));
                Color = *Module1.GetTrackColor(aValue);
                mSonarFilePath = Module1.GetTrackSonarFilePath(aId);
            }
            finally
            {
                mReceivingUpdate = false;
            }
        }

        /// <summary>
        /// Writes the edited values (name, notes, colour, links) to the stored track. Values that
        /// arrive from the database are not written back.
        /// </summary>
        private unsafe void SaveInternal()
        {
            if (!mReceivingUpdate && Id != null)
            {
                Module1.SaveTrack(Id, this);
            }
        }
    }
}
