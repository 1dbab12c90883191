using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The notifications above the map: the notification bar (one notification with its info
	/// text, hidden until it shows one) and the strips the notifier shows (alerts, reports,
	/// restrictions), one below the other.
	/// </summary>
	internal partial class MainForm_t
	{
		private NotificationBar_t mNotificationBar;
		private Panel mNotificationHost;

		partial void InitializeNotificationBar()
		{
			mNotificationHost = new Panel();
			mNotificationHost.Name = "mNotificationHost";
			mNotificationHost.AutoSize = true;
			mNotificationHost.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mNotificationHost.Dock = DockStyle.Top;
			mNotificationBar = new NotificationBar_t();
			mNotificationBar.Name = "mNotificationBar";
			mNotificationBar.Dock = DockStyle.Top;
			mMainSplit.Panel2.Controls.Add( mNotificationHost );
			mMainSplit.Panel2.Controls.Add( mNotificationBar );
			Module1.GetNotifier().Host = mNotificationHost;
		}
	}
}
