using System;
using gdx;

namespace bc
{
    /// <summary>
    /// A memory card or a chart plotter's drive holding user data folders (made by
    /// RemovableDeviceFactory_t for each data folder it finds): its user data and sonar folders,
    /// the way its data is transferred, and the receive set of each transfer.
    /// </summary>
    internal partial class MarineRemovableMedia_t
    {
        public unsafe MarineRemovableMedia_t(Native.NativeHandleView aPhysicalDevice, bool aHasInvalidXML, NativeStd.NativeString* aParentDeviceId, UserDataTransferType_t aUserDataTransferType, NativeStd.NativeString* aUserDataLocation, NativeStd.NativeString* aSonarLocation)
        {
            mInvalidDorlerenDeviceXML = aHasInvalidXML;
            mUserDataTransferType = aUserDataTransferType;
            mParentDeviceId = aParentDeviceId != null ? Module1.ToManagedString(aParentDeviceId) : string.Empty;
            // The device keeps its own copies of the folder paths.
            mFileLocation = new Native.DeviceIdentifier(aUserDataLocation != null ? Module1.NewNativeStringCopy(aUserDataLocation) : null);
            mSonarFileLocation = new Native.DeviceIdentifier(aSonarLocation != null ? Module1.NewNativeStringCopy(aSonarLocation) : null);
            // The volume the data folder lies on, e.g. "E:\".
            string lUserDataPath = aUserDataLocation != null ? Module1.ToManagedString(aUserDataLocation) : string.Empty;
            mVolumePrefix = lUserDataPath.Length > 0 ? (System.IO.Path.GetPathRoot(lUserDataPath) ?? string.Empty) : string.Empty;
            // The device is named after its volume, which is not renamed from here.
            mCanRename = false;
            // The sync transfer of the folder and the observer of its data are the device
            // protocol's objects, made when a transfer needs them.
            mTransferAlgorithm = new Native.NativeSyncHandle();
            mDeviceObserver = new Native.GpsDataObserverHandle();
            mReceivingUserData = new Native.NativeBcdHandle();
            mSendingUserData = new Native.NativeBcdHandle();
        }

        /// <summary>
        /// The id of the unit whose drive holds the folder (empty when the drive is a card).
        /// </summary>
        public string ParentDeviceId
        {
            get { return mParentDeviceId; }
        }

        /// <summary>
        /// The receive set is made anew for each receive, empty, for the transfer to fill with the
        /// folder's user data files (as RemovableMedia_t does).
        /// </summary>
        private unsafe void PrepareSyncReception()
        {
            NativeStd.NativeRecord* lData = (NativeStd.NativeRecord*)Module1.@new((uint)sizeof(NativeStd.NativeRecord));
            *lData = new NativeStd.NativeRecord();
            mReceivingUserData.Reset(lData);
        }

        /// <summary>
        /// Receive cleanup, on success and on error alike.
        /// </summary>
        private void FinishedReceivingImpl()
        {
            mReceivingUserData.Reset();
        }

        /// <summary>
        /// The device goes away: no transfer is left waiting on it and the observer of its data
        /// stops watching.
        /// </summary>
        private void Destruct()
        {
            mReceivingUserData.Reset();
            mSendingUserData.Reset();
            mDeviceObserver.Reset();
        }

        private string mParentDeviceId;
    }
}
