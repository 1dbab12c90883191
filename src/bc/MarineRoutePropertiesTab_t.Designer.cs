using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class MarineRoutePropertiesTab_t : System.Windows.Forms.UserControl, Native.PropertiesControlIntf_t
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MarineRoutePlanningController_t mController = null;
        private MarineRouteStopsPanel_t mRouteStops = null;
        private Native.ColorComboBox_t mColor = null;
        private BoatComboBox_t mBoatsList = null;
        private System.Windows.Forms.TextBox mName = null;
        private System.Windows.Forms.ToolTip mToolTip = null;
        private System.Windows.Forms.Binding mNameBinding = null;

        private Boolean mIgnoreUpdates = false;
        
        public MarineRoutePropertiesTab_t()
        {
            bool constructed = false;
            try
            {
                InitializeComponent();

                mBoatsList.NoSelectionText = Module1.GetResManager().GetString("Select a boat");
                constructed = true;
            }
            finally
            {
                if (constructed == false)
                    base.Dispose(true);
            }
        }

        public virtual void HideProperties()
        {
            mColor.SelectedIndexChanged -= this.HandleColorControlChanged;
            mController.RoutePlan.RouteTag.ColorChanged -= this.HandleColorDataChanged;

            mBoatsList.Suspend();
            mBoatsList.SelectedIndexChanged -= this.HandleBoatControlChanged;
            mController.RoutePlan.CurrentBoatIdChanged -= this.HandleBoatDataChanged;

            Module1.GetDelayedBinding().Unregister(mName);
            WaypointPropertiesTabBase_t.MakeBindingsInert(mName);
            mName.DataBindings.Clear();
            mRouteStops.Clear();

            if (mController as IDisposable != null)
                ((IDisposable)mController).Dispose();
            mController = null;
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarineRoutePropertiesTab_t));
            this.mName = new System.Windows.Forms.TextBox();
            this.mColor = new Native.ColorComboBox_t();
            this.mBoatsList = new BoatComboBox_t();
            this.mRouteStops = new MarineRouteStopsPanel_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.TableLayoutPanel theTopLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theTopLayout.SuspendLayout();
            theBottomLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTopLayout
            // 
            resources.ApplyResources(theTopLayout, "theTopLayout");
            theTopLayout.Controls.Add(this.mName, 0, 0);
            theTopLayout.Controls.Add(this.mColor, 1, 0);
            theTopLayout.Controls.Add(this.mBoatsList, 2, 0);
            theTopLayout.Name = "theTopLayout";
            // 
            // mName
            // 
            resources.ApplyResources(this.mName, "mName");
            this.mName.Name = "mName";
            this.mToolTip.SetToolTip(this.mName, resources.GetString("mName.ToolTip"));
            this.mName.KeyDown += this.HandleNameKeyDown;
            // 
            // mColor
            // 
            resources.ApplyResources(this.mColor, "mColor");
            this.mColor.FormattingEnabled = true;
            this.mColor.MinimumSize = new System.Drawing.Size(45, 0);
            this.mColor.Name = "mColor";
            this.mToolTip.SetToolTip(this.mColor, resources.GetString("mColor.ToolTip"));
            // 
            // mBoatsList
            // 
            this.mBoatsList.FormattingEnabled = true;
            resources.ApplyResources(this.mBoatsList, "mBoatsList");
            this.mBoatsList.Name = "mBoatsList";
            this.mToolTip.SetToolTip(this.mBoatsList, resources.GetString("mBoatsList.ToolTip"));
            // 
            // theBottomLayout
            // 
            resources.ApplyResources(theBottomLayout, "theBottomLayout");
            theBottomLayout.Name = "theBottomLayout";
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theTopLayout, 0, 0);
            theMainLayout.Controls.Add(theBottomLayout, 0, 2);
            theMainLayout.Controls.Add(this.mRouteStops, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // mRouteStops
            // 
            resources.ApplyResources(this.mRouteStops, "mRouteStops");
            this.mRouteStops.Name = "mRouteStops";
            // 
            // MarineRoutePropertiesTab_t
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(theMainLayout);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.MinimumSize = new System.Drawing.Size(250, 150);
            this.Name = "MarineRoutePropertiesTab_t";
            resources.ApplyResources(this, "$this");
            theTopLayout.ResumeLayout(false);
            theTopLayout.PerformLayout();
            theBottomLayout.ResumeLayout(false);
            theBottomLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void HandleNameKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && this.mNameBinding != null)
            {
                this.mNameBinding.ReadValue();
            }
        }

        private void HandleColorControlChanged(object aSender, EventArgs aArgs)
        {
            if (this.mColor.SelectedIndex < 0 ||
                (this.mController == null) ||
                (this.mController.RoutePlan == null) ||
                (this.mController.RoutePlan.RouteTag == null) ||
                this.mIgnoreUpdates == true)
                return;
            try
            {
                this.mIgnoreUpdates = true;
                this.mController.RoutePlan.RouteTag.Color = this.mColor.Color;
            }
            finally
            {
                this.mIgnoreUpdates = false;
            }
        }

        private void HandleColorDataChanged(object aSender, EventArgs aArgs)
        {
            if ((this.mController == null) ||
                (this.mController.RoutePlan == null) ||
                (this.mController.RoutePlan.RouteTag == null) ||
                this.mIgnoreUpdates == true)
                return;
            try
            {
                this.mIgnoreUpdates = true;
                this.mColor.Color = this.mController.RoutePlan.RouteTag.Color;
            }
            finally
            {
                this.mIgnoreUpdates = false;
            }
        }
        private void HandleLinksControlChanged(object aSender, EventArgs aArgs)
        {
            if ((this.mController == null) ||
                (this.mController.RoutePlan == null) ||
                (this.mController.RoutePlan.RouteTag == null) ||
                this.mIgnoreUpdates == true)
                return;
            try
            {
                this.mIgnoreUpdates = true;
            }
            finally
            {
                this.mIgnoreUpdates = false;
            }
        }

        private void HandleLinksDataChanged(object aSender, EventArgs aArgs)
        {
            if ((this.mController == null) ||
                (this.mController.RoutePlan == null) ||
                (this.mController.RoutePlan.RouteTag == null) ||
                this.mIgnoreUpdates == true)
                return;
            try
            {
                this.mIgnoreUpdates = true;
            }
            finally
            {
                this.mIgnoreUpdates = false;
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    } // MarineRoutePropertiesTab_t


} // namespace bc
