/*
 * A wizard page that lists eligible devices in a combo box and shows the free space of the
 * selected one. Each time the page becomes active, SetDefaultState refills the list, refreshes the
 * free space text and focuses the combo box; later selection changes refresh the text through the
 * SelectedIndexChanged handler. Next starts a new session in the parent dialog, which can query or
 * set the selection through the page's accessors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Native;
namespace bc
{   
   partial class ValidBirdsEyeDevicePage_t : WizardPage_t
   {
      #region Fields      
      private System.ComponentModel.IContainer components = null;
      private Label mIntroLabel;      
      private BirdsEyeDeviceComboBox_t mDeviceComboBox;
      private PictureBox mLoadingFreeSpace;
      private Label mFreeSpace;
      private BirdsEyeImageryDownloadDialog_t mParentDialog;
      #endregion

      #region Lifetime
      public ValidBirdsEyeDevicePage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
      {
         bool aDispose = false;
         try
         {
            InitializeComponent();
            mParentDialog = aParentDialog;
            // The intro text loaded from resources acts as a format template, and the product name
            // is inserted into it.
            mIntroLabel.Text = string.Format(mIntroLabel.Text, AppMetaData_t.ProductName());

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

      #region Public Methods      
      public override void SetDefaultState()
      {
         // The list is rebuilt on every activation, so it reflects the devices present at that
         // moment.
         AddValidBirdsEyeDevices();
         // The handler is called directly, so the free space label is refreshed for whatever is
         // selected after filling without relying on an event being raised.
         HandleDeviceIndexChanged(this, EventArgs.Empty);
         mDeviceComboBox.Focus();
      }
      #endregion

      #region Properties
      public override bool EnableNext()
      {
         return true;
      }

      public override bool EnableCancel()
      {
         return true;
      }

      #endregion

      #region Public Methods
      /// <summary>
      /// Advancing is delegated to the parent dialog, which starts a new session instead of the
      /// page choosing the next page itself.
      /// </summary>
      public override void HandleNextClicked(object sender, EventArgs e)
      {         
         mParentDialog.StartNewSession();
      }   

      /// <summary>
      /// SetSelectedDevice, ContainsDevice and SelectedDevice all forward to the combo box, which
      /// owns the device list.
      /// </summary>
      public void SetSelectedDevice(Device_t aDevice)
      {
         mDeviceComboBox.SetSelectedDevice(aDevice);
      }

      public bool ContainsDevice(Device_t aDevice)
      {
         return mDeviceComboBox.ContainsDevice(aDevice);
      }

      public Device_t SelectedDevice()
      {
         return mDeviceComboBox.SelectedDevice();
      }

      #endregion
      #region Private Methods
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ValidBirdsEyeDevicePage_t));
         mIntroLabel = new System.Windows.Forms.Label();
         mDeviceComboBox = new BirdsEyeDeviceComboBox_t();
         mFreeSpace = new System.Windows.Forms.Label();
         TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
         GroupBox theDeviceGroup = new GroupBox();
         TableLayoutPanel theAvailableDeviceLayout = new System.Windows.Forms.TableLayoutPanel();         
         TableLayoutPanel theDeviceInfoLayout = new System.Windows.Forms.TableLayoutPanel();
         Label theFreeSpaceLabel = new Label();
         theMainLayout.SuspendLayout();
         theDeviceGroup.SuspendLayout();
         theAvailableDeviceLayout.SuspendLayout();
         theDeviceInfoLayout.SuspendLayout();
         SuspendLayout();

         // 
         // theMainLayout
         // 
         resources.ApplyResources(theMainLayout, "theMainLayout");
         theMainLayout.Controls.Add(mIntroLabel, 0, 0);
         theMainLayout.Controls.Add(theDeviceGroup, 0, 1);
         theMainLayout.Name = "theMainLayout";

         //
         // mIntroLabel
         //
         resources.ApplyResources(mIntroLabel, "mIntroLabel");
         mIntroLabel.MaximumSize = new System.Drawing.Size(344, 0);
         mIntroLabel.Name = "mIntroLabel";

         //
         // theDeviceGroup
         //
         resources.ApplyResources(theDeviceGroup, "theDeviceGroup");
         theDeviceGroup.Controls.Add(theAvailableDeviceLayout);
         theDeviceGroup.MinimumSize = new System.Drawing.Size(348, 0);
         theDeviceGroup.Name = "theDeviceGroup";
         theDeviceGroup.TabStop = false;
         
         //
         // theAvailableDeviceLayout
         //
         resources.ApplyResources(theAvailableDeviceLayout, "theAvailableDeviceLayout");
         theAvailableDeviceLayout.Controls.Add(mDeviceComboBox, 0, 0);         
         theAvailableDeviceLayout.Controls.Add(theDeviceInfoLayout, 0, 1);
         theAvailableDeviceLayout.MinimumSize = new System.Drawing.Size(0, 66);
         theAvailableDeviceLayout.Name = "theAvailableDeviceLayout";
         
         //
         // theDeviceInfoLayout
         //
         resources.ApplyResources(theDeviceInfoLayout, "theDeviceInfoLayout");
         theDeviceInfoLayout.Controls.Add(theFreeSpaceLabel, 0, 0);
         theDeviceInfoLayout.Controls.Add(mFreeSpace, 1, 0);
         theDeviceInfoLayout.Name = "theDeviceInfoLayout";

         // 
         // mDeviceComboBox
         // 
         resources.ApplyResources(mDeviceComboBox, "mDeviceComboBox");
         mDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         mDeviceComboBox.FormattingEnabled = true;         
         mDeviceComboBox.Name = "mDeviceComboBox";         
         mDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleDeviceIndexChanged);

         // 
         // theFreeSpaceLabel
         // 
         resources.ApplyResources(theFreeSpaceLabel, "theFreeSpaceLabel");
         theFreeSpaceLabel.Name = "theFreeSpaceLabel";

         //
         //mFreeSpace
         //
         resources.ApplyResources(mFreeSpace, "mFreeSpace");
         mFreeSpace.Name = "mFreeSpace";

         //
         // ValidBirdsEyeDevicePage_t
         //
         resources.ApplyResources( this, "$this" );
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Controls.Add(theMainLayout);              
         Name = "ValidBirdsEyeDevicePage_t";
         theMainLayout.ResumeLayout(false);
         theMainLayout.PerformLayout();
         theDeviceGroup.ResumeLayout(false);
         theDeviceGroup.PerformLayout();
         theAvailableDeviceLayout.ResumeLayout(false);
         theAvailableDeviceLayout.PerformLayout();
         theDeviceInfoLayout.ResumeLayout(false);
         theDeviceInfoLayout.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }

      private void HandleDeviceIndexChanged(object sender, EventArgs e)
      {         
         ResetDeviceInfo();                        
      }

      private void AddValidBirdsEyeDevices()
      {
         mDeviceComboBox.Fill();         
         // The drop-down is widened after filling so that long device names are not cut off in the
         // open list.
         Module1.FitDropDownWidth(mDeviceComboBox);
      }

      private void ResetDeviceInfo()
      {        
         Device_t aSelectedDevice = SelectedDevice();
         // When nothing is selected, the label is not cleared and keeps its previous text.
         if (aSelectedDevice != null)
         {
            string aFreeSpace = Module1.CreateFreespaceString(aSelectedDevice);
            mFreeSpace.Text = aFreeSpace;               
         }
      }

      private void ReleaseResources()
      {
         // Removal works with a new delegate instance because delegates compare equal when they
         // share the same target and method.
         mDeviceComboBox.SelectedIndexChanged -= new System.EventHandler(this.HandleDeviceIndexChanged);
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
