using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native SonarGdbDisplayLayer_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct SonarGdbDisplayLayer_t
    {
        /// <summary>
        /// The managed end of the native object's event hookups (the C++/CLI delegate map): it
        /// keeps the native object, and the delegates the object hooks to managed events point at
        /// this proxy.
        /// </summary>
        internal class delegate_proxy_type
        {
            public delegate_proxy_type( SonarGdbDisplayLayer_t* aNativeTarget )
            {
                mNativeTarget = aNativeTarget;
            }

            private readonly SonarGdbDisplayLayer_t* mNativeTarget;
        }
    }
}
