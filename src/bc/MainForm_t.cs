using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The main window: the library tree and the data list on the left, the map and the property
	/// pages on the right, the toolbars above them, the menu bar at the top and the status bar at
	/// the bottom.
	/// </summary>
	internal partial class MainForm_t : Form
	{
		private readonly CommandLineInfo_t mCommandLine;
		private MenuStrip mMenuBar;
		private ToolStripMenuItem mFileMenu;
		private ToolStripMenuItem mHelpMenu;
		private ToolStripContainer mToolStripContainer;
		private SplitContainer mMainSplit;
		private SplitContainer mLibrarySplit;
		private SplitContainer mMapSplit;
		private StatusStrip mStatusBar;
		private ToolStripStatusLabel mStatusLabel;

		public MainForm_t( CommandLineInfo_t aCommandLine )
		{
			mCommandLine = aCommandLine;
			InitializeComponent();
			Icon = Module1.GetResManager().Icon( "Application" );
			Text = Native.AppMetaData_t.ProductName();
			Application_t.Instance.InitMainWindow( this );
		}

		public Form MainWindowHandle
		{
			get { return this; }
		}

		/// <summary>
		/// The map's events: screen size, scale and drawing.
		/// </summary>
		public MapEvents_t Events()
		{
			return Module1.GetMapDisplayCollection().Events();
		}

		public void HandleSoftwareUpdateAvailable( bool aIsAutoDownloading )
		{
			ShowSoftwareUpdateDialog( aIsAutoDownloading
				? SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareUpdateDownloading
				: SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareUpdateAvailable );
		}

		public void HandleSoftwareUpdateDownloaded()
		{
			ShowSoftwareUpdateDialog( SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareDownloadAvailable );
		}

		/// <summary>
		/// The automatic check found nothing new: nothing to tell the user.
		/// </summary>
		public void HandleNoSoftwareUpdateAvailable()
		{
		}

		public void HandleSoftwareUpdateError()
		{
			MessageBox.Show( this, Module1.GetResManager2().GetString( "Error" ), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand );
		}

		private void ShowSoftwareUpdateDialog( SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t aType )
		{
			using ( SoftwareUpdateDialog_t lDialog = new SoftwareUpdateDialog_t( aType ) )
			{
				lDialog.ShowDialog( this );
			}
		}

		private void InitializeComponent()
		{
			mMenuBar = new MenuStrip();
			mFileMenu = new ToolStripMenuItem( Module1.GetResManager2().GetString( "File" ) );
			mHelpMenu = new ToolStripMenuItem( Module1.GetResManager2().GetString( "Help" ) );
			mToolStripContainer = new ToolStripContainer();
			mMainSplit = new SplitContainer();
			mLibrarySplit = new SplitContainer();
			mMapSplit = new SplitContainer();
			mStatusBar = new StatusStrip();
			mStatusLabel = new ToolStripStatusLabel();
			SuspendLayout();

			mFileMenu.DropDownItems.Add( Module1.GetResManager2().GetString( "Exit" ), null, HandleExitClicked );
			mMenuBar.Items.AddRange( new ToolStripItem[] { mFileMenu, mHelpMenu } );
			mMenuBar.Dock = DockStyle.Top;

			mStatusLabel.Spring = true;
			mStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			mStatusBar.Items.Add( mStatusLabel );
			mStatusBar.Dock = DockStyle.Bottom;

			mLibrarySplit.Orientation = Orientation.Horizontal;
			mLibrarySplit.Dock = DockStyle.Fill;
			mMapSplit.Orientation = Orientation.Horizontal;
			mMapSplit.Dock = DockStyle.Fill;
			mMainSplit.Dock = DockStyle.Fill;
			mMainSplit.Panel1.Controls.Add( mLibrarySplit );
			mMainSplit.Panel2.Controls.Add( mMapSplit );
			mToolStripContainer.Dock = DockStyle.Fill;
			mToolStripContainer.ContentPanel.Controls.Add( mMainSplit );

			ClientSize = new Size( 1000, 700 );
			Controls.Add( mToolStripContainer );
			Controls.Add( mStatusBar );
			Controls.Add( mMenuBar );
			MainMenuStrip = mMenuBar;
			Name = "MainForm_t";
			StartPosition = FormStartPosition.WindowsDefaultBounds;
			ResumeLayout( false );
			PerformLayout();

			mMainSplit.SplitterDistance = 300;
			mLibrarySplit.SplitterDistance = 250;
			mMapSplit.SplitterDistance = 450;
		}

		private void HandleExitClicked( object aSender, EventArgs aArgs )
		{
			Close();
		}

		protected override void OnFormClosing( FormClosingEventArgs aArgs )
		{
			// The user closing the window asks first; pending transfers may keep the program open.
			if ( aArgs.CloseReason == CloseReason.UserClosing && !Application_t.Instance.AllowExit() )
			{
				aArgs.Cancel = true;
			}
			base.OnFormClosing( aArgs );
		}
	}
}
