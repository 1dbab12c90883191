using System;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The about box's constructor and the system information button: the program's name,
    /// version, copyright and build facts from its metadata (Native.AppMetaData_t).
    /// </summary>
    partial class AboutBox_t
    {
        public unsafe AboutBox_t(Form aOwner)
            : base(aOwner)
        {
            bool lCompleted = false;
            try
            {
                InitializeComponent();
                Icon = Module1.GetResManager().Icon("Application");

                mAppName.Text = Native.AppMetaData_t.ProductName();

                // The version is four 16-bit numbers: major, minor, build and revision.
                win.Version_t lVersion = default(win.Version_t);
                ushort* lParts = (ushort*)Native.AppMetaData_t.Version(&lVersion);
                mVersion.Text = string.Format("{0}.{1}.{2}", lParts[0], lParts[1], lParts[2]);
                mCopyright.Text = Native.AppMetaData_t.Copyright();
                mBuildInfo.Text = string.Format("{0} {1} {2}", Native.AppMetaData_t.BuildDate(), Native.AppMetaData_t.BuildTime(), Native.AppMetaData_t.BuildType());
                mBuildRev.Text = lParts[3].ToString() + (Native.AppMetaData_t.HasLocalModifications() ? "M" : string.Empty);
                lCompleted = true;
            }
            finally
            {
                if (!lCompleted)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Shows what the program runs on: the operating system, the runtime, the processors,
        /// the memory in use and the screens.
        /// </summary>
        private void HandleSystemInfo(object sender, EventArgs e)
        {
            StringBuilder lInfo = new StringBuilder();
            lInfo.AppendLine(Environment.OSVersion.VersionString);
            lInfo.AppendLine((Type.GetType("Mono.Runtime") != null ? "Mono " : ".NET ") + Environment.Version + (Environment.Is64BitProcess ? " (64-bit)" : " (32-bit)"));
            lInfo.AppendLine(Environment.ProcessorCount + " CPU");
            lInfo.AppendLine((Environment.WorkingSet / (1024 * 1024)) + " MB");
            foreach (Screen lScreen in Screen.AllScreens)
            {
                lInfo.AppendLine(lScreen.DeviceName + ": " + lScreen.Bounds.Width + " x " + lScreen.Bounds.Height);
            }

            using (Native.TextWindow_t lWindow = new Native.TextWindow_t(mAppName.Text, Module1.GetResManager().Icon("Application")))
            {
                lWindow.DisplayText = lInfo.ToString();
                lWindow.StartPosition = FormStartPosition.CenterParent;
                lWindow.ShowDialog(this);
            }
        }
    }
}
