using System;

namespace bc
{
    internal partial class FolderDataListCache_t : IDisposable
    {
        private class TrackKey_t : KeyTag_t
        {
            /// <summary>
            /// Reinterprets the track identifier pointer as a generic key tagged eTrack for cache
            /// lookup.
            /// </summary>
            public unsafe TrackKey_t(gdb.TrackId_t* aName, bool isFromDb)
                : base((gdb.Key_t*)aName, KeyType_t.eTrack)
            {
            }
        }
    }
}
