/*
 * Presents a wizard page that holds a list view of geocaches for a multi-cache, with buttons and a
 * tooltip laid out beside it. The constructor builds the controls and then loads the warning text
 * in Initialize; if either step throws, the base control is disposed before the exception escapes.
 * Next checks the list's item count and moves the parent dialog to the description-and-hints page,
 * or else shows the warning in a modal box. Back returns the parent dialog to the data entry page.
 * The parent dialog is held for the page's lifetime and is the only route between pages.
 */
using System;
using System.Collections.Generic;

//-----------------------------------------------------------------------
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
	//--------------------------------------------------------------
	// Wizard page listing the caches that make up a multi-cache.
	//--------------------------------------------------------------
	internal partial class OpenCachingMultiCachePage_t : WizardPage_t
	{
		private System.Windows.Forms.TableLayoutPanel mMainTableLayoutPanel;
		private System.Windows.Forms.Label mMultiCacheListLabel;
		private System.Windows.Forms.TableLayoutPanel mControlsTableLayout;
		/// <summary>
		/// Its item count is the sole test used by CanProceedToNextPage; it draws no column
		/// headers.
		/// </summary>
		private System.Windows.Forms.ListView mGeocachesList;
		private System.Windows.Forms.FlowLayoutPanel mButtonFlowLayoutPanel;
		private System.Windows.Forms.Button mUpButton;
		private System.Windows.Forms.Button mInsertGeocacheButton;
		private System.Windows.Forms.Button mDownButton;
		private System.Windows.Forms.ToolTip mToolTip;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//--------------------------------------------------------------
		private OpenCachingCreateCacheDialog_t	mParentDialog;
		/// <summary>
		/// Text of the warning box shown by HandleNextClicked; it stays empty until Initialize
		/// loads it from resources.
		/// </summary>
		private string							mIncompleteInfoWarning;

		//--------------------------------------------------------------
		public OpenCachingMultiCachePage_t( OpenCachingCreateCacheDialog_t aParentDialog )
		{
			mParentDialog			= aParentDialog;
			mIncompleteInfoWarning	= string.Empty;
			
			// This call is required by the Windows.Forms Designer.
			bool initialized = false;
			// The flag is set only after both setup steps return, so the finally block can tell a
			// failed construction from a good one without catching the exception.
			try
			{
				InitializeComponent();			

				// Perform any additional initialization here.
				Initialize();
				initialized = true;
			}
			finally
			{
				if ( !initialized )
				{
					// Releases the partly built control on failure; the exception still reaches
					// the caller, so no half-initialised page is handed back.
					base.Dispose( true );
				}
			}
		}

		//------------------------------------------------------------------
		public void	ShowProperties( WaypointTag_t aWaypointTag )
		{
		}

		//------------------------------------------------------------------
		public void	HideProperties()
		{
		}

		//------------------------------------------------------------------
		public void	Save()
		{
		}

		//------------------------------------------------------------------
		// IWizardPage
		//------------------------------------------------------------------
		/// <summary>
		/// Reset Defaults back to 'Tab' state
		/// Make sure that the Geocaches List has the focus for compliance with MSAA standards
		/// </summary>
		public override void SetDefaultState()
		{
			// Focus goes to the list so keyboard users start on the page's main control.
			mGeocachesList.Focus();
		}

		/// <summary>
		/// We can always go back 
		/// </summary>
		public override bool EnableBack()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Is it ok to go to the next page?
		/// </summary>
		public override bool EnableNext()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// We can always Cancel
		/// </summary>
		public override bool EnableCancel()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Go To Data Entry Page
		/// </summary>
		public override void HandleBackClicked( Object sender, EventArgs e )
		{
			// Navigation is left to the parent dialog; this page keeps no state about which page
			// comes before it.
			mParentDialog.ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDataEntryPage );
		}

		/// <summary>
		/// Go to the next wizard page
		/// </summary>
		public override void HandleNextClicked( Object sender, EventArgs e )
		{
			// Example: with zero items, Count > 0 is false and the warning box appears; with one
			// item the dialog moves on.
			if( CanProceedToNextPage() )
			{
				mParentDialog.ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDescAndHintsPage );
			}
			else
			{
				// The box is modal with this page as owner, and its caption comes from the same
				// resource manager as the message.
				MessageBox.Show( this, mIncompleteInfoWarning, Module1.GetResManager2().GetString( "Warning" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		/// <summary>
		/// Read Only Access to Parent Dialog
		/// </summary>
		public OpenCachingCreateCacheDialog_t	ParentDialog{ get { return mParentDialog; } }

		//------------------------------------------------------------------
		#region Component and Resource Dispose functions
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class runs, because cleanup during
			// finalization must not touch other managed objects.
			if( disposing )
			{
				try
				{
					if (components != null) 
					{
						// Disposes the container, which owns the tooltip because
						// InitializeComponent created the tooltip with this container.
						components.Dispose();
					}
				}
				finally
				{
					// Required to call the base class's Dispose(bool) method
					base.Dispose( disposing );
				}
			}
			else
				base.Dispose( disposing );
		}
		#endregion

		//------------------------------------------------------------------
		#region Message Handlers
		private void HandleMultiCacheDataUpdated()
		{
		}

		#region Waypoint Preview Grid Message Handlers
		private void HandleInsertWaypointClicked( Object aSender, EventArgs aArgs )
		{
		}

		private void HandleDownClicked( Object aSender, EventArgs aArgs )
		{
		}

		private void HandleUpClicked( Object aSender, EventArgs aArgs )
		{
		}

		private void HandleRequiresSaveChanged( Object aSender, EventArgs aArgs )
		{
		}

		private void HandleSelectedIndexChanged( Object aSender, EventArgs aArgs )
		{
		}
		#endregion

		/// <summary>
		/// Sets the warning shown while the list holds no geocache.
		/// </summary>
		private void Initialize()
		{
			mIncompleteInfoWarning = Module1.GetResManager2().GetString( "Please add at least one geocache to the list." );
		}

		//------------------------------------------------------------------
        // Are there more than 0 caches in the list?
		//------------------------------------------------------------------
		private bool CanProceedToNextPage()
		{
			bool	ret;

			// Counts list view items only, without checking what they hold, so any single entry is
			// enough to pass.
			ret = mGeocachesList.Items.Count > 0;

			return ret;
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( OpenCachingMultiCachePage_t ) );

			this.components = new System.ComponentModel.Container();
			this.mGeocachesList = new System.Windows.Forms.ListView();
			this.mUpButton = new System.Windows.Forms.Button();
			this.mInsertGeocacheButton = new System.Windows.Forms.Button();
			this.mDownButton = new System.Windows.Forms.Button();
			this.mToolTip = new System.Windows.Forms.ToolTip( this.components );
			this.mButtonFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.mMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mControlsTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mMultiCacheListLabel = new System.Windows.Forms.Label();
			this.mButtonFlowLayoutPanel.SuspendLayout();
			this.mMainTableLayoutPanel.SuspendLayout();
			this.mControlsTableLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mGeocachesList
			// 
			resources.ApplyResources( this.mGeocachesList, "mGeocachesList" );
			this.mGeocachesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.mGeocachesList.MinimumSize = new System.Drawing.Size( 271, 141 );
			this.mGeocachesList.Name = "mGeocachesList";
			this.mGeocachesList.UseCompatibleStateImageBehavior = false;
			// 
			// mUpButton
			// 
			resources.ApplyResources( this.mUpButton, "mUpButton" );
			this.mUpButton.Name = "mUpButton";
			this.mUpButton.UseVisualStyleBackColor = true;
			// 
			// mInsertGeocacheButton
			// 
			resources.ApplyResources( this.mInsertGeocacheButton, "mInsertGeocacheButton" );
			this.mInsertGeocacheButton.Name = "mInsertGeocacheButton";
			this.mToolTip.SetToolTip( this.mInsertGeocacheButton, resources.GetString( "mInsertGeocacheButton.ToolTip" ) );
			this.mInsertGeocacheButton.UseVisualStyleBackColor = true;
			// 
			// mDownButton
			// 
			resources.ApplyResources( this.mDownButton, "mDownButton" );
			this.mDownButton.Name = "mDownButton";
			this.mDownButton.UseVisualStyleBackColor = true;
			// 
			// mButtonFlowLayoutPanel
			// 
			resources.ApplyResources( this.mButtonFlowLayoutPanel, "mButtonFlowLayoutPanel" );
			this.mButtonFlowLayoutPanel.Controls.Add( this.mUpButton );
			this.mButtonFlowLayoutPanel.Controls.Add( this.mInsertGeocacheButton );
			this.mButtonFlowLayoutPanel.Controls.Add( this.mDownButton );
			this.mButtonFlowLayoutPanel.MaximumSize = new System.Drawing.Size( 30, 150 );
			this.mButtonFlowLayoutPanel.MinimumSize = new System.Drawing.Size( 24, 84 );
			this.mButtonFlowLayoutPanel.Name = "mButtonFlowLayoutPanel";
			// 
			// mMainTableLayoutPanel
			// 
			resources.ApplyResources( this.mMainTableLayoutPanel, "mMainTableLayoutPanel" );
			this.mMainTableLayoutPanel.Controls.Add( this.mControlsTableLayout, 0, 1 );
			this.mMainTableLayoutPanel.Controls.Add( this.mMultiCacheListLabel, 0, 0 );
			this.mMainTableLayoutPanel.MinimumSize = new System.Drawing.Size( 645, 220 );
			this.mMainTableLayoutPanel.Name = "mMainTableLayoutPanel";
			// 
			// mControlsTableLayout
			// 
			resources.ApplyResources( this.mControlsTableLayout, "mControlsTableLayout" );
			this.mControlsTableLayout.Controls.Add( this.mGeocachesList, 0, 0 );
			this.mControlsTableLayout.Controls.Add( this.mButtonFlowLayoutPanel, 1, 0 );
			this.mControlsTableLayout.MinimumSize = new System.Drawing.Size( 639, 184 );
			this.mControlsTableLayout.Name = "mControlsTableLayout";
			// 
			// mMultiCacheListLabel
			// 
			resources.ApplyResources( this.mMultiCacheListLabel, "mMultiCacheListLabel" );
			this.mMultiCacheListLabel.Name = "mMultiCacheListLabel";
			// 
			// OpenCachingMultiCachePage_t
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.mMainTableLayoutPanel );
			this.MinimumSize = new System.Drawing.Size( 645, 220 );
			this.Name = "OpenCachingMultiCachePage_t";
			this.mButtonFlowLayoutPanel.ResumeLayout( false );
			this.mButtonFlowLayoutPanel.PerformLayout();
			this.mMainTableLayoutPanel.ResumeLayout( false );
			this.mMainTableLayoutPanel.PerformLayout();
			this.mControlsTableLayout.ResumeLayout( false );
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
