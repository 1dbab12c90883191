/*
 * Shows the wizard's closing page after a geocache is created: an information icon, localized
 * header and caption texts, and a link to edit and publish the cache online. The constructor
 * builds the controls and then fills in the icon and texts, disposing the page if either step
 * throws. Clicking the link opens the string stored in its LinkData, if there is one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class OpenCacheCreationSuccessPage_t : WizardPage_t
    {
        ///<remarks>Constructors</remarks>
        
        public OpenCacheCreationSuccessPage_t( OpenCachingCreateCacheDialog_t aParentDialog )
        {
            this.mParentDialog = aParentDialog;

            // Stays false if either setup step throws; the finally block then disposes the
            // half-built page through the base class while the exception goes on to the caller.
            bool lCreationSuccessful = false;
            try
            {
                this.InitializeComponent();
                this.Initialize();
                lCreationSuccessful = true;
            }
            finally
            {
                if( !lCreationSuccessful )
                {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// Tells the user that the geocache was created; the link leads to it online when the
        /// service gave its address.
        /// </summary>
        private void Initialize()
        {
            // The stock information icon becomes a bitmap for the picture box; each text is looked
            // up through Module1.GetResManager2 by its English wording.
            this.mIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            this.mPageHeaderLabel.Text = Module1.GetResManager2().GetString( "The geocache was created." );
            this.mPageCaptionLabel.Text = Module1.GetResManager2().GetString( "It is not published until you edit and publish it online." );
            this.mEditAndPublishCacheLink.Text = Module1.GetResManager2().GetString( "Edit and publish the geocache online" );
        }

        ///<remarks>Properties</remarks>
        
        public override void SetDefaultState()
        {
            this.mMainTableLayout.Focus();
        }
	    	    
	    public override bool EnableFinish()
	    {
		    bool lEnable = true;
		    return lEnable;
	    }
        
        public OpenCachingCreateCacheDialog_t ParentDialog
        {
            get
            {
                OpenCachingCreateCacheDialog_t lParentDialog = this.mParentDialog;
                return lParentDialog;
            }
        }
        
        ///<remarks>Methods</remarks>
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeInternal()
        {
            if( components != null )
            {
                IDisposable lComponents = components;
                if( lComponents != null )
                {
                    lComponents.Dispose();
                }
            }
        }
        
        private void HandleEditAndPublishLinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            string lUrl = null;

            // The as cast gives null for LinkData that is not a string, and null or empty data
            // makes the click do nothing.
            lUrl = e.Link.LinkData as string;
            if( !string.IsNullOrEmpty( lUrl ) )
            {
                Module1.OpenUrl( lUrl );
            }
        }

        /// <summary>
        /// The icon spans three rows of column 0, beside the header, caption and link in rows 0 to
        /// 2 of column 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources;
            resources = new System.ComponentModel.ComponentResourceManager( typeof( OpenCacheCreationSuccessPage_t ) );
            this.mMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mIcon = new System.Windows.Forms.PictureBox();
            this.mPageHeaderLabel = new System.Windows.Forms.Label();
            this.mPageCaptionLabel = new System.Windows.Forms.Label();
            this.mEditAndPublishCacheLink = new System.Windows.Forms.LinkLabel();
            this.mMainTableLayout.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mIcon ) ).BeginInit();
            this.SuspendLayout();
            // 
            // mMainTableLayout
            // 
            resources.ApplyResources( this.mMainTableLayout, "mMainTableLayout" );
            this.mMainTableLayout.Controls.Add( this.mIcon, 0, 0 );
            this.mMainTableLayout.Controls.Add( this.mPageHeaderLabel, 1, 0 );
            this.mMainTableLayout.Controls.Add( this.mPageCaptionLabel, 1, 1 );
            this.mMainTableLayout.Controls.Add( this.mEditAndPublishCacheLink, 1, 2 );
            this.mMainTableLayout.Name = "mMainTableLayout";
            // 
            // mIcon
            // 
            resources.ApplyResources( this.mIcon, "mIcon" );
            this.mIcon.Name = "mIcon";
            this.mMainTableLayout.SetRowSpan( this.mIcon, 3 );
            this.mIcon.TabStop = false;
            // 
            // mPageHeaderLabel
            // 
            resources.ApplyResources( this.mPageHeaderLabel, "mPageHeaderLabel" );
            this.mPageHeaderLabel.Name = "mPageHeaderLabel";
            // 
            // mPageCaptionLabel
            // 
            resources.ApplyResources( this.mPageCaptionLabel, "mPageCaptionLabel" );
            this.mPageCaptionLabel.Name = "mPageCaptionLabel";
            // 
            // mEditAndPublishCacheLink
            // 
            resources.ApplyResources( this.mEditAndPublishCacheLink, "mEditAndPublishCacheLink" );
            this.mEditAndPublishCacheLink.Name = "mEditAndPublishCacheLink";
            this.mEditAndPublishCacheLink.TabStop = true;
            this.mEditAndPublishCacheLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.HandleEditAndPublishLinkClicked );
            // 
            // $this
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.mMainTableLayout );
            this.Name = "OpenCacheCreationSuccessPage_t";
            this.mMainTableLayout.ResumeLayout( false );
            this.mMainTableLayout.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mIcon ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        
        private System.Windows.Forms.TableLayoutPanel mMainTableLayout;
        private System.Windows.Forms.PictureBox mIcon;
        private System.Windows.Forms.Label mPageHeaderLabel;
        private System.Windows.Forms.Label mPageCaptionLabel;
        private System.Windows.Forms.LinkLabel mEditAndPublishCacheLink;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// With disposing true the container is released first, and the base class still runs if
        /// that throws; with false only the base class runs.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    this.DisposeInternal();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }

        ///<remarks>Instance variables</remarks>
        
        private OpenCachingCreateCacheDialog_t mParentDialog;
    } // OpenCacheCreationSuccessPage_t        
} // bc
