using System;

//------------------------------------------------------------
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	//--------------------------------------------------------------
	// Wizard page for entering the description, hint and tags of
	// the cache before it is submitted.
	//--------------------------------------------------------------
	internal class OpenCacheDescAndHintsPage_t : WizardPage_t
	{
		/// <summary>
		/// Designer-created controls; their text, layout and event wiring come from the resource
		/// file in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel mMainTableLayout;
		private System.Windows.Forms.TableLayoutPanel mDescriptionTableLayout;
		private System.Windows.Forms.Label mDescriptionLabel;
		private System.Windows.Forms.TextBox mDescriptionTextBox;
		private System.Windows.Forms.TableLayoutPanel mHintsTableLayout;
		private System.Windows.Forms.Label mHintLabel;
		private System.Windows.Forms.TextBox mHintTextBox;
		private System.Windows.Forms.TableLayoutPanel mTagsTableLayout;
		private System.Windows.Forms.Label mTagsLabel;
		private System.Windows.Forms.TextBox mTagsTextBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//--------------------------------------------------------------
		private OpenCachingCreateCacheDialog_t	mParentDialog;
		/// <summary>
		/// Mirrors of the text boxes, kept current by the TextChanged handlers so the getters below
		/// return the latest edits.
		/// </summary>
		private string							mGeocacheDescriptionString;
		private string							mGeocacheHintsString;
		private string							mGeocacheTagsString;
		/// <summary>
		/// Starts empty and nothing shown on this page assigns it, so the warning box can appear
		/// with an empty message.
		/// </summary>
		private string							mIncompleteInfoWarning;

		//--------------------------------------------------------------
		public OpenCacheDescAndHintsPage_t( OpenCachingCreateCacheDialog_t aParentDialog )
		{
			// Stored before InitializeComponent because Initialize reads the parent's waypoint tag
			// to prefill the fields.
			mParentDialog				= aParentDialog;

			// Empty rather than null so the getters return a usable string even if no text is ever
			// typed.
			mGeocacheDescriptionString	= string.Empty;			
			mGeocacheHintsString		= string.Empty;
			mGeocacheTagsString			= string.Empty;
			
			mIncompleteInfoWarning		= string.Empty;

			// This call is required by the Windows.Forms Designer.
			bool initialized = false;
			// If either initialization step throws, the finally block disposes the half-built page
			// before the exception leaves the constructor.
			try
			{
				InitializeComponent();

				// Perform any additional initialization here.
				Initialize();
				// Set only after both steps succeed; anything that throws earlier leaves it false
				// and triggers disposal.
				initialized = true;
			}
			finally
			{
				if ( !initialized )
				{
					base.Dispose( true );
				}
			}
		}

		//------------------------------------------------------------------
		// IWizardPage
		//------------------------------------------------------------------
		/// <summary>
		/// Reset Defaults back to 'Tab' state
		/// Make sure that the Description has the focus for compliance with MSAA standards
		/// </summary>
		public override void SetDefaultState()
		{
			// Anchoring on all four sides lets the page stretch with the dialog when it is
			// resized.
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
					| AnchorStyles.Left | AnchorStyles.Right;

			mDescriptionTextBox.Focus();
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
			// Back skips to the data entry page, not to the page that was shown before this one.
			mParentDialog.ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDataEntryPage );
		}

		/// <summary>
		/// Submit the cache if it is complete
		/// </summary>
		public override void HandleNextClicked( Object sender, EventArgs e )
		{
			// Only the description is checked here; hint and tags may stay empty.
			if ( CanPublishCache() )
			{
				Submit();
			}
			else
			{
				// Warns and stays on the page, so the user can add a description and press Next
				// again.
				MessageBox.Show( this, mIncompleteInfoWarning, Module1.GetResManager2().GetString( "Warning" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		/// <summary>
		/// Read Only Access to Parent Dialog
		/// </summary>
		public OpenCachingCreateCacheDialog_t	ParentDialog{ get { return mParentDialog; } }

		//------------------------------------------------------------------
		public string GeocacheDescription{ get{ return mGeocacheDescriptionString; } }
		public string GeocacheHint{ get{ return mGeocacheHintsString; } }
		public string GeocacheTags{ get{ return mGeocacheTagsString; } }

		//------------------------------------------------------------------
		#region Initial Setup
		protected void Initialize()
		{
			// Resource text is applied before the cache data so that loaded values are not
			// overwritten by resource defaults.
			InitializeControlTextFromResources();
			InitializeFormGeocacheData();
		}

		/// <summary>
		/// Labels the fields and sets the warning shown when the description is missing.
		/// </summary>
		protected void InitializeControlTextFromResources()
		{
			mDescriptionLabel.Text = Module1.GetResManager2().GetString( "Description" );
			mHintLabel.Text = Module1.GetResManager2().GetString( "Hint" );
			mTagsLabel.Text = Module1.GetResManager2().GetString( "Tags" );
			mIncompleteInfoWarning = Module1.GetResManager2().GetString( "Please enter a description of the geocache." );
		}

		/// <summary>
		///	Initialize geocache description
		///	From existing description in the case of updating an existing cache
		/// </summary>
		protected void InitializeFormGeocacheData()
		{
			GeoCacheTag_t	geocacheData	= null;

			// Prefills only when the waypoint already carries cache data; otherwise the boxes keep
			// their designer defaults.
			if( mParentDialog.WaypointTag.HasGeocacheData )
			{
				geocacheData = mParentDialog.WaypointTag.GeoCache;

				// Setting Text raises TextChanged, which also copies these values into the backing
				// strings.
				mDescriptionTextBox.Text	= geocacheData.ShortDescriptionString;
				mHintTextBox.Text			= geocacheData.EncodedHints;
				// The tag list is joined into one string for the single-line box.
				mTagsTextBox.Text			= Module1.JoinStrings( geocacheData.Tags );
			}
		}
		#endregion

		#region Form Message Handlers
		private void HandleDescriptionTextChanged( object sender, System.EventArgs e )
		{
			mGeocacheDescriptionString = mDescriptionTextBox.Text;
		}

		private void HandleHintTextChanged( object sender, System.EventArgs e )
		{
			mGeocacheHintsString = mHintTextBox.Text;
		}

		private void HandleTagsTextChanged(object sender, EventArgs e)
		{
			mGeocacheTagsString = mTagsTextBox.Text;
		}
		#endregion

		//------------------------------------------------------------------
		// Is the cache ready to send`
		//------------------------------------------------------------------
		private bool CanPublishCache()
		{
			bool	ret;

			// Leaving Size for User to Choose
			// Leaving Guid for Server to determine
			// Leaving Precision for server to estimate and not create doubt

			ret = !String.IsNullOrEmpty( mDescriptionTextBox.Text );

			return ret;
		}

		//------------------------------------------------------------------
		private void Submit()
		{
			// The parent dialog does the actual submission; this page only gates it on the
			// description check.
			mParentDialog.AddNewOpenCache();
		}

		//------------------------------------------------------------------


	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( OpenCacheDescAndHintsPage_t ) );

			this.mDescriptionLabel = new System.Windows.Forms.Label();
			this.mHintLabel = new System.Windows.Forms.Label();
			this.mTagsLabel = new System.Windows.Forms.Label();
			this.mHintTextBox = new System.Windows.Forms.TextBox();
			this.mTagsTextBox = new System.Windows.Forms.TextBox();
			this.mMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mDescriptionTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mDescriptionTextBox = new System.Windows.Forms.TextBox();
			this.mHintsTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mTagsTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mMainTableLayout.SuspendLayout();
			this.mDescriptionTableLayout.SuspendLayout();
			this.mHintsTableLayout.SuspendLayout();
			this.mTagsTableLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mDescriptionLabel
			// 
			resources.ApplyResources( this.mDescriptionLabel, "mDescriptionLabel" );
			this.mDescriptionLabel.Name = "mDescriptionLabel";
			// 
			// mHintLabel
			// 
			resources.ApplyResources( this.mHintLabel, "mHintLabel" );
			this.mHintLabel.Name = "mHintLabel";
			// 
			// mTagsLabel
			// 
			resources.ApplyResources( this.mTagsLabel, "mTagsLabel" );
			this.mTagsLabel.Name = "mTagsLabel";
			// 
			// mHintTextBox
			// 
			resources.ApplyResources( this.mHintTextBox, "mHintTextBox" );
			this.mHintTextBox.Name = "mHintTextBox";
			this.mHintTextBox.TextChanged += new System.EventHandler( this.HandleHintTextChanged );
			// 
			// mTagsTextBox
			// 
			resources.ApplyResources( this.mTagsTextBox, "mTagsTextBox" );
			this.mTagsTextBox.Name = "mTagsTextBox";
			this.mTagsTextBox.TextChanged += new System.EventHandler( this.HandleTagsTextChanged );
			// 
			// mMainTableLayout
			// 
			resources.ApplyResources( this.mMainTableLayout, "mMainTableLayout" );
			this.mMainTableLayout.Controls.Add( this.mDescriptionTableLayout, 0, 0 );
			this.mMainTableLayout.Controls.Add( this.mHintsTableLayout, 0, 1 );
			this.mMainTableLayout.Controls.Add( this.mTagsTableLayout, 0, 2 );
			this.mMainTableLayout.Name = "mMainTableLayout";
			// 
			// mDescriptionTableLayout
			// 
			resources.ApplyResources( this.mDescriptionTableLayout, "mDescriptionTableLayout" );
			this.mDescriptionTableLayout.Controls.Add( this.mDescriptionLabel, 0, 0 );
			this.mDescriptionTableLayout.Controls.Add( this.mDescriptionTextBox, 0, 1 );
			this.mDescriptionTableLayout.Name = "mDescriptionTableLayout";
			// 
			// mDescriptionTextBox
			// 
			resources.ApplyResources( this.mDescriptionTextBox, "mDescriptionTextBox" );
			this.mDescriptionTextBox.Name = "mDescriptionTextBox";
			this.mDescriptionTextBox.TextChanged += new System.EventHandler( this.HandleDescriptionTextChanged );
			// 
			// mHintsTableLayout
			// 
			resources.ApplyResources( this.mHintsTableLayout, "mHintsTableLayout" );
			this.mHintsTableLayout.Controls.Add( this.mHintLabel, 0, 0 );
			this.mHintsTableLayout.Controls.Add( this.mHintTextBox, 0, 1 );
			this.mHintsTableLayout.Name = "mHintsTableLayout";
			// 
			// mTagsTableLayout
			// 
			resources.ApplyResources( this.mTagsTableLayout, "mTagsTableLayout" );
			this.mTagsTableLayout.Controls.Add( this.mTagsLabel, 0, 0 );
			this.mTagsTableLayout.Controls.Add( this.mTagsTextBox, 0, 1 );
			this.mTagsTableLayout.Name = "mTagsTableLayout";
			// 
			// OpenCacheDescAndHintsPage_t
			// 
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.mMainTableLayout );
			this.MinimumSize = new System.Drawing.Size( 390, 230 );
			this.Name = "OpenCacheDescAndHintsPage_t";
			this.mMainTableLayout.ResumeLayout( false );
			this.mMainTableLayout.PerformLayout();
			this.mDescriptionTableLayout.ResumeLayout( false );
			this.mDescriptionTableLayout.PerformLayout();
			this.mHintsTableLayout.ResumeLayout( false );
			this.mHintsTableLayout.PerformLayout();
			this.mTagsTableLayout.ResumeLayout( false );
			this.mTagsTableLayout.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion

		#region Component and Resource Dispose functions
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on explicit disposal; the base class is called on
			// both paths.
			if( disposing )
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
					// Required to call the base class's Dispose(bool) method
					base.Dispose( disposing );
				}
			}
			else
				base.Dispose( disposing );
		}
		#endregion
	}
}
