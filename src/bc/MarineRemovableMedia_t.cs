/*
 * Represents a removable marine drive that syncs user data both ways through one native sync
 * transfer object. ReceiveData and SendData first prepare the data for their direction, then
 * either finish at once when it is empty or start a native sync transfer. The Finished callbacks
 * clean up that direction before the base class is told. Capabilities come from fixed values and
 * from the stored transfer type and rename flag, and disposal releases the native handles in a
 * fixed order after the base.
 */
using System;
using gdx;
using Globals;

namespace bc
{
    internal partial class MarineRemovableMedia_t : DataDevice_t
    {
        #region Public interface

        public bool InvalidDorlerenDeviceXML { get { return mInvalidDorlerenDeviceXML; } }
        public override bool CanDelete { get { return true; } }
        public override bool CanRename { get { return mCanRename; } }
        /// <summary>
        /// Deleting and editing data follow SupportsUserDataSync, which this class reports as true.
        /// </summary>
        public override bool CanDeleteData { get { return SupportsUserDataSync; } }
        public override bool CanEditData { get { return SupportsUserDataSync; } }
        public override bool SupportsUserDataSync { get { return true; } }
        public override bool SupportsAddingFolders { get { return true; } }
        /// <summary>
        /// ADM files are supported only when the stored transfer type is udtLocalSync.
        /// </summary>
        public override bool SupportsAdmFiles { get { return mUserDataTransferType == UserDataTransferType_t.udtLocalSync; } }
        public override bool HasVolumePrefix { get { return true; } }
        /// <summary>
        /// A prefix is always reported here, so VolumePrefixMatchPredicate_t can match this device
        /// by it, compared case-insensitively.
        /// </summary>
        public override string VolumePrefix { get { return mVolumePrefix; } }

        /// <summary>
        /// The success and error paths share the same receive cleanup, which runs before the base
        /// class is notified.
        /// </summary>
        public override void FinishedReceiving()
        {
            FinishedReceivingImpl();
            base.FinishedReceiving();
        }

        public override void FinishedReceivingWithError()
        {
            FinishedReceivingImpl();
            base.FinishedReceivingWithError();
        }

        /// <summary>
        /// Both outcomes reset the sending handle before the base class is notified.
        /// </summary>
        public override void FinishedSending()
        {
            mSendingUserData.Reset();
            base.FinishedSending();
        }

        public override void FinishedSendingWithError()
        {
            mSendingUserData.Reset();
            base.FinishedSendingWithError();
        }

        public override DeviceType_t DeviceType()
        {
            return DeviceType_t.dtMarineDrive;
        }

        public override UserDataTransferType_t UserDataTransferType()
        {
            return mUserDataTransferType;
        }

        /// <summary>
        /// An empty receive vector after preparation goes straight to FinishedReceiving, so callers
        /// see the same completion path whether or not a transfer ran. Otherwise a receive starts
        /// on the shared transfer object with false as its last argument.
        /// </summary>
        public unsafe override void ReceiveData()
        {
            PrepareSyncReception();
            if (Module1.IsVectorEmpty(mReceivingUserData.op_MemberSelection()))
            {
                FinishedReceiving();
            }
            else
            {
                Module1.StartSyncTransfer(mTransferAlgorithm.op_MemberSelection(), Native.NativeBcdHandle.op_PointerDereference(mReceivingUserData), XferDirection_t.xdReceive, false);
            }
        }

        /// <summary>
        /// Mirrors ReceiveData for sending: an empty vector calls FinishedSending at once, and
        /// otherwise a send starts with true as its last argument.
        /// </summary>
        public unsafe override void SendData()
        {
            PrepareSyncSending();
            if (Module1.IsVectorEmpty(mSendingUserData.op_MemberSelection()))
            {
                FinishedSending();
            }
            else
            {
                Module1.StartSyncTransfer(mTransferAlgorithm.op_MemberSelection(), Native.NativeBcdHandle.op_PointerDereference(mSendingUserData), XferDirection_t.xdSend, true);
            }
        }

        public unsafe override string SendLocation() { return Module1.ToManagedString(Native.DeviceIdentifier.op_PointerDereference(mFileLocation)); }

        #endregion

        #region Protected member functions

        protected override unsafe GpsDataTransfer_t* TransferAlgorithm()
        {
            // Reads the sync handle's pointer and reinterprets it as a GpsDataTransfer_t, the same
            // object the sync transfers run on.
            return (GpsDataTransfer_t*)Native.NativeSyncHandle.op_PointerDereference(mTransferAlgorithm);
        }

        /// <summary>
        /// Each release sits in the finally of the step before, so all of them run even if one
        /// throws, and the last exception wins. Sending data is released before receiving data. The
        /// finalizer path only lets the base finalize.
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
                                    ((IDisposable)mSendingUserData).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((IDisposable)mReceivingUserData).Dispose();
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
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion

        #region Member variables

        private string mVolumePrefix;

        private bool mInvalidDorlerenDeviceXML;

        private readonly Native.NativeSyncHandle
        mTransferAlgorithm;

        private readonly Native.GpsDataObserverHandle
        mDeviceObserver;

        /// <summary>
        /// There is one handle per direction, so a send and a receive each keep their own data.
        /// </summary>
        private readonly Native.NativeBcdHandle
        mReceivingUserData,
        mSendingUserData;

        /// <summary>
        /// Decides SupportsAdmFiles and what UserDataTransferType returns.
        /// </summary>
        private UserDataTransferType_t mUserDataTransferType;

        private readonly Native.DeviceIdentifier
        mFileLocation,
        mSonarFileLocation;

        private bool mCanRename;

        #endregion
    }
}
