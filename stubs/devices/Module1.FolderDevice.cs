// Stands in for a GPS device connected to the computer, which these machines lack: one plain device whose storage is the folder that the program's .config names in appSettings under DeviceFolder (relative to the program's folder, or a full path; none by default, so no device is connected). While that folder is there, the engine's list of connected devices holds it (its id "folder:" and the full path) and the device search probes it into this device, named after the folder; when the folder goes, so does the id. Its user data are GPX files in the folder: a send writes the sent items as a GPX file named after the sent list, a receive reads every GPX file of the folder into the chosen list (the GPX reading and writing of Module1.GpxFiles.cs), each with the device's progress and messages in the library. No device protocol runs: the device holds no database of its own, no maps and no software to update.

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

unsafe internal partial class Module1
{
    const string cFolderDeviceIdPrefix = "folder:";

    /// <summary>
    /// The full path of the device folder the .config names, or null when none is named.
    /// </summary>
    static string FolderDevicePath()
    {
        string lFolder = ConfigurationManager.AppSettings["DeviceFolder"];
        if (string.IsNullOrEmpty(lFolder))
        {
            return null;
        }
        return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lFolder));
    }

    /// <summary>
    /// The ids of the devices connected now that are no drive: the device folder's, while it is
    /// there.
    /// </summary>
    internal static HashSet<string> GetConnectedDeviceIds()
    {
        HashSet<string> lIds = new HashSet<string>();
        string lFolder = FolderDevicePath();
        if (lFolder != null && Directory.Exists(lFolder))
        {
            lIds.Add(cFolderDeviceIdPrefix + lFolder);
        }
        return lIds;
    }

    /// <summary>
    /// Probes the device of a connected device id: the device folder's id gives the folder
    /// device; other ids are no device known here.
    /// </summary>
    internal static void FindDevices(string aDeviceId, List<bc.Device_t> aDevices, List<string> aErrorMessages)
    {
        if (aDeviceId.StartsWith(cFolderDeviceIdPrefix, StringComparison.Ordinal))
        {
            aDevices.Add(new bc.FolderDevice_t(aDeviceId, aDeviceId.Substring(cFolderDeviceIdPrefix.Length)));
        }
    }

    /// <summary>
    /// The data device a device group of the library stands for (the device, or the group that
    /// holds it), or null.
    /// </summary>
    internal static bc.DataDevice_t DataDeviceOfGroup(bc.DisplayGroup_t aGroup)
    {
        bc.GroupTag_t lTag = aGroup as bc.GroupTag_t;
        return lTag != null ? lTag.Device : aGroup as bc.DataDevice_t;
    }
}

namespace bc
{
    /// <summary>
    /// The folder device (see the top of this file).
    /// </summary>
    internal sealed class FolderDevice_t : DataDevice_t
    {
        private readonly string mFolder;
        private List<NamedIntf_t> mItemsToSend;
        private string mSendName;
        private DisplayGroup_t mReceiveTarget;

        public FolderDevice_t(string aDeviceId, string aFolder)
        {
            mFolder = aFolder;
            DeviceId = aDeviceId;
            DeviceName = Path.GetFileName(aFolder.TrimEnd(Path.DirectorySeparatorChar));
            Label = DeviceName;
            DisplayId = DeviceId + Label;
            IconType = IconType_t.eMassStorage;
            mCanReceiveData = true;
        }

        public string Folder { get { return mFolder; } }

        public override gdx.DeviceType_t DeviceType() { return gdx.DeviceType_t.RemoveableStorage; }

        protected override unsafe GpsDataTransfer_t* TransferAlgorithm() { return null; }

        /// <summary>
        /// The device reports no capabilities and no unique id (the device protocol reads them);
        /// its only pending transfer is the one running.
        /// </summary>
        public override unsafe NativeStd.NativeObject* Capabilities { get { return null; } set { } }

        public override unsafe Windows2.UniqueDeviceId_t* UniqueDeviceId { get { return null; } }

        public override bool HasPendingTransfersToDevice { get { return mTransferInProgress; } }

        /// <summary>
        /// The device's data are its files, not a database: it shows no data store of its own.
        /// </summary>
        public override unsafe DataStore_t* DataStore { get { return null; } }

        public override bool HasFolderDatabase { get { return false; } }

        public override unsafe gfi.Database_t* FolderDatabase { get { return null; } }

        /// <summary>
        /// Sends aItems to the device as the GPX file aName.gpx.
        /// </summary>
        public void Send(string aName, List<NamedIntf_t> aItems)
        {
            mSendName = aName;
            mItemsToSend = aItems;
            mTransferInProgress = true;
            raise_SendPending(this);
            SendData();
        }

        /// <summary>
        /// Receives the device's GPX files into aTarget (a list, or a folder that gets a list per
        /// file).
        /// </summary>
        public void Receive(DisplayGroup_t aTarget)
        {
            mReceiveTarget = aTarget;
            ReceiveData();
        }

        public override void SendData()
        {
            PrepareSyncSending();
            Native.ProgressControl_t lProgress = StartProgress();
            try
            {
                string lName = mSendName;
                foreach (char lInvalid in Path.GetInvalidFileNameChars())
                {
                    lName = lName.Replace(lInvalid, '_');
                }
                Module1.WriteGpxFile(Path.Combine(mFolder, lName + ".gpx"), mItemsToSend);
            }
            catch (Exception lError) when (lError is IOException || lError is UnauthorizedAccessException)
            {
                lProgress.Error = true;
                lProgress.ShowMessage(lError.Message);
                FinishedSendingWithError();
                return;
            }
            lProgress.Finish = true;
            FinishedSending();
        }

        public override void ReceiveData()
        {
            Native.ProgressControl_t lProgress = StartProgress();
            try
            {
                foreach (string lFile in Directory.GetFiles(mFolder, "*.gpx"))
                {
                    Module1.ImportUserDataFile(lFile, mReceiveTarget);
                }
            }
            catch (Exception lError) when (lError is IOException || lError is UnauthorizedAccessException)
            {
                lProgress.Error = true;
                lProgress.ShowMessage(lError.Message);
                FinishedReceivingWithError();
                return;
            }
            lProgress.Finish = true;
            FinishedReceiving();
        }

        /// <summary>
        /// A failed send ends without reading the device's data back: the device holds no
        /// database of its own to read it into.
        /// </summary>
        public override void FinishedSendingWithError()
        {
            mTransferInProgress = false;
            raise_SendFinishedWithError(this);
        }

        /// <summary>
        /// The device's progress, shown by the library (its UI events) on the device's row.
        /// </summary>
        private unsafe Native.ProgressControl_t StartProgress()
        {
            if (ProgressControl == null)
            {
                ProgressControl = UIEvents != null
                    ? new Native.ProgressControl_t(UIEvents, Module1.GetNoAbortHandler(), this)
                    : new Native.ProgressControl_t(Module1.GetNoAbortHandler(), this);
            }
            else
            {
                ProgressControl.Reset();
            }
            return ProgressControl;
        }
    }
}
