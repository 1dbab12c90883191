/*
 * Shows one Yelp search result as a panel, with a photo on the left and, to its right, the
 * business name above a rating image and the review count. The constructor must run
 * InitializeComponent first to build the nested table layouts, then fills them from a
 * YelpResult_t. It also gathers the controls into a list exposed through SelectableControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// represents an individual Yelp result (the panel) .. fancy
    /// </summary>
    internal partial class YelpFindResultPanel_t : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel mPanelLayout;
        private TableLayoutPanel mDataLayout;
        private TableLayoutPanel mYelpLayout;
        private Label mTitleLabel;
        private Label mRatingsNumberLabel;
        private PictureBox mYelpRating;
        private PictureBox mYelpPicture;
        /// <summary>
        /// Seven entries, the four content controls and the three layouts, added in the
        /// constructor.
        /// </summary>
        private List<Control> mSelectableControls;

        public YelpFindResultPanel_t(YelpResult_t aResult)
        {
            InitializeComponent();
            mTitleLabel.Text = aResult.Name;
            // A ReviewCount of 12, for example, shows as "( 12 )".
            mRatingsNumberLabel.Text = "( " + Convert.ToString(aResult.ReviewCount) + " )";
            // ImageLocation has each PictureBox load its image from the given path or URL.
            mYelpRating.ImageLocation = aResult.RatingImageLink;
            mYelpPicture.ImageLocation = aResult.PhotoLink;

            mSelectableControls = new List<Control>();
            mSelectableControls.Add((Control)mTitleLabel);
            mSelectableControls.Add((Control)mRatingsNumberLabel);
            mSelectableControls.Add((Control)mYelpRating);
            mSelectableControls.Add((Control)mYelpPicture);
            mSelectableControls.Add((Control)mPanelLayout);
            mSelectableControls.Add((Control)mDataLayout);
            mSelectableControls.Add((Control)mYelpLayout);
        }

        public List<Control> SelectableControls
        {
            // Returns the field itself, so changes a caller makes to the list affect this panel's
            // list.
            get { return mSelectableControls; }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YelpFindResultPanel_t));
            this.mPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mYelpPicture = new System.Windows.Forms.PictureBox();
            this.mDataLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTitleLabel = new System.Windows.Forms.Label();
            this.mYelpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mYelpRating = new System.Windows.Forms.PictureBox();
            this.mRatingsNumberLabel = new System.Windows.Forms.Label();
            this.mPanelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpPicture)).BeginInit();
            this.mDataLayout.SuspendLayout();
            this.mYelpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpRating)).BeginInit();
            this.SuspendLayout();
            // 
            // mPanelLayout
            // 
            resources.ApplyResources(this.mPanelLayout, "mPanelLayout");
            this.mPanelLayout.Controls.Add(this.mYelpPicture, 0, 0);
            this.mPanelLayout.Controls.Add(this.mDataLayout, 1, 0);
            this.mPanelLayout.Name = "mPanelLayout";
            // 
            // mYelpPicture
            // 
            resources.ApplyResources(this.mYelpPicture, "mYelpPicture");
            this.mYelpPicture.Name = "mYelpPicture";
            this.mYelpPicture.TabStop = false;
            // 
            // mDataLayout
            // 
            resources.ApplyResources(this.mDataLayout, "mDataLayout");
            this.mDataLayout.Controls.Add(this.mTitleLabel, 0, 0);
            this.mDataLayout.Controls.Add(this.mYelpLayout, 0, 1);
            this.mDataLayout.Name = "mDataLayout";
            // 
            // mTitleLabel
            // 
            resources.ApplyResources(this.mTitleLabel, "mTitleLabel");
            this.mTitleLabel.Name = "mTitleLabel";
            // 
            // mYelpLayout
            // 
            resources.ApplyResources(this.mYelpLayout, "mYelpLayout");
            this.mYelpLayout.Controls.Add(this.mYelpRating, 0, 0);
            this.mYelpLayout.Controls.Add(this.mRatingsNumberLabel, 1, 0);
            this.mYelpLayout.Name = "mYelpLayout";
            // 
            // mYelpRating
            // 
            resources.ApplyResources(this.mYelpRating, "mYelpRating");
            this.mYelpRating.Name = "mYelpRating";
            this.mYelpRating.TabStop = false;
            // 
            // mRatingsNumberLabel
            // 
            resources.ApplyResources(this.mRatingsNumberLabel, "mRatingsNumberLabel");
            this.mRatingsNumberLabel.Name = "mRatingsNumberLabel";
            // 
            // YelpFindResultPanel_t
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mPanelLayout);
            this.Name = "YelpFindResultPanel_t";
            this.mPanelLayout.ResumeLayout(false);
            this.mPanelLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpPicture)).EndInit();
            this.mDataLayout.ResumeLayout(false);
            this.mDataLayout.PerformLayout();
            this.mYelpLayout.ResumeLayout(false);
            this.mYelpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpRating)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ReleaseComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // The finally block makes base.Dispose run even if ReleaseComponents throws.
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
