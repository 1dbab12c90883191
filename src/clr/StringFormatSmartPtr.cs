using System;
using System.Drawing;

namespace clr
{
    /// <summary>
    /// Owns a StringFormat for the length of a using block and disposes it at the end.
    /// </summary>
    internal sealed class StringFormatSmartPtr : IDisposable
    {
        StringFormat mHandle;

        public StringFormatSmartPtr()
        {
            mHandle = new StringFormat();
        }

        public StringFormat Get()
        {
            return mHandle;
        }

        public void Dispose()
        {
            if (mHandle != null)
            {
                mHandle.Dispose();
                mHandle = null;
            }
        }
    }
}
