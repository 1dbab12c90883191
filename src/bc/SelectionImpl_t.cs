/*
 * Holds a pointer to a native SelectionImpl_t in a managed object, so a managed caller can forward
 * DisplayGroup_t updates to Module1.SelectGroupIfCurrent until detach clears the pointer.
 */
namespace bc {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    
    
    /// <summary>
    /// Only the 160-byte size is declared, so managed code reaches this struct through pointers,
    /// never through fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=160)]
    [NativeCppClass()]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB()]
    internal struct SelectionImpl_t {
        
        public class delegate_proxy_type {
            
            /// <summary>
            /// A raw pointer the garbage collector does not track, so the native object must
            /// outlive every call made while it is set.
            /// </summary>
            private unsafe SelectionImpl_t* m_p_native_target;
            
            public unsafe delegate_proxy_type(SelectionImpl_t* pNativeTarget) {
                this.m_p_native_target = pNativeTarget;
            }

            /// <summary>
            /// Once this runs, DisplayGroupUpdated throws instead of using the pointer.
            /// </summary>
            public unsafe void detach() {
                this.m_p_native_target = null;
            }
            
            public unsafe void DisplayGroupUpdated(DisplayGroup_t arg0) {
                if ((this.m_p_native_target == null)) {
                    throw new System.ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
                }
                Module1.SelectGroupIfCurrent(this.m_p_native_target, arg0);
            }
        }
    }
}
