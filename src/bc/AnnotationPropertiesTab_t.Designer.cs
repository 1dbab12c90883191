namespace bc
{
    class AnnotationPropertiesTab_t
        : WaypointPropertiesTabBase_t
    {
        private WaypointTag_t mWaypoint;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private Native.PropertiesTextBox_t mNameText;
        private Native.PropertiesTextBox_t mPosition;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.FlowLayoutPanel mOuterLayout;
        private System.Windows.Forms.Label mDate;
        private System.Windows.Forms.Label mDateCreated;
        private System.Windows.Forms.TextBox mNotes;

        public AnnotationPropertiesTab_t()
        {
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
            mNotes.DataBindings.Add("Text", mWaypoint, "Description", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void HideProperties()
        {
            base.HideProperties();
            MakeBindingsInert(mNotes);
            mNotes.DataBindings.Clear();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnotationPropertiesTab_t));
            System.Windows.Forms.Label theNameLabel;
            System.Windows.Forms.TableLayoutPanel theNamePanel;
            this.mNameText = new Native.PropertiesTextBox_t();
            this.mDisplayMode = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label theSymbolLabel;
            System.Windows.Forms.TableLayoutPanel theDisplayPanel;
            this.mSymbol = new WaypointSymbolCombo_t();
            System.Windows.Forms.Label thePositionLabel;
            System.Windows.Forms.TableLayoutPanel thePositionPanel;
            this.mPosition = new Native.PropertiesTextBox_t();
            this.mDate = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theDateLabel;
            System.Windows.Forms.TableLayoutPanel theDatePanel;
            System.Windows.Forms.Label theNotesLabel;
            System.Windows.Forms.TableLayoutPanel theNotesLayoutPanel;
            this.mNotes = new System.Windows.Forms.TextBox();
            this.mDateCreated = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theDateCreatedLabel;
            System.Windows.Forms.TableLayoutPanel theDateCreatedPanel;
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
            theNameLabel = new System.Windows.Forms.Label();
            theNamePanel = new System.Windows.Forms.TableLayoutPanel();
            theSymbolLabel = new System.Windows.Forms.Label();
            theDisplayPanel = new System.Windows.Forms.TableLayoutPanel();
            thePositionLabel = new System.Windows.Forms.Label();
            thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
            theDateLabel = new System.Windows.Forms.Label();
            theDatePanel = new System.Windows.Forms.TableLayoutPanel();
            theNotesLabel = new System.Windows.Forms.Label();
            theNotesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theDateCreatedLabel = new System.Windows.Forms.Label();
            theDateCreatedPanel = new System.Windows.Forms.TableLayoutPanel();
            theNamePanel.SuspendLayout();
            theDisplayPanel.SuspendLayout();
            thePositionPanel.SuspendLayout();
            theDatePanel.SuspendLayout();
            theNotesLayoutPanel.SuspendLayout();
            theDateCreatedPanel.SuspendLayout();
            this.mOuterLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theNameLabel
            // 
            resources.ApplyResources(theNameLabel, "theNameLabel");
            theNameLabel.Name = "theNameLabel";
            // 
            // theNamePanel
            // 
            resources.ApplyResources(theNamePanel, "theNamePanel");
            theNamePanel.Controls.Add(this.mNameText, 1, 0);
            theNamePanel.Controls.Add(theNameLabel, 0, 0);
            theNamePanel.Name = "theNamePanel";
            // 
            // mNameText
            // 
            resources.ApplyResources(this.mNameText, "mNameText");
            this.mNameText.Name = "mNameText";
            // 
            // mDisplayMode
            // 
            resources.ApplyResources(this.mDisplayMode, "mDisplayMode");
            this.mDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDisplayMode.FormattingEnabled = true;
            this.mDisplayMode.Name = "mDisplayMode";
            this.mToolTip.SetToolTip(this.mDisplayMode, resources.GetString("mDisplayMode.ToolTip"));
            // 
            // theSymbolLabel
            // 
            resources.ApplyResources(theSymbolLabel, "theSymbolLabel");
            theSymbolLabel.Name = "theSymbolLabel";
            // 
            // theDisplayPanel
            // 
            resources.ApplyResources(theDisplayPanel, "theDisplayPanel");
            theDisplayPanel.Controls.Add(this.mDisplayMode, 2, 0);
            theDisplayPanel.Controls.Add(this.mSymbol, 1, 0);
            theDisplayPanel.Controls.Add(theSymbolLabel, 0, 0);
            theDisplayPanel.Name = "theDisplayPanel";
            // 
            // mSymbol
            // 
            this.mSymbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.mSymbol, "mSymbol");
            this.mSymbol.MinimumSize = new System.Drawing.Size(50, 0);
            this.mSymbol.Name = "mSymbol";
            // 
            // thePositionLabel
            // 
            resources.ApplyResources(thePositionLabel, "thePositionLabel");
            thePositionLabel.Name = "thePositionLabel";
            // 
            // thePositionPanel
            // 
            resources.ApplyResources(thePositionPanel, "thePositionPanel");
            thePositionPanel.Controls.Add(this.mPosition, 1, 0);
            thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
            thePositionPanel.Name = "thePositionPanel";
            // 
            // mPosition
            // 
            resources.ApplyResources(this.mPosition, "mPosition");
            this.mPosition.Name = "mPosition";
            // 
            // theDateLabel
            // 
            resources.ApplyResources(theDateLabel, "theDateLabel");
            theDateLabel.Name = "theDateLabel";
            // 
            // theDatePanel
            // 
            resources.ApplyResources(theDatePanel, "theDatePanel");
            theDatePanel.Controls.Add(theDateLabel, 0, 0);
            theDatePanel.Controls.Add(this.mDate, 1, 0);
            theDatePanel.Name = "theDatePanel";
            // 
            // mDate
            // 
            resources.ApplyResources(this.mDate, "mDate");
            this.mDate.Name = "mDate";
            // 
            // theNotesLabel
            // 
            resources.ApplyResources(theNotesLabel, "theNotesLabel");
            theNotesLabel.Name = "theNotesLabel";
            // 
            // theNotesLayoutPanel
            // 
            resources.ApplyResources(theNotesLayoutPanel, "theNotesLayoutPanel");
            theNotesLayoutPanel.Controls.Add(theNotesLabel, 0, 0);
            theNotesLayoutPanel.Controls.Add(this.mNotes, 1, 0);
            theNotesLayoutPanel.Name = "theNotesLayoutPanel";
            // 
            // mNotes
            // 
            resources.ApplyResources(this.mNotes, "mNotes");
            this.mNotes.Name = "mNotes";
            // 
            // theDateCreatedLabel
            // 
            resources.ApplyResources(theDateCreatedLabel, "theDateCreatedLabel");
            theDateCreatedLabel.Name = "theDateCreatedLabel";
            // 
            // theDateCreatedPanel
            // 
            resources.ApplyResources(theDateCreatedPanel, "theDateCreatedPanel");
            theDateCreatedPanel.Controls.Add(theDateCreatedLabel, 0, 0);
            theDateCreatedPanel.Controls.Add(this.mDateCreated, 1, 0);
            theDateCreatedPanel.Name = "theDateCreatedPanel";
            // 
            // mDateCreated
            // 
            resources.ApplyResources(this.mDateCreated, "mDateCreated");
            this.mDateCreated.Name = "mDateCreated";
            // 
            // mOuterLayout
            // 
            this.mOuterLayout.Controls.Add(theNamePanel);
            this.mOuterLayout.Controls.Add(theDisplayPanel);
            this.mOuterLayout.Controls.Add(thePositionPanel);
            this.mOuterLayout.Controls.Add(theDatePanel);
            this.mOuterLayout.Controls.Add(theNotesLayoutPanel);
            this.mOuterLayout.Controls.Add(theDateCreatedPanel);
            resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
            this.mOuterLayout.Name = "mOuterLayout";
            // 
            // AnnotationPropertiesTab_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mOuterLayout);
            this.Name = "AnnotationPropertiesTab_t";
            theNamePanel.ResumeLayout(false);
            theNamePanel.PerformLayout();
            theDisplayPanel.ResumeLayout(false);
            thePositionPanel.ResumeLayout(false);
            thePositionPanel.PerformLayout();
            theDatePanel.ResumeLayout(false);
            theNotesLayoutPanel.ResumeLayout(false);
            theNotesLayoutPanel.PerformLayout();
            theDateCreatedPanel.ResumeLayout(false);
            this.mOuterLayout.ResumeLayout(false);
            this.mOuterLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override System.Windows.Forms.ComboBox DisplayMode
        {
            get { return mDisplayMode; }
        }

        protected override WaypointTag_t Waypoint
        {
            get { return mWaypoint; }
            set { mWaypoint = value; }
        }

        protected override WaypointSymbolCombo_t Symbol
        {
            get { return mSymbol; }
        }

        protected override System.Windows.Forms.TextBox NameText
        {
            get { return mNameText; }
        }

        protected override System.ComponentModel.IContainer Components
        {
            get { return components; }
        }

        protected override System.Windows.Forms.TextBox Position
        {
            get { return mPosition; }
        }

        protected override System.Windows.Forms.ToolTip ToolTip
        {
            get { return mToolTip; }
        }

        protected override System.Windows.Forms.FlowLayoutPanel OuterLayout
        {
            get { return mOuterLayout; }
        }

        protected override System.Windows.Forms.Label DateModified
        {
            get { return mDate; }
        }

        protected override System.Windows.Forms.Label DateCreated
        {
            get { return mDateCreated; }
        }

    }
}
