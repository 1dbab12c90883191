/*
 * Tab page that shows a route's statistics and its directions, in either an advanced list or a
 * simple list chosen by a user setting. Display binds a route, subscribes to route, settings,
 * units and geo-settings events, and hands the route to the list the setting selects. ClearControl
 * undoes all of that. Most of those events only redraw the stats panel, while the two setting
 * events keep the toggle buttons, list visibility and map centering in step. The buttons only flip
 * the shared settings; the visible change comes back through the settings events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Native;

namespace bc {
   partial class RouteDirectionsTab_t : ClearableTabPage_t {
      private System.ComponentModel.IContainer components;
      private TableLayoutPanel mMainLayout;
      private RouteStatsPanel_t mStatsPanel;
      private SimpleRouteDirectionsList_t mSimpleRouteDirections;
      private RouteDirectionsList_t mRouteDirections;
      private TableLayoutPanel mButtonLayout;
      private CheckBox mCenterMapButton;
      private CheckBox mAdvancedViewButton;
      private ToolTip mToolTip;

      /// <summary>
      /// The route being shown; null means nothing is bound and ClearControl has nothing to undo.
      /// </summary>
      private RouteTag_t mRoute = null;
      private bool mIgnoreUpdates = false;
      private Button thePrintButton;

      public RouteDirectionsTab_t()
         : base() {
         InitializeComponent();
         // Must follow InitializeComponent, because it sets tooltips on controls created there and
         // syncs them with the settings.
         Initialize();
      }

      public void Display(RouteTag_t aRteTag) {
         // Clearing first drops the handlers added for any earlier route, so repeated Display
         // calls never subscribe twice.
         ClearControl();
         mRoute = aRteTag;

         Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged += HandleActiveRouteSubSelectionChanged;
         Module1.GetActiveDataInstance().Events().ActiveRouteUpdated += HandleActiveRouteDataUpdated;
         Module1.GetUserSettings().RoutesCenterMapChanged += this.HandleRoutesCenterMapChanged;
         Module1.GetUserSettings().RoutesAdvancedViewChanged += this.HandleRoutesAdvancedViewChanged;
         Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;
         Module1.GetGeoSettingsEvents().GeoSettingsChanged += HandleGeoSettingsChanged;

         // Only the list matching the setting receives the route; the other one stays hidden and
         // empty.
         if (Module1.GetUserSettings().RoutesAdvancedView) {
            mRouteDirections.ShowProperties(mRoute);
         }
         else {
            mSimpleRouteDirections.ShowProperties(mRoute);
         }
         UpdateRouteStats();
      }

      public override void ClearControl() {
         // Skips everything while no route is bound, so handlers are removed only after Display
         // added them and a second call is harmless.
         if (mRoute != null) {
            Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= HandleActiveRouteSubSelectionChanged;
            Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= HandleActiveRouteDataUpdated;
            Module1.GetUserSettings().RoutesCenterMapChanged -= this.HandleRoutesCenterMapChanged;
            Module1.GetUserSettings().RoutesAdvancedViewChanged -= this.HandleRoutesAdvancedViewChanged;
            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
            Module1.GetGeoSettingsEvents().GeoSettingsChanged -= HandleGeoSettingsChanged;

            mRoute = null;

            // Both lists let go of the route, whichever one was showing it.
            mRouteDirections.HideProperties();
            mSimpleRouteDirections.HideProperties();
         }
      }

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouteDirectionsTab_t));
         this.components = new System.ComponentModel.Container();
         this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
         this.mStatsPanel = new bc.RouteStatsPanel_t();
         this.mSimpleRouteDirections = new bc.SimpleRouteDirectionsList_t();
         this.mRouteDirections = new bc.RouteDirectionsList_t();
         this.mButtonLayout = new System.Windows.Forms.TableLayoutPanel();
         this.mCenterMapButton = new System.Windows.Forms.CheckBox();
         this.mAdvancedViewButton = new System.Windows.Forms.CheckBox();
         this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.thePrintButton = new System.Windows.Forms.Button();
         this.mMainLayout.SuspendLayout();
         this.mButtonLayout.SuspendLayout();
         this.SuspendLayout();
         // 
         // thePrintButton
         // 
         resources.ApplyResources(this.thePrintButton, "thePrintButton");
         this.thePrintButton.MinimumSize = new System.Drawing.Size(75, 24);
         this.thePrintButton.Name = "thePrintButton";
         this.thePrintButton.UseVisualStyleBackColor = true;
         this.thePrintButton.Click += new System.EventHandler(this.HandlePrintClicked);
         // 
         // mMainLayout
         // 
         resources.ApplyResources(this.mMainLayout, "mMainLayout");
         this.mMainLayout.Controls.Add(this.mStatsPanel, 0, 0);
         this.mMainLayout.Controls.Add(this.mSimpleRouteDirections, 0, 1);
         this.mMainLayout.Controls.Add(this.mRouteDirections, 0, 2);
         this.mMainLayout.Controls.Add(this.mButtonLayout, 0, 3);
         this.mMainLayout.Name = "mMainLayout";
         // 
         // mStatsPanel
         // 
         resources.ApplyResources(this.mStatsPanel, "mStatsPanel");
         this.mStatsPanel.Name = "mStatsPanel";
         // 
         // mSimpleRouteDirections
         // 
         resources.ApplyResources(this.mSimpleRouteDirections, "mSimpleRouteDirections");
         this.mSimpleRouteDirections.FormattingEnabled = true;
         this.mSimpleRouteDirections.Name = "mSimpleRouteDirections";
         // 
         // mRouteDirections
         // 
         resources.ApplyResources(this.mRouteDirections, "mRouteDirections");
         this.mRouteDirections.Name = "mRouteDirections";
         this.mRouteDirections.UseCompatibleStateImageBehavior = false;
         // 
         // mButtonLayout
         // 
         resources.ApplyResources(this.mButtonLayout, "mButtonLayout");
         this.mButtonLayout.Controls.Add(this.thePrintButton, 2, 0);
         this.mButtonLayout.Controls.Add(this.mCenterMapButton, 0, 0);
         this.mButtonLayout.Controls.Add(this.mAdvancedViewButton, 1, 0);
         this.mButtonLayout.Name = "mButtonLayout";
         // 
         // mCenterMapButton
         // 
         resources.ApplyResources(this.mCenterMapButton, "mCenterMapButton");
         this.mCenterMapButton.MinimumSize = new System.Drawing.Size(0, 24);
         this.mCenterMapButton.Name = "mCenterMapButton";
         this.mCenterMapButton.UseVisualStyleBackColor = true;
         this.mCenterMapButton.Click += new System.EventHandler(this.HandleCenterMapClicked);
         // 
         // mAdvancedViewButton
         // 
         resources.ApplyResources(this.mAdvancedViewButton, "mAdvancedViewButton");
         this.mAdvancedViewButton.MinimumSize = new System.Drawing.Size(0, 26);
         this.mAdvancedViewButton.Name = "mAdvancedViewButton";
         this.mAdvancedViewButton.UseVisualStyleBackColor = true;
         this.mAdvancedViewButton.Click += new System.EventHandler(this.HandleAdvancedViewButtonClicked);
         // 
         // RouteDirectionsTab_t
         // 
         this.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.Controls.Add(this.mMainLayout);
         this.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.MinimumSize = new System.Drawing.Size(250, 150);
         this.Name = "RouteDirectionsTab_t";
         resources.ApplyResources(this, "$this");
         this.mMainLayout.ResumeLayout(false);
         this.mMainLayout.PerformLayout();
         this.mButtonLayout.ResumeLayout(false);
         this.mButtonLayout.PerformLayout();
         this.ResumeLayout(false);

      }

      private void Initialize() {
         // Runs once at construction with no route bound, so the two setting handlers below only
         // set buttons, visibility and centering here.
         mToolTip.SetToolTip(mCenterMapButton, Module1.GetResManager2().GetString("Center map on selected item(s)"));

         mToolTip.SetToolTip(mAdvancedViewButton, Module1.GetResManager2().GetString("Advanced Route View"));

         HandleRoutesCenterMapChanged();
         HandleRoutesAdvancedViewChanged();
      }

      private void UpdateRouteStats() {
         // The panel always redraws from the stored route, so units, geo settings and route edits
         // all take effect through this one call.
         mStatsPanel.Display(mRoute);
      }

      #region Event handlers
      private void HandleUnitsUpdated() {
         UpdateRouteStats();
      }

      private void HandleGeoSettingsChanged() {
         UpdateRouteStats();
      }

      #region User Settings
      /// <summary>
      /// The advanced view shows the full directions list, the plain view the simple one; the
      /// list going out of view lets go of the route and the one coming in shows it.
      /// </summary>
      private void HandleRoutesAdvancedViewChanged() {
         bool lAdvanced = Module1.GetUserSettings().RoutesAdvancedView;
         mAdvancedViewButton.Checked = lAdvanced;
         mRouteDirections.Visible = lAdvanced;
         mSimpleRouteDirections.Visible = !lAdvanced;
         // With no route bound only visibility changes; with one, both lists are cleared before
         // the incoming list shows it.
         if (mRoute != null) {
            if (lAdvanced) {
               mSimpleRouteDirections.HideProperties();
               mRouteDirections.HideProperties();
               mRouteDirections.ShowProperties(mRoute);
            }
            else {
               mRouteDirections.HideProperties();
               mSimpleRouteDirections.HideProperties();
               mSimpleRouteDirections.ShowProperties(mRoute);
            }
         }
      }

      private void HandleRoutesCenterMapChanged() {
         // Both lists take the setting, so centering stays the same when the view is switched.
         mRouteDirections.AutoCenterMap = Module1.GetUserSettings().RoutesCenterMap;
         mSimpleRouteDirections.AutoCenterMap = Module1.GetUserSettings().RoutesCenterMap;
         mCenterMapButton.Checked = Module1.GetUserSettings().RoutesCenterMap;
      }

      private void HandleCenterMapClicked(object aSender, System.EventArgs aArgs) {
         // Only flips the stored setting; the lists and the checkbox follow through
         // HandleRoutesCenterMapChanged while a route is displayed.
         Module1.GetUserSettings().RoutesCenterMap = !Module1.GetUserSettings().RoutesCenterMap;
      }

      private void HandleAdvancedViewButtonClicked(object sender, EventArgs e) {
         Module1.GetUserSettings().RoutesAdvancedView = !Module1.GetUserSettings().RoutesAdvancedView;
      }
      #endregion
      #endregion

      private void HandlePrintClicked(object sender, EventArgs e) {
         // Prints the current selection through the user data editor rather than this tab's route.
         Module1.GetUserDataEditor().PrintSelection();
      }

      #region Command Manager
      private void HandleActiveRouteSubSelectionChanged() {
         UpdateRouteStats();
      }

      private void HandleActiveRouteDataUpdated() {
         UpdateRouteStats();
      }
      #endregion
   }
}
