using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native ActiveDataImplBase_t, reached only through pointers and Module1 helpers. Size covers
    /// the furthest offset the code reads or writes through a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 188)]
    internal unsafe struct ActiveDataImplBase_t
    {
        /// <summary>
        /// The managed end of the native object's event hookups (the C++/CLI delegate map): it
        /// keeps the native object, and the delegates the object hooks to managed events point at
        /// this proxy.
        /// </summary>
        internal class delegate_proxy_type
        {
            public delegate_proxy_type( ActiveDataImplBase_t* aNativeTarget )
            {
                mNativeTarget = aNativeTarget;
            }

            private readonly ActiveDataImplBase_t* mNativeTarget;
        }
    }
}
