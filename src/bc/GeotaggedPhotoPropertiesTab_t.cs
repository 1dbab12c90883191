/*
 * Shows the properties of a waypoint made from a photo. The base tab fills the shared fields
 * through the control properties overridden at the end, and this class adds the photo and a notes
 * box bound to the waypoint's Description. ShowProperties binds the notes and loads the photo;
 * HideProperties clears that binding and releases the image, so it has to run before the next
 * ShowProperties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Properties tab for a waypoint made from a geotagged photo. Besides the common waypoint
    /// fields it shows the photo and its notes, which are written back to the waypoint description.
    /// </summary>
    internal class GeotaggedPhotoPropertiesTab_t : WaypointPropertiesTabBase_t
    {
        private WaypointTag_t mWaypoint;

        private IContainer components;
        private FlowLayoutPanel mOuterLayout;
        private Native.PropertiesTextBox_t mNameText;
        private Native.PropertiesTextBox_t mPosition;
        private ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private Label mDateModified;
        private Label mDateCreated;
        private PictureBox mPhoto;
        private TextBox mNotes;
        private ToolTip mToolTip;

        public GeotaggedPhotoPropertiesTab_t()
        {
            // If either step throws, the half-built control is disposed before the exception is
            // rethrown.
            try
            {
                InitializeComponent();
                Initialize();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public override void ShowProperties(WaypointTag_t aWptTag)
        {
            base.ShowProperties(aWptTag);

            // The notes can be edited only when the user data editor allows changes.
            mNotes.ReadOnly = !Module1.GetUserDataEditor().CanModifyData();
            // With OnValidation, Description is written only when the box validates, such as when
            // it loses focus, and not on every keystroke.
            mNotes.DataBindings.Add("Text", aWptTag, "Description", false, DataSourceUpdateMode.OnValidation);
            Module1.GetDelayedBinding().Register(mNotes);

            GeotaggedPhoto_t photo = aWptTag.PhotoWaypoint;
            SetPhoto(photo != null ? photo.FilePath : null);
            mToolTip.SetToolTip(mPhoto, photo != null ? photo.FilePath : string.Empty);
        }

        public override void HideProperties()
        {
            base.HideProperties();

            // These steps undo ShowProperties. Clearing the bindings lets the next ShowProperties
            // add its Text binding again, because a second binding to the same property would be
            // refused.
            Module1.GetDelayedBinding().Unregister(mNotes);
            MakeBindingsInert(mNotes);
            mNotes.DataBindings.Clear();
            SetPhoto(null);
        }

        /// <summary>
        /// Shows the photo at the path, or nothing when the path is empty or the file cannot be
        /// read. The file is read into memory so it is not kept locked while the tab is shown.
        /// </summary>
        private void SetPhoto(string aPath)
        {
            // The old image is taken out of the box before it is disposed, so the box never paints
            // a disposed image.
            Image old = mPhoto.Image;
            mPhoto.Image = null;
            if (old != null)
                old.Dispose();

            if (string.IsNullOrEmpty(aPath) || !File.Exists(aPath))
                return;

            try
            {
                // Image.FromStream needs its stream for as long as the image lives. Copying it
                // into a new Bitmap lets both the stream and the source image be disposed at once.
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(aPath)))
                using (Image image = Image.FromStream(stream))
                    mPhoto.Image = new Bitmap(image);
            }
            catch (Exception e) when (e is IOException || e is ArgumentException || e is UnauthorizedAccessException)
            {
                // A missing or unreadable photo leaves the picture empty; the other fields stay
                // usable.
            }
        }

        private static Label NewLabel(string aResourceName)
        {
            Label label = new Label();
            label.AutoSize = true;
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
            this.mPhoto = new PictureBox();
            this.mNotes = new TextBox();
            this.mToolTip = new ToolTip(this.components);
            this.mOuterLayout.SuspendLayout();
            ((ISupportInitialize)this.mPhoto).BeginInit();
            this.SuspendLayout();

            this.mOuterLayout.AutoScroll = true;
            this.mOuterLayout.Dock = DockStyle.Fill;
            this.mOuterLayout.FlowDirection = FlowDirection.TopDown;
            this.mOuterLayout.WrapContents = false;
            this.mOuterLayout.Name = "mOuterLayout";

            this.mPhoto.Name = "mPhoto";
            this.mPhoto.Size = new Size(250, 188);
            this.mPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.mPhoto.TabStop = false;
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
            this.mNotes.Multiline = true;
            this.mNotes.ScrollBars = ScrollBars.Vertical;
            this.mNotes.Name = "mNotes";
            this.mNotes.Size = new Size(250, 80);
            this.mDateModified.AutoSize = true;
            this.mDateModified.Name = "mDateModified";
            this.mDateCreated.AutoSize = true;
            this.mDateCreated.Name = "mDateCreated";

            this.mOuterLayout.Controls.Add(this.mPhoto);
            this.mOuterLayout.Controls.Add(NewLabel("Name"));
            this.mOuterLayout.Controls.Add(this.mNameText);
            this.mOuterLayout.Controls.Add(NewLabel("Display"));
            this.mOuterLayout.Controls.Add(this.mDisplayMode);
            this.mOuterLayout.Controls.Add(this.mSymbol);
            this.mOuterLayout.Controls.Add(NewLabel("Position"));
            this.mOuterLayout.Controls.Add(this.mPosition);
            this.mOuterLayout.Controls.Add(NewLabel("Notes"));
            this.mOuterLayout.Controls.Add(this.mNotes);
            this.mOuterLayout.Controls.Add(NewLabel("Modified"));
            this.mOuterLayout.Controls.Add(this.mDateModified);
            this.mOuterLayout.Controls.Add(NewLabel("Created"));
            this.mOuterLayout.Controls.Add(this.mDateCreated);

            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mOuterLayout);
            this.Name = "GeotaggedPhotoPropertiesTab_t";
            ((ISupportInitialize)this.mPhoto).EndInit();
            this.mOuterLayout.ResumeLayout(false);
            this.mOuterLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool aDisposing)
        {
            // mPhoto can be null here when the constructor's catch disposes after
            // InitializeComponent failed early.
            if (aDisposing && mPhoto != null && mPhoto.Image != null)
            {
                mPhoto.Image.Dispose();
                mPhoto.Image = null;
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// These overrides give the base tab the controls that it fills and binds.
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
