using System;
using System.Threading;

namespace bc
{
    /// <summary>
    /// Holds the monitor of a lock object from construction until Dispose, so that a using block
    /// is a critical section.
    /// </summary>
    internal sealed class SyncLock : IDisposable
    {
        readonly object mLock;
        bool mHeld;

        public SyncLock(object aLock)
        {
            mLock = aLock;
            Monitor.Enter(mLock);
            mHeld = true;
        }

        public void Dispose()
        {
            if (mHeld)
            {
                mHeld = false;
                Monitor.Exit(mLock);
            }
        }
    }
}
