/*
 * Keeps a photo's file path and shows it by file name, e.g. "C:\pics\a.jpg" shows as "a.jpg".
 * Dispose(true) calls ReleaseNative, which has no body here, so disposing frees nothing.
 */
using System;

namespace bc
{
	class GeotaggedPhoto_t : IDisposable
	{
        private string mFilePath;
        private string mPhotoname;
        private void ReleaseNative()
        {
        }
		/// <summary>
		/// The photo of the file; its name is the file's name.
		/// </summary>
		public GeotaggedPhoto_t(string aFilePath)
		{
			mFilePath = aFilePath;
			mPhotoname = System.IO.Path.GetFileName(aFilePath);
		}
		public string FilePath { get { return mFilePath; } }
        public override string ToString() { return mPhotoname; }
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
        ReleaseNative();
			}
    }

    public void Dispose()
    {
			Dispose(true);
			GC.SuppressFinalize(this);
    }
	}
}
