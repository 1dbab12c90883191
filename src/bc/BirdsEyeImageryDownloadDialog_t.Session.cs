using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The dialog's construction, page switching and the steps of a download session that its
    /// pages, its tools and its own handlers call: the selection area, the estimates, the overlay
    /// that is made, validated, added to the database and sent to the device.
    /// </summary>
    internal partial class BirdsEyeImageryDownloadDialog_t
    {
        /// <summary>
        /// The factory and its handles are made before the pages, because the pages read the
        /// factory's state when they are shown. The dialog then checks the devices and opens on the
        /// page that fits them.
        /// </summary>
        public unsafe BirdsEyeImageryDownloadDialog_t()
        {
            InitializeComponent();
            gcs.OverlayFactory_t* lFactory = (gcs.OverlayFactory_t*)Module1.@new((uint)sizeof(gcs.OverlayFactory_t));
            Module1.InitializeOverlayFactory(lFactory);
            mOverlayFactory = new Native.OverlayFactoryHandle(lFactory);
            // The factory's replies come through the client; the dialog makes none, so every
            // request that needs one reports that it could not start.
            mFactoryClient = new Native.OverlayFactoryClientHandle(null);
            mOverlayData = new Native.OverlayDataHandle();
            mOverlayDataId = new Native.OverlayDataIdHandle();
            mOverlayDatabase = new Native.OverlayDatabase();
            mLastRegion = new Native.RegionHandle();
            mJnxFile = new Native.FileHandle();
            mEvents = new BirdsEyeImageryDialogEvents_t();
            mPageManager = new BirdsEyeImageryDownloadDialogPageManager_t(this);
            mDefaultName = string.Empty;

            Module1.GetDeviceManager().DeviceArrived += new EventHandler(HandleDeviceArrived);
            Module1.GetDeviceManager().DeviceRemoved += new EventHandler(HandleDeviceRemoved);

            BirdsEyeImageryCreateTool_t lCreateTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;
            if (lCreateTool != null)
            {
                lCreateTool.SelectionAreaFinished += new AreaChangedHandler_t(HandleSelectionAreaFinished);
            }
            BirdsEyeImageryDrawTool_t lDrawTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;
            if (lDrawTool != null)
            {
                lDrawTool.SelectionAreaFinished += new AreaChangedHandler_t(HandleSelectionAreaFinished);
            }

            RestartDialog();
        }

        /// <summary>
        /// Puts the page into the dialog's main area, lets it set its default state and then
        /// refreshes the buttons for it. After close (no page manager) nothing is shown.
        /// </summary>
        public void ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t aPage)
        {
            if (mPageManager == null)
            {
                return;
            }

            WizardPage_t lPage = mPageManager.GetPage(aPage);
            if (lPage != mControlInView)
            {
                mMainLayout.SuspendLayout();
                mMainLayout.Controls.Clear();
                lPage.Dock = DockStyle.Fill;
                mMainLayout.Controls.Add(lPage, 0, 0);
                mMainLayout.ResumeLayout(true);
                mControlInView = lPage;
            }

            lPage.SetDefaultState();
            ConfigureButtons();
        }

        /// <summary>
        /// The device page's Next: a new session for the device chosen there.
        /// </summary>
        public void StartNewSession()
        {
            RestartSession();
        }

        private string ErrorMessage(ErrorStatus_t aStatus)
        {
            string lText;
            switch (aStatus)
            {
                case ErrorStatus_t.eServerTimeout:
                    lText = "The imagery server did not respond in time. Please try again later.";
                    break;
                case ErrorStatus_t.eBirdsEyeValidateError:
                    lText = "The imagery could not be validated for the selected device.";
                    break;
                case ErrorStatus_t.eSubscriptionUnknown:
                    lText = "The subscription of the selected provider is not known.";
                    break;
                case ErrorStatus_t.eProviderStatusError:
                    lText = "The subscription status of the provider could not be obtained.";
                    break;
                case ErrorStatus_t.eTileMetaDataError:
                    lText = "The imagery information for the selected area could not be obtained.";
                    break;
                case ErrorStatus_t.eCreditConsumeError:
                    lText = "The credits for this download could not be used.";
                    break;
                default:
                    lText = "An error occurred while communicating with the imagery server. Please try again later.";
                    break;
            }
            return Module1.GetResManager2().GetString(lText);
        }

        /// <summary>
        /// The newest JNX file version the selected device takes; 0 for a device that names none.
        /// </summary>
        private unsafe uint SelectedDeviceJnxVersion()
        {
            DataDevice_t lDevice = SelectedDevice() as DataDevice_t;
            if (lDevice == null)
            {
                return 0u;
            }
            return (uint)Module1.HighestJnxFileVersion(lDevice.SupportedJnxFileVersions);
        }

        /// <summary>
        /// The area drawn or marked with a tool: a copy is kept for the tile metadata request, and
        /// the estimates follow it.
        /// </summary>
        private unsafe void HandleSelectionAreaFinished(geo.Region_t* aRegion)
        {
            if (aRegion == null)
            {
                return;
            }
            geo.Region_t* lCopy = (geo.Region_t*)Module1.@new((uint)sizeof(geo.Region_t));
            Buffer.MemoryCopy(aRegion, lCopy, sizeof(geo.Region_t), sizeof(geo.Region_t));
            mLastRegion.Reset(lCopy);
            UpdateEstimates();
            ConfigureButtons();
        }

        /// <summary>
        /// The edit page's Next: asks for the tile metadata of the area last selected.
        /// </summary>
        public unsafe void StartRequestTileMetadata()
        {
            DisableButtons();
            StartRequestTileMetadata(mLastRegion.Get());
        }

        /// <summary>
        /// The bounding box handed in with a request to create imagery becomes the create tool's
        /// marquee, whose finished area is then handled like a drawn one.
        /// </summary>
        public unsafe void SetToolBoundingBox(geo.Box_t* aBoundingBox)
        {
            BirdsEyeImageryCreateTool_t lCreateTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;
            if (lCreateTool != null && aBoundingBox != null)
            {
                lCreateTool.SetBoundingBox(aBoundingBox);
            }
        }

        /// <summary>
        /// The provider's coverage box goes to the create tool, so the area can be drawn on the
        /// edit page without tile metadata.
        /// </summary>
        private unsafe void NotifyProviderBoundingBox()
        {
            geo.Region_t* lRegion = Module1.GetOverlayFactoryRegion(mOverlayFactory.op_MemberSelection());
            if (lRegion != null)
            {
                SetToolBoundingBox((geo.Box_t*)((byte*)lRegion + 24));
            }
        }

        public void SelectBirdsEyeImageryCreateTool()
        {
            Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate);
        }

        /// <summary>
        /// Centres the map on the area last selected.
        /// </summary>
        public unsafe void ShowDownloadAreaOnMap()
        {
            if (mLastRegion.Get() != null)
            {
                Module1.ShowRegionOnMap(mLastRegion.Get());
            }
        }

        public string EstimateOverlayFileSize()
        {
            return FormatByteCount(EstimatedOverlayBytes());
        }

        private unsafe ulong EstimatedOverlayBytes()
        {
            return Module1.EstimateOverlayFileSize(mOverlayFactory.op_MemberSelection());
        }

        public unsafe string EstimateOverlayAreaSize()
        {
            return Module1.FormatArea(Module1.EstimateOverlayArea(mOverlayFactory.op_MemberSelection()));
        }

        public unsafe gcs.TileCountStatus_t OverlayTileCountWithinLimits()
        {
            return Module1.GetOverlayTileCountStatus(mOverlayFactory.op_MemberSelection());
        }

        private static string FormatByteCount(ulong aBytes)
        {
            if (aBytes >= 1024UL * 1024UL)
            {
                return string.Format("{0:0.0} MB", aBytes / (1024.0 * 1024.0));
            }
            return string.Format("{0:0} KB", Math.Ceiling(aBytes / 1024.0));
        }

        /// <summary>
        /// The credits the area costs at the chosen detail level, against those left.
        /// </summary>
        public string CreditsNeededString()
        {
            return string.Format(Module1.GetResManager2().GetString("{0} credits needed, {1} available"), AreaCreditCost(), RemainingALaCarteSqKm());
        }

        public string ExpiringALaCarteSqKmString()
        {
            return string.Format(Module1.GetResManager2().GetString("{0} square kilometres of credit available"), RemainingALaCarteSqKm());
        }

        /// <summary>
        /// The user name and password for the validation; they are kept only for this dialog.
        /// </summary>
        public void SaveCreditials(string aUsername, string aPassword)
        {
            mUsername = aUsername;
            mPassword = aPassword;
        }

        private bool ConfirmDownload()
        {
            DialogResult lResult = MessageBox.Show(this, Module1.GetResManager2().GetString("Do you want to download the selected imagery now?"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return lResult == DialogResult.Yes;
        }

        /// <summary>
        /// The overlay of the area last selected, at the chosen provider and detail level, with the
        /// name given on the edit page; false when the factory makes none.
        /// </summary>
        private unsafe bool CreateNewOverlay()
        {
            DeleteJnxOverlay();
            Database.JnxOverlayData_t* lOverlay = Module1.CreateFactoryOverlay(mOverlayFactory.op_MemberSelection(), mLastRegion.Get(), mPageManager.OverlayName(mDefaultName));
            if (lOverlay == null)
            {
                return false;
            }
            mOverlayData.Reset(lOverlay);
            mJnxFile.Reset(Module1.GetFactoryOverlayFile(mOverlayFactory.op_MemberSelection(), lOverlay));
            return true;
        }

        private void HandleValidationComplete(bool aValid, gcs.ServiceStatus_t aServiceStatus)
        {
            if (aServiceStatus != gcs.ServiceStatus_t.eStartedAnyPart)
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eBirdsEyeValidateError));
            }
            else if (aValid == false)
            {
                LoginFailed();
            }
            else
            {
                AddToDatabase();
            }
        }

        /// <summary>
        /// The overlay goes into the group selected in the library; the confirmation page then
        /// offers to send it to the device.
        /// </summary>
        private unsafe void AddToDatabase()
        {
            mFinalDestinationGroup = Module1.GetSelection().SelectedDisplayGroup();
            if (Module1.AddFactoryOverlayToDatabase(mOverlayData.op_MemberSelection(), mFinalDestinationGroup) == false)
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
                return;
            }
            mJnxAddedToGfiDb = true;
            mEvents.OnDownloadStarted();
            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eConfirmationPage);
        }

        /// <summary>
        /// Sends the overlay added to the database to the selected device when the confirmation
        /// page asks for it.
        /// </summary>
        private void TransferOverlayToDevice()
        {
            if (mJnxAddedToGfiDb && mPageManager.TransferToDevice() && SelectedDevice() != null)
            {
                unsafe
                {
                    Module1.SendFactoryOverlayToDevice(mOverlayData.op_MemberSelection(), SelectedDevice());
                }
            }
        }

        /// <summary>
        /// Unhooks the device and tool events and disposes the components.
        /// </summary>
        private void DisposeDialog()
        {
            Module1.GetDeviceManager().DeviceArrived -= new EventHandler(HandleDeviceArrived);
            Module1.GetDeviceManager().DeviceRemoved -= new EventHandler(HandleDeviceRemoved);
            unsafe
            {
                BirdsEyeImageryCreateTool_t lCreateTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;
                if (lCreateTool != null)
                {
                    lCreateTool.SelectionAreaFinished -= new AreaChangedHandler_t(HandleSelectionAreaFinished);
                }
                BirdsEyeImageryDrawTool_t lDrawTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;
                if (lDrawTool != null)
                {
                    lDrawTool.SelectionAreaFinished -= new AreaChangedHandler_t(HandleSelectionAreaFinished);
                }
            }
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
