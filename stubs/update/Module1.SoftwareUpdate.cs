// Stands in for the native software update manager (upd::SoftwareUpdateManager_t) and the update server it asks, which these machines cannot reach. It reads a local update listing instead: the XML file that the program's .config names in appSettings under SoftwareUpdateListing (relative to the program's folder, or a full path; none by default), <SoftwareUpdate version="2.4.0.0" file="Setup.exe" />, the latest version and its file (a relative name lies beside the listing). A check compares that version with the program's own (AppMetaData) and tells each observer "available" when it is newer, "none" when not, and "error" when no listing is named or it is missing or broken; a download copies the file into HomePort\Updates of the user's local application data and tells "downloaded" ("error" when it cannot); install starts the downloaded file.

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;

unsafe internal partial class Module1
{
    sealed class SoftwareUpdateManagerState
    {
        internal readonly List<IntPtr> Observers = new List<IntPtr>();
        internal string UpdateFile;
        internal string DownloadedFile;
    }

    static readonly Dictionary<IntPtr, SoftwareUpdateManagerState> sSoftwareUpdateManagers = new Dictionary<IntPtr, SoftwareUpdateManagerState>();

    internal static upd.SoftwareUpdateManager_t* NewSoftwareUpdateManager()
    {
        upd.SoftwareUpdateManager_t* lManager = (upd.SoftwareUpdateManager_t*)@new((uint)sizeof(upd.SoftwareUpdateManager_t));
        sSoftwareUpdateManagers[(IntPtr)lManager] = new SoftwareUpdateManagerState();
        return lManager;
    }

    internal static void AddSoftwareUpdateObserver(upd.SoftwareUpdateManager_t* aManager, upd.SoftwareUpdateObserver_t* aObserver)
    {
        sSoftwareUpdateManagers[(IntPtr)aManager].Observers.Add((IntPtr)aObserver);
    }

    internal static void RemoveSoftwareUpdateObserver(upd.SoftwareUpdateManager_t* aManager, upd.SoftwareUpdateObserver_t* aObserver)
    {
        sSoftwareUpdateManagers[(IntPtr)aManager].Observers.Remove((IntPtr)aObserver);
    }

    /// <summary>
    /// Reads the listing and compares its version with the program's own.
    /// </summary>
    internal static void CheckForSoftwareUpdate(upd.SoftwareUpdateManager_t* aManager)
    {
        SoftwareUpdateManagerState lState = sSoftwareUpdateManagers[(IntPtr)aManager];
        lState.UpdateFile = null;
        Version lLatest;
        try
        {
            string lListing = ConfigurationManager.AppSettings["SoftwareUpdateListing"];
            if (string.IsNullOrEmpty(lListing))
            {
                throw new FileNotFoundException("No software update listing is named.");
            }
            lListing = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lListing);
            XmlDocument lDocument = new XmlDocument();
            lDocument.Load(lListing);
            lLatest = Version.Parse(lDocument.DocumentElement.GetAttribute("version"));
            string lFile = lDocument.DocumentElement.GetAttribute("file");
            if (lFile.Length == 0)
            {
                throw new FormatException("The software update listing names no file.");
            }
            lState.UpdateFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(lListing)), lFile);
        }
        catch (Exception lError) when (lError is IOException || lError is UnauthorizedAccessException || lError is XmlException || lError is FormatException || lError is ArgumentException || lError is OverflowException)
        {
            TellSoftwareUpdateObservers(lState, OnSoftwareUpdateError);
            return;
        }
        win.Version_t lOwn = default(win.Version_t);
        ushort* lParts = (ushort*)Native.AppMetaData_t.Version(&lOwn);
        if (lLatest > new Version(lParts[0], lParts[1], lParts[2], lParts[3]))
        {
            TellSoftwareUpdateObservers(lState, o => OnSoftwareUpdateAvailable(o, false));
        }
        else
        {
            lState.UpdateFile = null;
            TellSoftwareUpdateObservers(lState, OnNoSoftwareUpdateAvailable);
        }
    }

    /// <summary>
    /// Copies the file of the newer version that the last check found.
    /// </summary>
    internal static void DownloadSoftwareUpdate(upd.SoftwareUpdateManager_t* aManager)
    {
        SoftwareUpdateManagerState lState = sSoftwareUpdateManagers[(IntPtr)aManager];
        try
        {
            string lFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HomePort", "Updates");
            Directory.CreateDirectory(lFolder);
            string lTarget = Path.Combine(lFolder, Path.GetFileName(lState.UpdateFile));
            File.Copy(lState.UpdateFile, lTarget, true);
            lState.DownloadedFile = lTarget;
        }
        catch (Exception lError) when (lError is IOException || lError is UnauthorizedAccessException || lError is ArgumentException)
        {
            TellSoftwareUpdateObservers(lState, OnSoftwareUpdateError);
            return;
        }
        TellSoftwareUpdateObservers(lState, OnSoftwareUpdateDownloaded);
    }

    /// <summary>
    /// Starts the downloaded file, the installer of the newer version.
    /// </summary>
    internal static void InstallSoftwareUpdate(upd.SoftwareUpdateManager_t* aManager)
    {
        SoftwareUpdateManagerState lState = sSoftwareUpdateManagers[(IntPtr)aManager];
        try
        {
            Process.Start(new ProcessStartInfo(lState.DownloadedFile) { UseShellExecute = true });
        }
        catch (Exception lError) when (lError is System.ComponentModel.Win32Exception || lError is InvalidOperationException || lError is IOException)
        {
            TellSoftwareUpdateObservers(lState, OnSoftwareUpdateError);
        }
    }

    delegate void SoftwareUpdateObserverCall(upd.SoftwareUpdateObserver_t* aObserver);

    static void TellSoftwareUpdateObservers(SoftwareUpdateManagerState aState, SoftwareUpdateObserverCall aCall)
    {
        foreach (IntPtr lObserver in aState.Observers.ToArray())
        {
            aCall((upd.SoftwareUpdateObserver_t*)lObserver);
        }
    }
}
