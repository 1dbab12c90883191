/*
 * A wizard page that shows a status label and leaves the user two ways out: Next, which restarts
 * the whole parent dialog rather than advancing, or Cancel. Next is offered only while Module1
 * reports the selected group as eligible.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Native;

namespace bc
{   
   partial class BirdsEyeImagerySelectionErrorPage_t : WizardPage_t
   {
      #region Fields
      private Container components = null;
      private Label mStatusLabel;
      private BirdsEyeImageryDownloadDialog_t mParentDialog;
      #endregion

      #region Properties

      public override bool VisibleNext()
      {
         return true;
      }

      /// <summary>
      /// The result is re-read on every query, so it follows changes in Module1's selection state
      /// rather than a value cached when the page was shown.
      /// </summary>
      public override bool EnableNext()
      {
         return Module1.IsSelectedGroupEligible();
      }

      public override bool EnableCancel()
      {
         return true;
      }
      #endregion

      #region Public Methods

      /// <summary>
      /// The page itself never moves forward; it hands control back to the parent dialog, which
      /// starts the sequence again.
      /// </summary>
      public override void HandleNextClicked(Object sender, EventArgs e)
      {    
         mParentDialog.RestartDialog();
      }
      #endregion

      #region Private Methods

      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(BirdsEyeImagerySelectionErrorPage_t));
         mStatusLabel = new System.Windows.Forms.Label();
         TableLayoutPanel theErrorLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
         theErrorLayoutPanel.SuspendLayout();
         SuspendLayout();
         // 
         // theErrorLayoutPanel
         // 
         resources.ApplyResources(theErrorLayoutPanel, "tableLayoutPanel1");
         theErrorLayoutPanel.Controls.Add(mStatusLabel, 0, 0);
         theErrorLayoutPanel.Name = "tableLayoutPanel1";
         // 
         // mStatusLabel
         // 
         resources.ApplyResources(mStatusLabel, "mStatusLabel");
         mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
         mStatusLabel.Name = "mStatusLabel";
         // 
         // BirdsEyeImagerySelectionErrorPage_t
         //
         resources.ApplyResources(this, "$this");
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Controls.Add(theErrorLayoutPanel);
         Name = "BirdsEyeImagerySelectionErrorPage_t";
         theErrorLayoutPanel.ResumeLayout(false);
         theErrorLayoutPanel.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }

      private void ReleaseResources()
      {
         if ( components != null )
         {
            components.Dispose();
         }
      }

      /// <summary>
      /// The try/finally makes base.Dispose run even if releasing the components throws; on the
      /// finalizer path (disposing false) managed components are left alone.
      /// </summary>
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
