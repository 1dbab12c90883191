/*
 * A wizard page shown when no suitable device is found. It builds a localized message containing a
 * "More Details" phrase, turns that phrase into a hyperlink whose target string comes from
 * resources, and opens the target through Module1 when clicked. Cancel is relabelled with a
 * localized "Close".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Native;

namespace bc
{   
   partial class NoValidBirdsEyeDevicePage_t : WizardPage_t
   {
      #region Fields      
      private Container components = null;
      private LinkLabel mLabel;
      private BirdsEyeImageryDownloadDialog_t mParentDialog;
      #endregion

      #region Lifetime
      public NoValidBirdsEyeDevicePage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
      {
         bool aDispose = false;
         try
         {
            InitializeComponent();

            mParentDialog = aParentDialog;
            string aMore = Module1.GetResManager2().GetString("More Details");
            // The localized template receives the "More Details" text as its {0} argument, so the
            // phrase's position depends on the translation and has to be searched for afterwards.
            mLabel.Text = string.Format(Module1.GetResManager2().GetString("No Birds Eye Devices"), aMore);
            // For example, a formatted text of "No device. More Details" gives a start of 11, and
            // the link then spans the 12 characters of the phrase.
            int aStart = mLabel.Text.IndexOf(aMore);
            string aLinkData = Module1.GetResManager2().GetString("SubscriptionLink");
            // The link's LinkData carries the target string, which HandleLinkClicked reads back
            // when the link is clicked.
            mLabel.Links.Add(aStart, aMore.Length, aLinkData);

            aDispose = true;
         }
         finally
         {
            if (aDispose == false)
            {
               base.Dispose(true);
            }            
         }
      }
      #endregion

      #region Properties
      public override bool EnableCancel()
      {
         return true;
      }

      /// <summary>
      /// Only the button's label changes; clicking it still follows the wizard's normal cancel
      /// handling.
      /// </summary>
      public override string CancelText()
      {         
         string aCancelText = Module1.GetResManager2().GetString("Close");
         return aCancelText;
      }
      #endregion

      #region Private Methods

      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(NoValidBirdsEyeDevicePage_t));
         mLabel = new System.Windows.Forms.LinkLabel();
         TableLayoutPanel theLayout = new System.Windows.Forms.TableLayoutPanel();
         theLayout.SuspendLayout();
         SuspendLayout();
          
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(theLayout, "tableLayoutPanel1");
         theLayout.Controls.Add(mLabel, 0, 0);
         theLayout.Name = "tableLayoutPanel1";
         
         // 
         // mLabel
         // 
         resources.ApplyResources(mLabel, "mLabel");
         mLabel.MaximumSize = new System.Drawing.Size(354, 0);
         mLabel.Name = "mLabel";
         mLabel.TabStop = true;
         mLabel.LinkClicked += HandleLinkClicked;           
         
         // 
         // NoValidBirdsEyeDevicePage_t
         //
         resources.ApplyResources( this, "$this" );
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Controls.Add(theLayout);              
         Name = "NoValidBirdsEyeDevicePage_t";
         theLayout.ResumeLayout(false);
         theLayout.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }

      /// <summary>
      /// LinkData is read with "as", so a non-string value becomes null and, like an empty string,
      /// opens nothing.
      /// </summary>
      private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         string aLinkAddress = e.Link.LinkData as string;         
         if (!string.IsNullOrEmpty(aLinkAddress))
         {
            Module1.OpenUrl(aLinkAddress);
         }
      }

      /// <summary>
      /// Disposes the components the designer made.
      /// </summary>
      private void ReleaseResources()
      {
          if ( components != null )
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
