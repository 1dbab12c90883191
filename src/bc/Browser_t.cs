/*
 * A 52-byte native struct with a nested managed proxy that lets native code receive WebBrowser
 * Navigated events: the proxy holds a pointer to its Browser_t and forwards each event, with
 * sender and arguments, to Module1.OnBrowserNavigated.
 */
using Native;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace bc {

[StructLayout(LayoutKind.Sequential, Size = 52)]
[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
unsafe struct Browser_t {
	#region Delegate Proxy

	#pragma warning disable 169
	public class delegate_proxy_type {
		private Browser_t* m_p_native_target;
		#pragma warning restore 169

		public unsafe delegate_proxy_type(Browser_t* pNativeTarget) {
			m_p_native_target = pNativeTarget;
		}

		/// <summary>
		/// After detach, further events throw ArgumentNullException rather than reach native code.
		/// </summary>
		public unsafe void detach() {
			m_p_native_target = null;
		}

		public unsafe void BrowserNavigated(object arg0, WebBrowserNavigatedEventArgs arg1) {
			if (m_p_native_target == null)
				throw new System.ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");

			Module1.OnBrowserNavigated(m_p_native_target, arg0, arg1);
		}
	}
	#endregion
}
}
