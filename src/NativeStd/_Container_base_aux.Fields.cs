/*
 * Puts the _Myproxy pointer at the start of the 32-byte explicit layout.
 */
using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct _Container_base_aux
    {
        /// <summary>
        /// Explicit layout requires an offset on every field.
        /// </summary>
        [FieldOffset(0)]
        public _Aux_cont* _Myproxy;
    }
}
