using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// Keeps data bindings from overwriting what the user is typing. A registered control that
    /// has the focus does not take a re-read of its bindings at once: ReadValue marks it, and the
    /// bound values are read when the focus leaves it. A control without the focus takes the
    /// re-read at once. One instance, through Singleton_t (Module1.GetDelayedBinding).
    /// </summary>
    internal class DelayedBinding_t : Singleton_t<DelayedBinding_t>
    {
        private DelayedBinding_t()
        {
            mPending = new Dictionary<Control, bool>();
        }

        /// <summary>
        /// Registering a registered control does nothing.
        /// </summary>
        public void Register( Control aControl )
        {
            if ( !mPending.ContainsKey( aControl ) )
            {
                mPending.Add( aControl, false );
                aControl.Leave += HandleLeave;
                aControl.Disposed += HandleDisposed;
            }
        }

        public void Unregister( Control aControl )
        {
            if ( mPending.Remove( aControl ) )
            {
                aControl.Leave -= HandleLeave;
                aControl.Disposed -= HandleDisposed;
            }
        }

        /// <summary>
        /// Reads the bound values into aControl now, or, while a registered aControl has the
        /// focus, when the focus leaves it.
        /// </summary>
        public void ReadValue( Control aControl )
        {
            if ( mPending.ContainsKey( aControl ) && aControl.ContainsFocus )
            {
                mPending[ aControl ] = true;
            }
            else
            {
                ReadBindings( aControl );
            }
        }

        private void HandleLeave( object aSender, EventArgs aArgs )
        {
            Control lControl = (Control)aSender;
            bool lPending;
            if ( mPending.TryGetValue( lControl, out lPending ) && lPending )
            {
                mPending[ lControl ] = false;
                ReadBindings( lControl );
            }
        }

        private void HandleDisposed( object aSender, EventArgs aArgs )
        {
            Unregister( (Control)aSender );
        }

        private static void ReadBindings( Control aControl )
        {
            foreach ( Binding lBinding in aControl.DataBindings )
            {
                lBinding.ReadValue();
            }
        }

        private readonly Dictionary<Control, bool> mPending;
    }
}
