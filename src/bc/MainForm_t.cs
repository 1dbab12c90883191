using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The main window: the library tree and the data list on the left, the map on the right, the
	/// toolbars above them, the menu bar at the top and the status bar at the bottom. Each part is
	/// hosted by its own file (MainForm_t.Library.cs, MainForm_t.Map.cs, …) through the partial
	/// methods that InitializeParts calls, so a part whose classes are not in the build yet leaves
	/// only its own file out and the window starts without it.
	/// </summary>
	internal partial class MainForm_t : Form
	{
		private readonly CommandLineInfo_t mCommandLine;
		private MenuStrip mMenuBar;
		private ToolStripMenuItem mFileMenu;
		private ToolStripMenuItem mViewMenu;
		private ToolStripMenuItem mDeviceMenu;
		private ToolStripMenuItem mHelpMenu;
		private FlowLayoutPanel mToolbarArea;
		private SplitContainer mMainSplit;
		private SplitContainer mLibrarySplit;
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

		/// <summary>
		/// The parts are built when the window loads, while the splash screen shows.
		/// </summary>
		protected override void OnLoad( EventArgs aArgs )
		{
			InitializeParts();
			base.OnLoad( aArgs );
		}

		public Form MainWindowHandle
		{
			get { return this; }
		}

		// The parts of the main window, each hosted by its own file. The order matters: the
		// managers take the main form before any part opens a dialog; the tools are on the tool
		// belt before the map becomes their target, and the map exists before the toolbars and
		// the Tools menu that select them.
		partial void InitializeManagers();
		partial void ApplyCommandLine();
		partial void InitializeCreateTools();
		partial void InitializeFeatureTools();
		partial void InitializeMap();
		partial void InitializeLibrary();
		partial void InitializeDevices();
		partial void InitializePages();
		partial void InitializeDrawingTools();
		partial void InitializeViewToolsToolbar();
		partial void InitializeRouteTrailToolbar();
		partial void InitializeDeviceSendReceiveToolbar();
		partial void InitializeFindToolbar();
		partial void InitializeTideCurrentToolbar();
		partial void InitializeTimeToolbar();
		partial void InitializeDateTimeSelectionBar();
		partial void InitializeAnimatorControlToolbar();
		partial void InitializeNotificationBar();
		partial void InitializeMinimizedFormTray();
		partial void InitializeSonarPlayback();
		partial void InitializeMapProductMenu();
		// The application-level screens, one menu item each.
		partial void AddImportMenuItem();
		partial void AddBackupRestoreMenuItems();
		partial void AddPrintMenuItem();
		partial void AddOptionsMenuItem();
		partial void AddCelestialMenuItem();
		partial void AddTidesCurrentsMenuItem();
		partial void AddOverviewMapMenuItem();
		partial void AddRecenterMenuItem();
		partial void AddDeviceUpdateMenuItem();
		partial void AddGpiFilesMenuItem();
		partial void AddFindTrailsMenuItem();
		partial void AddSoftwareUpdateMenuItem();
		partial void AddAboutMenuItem();
		// Imports the files named on the command line, once the window shows.
		partial void ImportCommandLineFiles();
		// Release what the parts hold when the window closes.
		partial void ShutdownMapProductMenu();
		partial void ShutdownDrawingTools();
		partial void ShutdownMap();
		partial void ShutdownManagers();

		private void InitializeParts()
		{
			InitializeManagers();
			ApplyCommandLine();
			InitializeCreateTools();
			InitializeFeatureTools();
			InitializeMap();
			InitializeLibrary();
			InitializeDevices();
			InitializePages();
			InitializeViewToolsToolbar();
			InitializeDrawingTools();
			InitializeRouteTrailToolbar();
			InitializeDeviceSendReceiveToolbar();
			InitializeFindToolbar();
			InitializeTideCurrentToolbar();
			InitializeTimeToolbar();
			InitializeDateTimeSelectionBar();
			InitializeAnimatorControlToolbar();
			InitializeNotificationBar();
			InitializeMinimizedFormTray();
			InitializeSonarPlayback();
			InitializeMapProductMenu();

			AddImportMenuItem();
			AddBackupRestoreMenuItems();
			AddPrintMenuItem();
			AddOptionsMenuItem();
			AddCelestialMenuItem();
			AddTidesCurrentsMenuItem();
			AddOverviewMapMenuItem();
			AddRecenterMenuItem();
			AddDeviceUpdateMenuItem();
			AddGpiFilesMenuItem();
			AddFindTrailsMenuItem();
			AddSoftwareUpdateMenuItem();
			AddAboutMenuItem();

			// Exit stays the last item of the File menu; a menu that got no items is hidden.
			if ( mFileMenu.DropDownItems.Count > 0 )
			{
				mFileMenu.DropDownItems.Add( new ToolStripSeparator() );
			}
			mFileMenu.DropDownItems.Add( Module1.GetResManager2().GetString( "Exit" ), null, HandleExitClicked );
			mViewMenu.Visible = mViewMenu.DropDownItems.Count > 0;
			mDeviceMenu.Visible = mDeviceMenu.DropDownItems.Count > 0;
			mHelpMenu.Visible = mHelpMenu.DropDownItems.Count > 0;
		}

		/// <summary>
		/// Puts a toolbar in the toolbar area above the library and the map, after the toolbars
		/// already there; the toolbars wrap onto further rows as the window narrows.
		/// </summary>
		private void AddToolbar( ToolStrip aToolbar )
		{
			aToolbar.Dock = DockStyle.None;
			mToolbarArea.Controls.Add( aToolbar );
		}

		/// <summary>
		/// Adds an item that opens a screen to one of the menus of the menu bar.
		/// </summary>
		private ToolStripMenuItem AddMenuItem( ToolStripMenuItem aMenu, string aText, EventHandler aHandler )
		{
			ToolStripMenuItem lItem = new ToolStripMenuItem( aText, null, aHandler );
			aMenu.DropDownItems.Add( lItem );
			return lItem;
		}

		private void InitializeComponent()
		{
			mMenuBar = new MenuStrip();
			mFileMenu = new ToolStripMenuItem( Module1.GetResManager2().GetString( "File" ) );
			mViewMenu = new ToolStripMenuItem( Module1.GetResManager2().GetString( "View" ) );
			mDeviceMenu = new ToolStripMenuItem( Module1.GetResManager2().GetString( "Device" ) );
			mHelpMenu = new ToolStripMenuItem( Module1.GetResManager2().GetString( "Help" ) );
			mToolbarArea = new FlowLayoutPanel();
			mMainSplit = new SplitContainer();
			mLibrarySplit = new SplitContainer();
			mStatusBar = new StatusStrip();
			mStatusLabel = new ToolStripStatusLabel();
			SuspendLayout();

			mMenuBar.Items.AddRange( new ToolStripItem[] { mFileMenu, mViewMenu, mDeviceMenu, mHelpMenu } );
			mMenuBar.Dock = DockStyle.Top;

			mStatusLabel.Spring = true;
			mStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			mStatusBar.Items.Add( mStatusLabel );
			mStatusBar.Dock = DockStyle.Bottom;

			mLibrarySplit.Orientation = Orientation.Horizontal;
			mLibrarySplit.Dock = DockStyle.Fill;
			mMainSplit.Dock = DockStyle.Fill;
			mMainSplit.Panel1.Controls.Add( mLibrarySplit );
			mToolbarArea.Name = "mToolbarArea";
			mToolbarArea.AutoSize = true;
			mToolbarArea.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mToolbarArea.WrapContents = true;
			mToolbarArea.Dock = DockStyle.Top;

			ClientSize = new Size( 1000, 700 );
			Controls.Add( mMainSplit );
			Controls.Add( mToolbarArea );
			Controls.Add( mStatusBar );
			Controls.Add( mMenuBar );
			MainMenuStrip = mMenuBar;
			Name = "MainForm_t";
			StartPosition = FormStartPosition.WindowsDefaultBounds;
			ResumeLayout( false );
			PerformLayout();

			mMainSplit.SplitterDistance = 300;
			mLibrarySplit.SplitterDistance = 250;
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

		protected override void OnShown( EventArgs aArgs )
		{
			base.OnShown( aArgs );
			ImportCommandLineFiles();
		}

		protected override void OnFormClosed( FormClosedEventArgs aArgs )
		{
			// The pages leave their items, so what was typed on them is written before the library.
			Native.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
			ShutdownMapProductMenu();
			ShutdownDrawingTools();
			ShutdownMap();
			ShutdownManagers();
			base.OnFormClosed( aArgs );
		}
	}
}
