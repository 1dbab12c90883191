/*
 * Node_t is a native 64-byte struct, and the only managed members shown here belong to its nested
 * 16-byte UnlockedInfo_t. MarshalCopy passes both pointers unchanged to Module1.UnlockedInfoCopy,
 * and MarshalDestroy passes its pointer to Module1.UnlockedInfoDestroy. As a result, copying and
 * releasing the nested struct both go through native code.
 */
using unl;

namespace unl
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.CodeDom.Compiler;
    using Microsoft.VisualC;
    using std;
    using SN = System.Runtime.Serialization.SerializationInfo;

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [global::System.Runtime.CompilerServices.NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct Node_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [global::System.Runtime.CompilerServices.NativeCppClass]
        [MiscellaneousBits(65)]
        [CLSCompliant(false)]
        [DebugInfoInPDB]
        public struct UnlockedInfo_t
        {
            /// <summary>
            /// Both pointers must refer to valid UnlockedInfo_t storage, as they are passed on
            /// without checks.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            public static unsafe void MarshalCopy(Node_t.UnlockedInfo_t* a, Node_t.UnlockedInfo_t* b)
            {
                Module1.UnlockedInfoCopy(a, b);
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public static unsafe void MarshalDestroy(Node_t.UnlockedInfo_t* a)
            {
                Module1.UnlockedInfoDestroy(a);
            }
        }
    }
}
