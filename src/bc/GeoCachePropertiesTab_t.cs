/*
 * Shows a waypoint's geocache details in a properties tab. The base class handles the common
 * waypoint fields through the controls that the protected overrides at the end return.
 * ShowProperties subscribes to the tag's DataChanged event and HideProperties unsubscribes, so the
 * two calls come in pairs around each shown waypoint. While a tag is shown, every change to its
 * data rewrites the details, hints and description through ShowGeoCache. Those three fields stay
 * empty when the waypoint has no cache tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Properties tab for a waypoint that carries geocache data. The common waypoint fields come
    /// from the base; below them the cache details are shown read only, since they come from the
    /// cache listing and are not edited here.
    /// </summary>
    internal class GeoCachePropertiesTab_t : WaypointPropertiesTabBase_t
    {
        private WaypointTag_t mWaypoint;
        private GeoCacheTag_t mGeoCache;

        private IContainer components;
        private FlowLayoutPanel mOuterLayout;
        private Native.PropertiesTextBox_t mNameText;
        private Native.PropertiesTextBox_t mPosition;
        private ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private Label mDateModified;
        private Label mDateCreated;
        private Label mDetails;
        private TextBox mHints;
        private TextBox mDescription;
        private ToolTip mToolTip;

        public GeoCachePropertiesTab_t()
        {
            try
            {
                InitializeComponent();
                Initialize();
            }
            catch
            {
                // If InitializeComponent or Initialize throws, the controls already created are
                // released before the exception goes on to the caller.
                base.Dispose(true);
                throw;
            }
        }

        public override void ShowProperties(WaypointTag_t aWptTag)
        {
            base.ShowProperties(aWptTag);

            mGeoCache = aWptTag.GeoCache;
            // Subscribing means cache data that arrives after the tab is shown still reaches the
            // fields, through HandleGeoCacheDataChanged.
            if (mGeoCache != null)
                mGeoCache.DataChanged += new EventHandler(HandleGeoCacheDataChanged);
            ShowGeoCache();
        }

        public override void HideProperties()
        {
            base.HideProperties();

            if (mGeoCache != null)
                mGeoCache.DataChanged -= new EventHandler(HandleGeoCacheDataChanged);
            mGeoCache = null;
        }

        /// <summary>
        /// Writes the cache details into the read-only fields. A waypoint whose cache data is not
        /// loaded shows empty fields.
        /// </summary>
        private void ShowGeoCache()
        {
            if (mGeoCache == null)
            {
                mDetails.Text = string.Empty;
                mHints.Text = string.Empty;
                mDescription.Text = string.Empty;
                return;
            }

            string[] lines =
            {
                Line("Cache ID", mGeoCache.Id),
                Line("Type", mGeoCache.Type),
                Line("Container", mGeoCache.Container),
                Line("Difficulty", mGeoCache.Difficulty.ToString("0.#")),
                Line("Terrain", mGeoCache.Terrain.ToString("0.#")),
                Line("Placed by", mGeoCache.PlacedBy),
                Line("Placed on", mGeoCache.PlacedOn),
                Line("Location", mGeoCache.Location),
                Line("Status", mGeoCache.FoundStatus),
            };
            mDetails.Text = string.Join(Environment.NewLine, lines);
            mHints.Text = mGeoCache.EncodedHints;

            string shortText = mGeoCache.ShortDescriptionString;
            string longText = mGeoCache.LongDescriptionString;
            // Only the non-empty description is shown; when both have text they are joined by a
            // blank line, and when both are empty the field gets the long text.
            mDescription.Text = string.IsNullOrEmpty(shortText) ? longText
                : string.IsNullOrEmpty(longText) ? shortText
                : shortText + Environment.NewLine + Environment.NewLine + longText;
        }

        private static string Line(string aLabel, string aValue)
        {
            // aLabel is a resource name, not display text; the localised string is put before the
            // value.
            return Module1.GetResManager2().GetString(aLabel) + ": " + aValue;
        }

        private void HandleGeoCacheDataChanged(object aSender, EventArgs aArgs)
        {
            ShowGeoCache();
        }

        private static Label NewLabel(string aResourceName)
        {
            Label label = new Label();
            label.AutoSize = true;
            // The top margin of 6 separates each caption from the control above it.
            label.Margin = new Padding(3, 6, 3, 0);
            label.Text = Module1.GetResManager2().GetString(aResourceName);
            return label;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.mOuterLayout = new FlowLayoutPanel();
            this.mNameText = new Native.PropertiesTextBox_t();
            this.mPosition = new Native.PropertiesTextBox_t();
            this.mDisplayMode = new ComboBox();
            this.mSymbol = new WaypointSymbolCombo_t();
            this.mDateModified = new Label();
            this.mDateCreated = new Label();
            this.mDetails = new Label();
            this.mHints = new TextBox();
            this.mDescription = new TextBox();
            this.mToolTip = new ToolTip(this.components);
            this.mOuterLayout.SuspendLayout();
            this.SuspendLayout();

            this.mOuterLayout.AutoScroll = true;
            this.mOuterLayout.Dock = DockStyle.Fill;
            this.mOuterLayout.FlowDirection = FlowDirection.TopDown;
            this.mOuterLayout.WrapContents = false;
            this.mOuterLayout.Name = "mOuterLayout";

            this.mNameText.Name = "mNameText";
            this.mNameText.Width = 250;
            this.mDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mDisplayMode.Name = "mDisplayMode";
            this.mDisplayMode.Width = 250;
            this.mSymbol.DrawMode = DrawMode.OwnerDrawFixed;
            this.mSymbol.MinimumSize = new Size(50, 0);
            this.mSymbol.Name = "mSymbol";
            this.mSymbol.Width = 250;
            this.mPosition.Name = "mPosition";
            this.mPosition.Width = 250;
            this.mDateModified.AutoSize = true;
            this.mDateModified.Name = "mDateModified";
            this.mDateCreated.AutoSize = true;
            this.mDateCreated.Name = "mDateCreated";
            this.mDetails.AutoSize = true;
            this.mDetails.Name = "mDetails";
            this.mHints.Multiline = true;
            this.mHints.ReadOnly = true;
            this.mHints.Name = "mHints";
            this.mHints.Size = new Size(250, 40);
            this.mDescription.Multiline = true;
            this.mDescription.ReadOnly = true;
            this.mDescription.ScrollBars = ScrollBars.Vertical;
            this.mDescription.Name = "mDescription";
            this.mDescription.Size = new Size(250, 120);

            this.mOuterLayout.Controls.Add(NewLabel("Name"));
            this.mOuterLayout.Controls.Add(this.mNameText);
            this.mOuterLayout.Controls.Add(NewLabel("Display"));
            this.mOuterLayout.Controls.Add(this.mDisplayMode);
            this.mOuterLayout.Controls.Add(this.mSymbol);
            this.mOuterLayout.Controls.Add(NewLabel("Position"));
            this.mOuterLayout.Controls.Add(this.mPosition);
            this.mOuterLayout.Controls.Add(this.mDetails);
            this.mOuterLayout.Controls.Add(NewLabel("Hints"));
            this.mOuterLayout.Controls.Add(this.mHints);
            this.mOuterLayout.Controls.Add(NewLabel("Description"));
            this.mOuterLayout.Controls.Add(this.mDescription);
            this.mOuterLayout.Controls.Add(NewLabel("Modified"));
            this.mOuterLayout.Controls.Add(this.mDateModified);
            this.mOuterLayout.Controls.Add(NewLabel("Created"));
            this.mOuterLayout.Controls.Add(this.mDateCreated);

            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mOuterLayout);
            this.Name = "GeoCachePropertiesTab_t";
            this.mOuterLayout.ResumeLayout(false);
            this.mOuterLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These overrides hand the base class the controls built in InitializeComponent; Waypoint
        /// is stored in this class.
        /// </summary>
        protected override ComboBox DisplayMode { get { return mDisplayMode; } }
        protected override WaypointTag_t Waypoint { get { return mWaypoint; } set { mWaypoint = value; } }
        protected override WaypointSymbolCombo_t Symbol { get { return mSymbol; } }
        protected override TextBox NameText { get { return mNameText; } }
        protected override IContainer Components { get { return components; } }
        protected override TextBox Position { get { return mPosition; } }
        protected override ToolTip ToolTip { get { return mToolTip; } }
        protected override FlowLayoutPanel OuterLayout { get { return mOuterLayout; } }
        protected override Label DateModified { get { return mDateModified; } }
        protected override Label DateCreated { get { return mDateCreated; } }
    }
}
