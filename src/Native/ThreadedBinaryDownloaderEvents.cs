/*
 * Wraps a native download-events observer in an owning handle and relays four download
 * notifications to managed subscribers. NativeHandle3 holds one native pointer and deletes it
 * through Module1.@delete when it is replaced. An all-ones address marks a finalized handle and is
 * never deleted. ThreadBinaryDownloadEventsImpl_t exposes four events whose add and remove
 * accessors lock on the instance. Each On… method forwards its arguments to the matching raise_…
 * method, which invokes the current subscribers if there are any. Disposing the relay first drops
 * every subscriber and then, in a finally block, disposes the NativeHandle3 it holds.
 */
using System;
using System.Runtime.CompilerServices;

namespace Native
{
    internal partial class NativeHandle3 : IDisposable
    {
        static unsafe NativeHandle3()
        {
            // Casting -1 to a pointer gives an all-ones address distinct from null, so Reset can
            // tell a finalized handle from an empty one and skip deleting it.
            mcFinalizedPtr = (void*)(-1L);
        }

        public unsafe NativeHandle3()
        {
            this.mPtr = null;
        }

        /// <summary>
        /// Deletes any held object and leaves the handle empty. It has the same effect as Destruct
        /// but can be called from outside the class.
        /// </summary>
        public unsafe void Reset()
        {
            this.Reset((cs.ThreadedBinaryDownloaderEventsObserver_t*)null);
        }

        /// <summary>
        /// An explicit dispose leaves mPtr null, while the other path leaves the finalized mark.
        /// After that, a later Reset with a new pointer finds the mark in lOld and deletes nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Destruct();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released the native object, so there is no finalization
            // work left to do.
            GC.SuppressFinalize(this);
        }
        
        private static unsafe void* mcFinalizedPtr;

        private unsafe cs.ThreadedBinaryDownloaderEventsObserver_t* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(cs.ThreadedBinaryDownloaderEventsObserver_t* aPtr)
        {
            // mPtr is overwritten before the delete, so the handle never points at a freed object
            // while the delete runs. For example, a handle holding P keeps P and deletes nothing
            // on Reset(P), while Reset(Q) stores Q and then deletes P.
            cs.ThreadedBinaryDownloaderEventsObserver_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Destruct()
        {
            Reset((cs.ThreadedBinaryDownloaderEventsObserver_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((cs.ThreadedBinaryDownloaderEventsObserver_t*)mcFinalizedPtr);
        }
    }
}

namespace cs
{
    internal partial class ThreadBinaryDownloadEventsImpl_t : bc.ThreadBinaryDownloaderEvents_t, IDisposable
    {
        public virtual event bc.FinishedDownload_t FinishedDownload
        {
            // Synchronized locks on this instance, so adds and removes on all four events are
            // serialized against each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine with a null field returns the added delegate itself, so the first
                // subscription needs no special case.
                this.mFinishedDownload = (bc.FinishedDownload_t)Delegate.Combine(this.mFinishedDownload, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mFinishedDownload = (bc.FinishedDownload_t)Delegate.Remove(this.mFinishedDownload, value);
            }
        }
        protected virtual unsafe void raise_FinishedDownload(net.Download_t* value0)
        {
            bc.FinishedDownload_t finishedDownload = null;

            // Reading the field once into a local means a remove that runs between the null test
            // and the call cannot make this method invoke null.
            finishedDownload = this.mFinishedDownload;

            if (finishedDownload != null)
            {
                finishedDownload(value0);
            }
        }
        public virtual event bc.FinishedDownloadWithError_t FinishedDownloadWithError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mFinishedDownloadWithError = (bc.FinishedDownloadWithError_t)Delegate.Combine(this.mFinishedDownloadWithError, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mFinishedDownloadWithError = (bc.FinishedDownloadWithError_t)Delegate.Remove(this.mFinishedDownloadWithError, value);
            }
        }
        /// <summary>
        /// The uint error code is passed through to subscribers unchanged.
        /// </summary>
        protected virtual unsafe void raise_FinishedDownloadWithError(net.Download_t* value0, uint value1)
        {
            bc.FinishedDownloadWithError_t finishedDownloadWithError = null;

            finishedDownloadWithError = this.mFinishedDownloadWithError;

            if (finishedDownloadWithError != null)
            {
                finishedDownloadWithError(value0, value1);
            }
        }
        public virtual event bc.StartedDownload_t StartedDownload
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mStartedDownload = (bc.StartedDownload_t)Delegate.Combine(this.mStartedDownload, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mStartedDownload = (bc.StartedDownload_t)Delegate.Remove(this.mStartedDownload, value);
            }
        }
        protected virtual unsafe void raise_StartedDownload(net.Download_t* value0)
        {
            bc.StartedDownload_t startedDownload = null;

            startedDownload = this.mStartedDownload;

            if (startedDownload != null)
            {
                startedDownload(value0);
            }
        }
        public virtual event bc.CancelledDownloads_t CancelledDownloads
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mCancelledDownloads = (bc.CancelledDownloads_t)Delegate.Combine(this.mCancelledDownloads, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mCancelledDownloads = (bc.CancelledDownloads_t)Delegate.Remove(this.mCancelledDownloads, value);
            }
        }
        /// <summary>
        /// The list pointer goes to subscribers as it is, and the relay does not take ownership of
        /// it.
        /// </summary>
        protected virtual unsafe void raise_CancelledDownloads(NativeStd.DownloadList* value0)
        {
            bc.CancelledDownloads_t cancelledDownloads = null;

            cancelledDownloads = this.mCancelledDownloads;

            if (cancelledDownloads != null)
            {
                cancelledDownloads(value0);
            }
        }

        /// <summary>
        /// This is a forwarding entry point that adds nothing but the call to the raise method.
        /// </summary>
        public unsafe void OnFinishedDownload(net.Download_t* aDownload)
        {
            this.raise_FinishedDownload(aDownload);
        }
        public unsafe void OnFinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode)
        {
            this.raise_FinishedDownloadWithError(aDownload, aErrorCode);
        }
        public unsafe void OnStartedDownload(net.Download_t* aDownload)
        {
            this.raise_StartedDownload(aDownload);
        }
        /// <summary>
        /// On the finalizer path (disposing false) nothing happens here: neither the subscriber
        /// fields nor mObserver are touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The try/finally disposes mObserver even if clearing the subscribers throws.
                try
                {
                    this.Destruct();
                }
                finally
                {
                    ((IDisposable)this.mObserver).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The relay's destructor: drops every subscriber, so no download notification reaches
        /// them once the relay is disposed.
        /// </summary>
        private void Destruct()
        {
            // Once these fields are null, each raise_… method finds no delegate and invokes
            // nothing. A later add starts a fresh invocation list.
            this.mFinishedDownload = null;
            this.mFinishedDownloadWithError = null;
            this.mStartedDownload = null;
            this.mCancelledDownloads = null;
        }

        public unsafe void OnCancelledDownloads(NativeStd.DownloadList* aDownloads)
        {
            this.raise_CancelledDownloads(aDownloads);
        }

        private bc.FinishedDownload_t mFinishedDownload;

        private bc.FinishedDownloadWithError_t mFinishedDownloadWithError;

        private bc.StartedDownload_t mStartedDownload;

        private bc.CancelledDownloads_t mCancelledDownloads;

        /// <summary>
        /// This is the owning handle for the native observer, and it is disposed after the
        /// subscribers have been dropped.
        /// </summary>
        private readonly Native.NativeHandle3 mObserver;
    }
}
