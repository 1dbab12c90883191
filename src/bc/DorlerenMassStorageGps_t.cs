/*
 * Wraps a mass-storage GPS device around native objects held in handles. ReceiveData hands the
 * transfer object and the user-data database to a native receive, and TransferAlgorithm gives the
 * base class the same transfer object as a GpsDataTransfer_t pointer. Disposal stops pending tasks
 * first, then disposes the base, then releases each native handle in a fixed order.
 */
using System;
using gdx;
using Globals;

namespace bc
{
    internal partial class DorlerenMassStorageGps_t : DorlerenMassStorage_t
    {
        /// <summary>
        /// Owns the native transfer object and is responsible for deleting it, so the raw pointers
        /// handed out below are valid only until this handle is disposed or reset.
        /// </summary>
        private readonly Native.DataTransferHandle
        mTransferAlgorithm;

        private readonly Native.GpsDataObserverHandle
        mDeviceObserver;

        private readonly Native.NativeBcdHandle
        mUserData;

        private readonly Native.DeviceIdentifier
        mFileLocation,
        mSonarFileLocation;

        private bool
        mCanRename,
        mCanDelete;

        #region Public interface

        public override bool SupportsAddingFolders { get { return true; } }

        public override bool CanDelete { get { return mCanDelete; } }

        public override bool CanRename { get { return mCanRename; } }

        /// <summary>
        /// Neither handle gives up its object to the native call. Both pointers stay owned here, so
        /// disposing the device deletes what the transfer was given.
        /// </summary>
        public unsafe override void ReceiveData()
        {
            // Starts a one-way receive into mUserData.
            Module1.StartGpsTransfer(mTransferAlgorithm.op_MemberSelection(), (gdb.Database_t*)Native.NativeBcdHandle.op_PointerDereference(mUserData), XferDirection_t.xdReceive);
        }
        #endregion

        #region Protected member functions

        protected override unsafe GpsDataTransfer_t* TransferAlgorithm()
        {
            // Reads the handle's pointer without changing its ownership and reinterprets it as a
            // GpsDataTransfer_t; an empty handle gives null.
            return (GpsDataTransfer_t*)Native.DataTransferHandle.op_PointerDereference(mTransferAlgorithm);
        }

        /// <summary>
        /// A device that goes away stops what it still has to do.
        /// </summary>
        private void Destruct()
        {
            AbortPendingTasks();
        }

        /// <summary>
        /// Each step sits in the finally of the one before, so every later release still runs when
        /// an earlier one throws; if several throw, the last exception is the one that propagates.
        /// The finalizer path touches no members and leaves the transfer and observer objects to
        /// the finalizers of their own handles.
        /// </summary>
        protected override void Dispose(bool aIsManagedCodeDisposing)
        {
            if (aIsManagedCodeDisposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mSonarFileLocation).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)mFileLocation).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((IDisposable)mUserData).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((IDisposable)mTransferAlgorithm).Dispose();
                                    }
                                    finally
                                    {
                                        ((IDisposable)mDeviceObserver).Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
