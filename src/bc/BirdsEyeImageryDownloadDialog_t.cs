/*
 * Hosts the wizard that takes a user from a device check through provider, resolution and area
 * choices to building an imagery overlay and sending it to a device. Each page is a WizardPage_t
 * held in mControlInView: the Back and Next buttons forward to it, and ConfigureButtons asks it
 * which buttons to show, label and enable. Work with the service goes through Module1 calls on the
 * native overlay factory. Each Start* call either begins an asynchronous request, whose
 * Handle*Complete callback later moves to the next page or the error page, or fails at once and
 * calls that same handler with eStartServiceFailed. Session state, the overlay handles and the
 * mHasDownloadStarted flag are shared by these steps and reset by RestartDialog, EndSession and
 * DeleteJnxOverlay.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal partial class BirdsEyeImageryDownloadDialog_t: BaseAppForm_t
    {
        /// <summary>
        /// Builds the fixed frame: an outer table holds the banner row (the banner image beside
        /// mMainLayout), a divider, and a flow panel with the four buttons added as Cancel, Finish,
        /// Next, Back, placed according to the flow settings in the resources. Cancel and the
        /// panels have CausesValidation off, so clicking Cancel does not run validation on the
        /// focused control. mMainLayout keeps at least 366 by 280 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryDownloadDialog_t));
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mFinishButton = new System.Windows.Forms.Button();
            this.mNextButton = new System.Windows.Forms.Button();
            this.mBackButton = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.PictureBox theDivider = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.TableLayoutPanel theBannerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.PictureBox theBanner = new System.Windows.Forms.PictureBox();
            flowLayoutPanel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theDivider)).BeginInit();
            theBannerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.CausesValidation = false;
            flowLayoutPanel1.Controls.Add(this.mCancelButton);
            flowLayoutPanel1.Controls.Add(this.mFinishButton);
            flowLayoutPanel1.Controls.Add(this.mNextButton);
            flowLayoutPanel1.Controls.Add(this.mBackButton);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.CausesValidation = false;
            this.mCancelButton.MinimumSize = new System.Drawing.Size(80, 24);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.HandleCancelClicked);
            // 
            // mFinishButton
            // 
            resources.ApplyResources(this.mFinishButton, "mFinishButton");
            this.mFinishButton.MinimumSize = new System.Drawing.Size(80, 24);
            this.mFinishButton.Name = "mFinishButton";
            this.mFinishButton.UseVisualStyleBackColor = true;
            this.mFinishButton.Click += new System.EventHandler(this.HandleFinishClicked);
            // 
            // mNextButton
            // 
            resources.ApplyResources(this.mNextButton, "mNextButton");
            this.mNextButton.MinimumSize = new System.Drawing.Size(80, 24);
            this.mNextButton.Name = "mNextButton";
            this.mNextButton.UseVisualStyleBackColor = true;
            this.mNextButton.Click += new System.EventHandler(this.HandleNextClicked);
            // 
            // mBackButton
            // 
            resources.ApplyResources(this.mBackButton, "mBackButton");
            this.mBackButton.MinimumSize = new System.Drawing.Size(80, 24);
            this.mBackButton.Name = "mBackButton";
            this.mBackButton.UseVisualStyleBackColor = true;
            this.mBackButton.Click += new System.EventHandler(this.HandleBackClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.CausesValidation = false;
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 2);
            tableLayoutPanel1.Controls.Add(theDivider, 0, 1);
            tableLayoutPanel1.Controls.Add(theBannerLayout, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // theDivider
            // 
            resources.ApplyResources(theDivider, "theDivider");
            theDivider.Name = "theDivider";
            theDivider.TabStop = false;
            // 
            // theBannerLayout
            // 
            resources.ApplyResources(theBannerLayout, "theBannerLayout");
            theBannerLayout.CausesValidation = false;
            theBannerLayout.Controls.Add(this.mMainLayout, 1, 0);
            theBannerLayout.Controls.Add(theBanner, 0, 0);
            theBannerLayout.Name = "theBannerLayout";
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.CausesValidation = false;
            this.mMainLayout.MinimumSize = new System.Drawing.Size(366, 280);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // theBanner
            // 
            resources.ApplyResources(theBanner, "theBanner");
            theBanner.Name = "theBanner";
            theBanner.TabStop = false;
            // 
            // BirdsEyeImageryDownloadDialog_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "BirdsEyeImageryDownloadDialog_t";
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theDivider)).EndInit();
            theBannerLayout.ResumeLayout(false);
            theBannerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Both destination groups are cleared before the page handles Back, so any destination
        /// chosen later is picked again rather than reused.
        /// </summary>
        private void HandleBackClicked(object sender, EventArgs e)
        {
            mDownloadDestinationGroup = null;
            mFinalDestinationGroup = null;
            mControlInView.HandleBackClicked(sender, e);
        }

        /// <summary>
        /// The dialog keeps no state of its own for Next; the current page decides what happens.
        /// </summary>
        private void HandleNextClicked(object sender, EventArgs e)
        {
            mControlInView.HandleNextClicked(sender, e);
        }

        /// <summary>
        /// The session is ended (which also drops any built overlay) before the form closes.
        /// </summary>
        private void HandleCancelClicked(object sender, EventArgs e)
        {
            EndSession();
            Close(); 
        }

        /// <summary>
        /// The overlay is transferred only while the page manager is still present, which
        /// OnFormClosed clears; the session is then ended and the form closed, whether or not a
        /// transfer ran.
        /// </summary>
        private void HandleFinishClicked(object sender, EventArgs e)
        {
            if (mPageManager != null)
            {
                TransferOverlayToDevice();
            }
            EndSession();
            Close(); 
        }

        /// <summary>
        /// Refreshes the four buttons from the current page and returns without change when no page
        /// is in view, as between RestartDialog clearing the page and a new page being shown.
        /// </summary>
        public void ConfigureButtons()
        {
            if (mControlInView == null)
            {
                return;
            }

            mBackButton.Visible = mControlInView.VisibleBack();

            mNextButton.Visible = mControlInView.VisibleNext();
            mNextButton.Text = mControlInView.NextText(); 
                          
            mFinishButton.Visible = mControlInView.VisibleFinish();
            mFinishButton.Text = mControlInView.FinishText();   
         
            mCancelButton.Visible = mControlInView.VisibleCancel();
            mCancelButton.Enabled = mControlInView.EnableCancel();
            mCancelButton.Text = mControlInView.CancelText();   
         
            // Next also needs the selected display group to be eligible, so a page cannot move
            // forward while the selection is unsuitable, even if the page itself allows it.
            bool eligible = Module1.IsSelectedGroupEligible(); 
            
            mBackButton.Enabled = mControlInView.EnableBack();  
            mNextButton.Enabled = mControlInView.EnableNext() && eligible;
            mFinishButton.Enabled = mControlInView.EnableFinish(); 

            // The Enter key goes to the first enabled button in the order Finish, Next, Cancel; if
            // none is enabled, AcceptButton keeps its previous value.
            if (mFinishButton.Enabled == true)
            {
                AcceptButton = mFinishButton; 
            }
            else if (mNextButton.Enabled == true)
            {
                AcceptButton = mNextButton;
            }
            else if (mCancelButton.Enabled == true)
            {
                AcceptButton = mCancelButton;                   
            }                
        }

        /// <summary>
        /// Chooses the first page from two facts: whether any connected device can receive a JNX
        /// file, and whether the selected group is eligible. With no selected display group it
        /// returns without showing a page.
        /// </summary>
        private void VerifyBirdsEyeDevices()
        {
            bool deviceIsValid = false; 

            DisplayGroup_t displayGroup = Module1.GetSelection().SelectedDisplayGroup();
            if (displayGroup == null)
            {
                return;     
            }

            bool birdsEyeImageryToolSelected = Module1.IsSelectedGroupEligible();

            // The search stops at the first device that can take a JNX file; one such device is
            // enough.
            foreach (Device_t device in Module1.GetDeviceManager().Devices)
            {        
                if (Module1.GetUserDataEditor().CanSendJnxToDevice(device) == true)
                {
                    deviceIsValid = true;
                    break; 
                }
            }

            // Decision table: device found and group eligible gives the valid device page; device
            // found but group not eligible gives the selection error page; no device found gives
            // the invalid device page whatever the group state.
            if (deviceIsValid == true && birdsEyeImageryToolSelected == true)
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eValidDevicePage);
            } 
            else if (deviceIsValid == true && birdsEyeImageryToolSelected == false)
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eSelectionErrorPage);
            }
            else 
            {
                 ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eInvalidDevicePage);
            }
        }

        /// <summary>
        /// Cancel is left as it is, so the user can still leave while a request is running.
        /// </summary>
        public void DisableButtons()
        {
            mBackButton.Enabled = false;
            mNextButton.Enabled = false;
            mFinishButton.Enabled = false; 
        }

        /// <summary>
        /// Returns the wizard to its start: destinations, the download flag and the page in view
        /// are cleared, then the device check picks the first page again.
        /// </summary>
        public void RestartDialog()
        {                      
            mDownloadDestinationGroup = null;
            mFinalDestinationGroup = null; 
            mHasDownloadStarted = false;

            mControlInView = null; 

            VerifyBirdsEyeDevices();
        }

        /// <summary>
        /// The review page is shown first so the login failure event reaches a page that is in
        /// view.
        /// </summary>
        public void LoginFailed()
        {
            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eReviewPage);  
            Events().OnLoginFailed();       
        }

        public BirdsEyeImageryDialogEvents_t Events()
        {
            return mEvents; 
        }

        /// <summary>
        /// The cost is computed for the factory at its current detail level, so it changes after
        /// SelectResolutionOption.
        /// </summary>
        public unsafe uint AreaCreditCost()
        {
            return Module1.GetAreaCreditCost(mOverlayFactory.op_MemberSelection(), Module1.GetDetailLevel(mOverlayFactory.op_MemberSelection()));
        }

        /// <summary>
        /// When the request cannot be started, the completion handler runs at once with
        /// eStartServiceFailed, which ends on the error page with the tile metadata error message.
        /// </summary>
        private unsafe void StartRequestTileMetadata(geo.Region_t* aRegion)
        {
            bool started = Module1.StartTileMetadataRequest(mOverlayFactory.op_MemberSelection(), aRegion);     
         
            if (started == false)
            {
                HandleTileMetadataRequestComplete(gcs.ServiceStatus_t.eStartServiceFailed); 
                return; 
            }
        }

        /// <summary>
        /// Callback for session start. Only a started session whose factory has reached
        /// eProvidersReady moves on; a failed start and a started session without providers both
        /// show the default error.
        /// </summary>
        private unsafe void HandleSessionStarted(gcs.ServiceStatus_t aServiceStatus)
        {            
            if (aServiceStatus != gcs.ServiceStatus_t.eStartedAnyPart)
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
            }
            else if (Module1.GetFactoryState(mOverlayFactory.op_MemberSelection()) == gcs.OverlayFactory_t.State_t.eProvidersReady)
            {
                mEvents.OnProvidersReceived();
            }
            else
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
            }
        }

        /// <summary>
        /// Callback for the tile metadata request. Success announces the metadata, refreshes the
        /// buttons and passes the factory's region on as the finished selection area.
        /// </summary>
        private unsafe void HandleTileMetadataRequestComplete(gcs.ServiceStatus_t aServiceStatus)
        {
            if (aServiceStatus == gcs.ServiceStatus_t.eStartedAnyPart)
            {
                mEvents.OnTileMetaDataReceived();

                ConfigureButtons(); 

                HandleSelectionAreaFinished(Module1.GetOverlayFactoryRegion(mOverlayFactory.op_MemberSelection()));              
            }
            else if (aServiceStatus == gcs.ServiceStatus_t.eServiceUnavailable)
            {
                // An unavailable service is not treated as an error: the handling is posted
                // through the main window's BeginInvoke, so it runs later on that window's thread,
                // outside this callback.
                TileMetaDataUnavailableDelegate_t dialogDelegate = null;
                dialogDelegate = delegate()
                {
                    HandleTileMetaDataUnavailable();
                };

                Module1.GetApplication().MainWindowHandle.BeginInvoke(dialogDelegate);   
            }
            else
            {         
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eTileMetaDataError));     
            }
        }

        /// <summary>
        /// Callback for the provider status request started by StartGetProviderStatus; buttons are
        /// refreshed only on success, because the error page sets its own.
        /// </summary>
        private void HandleSubscriptionStatusRequestComplete(gcs.ServiceStatus_t aServiceStatus)
        {
            if (aServiceStatus == gcs.ServiceStatus_t.eStartedAnyPart)
            {
                mEvents.OnSubscriptionStatusRequestReceived();
                ConfigureButtons(); 
            }
            else
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eProviderStatusError));             
            }
        }

        /// <summary>
        /// Fails when the service did not start or the credit status is eCreditConsumptionFailure.
        /// Any other credit status is passed on to the page through the event.
        /// </summary>
        private void HandleConsumeCreditComplete(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, gcs.ServiceStatus_t aServiceStatus)
        {   
            if (aServiceStatus != gcs.ServiceStatus_t.eStartedAnyPart ||
                aCreditConsumptionStatus == gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t.eCreditConsumptionFailure)
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eCreditConsumeError));              
            }
            else
            {
                mEvents.OnConsumeCreditRecieved(aCreditConsumptionStatus);

                ConfigureButtons(); 
            }
        }

        /// <summary>
        /// Connection failure and timeout both end on the error page and differ only in the
        /// message.
        /// </summary>
        private void HandleConnectionFailed()
        {
            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
            mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));         
        }

        private void HandleConnectionTimedOut()
        {            
            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
            mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eServerTimeout));
        }

        
        /// <summary>
        /// Starts a fresh session for the selected device and its JNX version, showing the
        /// communication page while the provider list is fetched.
        /// </summary>
        private unsafe void RestartSession()
        {
            DisableButtons();      

            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eCommunicationPage);
            mPageManager.SetMessage(Module1.GetResManager2().GetString("Obtaining the list of available products..."));

            // Any earlier session and overlay are ended before the new session starts, so the
            // factory does not carry state from the last attempt.
            EndSession(); 

            bool started = Module1.StartSession(mOverlayFactory.op_MemberSelection(), SelectedDevice().UnitId(), SelectedDeviceJnxVersion(), (gcs.OverlayFactoryClientIntf_t*)mFactoryClient.Get());

            // A start that fails at once goes through HandleSessionStarted, which shows the
            // default error page.
            if (started == false)
            {
                HandleSessionStarted(gcs.ServiceStatus_t.eStartServiceFailed);  
                return; 
            }           
        }

        /// <summary>
        /// Deletes the overlay before ending the factory session; used by Cancel, Finish and
        /// RestartSession.
        /// </summary>
        private unsafe void EndSession()
        {            
            DeleteJnxOverlay();
            Module1.EndSession(mOverlayFactory.op_MemberSelection());            
        }
             
        
        /// <summary>
        /// When the user declines the confirmation, the dialog closes instead of returning to a
        /// page.
        /// </summary>
        private void ValidateDownload()
        {
            if (ConfirmDownload() == false)
            {
                Close();
                return; 
            }

            // From here on a removed device no longer restarts the dialog (see
            // HandleDeviceRemoved).
            mHasDownloadStarted = true;

            DisableButtons();

            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eCommunicationPage);
            mPageManager.SetMessage(Module1.GetResManager2().GetString("Verifying device activation..."));
              
            StartValidationAndAddToDatabase(); 
         }

        /// <summary>
        /// Builds the overlay, checks its tile count, then chooses by subscription type whether it
        /// must be validated with the service before it is added to the database.
        /// </summary>
        private unsafe void StartValidationAndAddToDatabase()
        {
            if (CreateNewOverlay() == true)
            {
                gcs.TileCountStatus_t tileCountStatus = OverlayTileCountWithinLimits();
                // Too many or too few tiles send the user back to the edit page with the status,
                // so the area can be changed; nothing is validated.
                if (tileCountStatus != gcs.TileCountStatus_t.eTileCountWithinLimits)
                {
                    ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
                    mEvents.OnDownloadLimitsChanged(tileCountStatus);
                    return; 
                }

                gcs.SubscriptionType_t subscriptionType = Module1.GetSubscriptionType(mOverlayFactory.op_MemberSelection());
                switch (subscriptionType)
                {
                    // A la carte: with an active subscription the file is validated with the
                    // service first; without one it is added to the database directly.
                    case gcs.SubscriptionType_t.eAlaCarte:
                        {
                            if (Module1.GetSubscriptionStatus(mOverlayFactory.op_MemberSelection()) == gcs.SubscriptionStatus_t.eSubscriptionActive)
                            {
                                DisableButtons();
                                bool started = Module1.StartValidation(mOverlayFactory.op_MemberSelection(), Native.FileHandle.op_PointerDereference(mJnxFile));
                                if (started == false)
                                {
                                    HandleValidationComplete(false, gcs.ServiceStatus_t.eStartServiceFailed);
                                }                                
                            }
                            else
                            {
                                AddToDatabase(); 
                            }            
                            break; 
                        } 

                    // Unmetered subscriptions are always validated before they are added.
                    case gcs.SubscriptionType_t.eUnmetered:
                        {
                            DisableButtons();
                            bool started = Module1.StartValidation(mOverlayFactory.op_MemberSelection(), Native.FileHandle.op_PointerDereference(mJnxFile));
                            if (started == false)
                            {
                                HandleValidationComplete(false, gcs.ServiceStatus_t.eStartServiceFailed);
                            }  
                            break; 
                        }

                    // Any other subscription type stops here with the unknown subscription error.
                    default:
                        { 
                            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                            mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eSubscriptionUnknown));         
                            break; 
                        }
                }
            }
            else
            {
                ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
                mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eBirdsEyeValidateError));    
            }
        }

        /// <summary>
        /// Buttons stay disabled until HandleSubscriptionStatusRequestComplete runs, either from
        /// the service or at once when the start fails.
        /// </summary>
        public unsafe void StartGetProviderStatus()
        {
            DisableButtons();
            
            bool started = Module1.StartGetProviderStatus(mOverlayFactory.op_MemberSelection());            
            if (started == false)
            {
                HandleSubscriptionStatusRequestComplete(gcs.ServiceStatus_t.eStartServiceFailed);
            }
        }

        /// <summary>
        /// ValidateDownload is posted with BeginInvoke, so it runs on this form's thread after the
        /// current event handling returns, not inside the caller.
        /// </summary>
        public void StartValidation()
        {
            j.DownloadDelegate_t dialogDelegate = null; 
            dialogDelegate = delegate()
                    {
                        ValidateDownload(); 
                    };
            
            this.BeginInvoke(dialogDelegate);
        }

        public void SetDefaultName(string aDefaultName)
        {
            mDefaultName = aDefaultName; 
        }

        /// <summary>
        /// The device list and selection live in the page manager, not in this dialog.
        /// </summary>
        public void SetDevice(Device_t aDevice)
        {
            mPageManager.SelectDevice(aDevice);
        }
       
        public Device_t SelectedDevice()
        {
            return mPageManager.SelectedDevice();
        }

        public void SelectBirdsEyeImageryDrawTool()
        {
            Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw);          
        }

       
        /// <summary>
        /// Recomputes size and area estimates and the tile limit status, but only once providers
        /// are ready and the subscription is a la carte or unmetered; in other states nothing is
        /// raised and the buttons are not refreshed.
        /// </summary>
        public unsafe void UpdateEstimates()
        {
            if (Module1.GetFactoryState(mOverlayFactory.op_MemberSelection()) == gcs.OverlayFactory_t.State_t.eProvidersReady)
            {
                if (Module1.GetSubscriptionType(mOverlayFactory.op_MemberSelection()) == gcs.SubscriptionType_t.eAlaCarte || Module1.GetSubscriptionType(mOverlayFactory.op_MemberSelection()) == gcs.SubscriptionType_t.eUnmetered)
                {
                    mEvents.OnEstimateOverlaySizeChanged(EstimateOverlayFileSize(), EstimateOverlayAreaSize());  
                    mEvents.OnDownloadLimitsChanged(OverlayTileCountWithinLimits()); 
                    ConfigureButtons(); 
                }
            }
        }

        /// <summary>
        /// Buttons are refreshed after the name changes, as a page may allow Next or Finish only
        /// with a valid name.
        /// </summary>
        public void UpdateName(string aOverlayName)
        {
            mEvents.OnNameChanged(aOverlayName);
            ConfigureButtons();
        }

        public unsafe NativeStd.ProviderList* Providers()
        {
            return Module1.GetProviders(mOverlayFactory.op_MemberSelection()); 
        }

        /// <summary>
        /// Sets the factory's provider and hands the same iterator back to the caller.
        /// </summary>
        public unsafe NativeStd.ProviderList.ProviderConstIterator* Provider(NativeStd.ProviderList.ProviderConstIterator* provider)
        {
            Module1.SetProvider(mOverlayFactory.op_MemberSelection(), provider);
            return provider; 
        }


        /// <summary>
        /// Estimates are refreshed right away, because size, area and tile count depend on the
        /// detail level.
        /// </summary>
        public unsafe void SelectResolutionOption(gcs.DetailLevel_t aDetailLevel)
        {
            Module1.SetDetailLevel(mOverlayFactory.op_MemberSelection(), aDetailLevel);
            UpdateEstimates();
        }

        /// <summary>
        /// Sets the factory's resolution option and returns the same pointer.
        /// </summary>
        public unsafe NativeStd.ProviderResolutionList.ProviderResolution* ProviderResolutionOption(NativeStd.ProviderResolutionList.ProviderResolution* option)
        {
            Module1.SetResolutionOption(mOverlayFactory.op_MemberSelection(), option); 
            return option; 
        }

        public unsafe NativeStd.ProviderResolutionList* ProviderResolutionOptions()
        {
            return Module1.GetResolutionOptions(mOverlayFactory.op_MemberSelection()); 
        }

         
        public unsafe gcs.SubscriptionStatus_t SubscriptionStatus()
        {
            return Module1.GetSubscriptionStatus(mOverlayFactory.op_MemberSelection()); 
        }

        /// <summary>
        /// Writes into the caller's buffer and returns that buffer.
        /// </summary>
        public unsafe Globals.Vector2* SubscriptionExpirationDate(Globals.Vector2* DateTime)
        {
            Module1.GetSubscriptionExpirationDate(mOverlayFactory.op_MemberSelection(), DateTime); 
            return  DateTime;
        }

        public unsafe gcs.SubscriptionType_t SubscriptionType()
        {
            return Module1.GetSubscriptionType(mOverlayFactory.op_MemberSelection()); 
        }

        /// <summary>
        /// Same pattern as SubscriptionExpirationDate: the caller's buffer is filled and returned.
        /// </summary>
        public unsafe Globals.Vector2* AlaCarteExpirationDate(Globals.Vector2* DateTime)
        {
            Module1.GetAlaCarteExpirationDate(mOverlayFactory.op_MemberSelection(), DateTime); 
            return DateTime;
        }            
        
        public unsafe uint RemainingALaCarteSqKm()
        {
            return Module1.GetRemainingALaCarteSqKm(mOverlayFactory.op_MemberSelection()); 
        }

        /// <summary>
        /// A removed device restarts the dialog only before the download has started and only if
        /// the page manager lists that device; after ValidateDownload the dialog carries on.
        /// </summary>
        private void HandleDeviceRemoved(object sender, EventArgs e)
        {
            Device_t device = sender as Device_t; 
            if (mHasDownloadStarted == false && mPageManager.ContainsDevice(device) == true)
            {
                RestartDialog(); 
            }
        }

        /// <summary>
        /// An arrival restarts the dialog only from the device check result pages, so work on
        /// later pages is not lost.
        /// </summary>
        private void HandleDeviceArrived(object sender, EventArgs e)
        {
            // The page type is taken from the page in view, so the check holds however that page
            // was reached.
            BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t pageType = mPageManager.GetPageType(mControlInView); 
            if (pageType == BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eSelectionErrorPage ||
                pageType == BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eValidDevicePage ||
                pageType == BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eInvalidDevicePage)
            {                
                RestartDialog(); 
            }
        }

        /// <summary>
        /// The provider's bounding box is reported before the edit page appears, so the user can
        /// draw an area within it.
        /// </summary>
        private void HandleTileMetaDataUnavailable()
        {         
            NotifyProviderBoundingBox();
            ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);             
        }

        /// <summary>
        /// Missing tools, or tools of another type, come back null from the as-cast and are
        /// skipped.
        /// </summary>
        private void DisableTools()
        {
            BirdsEyeImageryCreateTool_t createTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;

            BirdsEyeImageryDrawTool_t drawTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;

            if (createTool != null)
            {
                createTool.Disable(); 
            }

            if (drawTool != null)
            {
                drawTool.Disable(); 
            }
        }

        /// <summary>
        /// Stops any drawing in progress on either tool; unlike DisableTools it leaves the tools
        /// enabled.
        /// </summary>
        private void ClearTools()
        {
            BirdsEyeImageryCreateTool_t createTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;
                        
            BirdsEyeImageryDrawTool_t drawTool = Module1.GetToolBelt().GetTool(ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;

            if (createTool != null)
            {
                createTool.AbortDrawing(); 
            }

            if (drawTool != null)
            {
                drawTool.AbortDrawing(); 
            }
        }

        /// <summary>
        /// The file handle is released first. The database result is deleted only when overlay data
        /// exists and has not been added to the database, so an added overlay survives; the
        /// database, id and data handles are then reset.
        /// </summary>
        private unsafe void DeleteJnxOverlay()
        {
            mJnxFile.Reset(); 
            if (mOverlayData.Get() != null && mJnxAddedToGfiDb == false)
            {
                Module1.DeleteUnusedGfiDbResult(mOverlayData.op_MemberSelection()); 
            }
            mOverlayDatabase.Reset(); 
            mOverlayDataId.Reset(); 
            mOverlayData.Reset(); 
        }

        private void UnselectBirdsEyeImageryTool()
        {
            if (Module1.GetToolBelt().SelectedType == ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate)
            {
                Module1.GetToolBelt().SelectedType = ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate;                
            }
            
            if (Module1.GetToolBelt().SelectedType == ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw)
            {
                Module1.GetToolBelt().SelectedType = ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw;                
            }
        }

        /// <summary>
        /// The dialog owns the box and the caption is the localized Information string.
        /// </summary>
        private void ShowMessageBox(string aMessage)
        {            
            MessageBox.Show(this, aMessage, Module1.GetResManager2().GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information); 
        }


       
		/// <summary>
		/// Once the page manager is disposed and the page in view is cleared, ConfigureButtons does
		/// nothing and Finish skips the transfer.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IDisposable disposable = mPageManager; 
            if (disposable != null)
            {
                    disposable.Dispose(); 
            }
            mPageManager = null;

            mControlInView = null; 

            base.OnFormClosed(e);
        }

        /// <summary>
        /// The buttons are set each time the dialog is shown or hidden, so they match the page
        /// present at that moment.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            ConfigureButtons();

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// With disposing true, the dialog's own cleanup and the base class run first, then each
        /// native handle is disposed in its own finally block, so a throw from one still lets the
        /// rest be released; the factory client goes before the factory, which is last. With
        /// disposing false only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeDialog();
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
                            (mJnxFile as IDisposable).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                (mLastRegion as IDisposable).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    (mOverlayDatabase as IDisposable).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        (mOverlayDataId as IDisposable).Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            (mOverlayData as IDisposable).Dispose();
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                (mFactoryClient as IDisposable).Dispose();
                                            }
                                            finally
                                            {
                                                (mOverlayFactory as IDisposable).Dispose();
                                            }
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

        private Container components;
        /// <summary>
        /// Every Module1 call in this dialog takes the native factory through this handle.
        /// </summary>
        private readonly Native.OverlayFactoryHandle mOverlayFactory;
        private readonly Native.OverlayFactoryClientHandle mFactoryClient;
        private BirdsEyeImageryDialogEvents_t mEvents;
        private readonly Native.OverlayDataHandle mOverlayData;
        private readonly Native.OverlayDataIdHandle mOverlayDataId; 
        private readonly Native.OverlayDatabase mOverlayDatabase;
        private readonly Native.RegionHandle mLastRegion;
        /// <summary>
        /// Dereferenced to validate the overlay file and reset when the overlay is deleted.
        /// </summary>
        private readonly Native.FileHandle mJnxFile;
        private string mDefaultName;
        private BirdsEyeImageryDownloadDialogPageManager_t mPageManager;
        private TableLayoutPanel mMainLayout;

        private Button mBackButton;
        private Button mNextButton;
        private Button mFinishButton;
        private Button mCancelButton;
        private DisplayGroup_t mDownloadDestinationGroup;
        /// <summary>
        /// Set by ValidateDownload and cleared by RestartDialog; while true, device removal does
        /// not restart the wizard.
        /// </summary>
        private bool mHasDownloadStarted;
        private string mUsername;
        private string mPassword;
        /// <summary>
        /// The page in view; Back and Next are forwarded to it and it sets the button states. It is
        /// null after RestartDialog and after closing.
        /// </summary>
        private WizardPage_t mControlInView;

        /// <summary>
        /// When true, DeleteJnxOverlay keeps the database result instead of deleting it.
        /// </summary>
        private bool mJnxAddedToGfiDb;

        private DisplayGroup_t mFinalDestinationGroup;

        private delegate void DialogMessage_t(string aMessage); 

        /// <summary>
        /// Passed to ErrorMessage to pick the text shown on the error page; each failing step uses
        /// its own value.
        /// </summary>
        private enum ErrorStatus_t
        {
            eDefaultError = 0,
            eServerTimeout = 1,
            eBirdsEyeValidateError = 2, 
            eSubscriptionUnknown = 3,
            eProviderStatusError = 4, 
            eTileMetaDataError = 5,
            eCreditConsumeError = 6,
        }
    }
}
