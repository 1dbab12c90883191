using System;
using System.Drawing;

namespace clr
{
    /// <summary>
    /// Owns a Graphics (for example one from Control.CreateGraphics) for the length of a using
    /// block and disposes it at the end; op_MemberSelection is the pointer's member access.
    /// </summary>
    internal sealed class GraphicsSmartPtr : IDisposable
    {
        Graphics mHandle;

        public GraphicsSmartPtr(Graphics aHandle)
        {
            mHandle = aHandle;
        }

        public Graphics op_MemberSelection()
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
