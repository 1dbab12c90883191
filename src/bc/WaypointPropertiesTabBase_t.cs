using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Shared part of the waypoint-like properties tabs. The derived tab owns the controls and
    /// hands them over through the abstract properties; this class fills the display mode and
    /// symbol lists and binds the fields every waypoint has: name, position, symbol, display mode
    /// and the two dates. Derived tabs call Initialize after InitializeComponent, and call the base
    /// ShowProperties first and the base HideProperties first.
    /// </summary>
    internal abstract class WaypointPropertiesTabBase_t : UserControl, Native.PropertiesControlIntf_t
    {
        protected abstract ComboBox DisplayMode { get; }
        protected abstract WaypointTag_t Waypoint { get; set; }
        protected abstract WaypointSymbolCombo_t Symbol { get; }
        protected abstract TextBox NameText { get; }
        protected abstract IContainer Components { get; }
        protected abstract TextBox Position { get; }
        protected abstract ToolTip ToolTip { get; }
        protected abstract FlowLayoutPanel OuterLayout { get; }
        protected abstract Label DateModified { get; }
        protected abstract Label DateCreated { get; }

        /// <summary>
        /// Fills the display mode and symbol lists. The controls come from the derived class, so
        /// this cannot run in this constructor, before InitializeComponent has created them.
        /// </summary>
        protected unsafe void Initialize()
        {
            Database.WaypointImages_t* waypointImages = Module1.GetWaypointImages(Module1.GetImageBroadcaster());
            Symbol.Initialize((gdi.DynamicImageList_t*)waypointImages, Module1.GetImages(waypointImages));
            ToolTip.SetToolTip(Symbol, String.Format(Module1.GetResManager2().GetString("Waypoint symbol tooltip"), Module1.GetResManager().GetString("map (lowercase)")));

            // BeginUpdate and EndUpdate stop the combo from repainting once per added item.
            DisplayMode.BeginUpdate();
            DisplayMode.Items.Clear();
            DisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kPositionAndName));
            DisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kPositionAndSymbol));
            DisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kPositionOnly));
            DisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kSymbolAndName));
            DisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kSymbolOnly));
            DisplayMode.EndUpdate();
        }

        /// <summary>
        /// Binds the common fields to the waypoint and subscribes to its changes. Every step here
        /// is undone in HideProperties, which must run before the next ShowProperties.
        /// </summary>
        public virtual void ShowProperties(WaypointTag_t aWptTag)
        {
            Waypoint = aWptTag;

            OuterLayout.SuspendLayout();
            try
            {
                bool canModifyData = Module1.GetUserDataEditor().CanModifyData();
                NameText.ReadOnly = !canModifyData;
                Position.ReadOnly = !canModifyData;
                Symbol.Enabled = canModifyData;
                DisplayMode.Enabled = canModifyData;

                // Name and position write back only when the box validates, not on each keystroke.
                Binding nameBinding = new Binding("Text", aWptTag, "Name", true, DataSourceUpdateMode.OnValidation);
                nameBinding.Parse += new ConvertEventHandler(Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleWptNameParse);
                NameText.DataBindings.Add(nameBinding);

                Binding positionBinding = new Binding("Text", aWptTag, "Position", true, DataSourceUpdateMode.OnValidation);
                positionBinding.Format += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat);
                positionBinding.Parse += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse);
                Position.DataBindings.Add(positionBinding);

                // The dates are shown only, so they are read from the waypoint and never written.
                DateModified.DataBindings.Add("Text", aWptTag, "DateModified", false, DataSourceUpdateMode.Never);
                DateCreated.DataBindings.Add("Text", aWptTag, "DateCreated", false, DataSourceUpdateMode.Never);

                Module1.GetDelayedBinding().Register(NameText);
                Module1.GetDelayedBinding().Register(Position);

                Symbol.Symbol = aWptTag.Symbol;
                DisplayMode.SelectedItem = aWptTag.DisplayMode;
            }
            finally
            {
                OuterLayout.ResumeLayout(true);
            }

            Symbol.SymbolChanged += new EventHandler(HandleSymbolControlChanged);
            DisplayMode.SelectionChangeCommitted += new EventHandler(HandleDisplayModeControlChanged);
            aWptTag.SymbolChanged += new EventHandler(HandleSymbolDataChanged);
            Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
        }

        public virtual void HideProperties()
        {
            Symbol.SymbolChanged -= new EventHandler(HandleSymbolControlChanged);
            DisplayMode.SelectionChangeCommitted -= new EventHandler(HandleDisplayModeControlChanged);
            Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);

            // Waypoint is null if HideProperties runs before any ShowProperties or runs twice.
            WaypointTag_t waypoint = Waypoint;
            if (waypoint != null)
                waypoint.SymbolChanged -= new EventHandler(HandleSymbolDataChanged);

            Module1.GetDelayedBinding().Unregister(NameText);
            Module1.GetDelayedBinding().Unregister(Position);

            MakeBindingsInert(NameText, Position, DateModified, DateCreated);

            NameText.DataBindings.Clear();
            Position.DataBindings.Clear();
            DateModified.DataBindings.Clear();
            DateCreated.DataBindings.Clear();

            Waypoint = null;
        }

        /// <summary>
        /// Mono's DataBindings.Clear leaves a binding hooked to its control and its data: the
        /// bindings of the controls are made inert before they are cleared, so the text of the next
        /// item shown is never written into the one shown before, nor its text into the boxes.
        /// </summary>
        internal static void MakeBindingsInert(params Control[] aControls)
        {
            foreach (Control control in aControls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                    binding.ControlUpdateMode = ControlUpdateMode.Never;
                }
            }
        }

        protected override void Dispose(bool aDisposing)
        {
            try
            {
                if (aDisposing && Components != null)
                    Components.Dispose();
            }
            finally
            {
                base.Dispose(aDisposing);
            }
        }

        private void HandleSymbolControlChanged(object aSender, EventArgs aArgs)
        {
            WaypointTag_t waypoint = Waypoint;
            if (waypoint != null && waypoint.Symbol != Symbol.Symbol)
                waypoint.Symbol = Symbol.Symbol;
        }

        private void HandleSymbolDataChanged(object aSender, EventArgs aArgs)
        {
            WaypointTag_t waypoint = Waypoint;
            if (waypoint != null)
                Symbol.Symbol = waypoint.Symbol;
        }

        private void HandleDisplayModeControlChanged(object aSender, EventArgs aArgs)
        {
            WaypointTag_t waypoint = Waypoint;
            DisplayModeTag_t mode = DisplayMode.SelectedItem as DisplayModeTag_t;
            if (waypoint != null && mode != null)
                waypoint.DisplayMode = mode;
        }

        private void HandleGeoSettingsChanged()
        {
            // Reading the value again runs HandlePositionFormat, so the text follows the new
            // coordinate settings.
            Module1.GetDelayedBinding().ReadValue(Position);
        }
    }
}
