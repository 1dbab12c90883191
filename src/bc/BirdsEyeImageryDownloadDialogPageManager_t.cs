/*
 * Creates and caches the download dialog's wizard pages, one per DialogPage_t value, each built on
 * first request with the parent dialog. GetPage builds and returns pages, and GetPageType maps a
 * cached page back to its value by reference. SelectedDevice, ContainsDevice, OverlayName and
 * TransferToDevice read the cached page directly and return a default when that page has not been
 * made yet. SelectDevice and SetMessage go through GetPage and so create their page. The manager
 * owns the pages: Dispose disposes each one made and drops the parent dialog.
 */
using System;
using System.Runtime.InteropServices;

namespace bc
{
    internal class BirdsEyeImageryDownloadDialogPageManager_t : IDisposable
    {
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

        /// <summary>
        /// Values run from 0 for eInvalidDevicePage to 10 for eNotEnoughCreditsPage. GetPage sends
        /// every value it does not name, eNotEnoughCreditsPage included, to the not-enough-credits
        /// page.
        /// </summary>
        public enum DialogPage_t
        {
            eInvalidDevicePage,
            eValidDevicePage,
            eConfirmationPage,
            eDownloadEditPage,
            eErrorPage,
            eSelectionErrorPage,
            eProviderPage,
            eCommunicationPage,
            eReviewPage,
            eCreditPurchasePage,
            eNotEnoughCreditsPage
        }

        public BirdsEyeImageryDownloadDialogPageManager_t(
            BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            // This dialog is handed to every page the manager creates.
            mParentDialog = aParentDialog;
        }

        /// <summary>
        /// The page of that type, made on first use for the parent dialog.
        /// </summary>
        public WizardPage_t GetPage(DialogPage_t aPage)
        {
            // Each case returns the cached page, or creates it with the parent dialog and caches
            // it, so repeated calls return the same instance until ClearPages.
            switch (aPage)
            {
                case DialogPage_t.eInvalidDevicePage:
                    return mInvalidBirdsEyeDevicesPage ?? (mInvalidBirdsEyeDevicesPage = new NoValidBirdsEyeDevicePage_t(mParentDialog));
                case DialogPage_t.eValidDevicePage:
                    return mValidBirdsEyeDevicesPage ?? (mValidBirdsEyeDevicesPage = new ValidBirdsEyeDevicePage_t(mParentDialog));
                case DialogPage_t.eConfirmationPage:
                    return mConfirmationPage ?? (mConfirmationPage = new ConfirmationBirdsEyeDownloadPage_t(mParentDialog));
                case DialogPage_t.eDownloadEditPage:
                    return mDownloadEditPage ?? (mDownloadEditPage = new BirdsEyeImageryDownloadEditPage_t(mParentDialog));
                case DialogPage_t.eErrorPage:
                    return mErrorPage ?? (mErrorPage = new BirdsEyeImageryDownloadErrorPage_t(mParentDialog));
                case DialogPage_t.eSelectionErrorPage:
                    return mSelectionErrorPage ?? (mSelectionErrorPage = new BirdsEyeImagerySelectionErrorPage_t(mParentDialog));
                case DialogPage_t.eProviderPage:
                    return mProviderPage ?? (mProviderPage = new BirdsEyeImageryProviderPage_t(mParentDialog));
                case DialogPage_t.eCommunicationPage:
                    return mCommunicationPage ?? (mCommunicationPage = new BirdsEyeImageryServerCommunicationPage_t(mParentDialog));
                case DialogPage_t.eReviewPage:
                    return mReviewPage ?? (mReviewPage = new BirdsEyeImageryDownloadReviewPage_t(mParentDialog));
                case DialogPage_t.eCreditPurchasePage:
                    return mCreditPurchasePage ?? (mCreditPurchasePage = new BirdsEyeImageryCreditPurchasePage_t(mParentDialog));
                default:
                    return mNotEnoughCreditsPage ?? (mNotEnoughCreditsPage = new BirdsEyeImageryNotEnoughCreditsPage_t(mParentDialog));
            }
        }

        /// <summary>
        /// The type of a page made here; a page of no type (null) counts as the invalid device
        /// page, the one shown when nothing else fits.
        /// </summary>
        public DialogPage_t GetPageType(WizardPage_t aPage)
        {
            if (aPage != null)
            {
                // Pages are compared by reference against the cached ones, so a page not made here
                // also falls through to eInvalidDevicePage. The invalid device page needs no test
                // of its own, since it reaches the same result.
                if (aPage == mValidBirdsEyeDevicesPage) return DialogPage_t.eValidDevicePage;
                if (aPage == mConfirmationPage) return DialogPage_t.eConfirmationPage;
                if (aPage == mDownloadEditPage) return DialogPage_t.eDownloadEditPage;
                if (aPage == mErrorPage) return DialogPage_t.eErrorPage;
                if (aPage == mSelectionErrorPage) return DialogPage_t.eSelectionErrorPage;
                if (aPage == mProviderPage) return DialogPage_t.eProviderPage;
                if (aPage == mCommunicationPage) return DialogPage_t.eCommunicationPage;
                if (aPage == mReviewPage) return DialogPage_t.eReviewPage;
                if (aPage == mCreditPurchasePage) return DialogPage_t.eCreditPurchasePage;
                if (aPage == mNotEnoughCreditsPage) return DialogPage_t.eNotEnoughCreditsPage;
            }
            return DialogPage_t.eInvalidDevicePage;
        }

        /// <summary>
        /// The device is chosen on the valid device page.
        /// </summary>
        public void SelectDevice(Device_t aDevice)
        {
            ((ValidBirdsEyeDevicePage_t)GetPage(DialogPage_t.eValidDevicePage)).SetSelectedDevice(aDevice);
        }

        public Device_t SelectedDevice()
        {
            // Reads the field rather than calling GetPage, so no page is made here; before the
            // valid device page exists, the answer is null.
            ValidBirdsEyeDevicePage_t lPage = mValidBirdsEyeDevicesPage as ValidBirdsEyeDevicePage_t;
            return lPage == null ? null : lPage.SelectedDevice();
        }

        public bool ContainsDevice(Device_t aDevice)
        {
            ValidBirdsEyeDevicePage_t lPage = mValidBirdsEyeDevicesPage as ValidBirdsEyeDevicePage_t;
            // False before the valid device page exists, for the same reason as in SelectedDevice.
            return lPage != null && lPage.ContainsDevice(aDevice);
        }

        /// <summary>
        /// The text the communication page shows while the server is asked.
        /// </summary>
        public void SetMessage(string aMessage)
        {
            ((BirdsEyeImageryServerCommunicationPage_t)GetPage(DialogPage_t.eCommunicationPage)).SetMessage(aMessage);
        }

        /// <summary>
        /// The name given on the edit page, or aDefaultName before that page was made.
        /// </summary>
        public string OverlayName(string aDefaultName)
        {
            BirdsEyeImageryDownloadEditPage_t lPage = mDownloadEditPage as BirdsEyeImageryDownloadEditPage_t;
            return lPage == null ? aDefaultName : lPage.OverlayName;
        }

        /// <summary>
        /// Whether the confirmation page asks to send the overlay to the device.
        /// </summary>
        public bool TransferToDevice()
        {
            ConfirmationBirdsEyeDownloadPage_t lPage = mConfirmationPage as ConfirmationBirdsEyeDownloadPage_t;
            // False before the confirmation page has been made.
            return lPage != null && lPage.TransferToDevice;
        }

        /// <summary>
        /// Disposes every page made so far, then clears all cache fields and the parent dialog
        /// reference; null tests skip pages never made.
        /// </summary>
        private void ClearPages()
        {
            if (mInvalidBirdsEyeDevicesPage != null)
            {
                mInvalidBirdsEyeDevicesPage.Dispose();
            }

            if (mConfirmationPage != null)
            {
                mConfirmationPage.Dispose();
            }

            if (mValidBirdsEyeDevicesPage != null)
            {
                mValidBirdsEyeDevicesPage.Dispose();
            }

            if (mDownloadEditPage != null)
            {
                mDownloadEditPage.Dispose();
            }

            if (mErrorPage != null)
            {
                mErrorPage.Dispose();
            }

            if (mSelectionErrorPage != null)
            {
                mSelectionErrorPage.Dispose();
            }

            if (mProviderPage != null)
            {
                mProviderPage.Dispose();
            }

            if (mCommunicationPage != null)
            {
                mCommunicationPage.Dispose();
            }

            if (mReviewPage != null)
            {
                mReviewPage.Dispose();
            }

            if (mCreditPurchasePage != null)
            {
                mCreditPurchasePage.Dispose();
            }

            if (mNotEnoughCreditsPage != null)
            {
                mNotEnoughCreditsPage.Dispose();
            }

            // With every cache field null, a later GetPage call builds a fresh page instead of
            // returning a disposed one.
            mInvalidBirdsEyeDevicesPage = null;

            mConfirmationPage = null;

            mValidBirdsEyeDevicesPage = null;

            mDownloadEditPage = null;

            mErrorPage = null;

            mSelectionErrorPage = null;

            mProviderPage = null;

            mCommunicationPage = null;

            mReviewPage = null;

            mCreditPurchasePage = null;

            mNotEnoughCreditsPage = null;
            
            mParentDialog = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Pages are released only on an explicit Dispose. With disposing false nothing is
            // touched, because other managed objects must not be used on the finalizer path.
            if (disposing)
            {
                ClearPages();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // GC.SuppressFinalize tells the runtime to skip any finalizer for this object, since
            // its pages are already released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each cache field holds one page, null until GetPage first asks for it and null again
        /// after ClearPages.
        /// </summary>
        private WizardPage_t mInvalidBirdsEyeDevicesPage;

        private WizardPage_t mConfirmationPage;

        private WizardPage_t mValidBirdsEyeDevicesPage;

        private WizardPage_t mDownloadEditPage;

        private WizardPage_t mErrorPage;

        private WizardPage_t mSelectionErrorPage;

        private WizardPage_t mProviderPage;

        private WizardPage_t mCommunicationPage;

        private WizardPage_t mReviewPage;

        private WizardPage_t mCreditPurchasePage;

        private WizardPage_t mNotEnoughCreditsPage;
    }
}
