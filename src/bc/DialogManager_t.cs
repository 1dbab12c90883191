/*
 * Serializes modal dialogs. Invoke shows a dialog at once, while BeginInvoke queues a delegate to
 * run on the main window's thread when no dialog shown through Invoke is open. The queue is a list
 * locked on itself: ProcessQueue takes one entry per pass and re-posts itself while entries
 * remain, and Invoke re-posts it once its outermost dialog closes. When mHasShutdown is set, the
 * queue methods do nothing and Invoke returns Abort.
 */
namespace bc
{
    using Native;

    class DialogManager_t
        : Singleton_t<DialogManager_t>,
        System.IDisposable
    {
        System.Windows.Forms.Form mOwner;
        System.Collections.Generic.List<QueuedDelegate> mDelegates;
        bool mDisplayInProgress;
        bool mHasShutdown;

        DialogManager_t()
        {
            mOwner = null;
            mDelegates = new System.Collections.Generic.List<QueuedDelegate>();
            mDisplayInProgress = false;
            mHasShutdown = false;
        }

        /// Dialog Manager Singleton Singleton
        /// Implements Singleton Pattern

        public void Initialize(System.Windows.Forms.Form aOwner)
        {
            mOwner = aOwner;
        }

        public void BeginInvoke(System.Delegate aDelegate, params object[] aArgs)
        {
            if (!mHasShutdown)
            {
                bool lProcessQueue = false;
                QueuedDelegate lDelegate = null;

                lock (mDelegates)
                {
                    lDelegate = new QueuedDelegate(aDelegate, aArgs);
                    mDelegates.Add(lDelegate);

                    // Only the add that makes the list non-empty posts ProcessQueue; later adds
                    // rely on that pass, which re-posts itself while entries remain. For example,
                    // three quick calls post once, and the queue drains over three passes.
                    if (mDelegates.Count == 1)
                    {
                        lProcessQueue = true;
                    }
                }

                // While a dialog is open nothing is posted; Invoke posts the pass after that
                // dialog closes.
                if (lProcessQueue && !mDisplayInProgress)
                {
                    Module1.GetApplication().MainWindowHandle.BeginInvoke(new ba.InvokeDelegate(ProcessQueue));
                }
            }
        }

        public System.Windows.Forms.DialogResult Invoke(System.Windows.Forms.Form aDialog, System.Windows.Forms.IWin32Window aOwner)
        {
            if (mHasShutdown)
            {
                return System.Windows.Forms.DialogResult.Abort;
            }
            else if (mDisplayInProgress)
            {
                // A nested dialog is shown without touching the flag, so only the outermost Invoke
                // clears it and resumes the queue.
                return aDialog.ShowDialog(aOwner);
            }
            else
            {
                mDisplayInProgress = true;
                System.Windows.Forms.DialogResult lResult = aDialog.ShowDialog(aOwner);
                mDisplayInProgress = false;
                BeginInvokeProcessQueue();
                return lResult;
            }
        }

        public System.Windows.Forms.DialogResult Invoke(System.Windows.Forms.Form aDialog)
        {
            System.Windows.Forms.Form lOwner;

            if (aDialog.Owner != null)
            {
                lOwner = aDialog.Owner;
            }
            else
            {
                // Falls back to the owner passed to Initialize, which is null until Initialize has
                // been called.
                lOwner = mOwner;
            }

            System.Windows.Forms.DialogResult lResult = Invoke(aDialog, lOwner);
            return lResult;
        }

        public void Remove(object aObject)
        {
            if (!mHasShutdown)
            {
                System.Collections.Generic.List<QueuedDelegate> lRemove =
                    new System.Collections.Generic.List<QueuedDelegate>();

                lock (mDelegates)
                {
                    foreach (QueuedDelegate lDelegate in mDelegates)
                    {
                        // Picks every queued call whose delegate is bound to aObject. Removal
                        // happens in a second loop so the list is not changed while it is being
                        // enumerated.
                        if (lDelegate.First.Target == aObject)
                        {
                            lRemove.Add(lDelegate);
                        }
                    }

                    foreach (QueuedDelegate lDelegate in lRemove)
                    {
                        mDelegates.Remove(lDelegate);
                    }
                }
            }
        }

        void ProcessQueue()
        {
            QueuedDelegate lDelegate = null;

            if (!mHasShutdown)
            {
                if (!mDisplayInProgress)
                {
                    lDelegate = null;

                    lock (mDelegates)
                    {
                        if (mDelegates.Count != 0)
                        {
                            // Dequeues in first-in, first-out order under the lock, but invokes
                            // after releasing it, so other threads can still queue while the
                            // delegate runs, for example while it shows a dialog.
                            lDelegate = mDelegates[0];
                            mDelegates.RemoveAt(0);
                        }
                    }

                    if (lDelegate != null)
                    {
                        Module1.GetApplication().MainWindowHandle.Invoke(lDelegate.First, lDelegate.Second);
                    }

                    // Posts the next pass rather than looping here, so each queued call runs in
                    // its own message-loop turn.
                    BeginInvokeProcessQueue();
                }
            }
        }

        void BeginInvokeProcessQueue()
        {
            if (!mHasShutdown)
            {
                bool lValue = false;

                lock (mDelegates)
                {
                    lValue = mDelegates.Count != 0;
                }

                if (lValue)
                {
                    Module1.GetApplication().MainWindowHandle.BeginInvoke(new ba.InvokeDelegate(ProcessQueue));
                }
            }
        }

        private void ReleaseManagedResources()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
