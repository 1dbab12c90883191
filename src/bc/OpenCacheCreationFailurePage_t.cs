/*
 * A failure page in the geocache creation wizard that shows an error icon, a header and a caption
 * explaining that the cache was not created. Back returns the parent dialog to the
 * description-and-hints page so the user can correct the data and resend, and Cancel is also
 * enabled. The constructor stores the parent dialog, builds the layout, then fills in the
 * localized texts and icon.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using Native;
using System.Runtime.InteropServices;

namespace bc
{   
   partial class OpenCacheCreationFailurePage_t : WizardPage_t
   {
      #region Fields      
      private TableLayoutPanel mMainTableLayout;
      private PictureBox mIcon;
      private Label mPageHeaderLabel;
      private Label mPageCaptionLabel;
      
      private Container components = null;
      private OpenCachingCreateCacheDialog_t mParentDialog;
      #endregion

      #region Lifetime      
      public OpenCacheCreationFailurePage_t(OpenCachingCreateCacheDialog_t aParentDialog)
		{
         // Assigned before the try block, so the parent dialog is available to Initialize and
         // later to HandleBackClicked.
         this.mParentDialog = aParentDialog;
         bool aDispose = false;
			try
         {
            InitializeComponent();
            // Must follow InitializeComponent, since it writes to controls created there.
            Initialize();
            aDispose = true;
         }
			finally
         {
            if ( aDispose == false )
            {
               base.Dispose( true );
            }
         }
		}// ctor
      #endregion

      /// <summary>
      /// Tells the user that the geocache was not created and that Back leads to its data again.
      /// </summary>
      private void Initialize()
      {
         // The system error icon is converted to a bitmap because PictureBox.Image takes an Image,
         // not an Icon.
         mIcon.Image = System.Drawing.SystemIcons.Error.ToBitmap();
         mPageHeaderLabel.Text = Module1.GetResManager2().GetString( "The geocache could not be created." );
         mPageCaptionLabel.Text = Module1.GetResManager2().GetString( "Click Back to check the geocache and send it again." );
      }

      #region Public Methods
      public override void SetDefaultState()
      {
         // Focus goes to the layout panel rather than to any input control, since the page holds
         // only labels and an icon.
         mMainTableLayout.Focus();
      }// SetDefaultState

      #endregion

      #region Properties
      /// <summary>
      /// The U1 attribute marshals the bool as a single byte for native callers; EnableCancel below
      /// uses the same form.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool EnableBack()
      {
         return true;
      }                                 

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool EnableCancel()
      {
         return true;
      }// EnableCancel

      public override void HandleBackClicked(Object sender, EventArgs e)
      {
         // Sends the user back to the page holding the geocache's description and hints rather
         // than simply to the previous page.
         mParentDialog.ShowPage(OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDescAndHintsPage);
      }// HandleBackClicked

      public OpenCachingCreateCacheDialog_t ParentDialog
      {
         get
         {
            return mParentDialog;
         }
      } // ParentDialog

      #endregion
      #region Private Methods
      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            try
            {
               if ( components != null )
               {
                  components.Dispose();
               }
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
      }// Dispose
      
      private void InitializeComponent()
      {
		   ComponentResourceManager resources = new ComponentResourceManager( typeof(OpenCacheCreationFailurePage_t) );
          
         this.mMainTableLayout = new TableLayoutPanel();
         this.mIcon = new PictureBox();
         this.mPageHeaderLabel = new Label();
         this.mPageCaptionLabel = new Label();
			this.mMainTableLayout.SuspendLayout();
         ((ISupportInitialize)(this.mIcon)).BeginInit();
         this.SuspendLayout();         
         // 
         // mMainTableLayout
         // 
         resources.ApplyResources( this.mMainTableLayout, "mMainTableLayout" );
         this.mMainTableLayout.Controls.Add( this.mIcon, 0, 0);
         this.mMainTableLayout.Controls.Add( this.mPageHeaderLabel, 1, 0 );
         this.mMainTableLayout.Controls.Add( this.mPageCaptionLabel, 1, 1 );
         this.mMainTableLayout.Name = "mMainTableLayout";

         // 
         // mIcon
         // 
         resources.ApplyResources(this.mIcon, "mIcon");
         this.mIcon.Name = "mIcon";
         this.mMainTableLayout.SetRowSpan(this.mIcon, 2);
         this.mIcon.TabStop = false;
			// 
			// mPageHeaderLabel
			// 
         resources.ApplyResources( this.mPageHeaderLabel, "mPageHeaderLabel" );
         this.mPageHeaderLabel.Name = "mPageHeaderLabel";
         // 
         // mPageCaptionLabel
         // 
         resources.ApplyResources( this.mPageCaptionLabel, "mPageCaptionLabel" );
         this.mPageCaptionLabel.Name = "mPageCaptionLabel";
			// 
			// OpenCacheCreationFailurePage_t
			// 
         resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mMainTableLayout);
         this.Name = "OpenCacheCreationFailurePage_t";
			this.mMainTableLayout.ResumeLayout(false);
			this.mMainTableLayout.PerformLayout();
         ((ISupportInitialize)(this.mIcon)).EndInit();
         this.ResumeLayout(false);
			this.PerformLayout();

      }// InitializeComponent

      #endregion
   }
}
