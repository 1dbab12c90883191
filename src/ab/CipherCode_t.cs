/*
 * Wraps an owned ShortCodePtr_t and exposes the ShortCode_t it points to as a raw pointer.
 * Disposing runs the empty ClassDestructor and then, in a finally block, disposes the wrapper, so
 * the wrapper is released even if that hook throws.
 */
using System;
using std;
using clr;

namespace ab
{
    class CipherCode_t : IDisposable
    {
        private readonly ShortCodePtr_t mCode;

        /// <summary>
        /// The pointer comes from the wrapper's dereference operator, and Dispose disposes that
        /// wrapper.
        /// </summary>
        public unsafe ShortCode_t* Code()
        {
            ShortCode_t* code = ShortCodePtr_t.op_PointerDereference(mCode);
            return code;
        }

        public void ClassDestructor()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ClassDestructor();
                }
                finally
                {
                    ((IDisposable)mCode).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
