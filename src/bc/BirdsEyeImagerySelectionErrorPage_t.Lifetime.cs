namespace bc
{
   partial class BirdsEyeImagerySelectionErrorPage_t
   {
      /// <summary>
      /// Made by the dialog's page manager; Next restarts that dialog.
      /// </summary>
      public BirdsEyeImagerySelectionErrorPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
      {
         bool lDone = false;
         try
         {
            InitializeComponent();
            mParentDialog = aParentDialog;
            lDone = true;
         }
         finally
         {
            if (lDone == false)
            {
               base.Dispose(true);
            }
         }
      }
   }
}
