namespace bc
{
   partial class BirdsEyeImageryServerCommunicationPage_t
   {
      /// <summary>
      /// The dialog passes on only replies that did not fail: used credits let the download go on
      /// to the confirmation page; any other status means the credits did not cover the area.
      /// </summary>
      private void HandleConsumeCreditComplete(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditStatus)
      {
         if (aCreditStatus == gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t.eCreditConsumptionSuccess)
         {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eConfirmationPage);
         }
         else
         {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eNotEnoughCreditsPage);
         }
      }
   }
}
