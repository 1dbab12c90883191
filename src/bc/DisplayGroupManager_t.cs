/*
 * Keeps a registry of display groups keyed by Id, lists the groups that had no parent as roots,
 * and relays each registered group's notifications as its own events until the group reports
 * deletion. It also owns one modeless properties window. ShowProperties picks a chart page or a
 * cloud storage page by the group's type, reuses that page, and places the window from stored
 * options, while SaveDialogProperties writes size, position and state back before each switch and
 * on closing. Initialize makes an open window follow the selection, and Unregister undoes it. A
 * user close only hides the window; other closes and CloseProperties drop it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
   internal partial class DisplayGroupManager_t : Native.Singleton_t<DisplayGroupManager_t>
   {
      /// <summary>
      /// Walks up the Parent chain from the given item, counting the item itself, and returns the
      /// first one whose IsGroup is true; returns null if the input is null or no ancestor is a
      /// group.
      /// </summary>
      public DisplayGroup_t GetGroup(DisplayGroup_t aDisplayGroup)
      {
         DisplayGroup_t rGroup = null;
         rGroup = aDisplayGroup;
         while((rGroup != null) && !rGroup.IsGroup)
               rGroup = rGroup.Parent;

         return rGroup;
      }

      public void Initialize()
      {
         // While the properties window is visible, each selection change redisplays it for the
         // newly selected group.
         Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
      }

      public void ShowProperties(DisplayGroup_t aDisplayGroup)
       {
          // Stores the size and position for the page being left while mCurrentDataType still
          // names it, so each data type keeps its own size.
          SaveDialogProperties();

          if (!aDisplayGroup.HasPropertiesDialog)
          {
              // Clearing the data type before hiding makes the save in HandleFormClosing return
              // early; the settings were already stored above.
              mCurrentDataType = DataType_t.eNone;
              HideProperties();
              return;

          }
          // Creates the window on first use or after it was dropped; later calls reuse it.
          InitializeDialog();
          var rErrorMessage = string.Empty;

          var rMapDevice = aDisplayGroup as MapDevice_t;
          var rCloudStorageDevice = aDisplayGroup as CloudStorageDevice_t;
          if (rMapDevice != null)
          {
             // The page is created once and kept for later groups of the same kind; Display points
             // it at the new device.
             if(mChartPage == null)
             {
                mChartPage = new ChartPropertiesPage_t();
                mChartPage.BackColor = SystemColors.Window;
                mChartPage.Dock = DockStyle.Fill;
                mChartPage.Location = new Point(4, 22);
                mChartPage.Name = "mChartPage";
                mChartPage.Size = new Size(542, 125);
                mChartPage.TabIndex = 1;
             }

             mCurrentPage = mChartPage;
             mChartPage.Display(rMapDevice);
             // The window holds one page at a time, so switching kinds clears the other page out
             // before adding this one; showing the same kind again leaves the controls untouched.
             if (!mDialog.Controls.Contains(mChartPage))
             {
                mDialog.Controls.Clear();
                mDialog.Controls.Add(mChartPage);
             }
             mCurrentDataType = DataType_t.eChart;
             mDialog.Text = aDisplayGroup.Name;
          }
          else if (rCloudStorageDevice != null)
          {
             if (mCloudStoragePage == null)
             {
                mCloudStoragePage = new CloudStoragePropertiesPage_t();
                mCloudStoragePage.BackColor = SystemColors.Window;
                mCloudStoragePage.Dock = DockStyle.Fill;
                mCloudStoragePage.Location = new Point(4, 22);
                mCloudStoragePage.Name = "mCloudStoragePage";
                mCloudStoragePage.Size = new Size(350, 265);
                mCloudStoragePage.TabIndex = 1;
             }
             mCurrentPage = mCloudStoragePage;
             mCloudStoragePage.Display(rCloudStorageDevice);
             if (!mDialog.Controls.Contains(mCloudStoragePage))
             {
                mDialog.Controls.Clear();
                mDialog.Controls.Add(mCloudStoragePage);
             }
             mCurrentDataType = DataType_t.eCloudDevice;
             mDialog.Text = aDisplayGroup.Name;
          }

          if (!string.IsNullOrEmpty(rErrorMessage))
          {
             HideProperties();
             MessageBox.Show(Module1.GetApplication().MainWindowHandle, rErrorMessage, Module1.GetResManager2().GetString("Error"), 
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          else
          {
             // Runs after mCurrentDataType is set so the stored size for the new kind is the one
             // applied.
             UpdateDialogProperties();
             // Show returns at once; the window stays open alongside the main window.
             mDialog.Show();
          }
       }

       public void HideProperties()
       {
          // Closing goes through HandleFormClosing, which saves the settings and detaches the page
          // from its group.
          if (mDialog != null && mDialog.Visible)
             mDialog.Close();
       }

       public void CloseProperties()
       {
          if (mDialog != null)
          {
             if (mDialog.Visible)
             {
                 // Only a visible window has a size worth saving and a page that needs detaching.
                 SaveDialogProperties();
                 if(mCurrentPage != null)
                    mCurrentPage.HideProperties();
             }
             // Detached so the dropped form no longer calls back into the manager; the next
             // ShowProperties builds a new form.
             mDialog.FormClosing -= new FormClosingEventHandler(HandleFormClosing);

             mDialog.Hide();
             mDialog.Controls.Clear();
             mDialog = null;
          }
       }
       
       public IEnumerable<DisplayGroup_t> Groups
       {
           get
           {
               // Builds a new ordered list on every read, so callers may keep or change it without
               // touching the registry.
               IEnumerable<DisplayGroup_t> rVal = CreateOrderedCollection();
               return rVal;
           }
       }
       public List<DisplayGroup_t> Roots
       {
           get
           {
               // Returns the live list itself, so callers see later additions and removals.
               List<DisplayGroup_t> rVal = mRoots;
               return rVal;
           }
       }
       public DisplayGroup_t this[Guid aId]
       {
           get
           {
               // The Dictionary indexer throws KeyNotFoundException for an Id that was never
               // registered or was already deleted.
               DisplayGroup_t rVal = mGroups[aId];
               return rVal;
           }
       }

      public void Unregister()
      {
         // A new delegate for the same method and target matches the one added in Initialize, so
         // this removes it.
         Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
      }

      private DisplayGroupManager_t() : base()
      {
         mGroups = new Dictionary<Guid, DisplayGroup_t>();
         mRoots = new List<DisplayGroup_t>();
         mOptions = new DisplayGroupManagerOptions_t();
         mDialog = null;
         mCurrentDataType = DataType_t.eNone;
         mChartPage = null;
          mCloudStoragePage = null;

      }

      /// <summary>
      /// Registers a group (a root when it has no parent) and relays its notifications as the
      /// manager's DisplayGroup... events until it is deleted; aUserAdded tells listeners whether
      /// the user made it. A group already registered is left as it is.
      /// </summary>
      public void AddDisplayGroup(DisplayGroup_t aDisplayGroup, bool aUserAdded)
      {
         if (aDisplayGroup == null || mGroups.ContainsKey(aDisplayGroup.Id))
            return;

         // Root status is read from Parent only here, at registration.
         mGroups.Add(aDisplayGroup.Id, aDisplayGroup);
         if (aDisplayGroup.Parent == null)
            mRoots.Add(aDisplayGroup);

         aDisplayGroup.BeginRename += raise_DisplayGroupBeginRename;
         aDisplayGroup.Renamed += raise_DisplayGroupRenamed;
         aDisplayGroup.Updated += raise_DisplayGroupUpdated;
         aDisplayGroup.Moved += raise_DisplayGroupMoved;
         aDisplayGroup.CollapsedChanged += raise_DisplayGroupCollapsedChanged;
         aDisplayGroup.ReadyStateChanged += raise_DisplayGroupReadyStateChanged;
         // Deleted goes to a private handler instead of a relay, since removal also has to undo
         // this registration.
         aDisplayGroup.Deleted += HandleDisplayGroupDeleted;

         raise_DisplayGroupAdded(aDisplayGroup, aUserAdded);
      }

      /// <summary>
      /// A deleted group leaves the registry, stops being relayed, and listeners are told.
      /// </summary>
      private void HandleDisplayGroupDeleted(DisplayGroup_t aDisplayGroup)
      {
         // Remove returns false for an Id not in the registry, so a repeated Deleted for the same
         // Id does nothing.
         if (!mGroups.Remove(aDisplayGroup.Id))
            return;
         // Removing a group that was not a root leaves the list unchanged.
         mRoots.Remove(aDisplayGroup);

         aDisplayGroup.BeginRename -= raise_DisplayGroupBeginRename;
         aDisplayGroup.Renamed -= raise_DisplayGroupRenamed;
         aDisplayGroup.Updated -= raise_DisplayGroupUpdated;
         aDisplayGroup.Moved -= raise_DisplayGroupMoved;
         aDisplayGroup.CollapsedChanged -= raise_DisplayGroupCollapsedChanged;
         aDisplayGroup.ReadyStateChanged -= raise_DisplayGroupReadyStateChanged;
         aDisplayGroup.Deleted -= HandleDisplayGroupDeleted;

         raise_DisplayGroupRemoved(aDisplayGroup);
      }

      /// <summary>
      /// The counterpart of SaveDialogProperties: the window takes the size stored for the shown
      /// data type, the stored position and the stored state.
      /// </summary>
      private void UpdateDialogProperties()
      {
         if (mDialog == null)
            return;

         // Only the adventure and chart types have a stored size; for other types the window keeps
         // its current size, while position and state are always applied.
         switch (mCurrentDataType)
         {
            case DataType_t.eAdventure:
               mDialog.Size = mOptions.AdventurePropertiesDialogSize;
               break;
            case DataType_t.eChart:
               mDialog.Size = mOptions.ChartPropertiesDialogSize;
               break;
         }
         mDialog.Location = mOptions.PropertiesDialogPosition;
         mDialog.WindowState = mOptions.PropertiesDialogWindowState;
      }

      private IEnumerable<DisplayGroup_t> CreateOrderedCollection()
      {
          List<DisplayGroup_t> rVal = null;
          DisplayGroup_t rSaveGroup;
          Dictionary<Guid, DisplayGroup_t> tgroupSet = null;
          rSaveGroup = null;
          rVal = new List<DisplayGroup_t>();
          tgroupSet = new Dictionary<Guid, DisplayGroup_t>();
          foreach (DisplayGroup_t rGroup in mGroups.Values)
          {
              rSaveGroup = rGroup;
              Module1.InsertGroupInOrder(rSaveGroup, rVal, tgroupSet);
          }
          return rVal;
      }

      private void InitializeDialog()
      {
         if (mDialog == null)
         {
            // The owner keeps the window above the main window and supplies its icon; the manual
            // start position lets UpdateDialogProperties place it.
            mDialog = new Form();
             mDialog.Owner = Module1.GetApplication().MainWindowHandle;
            mDialog.Icon = mDialog.Owner.Icon;
            mDialog.MinimizeBox = false;
            mDialog.ShowInTaskbar = false;
             mDialog.StartPosition = FormStartPosition.Manual;
             mDialog.Text = string.Empty;

             // This handler turns a user close into a hide.
             mDialog.FormClosing += new FormClosingEventHandler(HandleFormClosing);

         }
      }

      private void SaveDialogProperties()
      {
         // Nothing is stored before a page has been shown, or after a group without a properties
         // page has cleared the type.
         if (mDialog == null || mCurrentDataType == DataType_t.eNone)
            return;

         bool rChanged = false;
         // When minimized or maximized, Size and Location describe that state and not the normal
         // bounds, so they are stored only in the normal state. Example: maximizing the chart
         // window leaves ChartPropertiesDialogSize unchanged and stores only the Maximized state.
         if (mDialog.WindowState == FormWindowState.Normal)
         {
             switch (mCurrentDataType)
             {
                 case DataType_t.eAdventure:
                    if(mOptions.AdventurePropertiesDialogSize != mDialog.Size)
                    {
                        mOptions.AdventurePropertiesDialogSize = mDialog.Size;
                        rChanged = true;
                    }
                     break;

                 case DataType_t.eChart:
                    if (mOptions.ChartPropertiesDialogSize != mDialog.Size)
                    {
                       mOptions.ChartPropertiesDialogSize = mDialog.Size;
                       rChanged = true;
                    }
                     break;
             };

             if (mOptions.PropertiesDialogPosition != mDialog.Location)
             {
                 mOptions.PropertiesDialogPosition = mDialog.Location;
                 rChanged = true;
             }
         }
         
         if(mOptions.PropertiesDialogWindowState != mDialog.WindowState)
         {
             mOptions.PropertiesDialogWindowState = mDialog.WindowState; 
             rChanged = true;
         }

         // Options are written only when a value differs, so a close with no change causes no
         // write.
         if (rChanged) 
            mOptions.Save();
      }

      private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aGroup)
      {
         // A hidden or never-created window is not opened by a selection change.
         if(mDialog != null && mDialog.Visible)
            ShowProperties(aGroup);
      }

      private void HandleFormClosing(object sender, FormClosingEventArgs e)
      {
         // Saved and detached on every close path, before the form can be hidden or dropped.
         SaveDialogProperties();
         if(mCurrentPage != null)
            mCurrentPage.HideProperties();

         // A user close is cancelled and the form is only hidden, which keeps it and its page for
         // the next ShowProperties; activating the owner first hands focus back to the main
         // window.
         if (e.CloseReason == CloseReason.UserClosing)
         {
            e.Cancel = true;
            if(mDialog.Owner != null)
               mDialog.Owner.Activate();
            mDialog.Hide();
         }
         else
         {
            // Any other close reason ends the form's use: the handler is detached and the field
            // cleared, so InitializeDialog builds a new form next time.
            mDialog.FormClosing -= new FormClosingEventHandler(HandleFormClosing);
            mDialog.Hide();
            mDialog.Controls.Clear();
            mDialog = null;
         }
      }

      /// <summary>
      /// eNone means no page is shown; stored sizes exist only for eAdventure and eChart.
      /// </summary>
      private enum DataType_t
      {
         eAdventure = 1, 
          eNone = 0,
          eCloudDevice = 3,
          eChart = 2,
      }

      public event DisplayGroupAddedHandler_t DisplayGroupAdded;
      protected void raise_DisplayGroupAdded(DisplayGroup_t aGroup, bool aFlag) {
          DisplayGroupAddedHandler_t handler = null;
          // Copying the delegate to a local means a handler that unsubscribes between the null
          // check and the call cannot cause a null reference; each raise method below follows this
          // pattern.
          handler = this.DisplayGroupAdded;
          if (handler != null) {
              handler(aGroup, aFlag);
          }
      }
      public event DisplayGroupBeginRenameHandler_t DisplayGroupBeginRename;
      protected void raise_DisplayGroupBeginRename(DisplayGroup_t aGroup) {
          DisplayGroupBeginRenameHandler_t handler = null;
          handler = this.DisplayGroupBeginRename;
          if (handler != null) {
              handler(aGroup);
          }
      }
      public event DisplayGroupRenamedHandler_t DisplayGroupRenamed;
      protected void raise_DisplayGroupRenamed(DisplayGroup_t aGroup) {
          DisplayGroupRenamedHandler_t handler = null;
          handler = this.DisplayGroupRenamed;
          if (handler != null) {
              handler(aGroup);
          }
      }
      public event DisplayGroupUpdatedHandler_t DisplayGroupUpdated;
      protected void raise_DisplayGroupUpdated(DisplayGroup_t aGroup) {
          DisplayGroupUpdatedHandler_t handler = null;
          handler = this.DisplayGroupUpdated;
          if (handler != null) {
              handler(aGroup);
          }
      }
      public event DisplayGroupRemovedHandler_t DisplayGroupRemoved;
      protected void raise_DisplayGroupRemoved(DisplayGroup_t aGroup) {
          DisplayGroupRemovedHandler_t handler = null;
          handler = this.DisplayGroupRemoved;
          if (handler != null) {
              handler(aGroup);
          }
      }
      public event DisplayGroupMovedHandler_t DisplayGroupMoved;
      protected void raise_DisplayGroupMoved(DisplayGroup_t aGroup) {
          DisplayGroupMovedHandler_t handler = null;
          handler = this.DisplayGroupMoved;
          if (handler != null) {
              handler(aGroup);
          }
      }
      public event DisplayGroupCollapsedChangedHandler_t DisplayGroupCollapsedChanged;
      protected void raise_DisplayGroupCollapsedChanged(DisplayGroup_t aGroup) {
          DisplayGroupCollapsedChangedHandler_t handler = null;
          handler = this.DisplayGroupCollapsedChanged;
          if (handler != null) {
              handler(aGroup);
          }
      }
      public event DisplayGroupReadyStateChangedHandler_t DisplayGroupReadyStateChanged;
      protected void raise_DisplayGroupReadyStateChanged(DisplayGroup_t aGroup) {
          DisplayGroupReadyStateChangedHandler_t handler = null;
          handler = this.DisplayGroupReadyStateChanged;
          if (handler != null) {
              handler(aGroup);
          }
      }


      /// <summary>
      /// Every registered group by Id; HandleDisplayGroupDeleted is the only place entries leave.
      /// </summary>
      private Dictionary<Guid, DisplayGroup_t> mGroups;
      /// <summary>
      /// Groups whose Parent was null when they were registered.
      /// </summary>
      private List<DisplayGroup_t> mRoots;
      private DisplayGroupManagerOptions_t mOptions;
      /// <summary>
      /// Null until the window is first shown, and again after CloseProperties or a non-user close.
      /// </summary>
      private Form mDialog;
      private DataType_t mCurrentDataType;
      private ChartPropertiesPage_t mChartPage;
      /// <summary>
      /// The page now in the window; its HideProperties is called when the window closes so the
      /// page stops listening to its group.
      /// </summary>
      private Native.PropertiesControlIntf_t mCurrentPage;
       private CloudStoragePropertiesPage_t mCloudStoragePage;
       
   }
}
