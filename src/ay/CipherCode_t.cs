/*
 * Keeps a native copy of a code string inside the mCode holder, exposes its pointer through Code,
 * and disposes that holder on Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace ay {
    unsafe class CipherCode_t : IDisposable {

        readonly clr.axy mCode;

        /// <summary>
        /// Keeps its own native copy of the code (the wide string), owned by mCode.
        /// </summary>
        public CipherCode_t(NativeStd.NativeString* aCode) {
            mCode = new clr.axy((std.gb*)Module1.NewNativeStringCopy(aCode));
        }

        public std.gb* Code() {
            // The pointer is read from mCode through its dereference operator on each call rather
            // than stored in this object.
            var RetVal = clr.axy.op_PointerDereference(mCode);
            return RetVal;
        }
        public void Cleanup() { }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    Cleanup();
                }
                finally {
                    ((IDisposable)mCode).Dispose();
                }
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
