using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace bc
{
    /// <summary>
    /// The jobs of BackupRestoreDialog_t, run on its worker (e.Argument: the backup file). A backup
    /// is a compressed file of the saved application options, every file of the application data
    /// folder and of the image directories, each under its full path, so that a restore puts each
    /// back where it was. Progress goes out as ReportProgress(percent, status text); a cancel
    /// request stops the job with e.Cancel.
    /// </summary>
    internal partial class BackupRestore_t
    {
        private const string mcFileTag = "HomePortBackup1";

        public BackupRestore_t()
        {
            mAppDataPath = XmlUtility_t.cSettingsPath;
            mImageDirectories = new StringCollection();
        }

        public void Backup(BackgroundWorker aWorker, DoWorkEventArgs e)
        {
            Module1.GetUserSettings().ApplicationOptions.Save();
            List<string> lFiles = new List<string>();
            string lSettingsFile = SettingsFilePath();
            if (File.Exists(lSettingsFile))
                lFiles.Add(lSettingsFile);
            lFiles.AddRange(Directory.GetFiles(mAppDataPath, "*", SearchOption.AllDirectories));
            foreach (string lDirectory in mImageDirectories)
            {
                if (Directory.Exists(lDirectory))
                    lFiles.AddRange(Directory.GetFiles(lDirectory, "*", SearchOption.AllDirectories));
            }

            // A backup file written into one of these folders is not put into itself.
            lFiles.Remove(Path.GetFullPath((string)e.Argument));
            using (BinaryWriter lWriter = new BinaryWriter(new GZipStream(File.Create((string)e.Argument), CompressionMode.Compress)))
            {
                lWriter.Write(mcFileTag);
                lWriter.Write(lFiles.Count);
                for (int i = 0; i < lFiles.Count; i++)
                {
                    if (aWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    aWorker.ReportProgress(i * 100 / lFiles.Count, Module1.GetResManager2().GetString("Backing up data..."));
                    byte[] lBytes = File.ReadAllBytes(lFiles[i]);
                    lWriter.Write(lFiles[i]);
                    lWriter.Write(lBytes.Length);
                    lWriter.Write(lBytes);
                }
            }
            if (e.Cancel)
                File.Delete((string)e.Argument);
        }

        /// <summary>
        /// Puts every file of the backup back, then reloads the options and restores the folder
        /// database.
        /// </summary>
        public void Restore(BackgroundWorker aWorker, DoWorkEventArgs e)
        {
            using (BinaryReader lReader = new BinaryReader(new GZipStream(File.OpenRead((string)e.Argument), CompressionMode.Decompress)))
            {
                if (lReader.ReadString() != mcFileTag)
                    throw new InvalidDataException(Module1.GetResManager2().GetString("The file is not a backup file."));
                int lCount = lReader.ReadInt32();
                for (int i = 0; i < lCount; i++)
                {
                    if (aWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    aWorker.ReportProgress(i * 100 / lCount, Module1.GetResManager2().GetString("Restoring data..."));
                    string lPath = lReader.ReadString();
                    byte[] lBytes = lReader.ReadBytes(lReader.ReadInt32());
                    Directory.CreateDirectory(Path.GetDirectoryName(lPath));
                    File.WriteAllBytes(lPath, lBytes);
                }
            }
            Module1.GetUserSettings().ApplicationOptions.Reload();
            Module1.RestoreFolderDatabase(Module1.GetFolderDatabase());
        }

        /// <summary>
        /// Takes the application options back from the previous version of the program.
        /// </summary>
        public void RestorePreviousVersion(BackgroundWorker aWorker, DoWorkEventArgs e)
        {
            aWorker.ReportProgress(-1, Module1.GetResManager2().GetString("Restoring data..."));
            ApplicationOptions_t lOptions = Module1.GetUserSettings().ApplicationOptions;
            lOptions.Upgrade();
            lOptions.Save();
            Module1.RestoreFolderDatabase(Module1.GetFolderDatabase());
        }

        /// <summary>
        /// The user.config that the settings provider writes. Mono's provider keeps it in a folder
        /// of its own (company, then program name and hash), not where ConfigurationManager says,
        /// and tells it only through its internal UserLocalFullPath; the .NET Framework has no such
        /// provider and writes where ConfigurationManager says.
        /// </summary>
        private static string SettingsFilePath()
        {
            PropertyInfo lMonoPath = typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")?.GetProperty("UserLocalFullPath", BindingFlags.NonPublic | BindingFlags.Static);
            return lMonoPath != null ? (string)lMonoPath.GetValue(null) : ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
        }
    }
}
