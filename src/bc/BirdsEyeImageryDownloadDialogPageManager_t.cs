using System;
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Holds the wizard's pages and disposes every created page together with the dialog.
    /// </summary>
    internal class BirdsEyeImageryDownloadDialogPageManager_t : IDisposable
    {
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

        /// <summary>
        /// One value per wizard page; ShowPage takes these to switch pages.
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
            mParentDialog = aParentDialog;
        }

        /// <summary>
        /// Disposes each page that was created, then drops all references, including the parent
        /// dialog, so repeated calls do nothing more.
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

        /// <summary>
        /// Pages are managed controls, so nothing is released when called from a finalizer.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ClearPages();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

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
