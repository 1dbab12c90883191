/*
 * Declares a 48-byte sequential struct whose nested proxy class keeps a pointer to one instance.
 * The proxy forwards the animator-cleared call to Module1.NotifyAnimatorCleared with that pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace bc
{
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    unsafe struct AnimatorDisplayLayer_t
    {
        public class delegate_proxy_type
        {
            public delegate_proxy_type(AnimatorDisplayLayer_t* pNativeTarget)
            {
                m_p_native_target = pNativeTarget;
            }

            /// <summary>
            /// After detach, AnimatorCleared throws ArgumentNullException instead of passing a null
            /// pointer on.
            /// </summary>
            public void detach()
            {
                m_p_native_target = null;
            }

            public void AnimatorCleared()
            {
                if (m_p_native_target == null)
                {
                    throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
                }
                Module1.NotifyAnimatorCleared(m_p_native_target);
            }

            /// <summary>
            /// Raw pointer with no pinning by the proxy. The target must stay at this address until
            /// detach is called.
            /// </summary>
            private AnimatorDisplayLayer_t* m_p_native_target;
        }
    }
}
