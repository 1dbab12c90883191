using System;
using System.Windows.Forms;
using bc;

/// <summary>
/// The program's start, and the objects that every part of it reads: the strings, the user's
/// settings, the application time and the main database.
/// </summary>
internal static class HomePortApp
{
	public static Native.ResManagerBase_t MStrings
	{
		get { return Module1.GetResManager2(); }
	}

	public static UserSettings_t MUserSettings
	{
		get { return UserSettings_t.Instance; }
	}

	public static ApplicationTime_t MTimePresetter
	{
		get { return ApplicationTime_t.Instance; }
	}

	public static ActiveData_t MMainDatabase
	{
		get { return ActiveData_t.Instance; }
	}

	/// <summary>
	/// Reads the command line, runs the start-up checks, shows the splash screen while the main
	/// window is built, then runs the main window until it closes.
	/// </summary>
	[STAThread]
	private static int Main( string[] aArguments )
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault( false );
		Application.ThreadException += HandleThreadException;

		CommandLineInfo_t lCommandLine = new CommandLineInfo_t( aArguments );
		if ( lCommandLine.ResetOptions )
		{
			MUserSettings.ApplicationOptions.Reset();
		}

		using ( InitializerForm_t lInitializerForm = new InitializerForm_t( new Initializer_t() ) )
		{
			if ( lInitializerForm.ShowDialog() != DialogResult.OK )
			{
				return 1;
			}
		}

		using ( MainForm_t lMainForm = new MainForm_t( lCommandLine ) )
		{
			SplashScreen_t lSplash = new SplashScreen_t( lMainForm );
			lSplash.Show();
			Application.DoEvents();
			lMainForm.Shown += delegate { lSplash.CustomClose(); };
			// The welcome dialog follows the main window at each start until the user asks it not to.
			lMainForm.Shown += delegate { if ( IntroDialog_t.ShouldDisplay() ) { using ( IntroDialog_t lIntro = new IntroDialog_t() ) { lIntro.ShowDialog( lMainForm ); } } };
			Application.Run( lMainForm );
		}
		return 0;
	}

	/// <summary>
	/// An error that no part of the program caught is fatal: the fatal error dialog tells the
	/// user what happened, then the program ends.
	/// </summary>
	private static unsafe void HandleThreadException( object aSender, System.Threading.ThreadExceptionEventArgs aArgs )
	{
		using ( FatalErrorDialog_t lDialog = new FatalErrorDialog_t( Module1.GetProductName( Module1.GetAppMetaData() ), aArgs.Exception.ToString() ) )
		{
			lDialog.ShowDialog();
		}
		Application.Exit();
	}
}
