/*
 * A waiting page with a marquee progress bar and a status line, shown while the parent dialog
 * talks to the server. It subscribes to four of the parent dialog's events in its constructor and
 * reacts by asking the dialog to show the next page, so the page's handlers drive navigation.
 * ReleaseResources removes the same four handlers on disposal.
 */
using System.Windows.Forms;
using System.ComponentModel;
using gcs;
using Native;

namespace bc
{
   partial class BirdsEyeImageryServerCommunicationPage_t : WizardPage_t
   {
      #region Fields      
      private Container components = null;
      private Label mStatusLabel;
      private BirdsEyeImageryDownloadDialog_t mParentDialog;
      #endregion

      #region Lifetime
      public BirdsEyeImageryServerCommunicationPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
      {
         // The flag becomes true only after construction succeeds; if InitializeComponent or a
         // subscription throws, the finally block disposes the partly built control before the
         // exception propagates.
         bool aDispose = false;         
         try
         {
            InitializeComponent();

            mParentDialog = aParentDialog;
            // These subscriptions tie the page to the dialog's event source, so each must be
            // matched by a removal in ReleaseResources.
            mParentDialog.Events().ProvidersReceived += HandleProvidersReceived;
            mParentDialog.Events().TileMetaDataRecieved += HandleTileMetaDataRecieved;
            mParentDialog.Events().DownloadStarted += HandleDownloadStarted;
            mParentDialog.Events().ConsumeCreditComplete += HandleConsumeCreditComplete;
            
            aDispose = true;
         }
         finally
         {
            if (aDispose == false)
            {
               base.Dispose(true);
            }
         }
      }// ctor
      #endregion

      #region Properties
      public override bool EnableCancel()
      {
         return true;
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Replaces the status text under the progress bar; the bar keeps animating regardless.
      /// </summary>
      public void SetMessage(string aMessage)
      {
         mStatusLabel.Text = aMessage;
      }   

      #endregion

      #region Private Methods
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(BirdsEyeImageryServerCommunicationPage_t));
         mStatusLabel = new System.Windows.Forms.Label();
         TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
         TableLayoutPanel theWaitLayout = new System.Windows.Forms.TableLayoutPanel();
         ProgressBar theProgressBar = new System.Windows.Forms.ProgressBar();
         theMainLayout.SuspendLayout();
         theWaitLayout.SuspendLayout();
         SuspendLayout();

         // 
         // theMainLayout
         // 
         resources.ApplyResources(theMainLayout, "theMainLayout");
         theMainLayout.Controls.Add(theWaitLayout, 0, 0);
         theMainLayout.MinimumSize = new System.Drawing.Size(354, 0);
         theMainLayout.Name = "theMainLayout";

         // 
         // theWaitLayout
         // 
         resources.ApplyResources(theWaitLayout, "theWaitLayout");
         theWaitLayout.Controls.Add(theProgressBar, 0, 1);
         theWaitLayout.Controls.Add(mStatusLabel, 0, 0);
         theWaitLayout.Name = "theWaitLayout";

         // 
         // theProgressBar
         // 
         resources.ApplyResources(theProgressBar, "theProgressBar");
         theProgressBar.MarqueeAnimationSpeed = 25;
         theProgressBar.Name = "theProgressBar";
         theProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;

         // 
         // mStatusLabel
         // 
         resources.ApplyResources(mStatusLabel, "mStatusLabel");
         mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
         mStatusLabel.Name = "mStatusLabel";         

         // 
         // BirdsEyeImageryServerCommunicationPage_t
         //
         resources.ApplyResources(this, "$this");
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Controls.Add(theMainLayout);
         Name = "BirdsEyeImageryServerCommunicationPage_t";
         theMainLayout.ResumeLayout(false);
         theMainLayout.PerformLayout();
         theWaitLayout.ResumeLayout(false);
         theWaitLayout.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }

      private void HandleProvidersReceived()
      {
         mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
      }

      /// <summary>
      /// Subscription users go straight to validation. For a-la-carte users the remaining area
      /// decides the page: with 10 sq km remaining and a cost of 10 the &gt;= test passes and the
      /// review page shows, while a cost of 11 leads to the not-enough-credits page. Any other
      /// subscription type changes no page.
      /// </summary>
      private void HandleTileMetaDataRecieved()
      {         
         SubscriptionType_t aType = mParentDialog.SubscriptionType();
         if (aType == SubscriptionType_t.eSub)
         {          
            mParentDialog.StartValidation();
         }
         else if (aType == SubscriptionType_t.eALaCarte)
         {         
            bool aFreeSpaceRemaining = mParentDialog.RemainingALaCarteSqKm() >= mParentDialog.AreaCreditCost();
            if (aFreeSpaceRemaining)
            {
               mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eReviewPage);
            }
            else
            {
               mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eNotEnoughCreditsPage);
            }            
         }
      }

      private void HandleDownloadStarted()
      {     
         mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eConfirmationPage);
      }

      /// <summary>
      /// Detaches from the parent dialog's events, then releases the components.
      /// </summary>
      private void ReleaseResources()
      {
         // The null check covers disposal after a constructor failure that occurred before
         // mParentDialog was set.
         if (mParentDialog != null)
         {
            mParentDialog.Events().ProvidersReceived -= HandleProvidersReceived;
            mParentDialog.Events().TileMetaDataRecieved -= HandleTileMetaDataRecieved;
            mParentDialog.Events().DownloadStarted -= HandleDownloadStarted;
            mParentDialog.Events().ConsumeCreditComplete -= HandleConsumeCreditComplete;
         }
         if (components != null)
         {
            components.Dispose();
         }
      }

      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            try
            {   
               ReleaseResources();
            }
            finally
            {
               base.Dispose( disposing );
            }
         }
         else
         {
            base.Dispose( disposing );
         }
      }
      #endregion   
   }
}
