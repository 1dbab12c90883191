using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    internal partial class FindStatusTable_t : UserControl
    {
        private TableLayoutPanel mStatusTable;
        private Label mStatusLabel;
        private PictureBox mProgressBox;
        private PictureBox mStopBox;
        private Label mShowingLabel;
        private PictureBox mRefreshBox;
        private Image mRefreshImage;
        private Image mRefreshHighlightImage;
        private Image mStopImage;
        private Image mStopHighlightImage;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip mToolTip;

        public FindStatusTable_t()
        {
            mRefreshImage = Module1.GetResManager2().Image("refresh");
            mRefreshHighlightImage = Module1.GetResManager2().Image("refresh_hover");
            mStopImage = Module1.GetResManager2().Image("cancel1");
            mStopHighlightImage = Module1.GetResManager2().Image("cancel_hover");

            InitializeComponent();

            // Make the height of the status labels exactly the size of the text.
            SizeF sizeOfText = CreateGraphics().MeasureString("A", mStatusLabel.Font);

            int h = Convert.ToInt32(Math.Ceiling((Double)sizeOfText.Height));
            Size s = new Size(0, h);
            mStatusLabel.MaximumSize = s;

            sizeOfText = CreateGraphics().MeasureString("A", mShowingLabel.Font);

            h = Convert.ToInt32(Math.Ceiling((Double)sizeOfText.Height));
            s = new Size(0, h);
            mShowingLabel.MaximumSize = s;

            SearchCompleted();
        }

        private void ReleaseComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        public void SearchStarted()
        {
            mStatusTable.SuspendLayout();

            mStatusLabel.Visible = true;
            mProgressBox.Visible = true;
            mStopBox.Visible = true;

            mShowingLabel.Visible = false;
            mRefreshBox.Visible = false;

            mStatusTable.ResumeLayout();
        }

        public void SearchCompleted()
        {
            mStatusTable.SuspendLayout();

            mStatusLabel.Visible = false;
            mProgressBox.Visible = false;
            mStopBox.Visible = false;

            mShowingLabel.Visible = true;
            mRefreshBox.Visible = true;

            mStatusTable.ResumeLayout();
        }

        public PictureBox RefreshButton
        {
            get { return mRefreshBox; }
        }

        public PictureBox StopButton
        {
            get { return mStopBox; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindStatusTable_t));
            this.mStatusTable = new System.Windows.Forms.TableLayoutPanel();
            this.mStatusLabel = new System.Windows.Forms.Label();
            this.mProgressBox = new System.Windows.Forms.PictureBox();
            this.mStopBox = new System.Windows.Forms.PictureBox();
            this.mShowingLabel = new System.Windows.Forms.Label();
            this.mRefreshBox = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mStatusTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStopBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRefreshBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mStatusTable
            // 
            resources.ApplyResources(this.mStatusTable, "mStatusTable");
            this.mStatusTable.BackColor = System.Drawing.SystemColors.Window;
            this.mStatusTable.Controls.Add(this.mStatusLabel, 0, 0);
            this.mStatusTable.Controls.Add(this.mProgressBox, 1, 0);
            this.mStatusTable.Controls.Add(this.mStopBox, 2, 0);
            this.mStatusTable.Controls.Add(this.mShowingLabel, 0, 1);
            this.mStatusTable.Controls.Add(this.mRefreshBox, 2, 1);
            this.mStatusTable.Name = "mStatusTable";
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // mProgressBox
            // 
            resources.ApplyResources(this.mProgressBox, "mProgressBox");
            this.mProgressBox.Name = "mProgressBox";
            this.mProgressBox.TabStop = false;
            // 
            // mStopBox
            // 
            resources.ApplyResources(this.mStopBox, "mStopBox");
            this.mStopBox.Name = "mStopBox";
            this.mStopBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mStopBox, resources.GetString("mStopBox.ToolTip"));
            this.mStopBox.MouseLeave += new System.EventHandler(this.HandleStopMouseLeave);
            this.mStopBox.MouseEnter += new System.EventHandler(this.HandleStopMouseEnter);
            // 
            // mShowingLabel
            // 
            resources.ApplyResources(this.mShowingLabel, "mShowingLabel");
            this.mShowingLabel.Name = "mShowingLabel";
            // 
            // mRefreshBox
            // 
            resources.ApplyResources(this.mRefreshBox, "mRefreshBox");
            this.mRefreshBox.Name = "mRefreshBox";
            this.mRefreshBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mRefreshBox, resources.GetString("mRefreshBox.ToolTip"));
            this.mRefreshBox.MouseLeave += new System.EventHandler(this.HandleRefreshMouseLeave);
            this.mRefreshBox.MouseEnter += new System.EventHandler(this.HandleRefreshMouseEnter);
            // 
            // FindStatusTable_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mStatusTable);
            this.Name = "FindStatusTable_t";
            this.mStatusTable.ResumeLayout(false);
            this.mStatusTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStopBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRefreshBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void HandleRefreshMouseEnter(object aSender, EventArgs aArgs)
        {
            mRefreshBox.Image = mRefreshHighlightImage;
        }

        private void HandleRefreshMouseLeave(object aSender, EventArgs aArgs)
        {
            mRefreshBox.Image = mRefreshImage;
        }

        private void HandleStopMouseEnter(object aSender, EventArgs aArgs)
        {
            mStopBox.Image = mStopHighlightImage;
        }

        private void HandleStopMouseLeave(object aSender, EventArgs aArgs)
        {
            mStopBox.Image = mStopImage;
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
