/*
 * Disposable class deriving from ActiveDataBase_t with itself as the type argument. It holds no
 * resources of its own: Dispose runs the disposing path, which calls the empty
 * ReleaseOwnedResources, then suppresses finalization.
 */
using System;
using Native;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using geo;

namespace bc
{
    internal class ActiveData_t : ActiveDataBase_t<ActiveData_t>, IDisposable
    {
        private void ReleaseOwnedResources()
        {
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1), In] bool bDisposing)
        {
            if (bDisposing)
            {
                ReleaseOwnedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
