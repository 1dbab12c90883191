/*
 * Moves a directory aside into a timestamped temporary folder on construction and can later move
 * it back with Recover, replacing whatever is then at the original path. Both moves go through
 * MoveDirectory. On the same root it renames in place; across roots it copies the tree recursively
 * and then deletes the source. The temporary path is chosen once in the constructor, so Recover
 * must be called on the same instance that did the first move.
 */
namespace ad
{
    using std;
    using System;
    using System.Diagnostics.CodeAnalysis;
    

    internal class RecoveryArea_t
    {
        private string mPath;

        private string mTempPath;

        public RecoveryArea_t(string aPath)
        {
            this.mPath = aPath;
            this.mTempPath = TempPath();
            // After this move the original path no longer exists until Recover runs.
            this.MoveDirectory(this.mPath, this.mTempPath);
        }

        public void Recover()
        {
            // Directory.Move fails onto an existing directory, so anything created at the original
            // path since construction is deleted first and lost.
            if (System.IO.Directory.Exists(this.mPath))
            {
                System.IO.Directory.Delete(this.mPath, true);
            }
            this.MoveDirectory(this.mTempPath, this.mPath);
        }

        private unsafe string TempPath()
        {
            int index;
            string path;
            string basePath;

            path = null;
            basePath = null;
            string result;
            DateTime now;
            now = DateTime.Now;
            // The name is the temporary path followed directly by Restore- and the local time to
            // the second, with no separator inserted between them.
            basePath = string.Format("{0}Restore-{1:yyyyMMdd-HHmmss}", Str.WString2String(Apd.TemporaryPath()), now);
            path = basePath;
            index = 0;
            // If the name is taken, suffixes (1), (2) and so on are tried, and the loop stops
            // after suffix (100).
            while (System.IO.Directory.Exists(path) && index < 100)
            {
                index = index + 1;
                path = string.Format("{0}({1})", basePath, index);
            }
            result = path;
            return result;
        }

        private void CopyDirectory(string aSource, string aDestination)
        {
            int fileIndex, directoryIndex;

            string directory;

            string[] files = null;
            string file = null;

            string subdirectoryName, destinationDirectory, destinationFile;

            string fileName = null;
            destinationFile = null;

            string[] directories;

            directory = null;
            destinationDirectory = null;
            subdirectoryName = null;
            if ((!System.IO.Directory.Exists(aDestination)))
            {
                System.IO.Directory.CreateDirectory(aDestination);
            }
            files = System.IO.Directory.GetFiles(aSource);
            for (fileIndex = 0; fileIndex < files.Length; fileIndex++)
            {
                file = files[fileIndex];
                fileName = System.IO.Path.GetFileName(file);
                destinationFile = System.IO.Path.Combine(aDestination, fileName);
                // Existing files in the target are overwritten.
                System.IO.File.Copy(file, destinationFile, true);
            }
            directories = System.IO.Directory.GetDirectories(aSource);
            for (directoryIndex = 0; directoryIndex < directories.Length; directoryIndex++)
            {
                directory = directories[directoryIndex];
                subdirectoryName = System.IO.Path.GetFileName(directory);
                destinationDirectory = System.IO.Path.Combine(aDestination, subdirectoryName);
                this.CopyDirectory(directory, destinationDirectory);
            }
        }

        private void MoveDirectory(string aSource, string aDestination)
        {
            // Directory.Move cannot cross volumes, so a differing root (compared ignoring case)
            // falls back to copy then delete.
            if (System.IO.Directory.GetDirectoryRoot(aSource).Equals(System.IO.Directory.GetDirectoryRoot(aDestination), System.StringComparison.OrdinalIgnoreCase))
            {
                System.IO.Directory.Move(aSource, aDestination);
            }
            else
            {
                this.CopyDirectory(aSource, aDestination);
                System.IO.Directory.Delete(aSource, true);
            }
        }
    }
}
