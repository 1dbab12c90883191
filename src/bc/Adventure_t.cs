/*
 * Represents one adventure as a display group node, matched to manager events by its Id. Rename
 * events refresh the cached name and re-sort the parent's children, and a delete event detaches
 * the node. A send sets a pending-transfer flag that a finish handler clears. Under the device
 * manager's group, the parent's finish events report completion; elsewhere, the node's own
 * progress control does. Shutdown unsubscribes and resets the data store, and Dispose releases the
 * data store and Id wrappers.
 */
using Native;
namespace bc
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using adv;
    using clr;
    using std;
    using System;

    internal class Adventure_t : DisplayGroup_t
    {
        private string mName;

        /// <summary>
        /// Identity compared against every incoming manager event and used to look the adventure
        /// up.
        /// </summary>
        private readonly IdPtr_t mId;

        /// <summary>
        /// True from InitiateSendTransfer until one of the three finish handlers clears it.
        /// </summary>
        private bool mHasPendingTransfer;

        private readonly DataStorePtr_t mDataStore;

        private unsafe AdventureManagerImpl_t* mAdventureManager;

        public unsafe void Shutdown()
        {
            // Unsubscribing first means no rename or delete event reaches this node after
            // shutdown.
            this.mAdventureManager->Events().AdventureRenamed -= this.HandleRenamed;
            this.mAdventureManager->Events().AdventureDeleted -= this.HandleDeleted;
            this.BroadcastDeleted();
            this.mDataStore.Reset();
        }

        public unsafe adv.Adventure_t* Adventure
        {
            get
            {
                // Looked up from the manager on every read rather than cached.
                return this.mAdventureManager->GetAdventure(this.mId.Get());
            }
        }

        public Boolean HasPendingTransfer
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ((Boolean)this.mHasPendingTransfer);
            }
        }

        public override String Name
        {
            get
            {
                return this.mName;
            }
        }

        /// <summary>
        /// Delete and rename are allowed, but remove, duplicate and create child are refused,
        /// matching the empty Duplicate override.
        /// </summary>
        public override Boolean CanDelete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override Boolean CanRemove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public override Boolean CanRename
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override Boolean CanDuplicate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public override Boolean CanCreateChild
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public override void Duplicate()
        {
        }

        public override unsafe void InitiateSendTransfer(UIEvents_t aUIEvents)
        {
            // Set before the base call so HasPendingTransfer already reads true while the send
            // starts.
            this.mHasPendingTransfer = true;
            base.InitiateSendTransfer(aUIEvents);
            // Here the parent reports completion, and whichever handler fires removes both from
            // the parent, so they fire at most once per send.
            if (this.DescendsFrom(Module1.GetDeviceManager().Group))
            {
                this.Parent.SendFinished += this.HandleSendFinished;
                this.Parent.SendFinishedWithError += this.HandleSendFinishedWithError;
            }
            else
            {
                // The progress control is reused on later sends, so the ValueChanged handler is
                // attached again on every send, once per control.
                if (this.ProgressControl != null)
                {
                    this.ProgressControl.Reset();
                    this.ProgressControl.ValueChanged -= this.HandleProgressValueChanged;
                    this.ProgressControl.ValueChanged += this.HandleProgressValueChanged;
                }
                else
                {
                    // Created on the first send and kept in ProgressControl for later sends, with
                    // this node as its listener.
                    this.ProgressControl = new ProgressControl_t(aUIEvents, (AbortIntf_t*)Module1.GetNoAbortHandler(), (ProgressControl_t.Listener_t)this);

                    this.ProgressControl.ValueChanged += this.HandleProgressValueChanged;
                }
                this.ProgressControl.AutoProgress = true;
            }
        }

        public override unsafe DataStore_t* DataStore
        {
            get
            {
                return this.mDataStore.Get();
            }
        }

        public override Boolean CanSendDataTo
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override Boolean CanAddData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override Boolean CanDeleteData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override Boolean CanImportData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override Boolean CanRemoveData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public override Boolean CanEditData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        private unsafe void HandleRenamed(Id_t* aId)
        {
            // Every node receives every manager event, so events for other Ids are ignored.
            if (Std.IdEquals(aId, this.mId.Get()))
            {
                adv.Adventure_t* adventure = this.mAdventureManager->GetAdventure(this.mId.Get());
                this.mName = Str.WString2String(adventure->GetName());
                if (this.Parent != null)
                {
                    this.Parent.Children.Sort();
                }
                this.BroadcastRenamed();
            }
        }

        private unsafe void HandleDeleted(Id_t* aId)
        {
            if (Std.IdEquals(aId, this.mId.Get()))
            {
                // Both subscriptions are dropped so a deleted node gets no further events;
                // removing them again in Shutdown has no effect.
                this.mAdventureManager->Events().AdventureRenamed -= this.HandleRenamed;
                this.mAdventureManager->Events().AdventureDeleted -= this.HandleDeleted;
                this.SetParent(null);
                this.BroadcastDeleted();
            }
        }

        /// <summary>
        /// Detaches itself on finish; InitiateSendTransfer attaches it again on every send.
        /// </summary>
        private unsafe void HandleProgressValueChanged(ProgressControl_t aProgressControl)
        {
            // Intermediate progress values leave the flag set; only the finished state clears it.
            if (aProgressControl.Finish)
            {
                this.mHasPendingTransfer = false;
                ProgressControl.ValueChanged -= this.HandleProgressValueChanged;
                this.raise_SendFinished(this);
            }
        }

        private void HandleSendFinished(DisplayGroup_t aDisplayGroup)
        {
            aDisplayGroup.SendFinished -= this.HandleSendFinished;
            aDisplayGroup.SendFinishedWithError -= this.HandleSendFinishedWithError;
            this.mHasPendingTransfer = false;
            this.raise_SendFinished(this);
        }

        private void HandleSendFinishedWithError(DisplayGroup_t aDisplayGroup)
        {
            aDisplayGroup.SendFinished -= this.HandleSendFinished;
            aDisplayGroup.SendFinishedWithError -= this.HandleSendFinishedWithError;
            this.mHasPendingTransfer = false;
            // Clears the flag as on success but raises the error event instead.
            this.raise_SendFinishedWithError(this);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The nested finally blocks dispose the data store and then the Id even if an earlier
            // step throws.
            if (disposing)
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    try
                    {
                        ((IDisposable)this.mDataStore).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)this.mId).Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
