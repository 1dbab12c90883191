using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The running program: it holds the main window, which dialogs and message boxes take as
	/// their owner, and decides whether the program may exit.
	/// </summary>
	internal class Application_t : Native.Singleton_t<Application_t>
	{
		private Form mMainWindow;

		private Application_t()
		{
		}

		public Form MainWindowHandle
		{
			get { return mMainWindow; }
		}

		public void InitMainWindow( Form aMainWindow )
		{
			mMainWindow = aMainWindow;
		}

		/// <summary>
		/// Asks whether the program may exit now; pending transfers may cancel it.
		/// </summary>
		public bool AllowExit()
		{
			CancelEventArgs lArgs = new CancelEventArgs();
			Module1.ConfirmCloseWithPendingTransfers( lArgs, mMainWindow );
			return !lArgs.Cancel;
		}

		public void ResetOptionsAndRestart()
		{
			UserSettings_t.Instance.ApplicationOptions.Reset();
			Application.Restart();
		}
	}
}
