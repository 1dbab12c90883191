/*
 * The final page of the download wizard: it shows a confirmation message and a checkbox asking
 * whether to copy the imagery to the device afterwards. Only Finish is enabled by this page, and
 * the parent dialog can read the checkbox state through TransferToDevice.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Native;
using System.Runtime.InteropServices;
namespace bc
{   
   partial class ConfirmationBirdsEyeDownloadPage_t : WizardPage_t
   {
      #region Fields      
      private Container components = null;
      private TableLayoutPanel mPleaseWaitLayout;
      private CheckBox mAutoTransferCheckBox;
      private BirdsEyeImageryDownloadDialog_t mParentDialog;
      #endregion

      #region Lifetime
      public ConfirmationBirdsEyeDownloadPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
      {
         bool aDispose = false;
         try
         {
            InitializeComponent();
            // The text is set after InitializeComponent because ApplyResources there assigns the
            // checkbox's text from resources, which this assignment then overrides.
            string aLocalisedText = Module1.GetResManager2().GetString("Copy imagery to device after download");

            mAutoTransferCheckBox.Text = aLocalisedText;
            mParentDialog = aParentDialog;
            aDispose = true;
         }
         finally
         {
            // A failure anywhere in the try block leaves the flag false, so the half-built control
            // is disposed before the exception escapes.
            if ( aDispose == false )
            {
               base.Dispose( true );
            }            
         }
      }
         #endregion
      #region Properties
      public override bool EnableFinish()
      {
         return true;
      }

      public bool TransferToDevice
      {
         // Marshals the returned bool as a single byte, matching a one-byte boolean on the native
         // side.
         [return : MarshalAs(UnmanagedType.U1)]
         get
         {
            return mAutoTransferCheckBox.Checked;
         }
      }
      #endregion

      #region Private Methods

      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmationBirdsEyeDownloadPage_t));
         mAutoTransferCheckBox = new System.Windows.Forms.CheckBox();
         TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
         TableLayoutPanel theConfirmationLayout = new System.Windows.Forms.TableLayoutPanel();
         Label theConfirmationLabel = new Label();
         theMainLayout.SuspendLayout();
         theConfirmationLayout.SuspendLayout();
         SuspendLayout();
                  
         // 
         // theMainLayout
         // 
         resources.ApplyResources(theMainLayout, "theMainLayout");
         theMainLayout.Controls.Add(theConfirmationLayout, 0, 0);
         theMainLayout.MinimumSize = new System.Drawing.Size(354, 0);
         theMainLayout.Name = "theMainLayout";
         
         // 
         // theConfirmationLayout
         // 
         resources.ApplyResources(theConfirmationLayout, "theConfirmationLayout");
         theConfirmationLayout.Controls.Add(theConfirmationLabel, 0, 0);
         theConfirmationLayout.Controls.Add(mAutoTransferCheckBox, 0, 1);
         theConfirmationLayout.Name = "theConfirmationLayout";
         
         // 
         // mAutoTransferCheckBox
         // 
         resources.ApplyResources(mAutoTransferCheckBox, "mAutoTransferCheckBox");
         mAutoTransferCheckBox.Name = "mAutoTransferCheckBox";                  
         mAutoTransferCheckBox.UseVisualStyleBackColor = true;

         //
         // theConfirmationLabel
         //
         resources.ApplyResources(theConfirmationLabel, "theConfirmationLabel");
         theConfirmationLabel.MaximumSize = new System.Drawing.Size(344, 0);
         theConfirmationLabel.Name = "theConfirmationLabel";                  

         // 
         // ConfirmationBirdsEyeDownloadPage_t
         //
         resources.ApplyResources( this, "$this" );
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Controls.Add(theMainLayout);              
         Name = "ConfirmationBirdsEyeDownloadPage_t";
         theMainLayout.ResumeLayout(false);
         theMainLayout.PerformLayout();
         theConfirmationLayout.ResumeLayout(false);
         theConfirmationLayout.PerformLayout();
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
