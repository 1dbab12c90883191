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
    /// re-read at once. What the user typed into a registered box and did not validate is written
    /// to its item when the box is unregistered, as the page leaves the item. One instance,
    /// through Singleton_t (Module1.GetDelayedBinding).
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
                aControl.Validated += HandleValidated;
                aControl.Disposed += HandleDisposed;
            }
        }

        /// <summary>
        /// Writes the text typed into aControl since it last validated to its item first.
        /// </summary>
        public void Unregister( Control aControl )
        {
            if ( mPending.Remove( aControl ) )
            {
                WriteTypedText( aControl );
                aControl.Leave -= HandleLeave;
                aControl.Validated -= HandleValidated;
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

        /// <summary>
        /// A validated box has written its text.
        /// </summary>
        private static void HandleValidated( object aSender, EventArgs aArgs )
        {
            TextBoxBase lBox = aSender as TextBoxBase;
            if ( lBox != null )
            {
                lBox.Modified = false;
            }
        }

        /// <summary>
        /// Writes the text the user typed into a box that did not validate through the bindings
        /// that validation writes, with their Parse: a text that Parse refuses is not written, as
        /// validation refuses it, and the item keeps its value. A box not typed into writes nothing.
        /// </summary>
        private static void WriteTypedText( Control aControl )
        {
            TextBoxBase lBox = aControl as TextBoxBase;
            if ( lBox == null || !lBox.Modified )
            {
                return;
            }
            lBox.Modified = false;
            foreach ( Binding lBinding in aControl.DataBindings )
            {
                if ( lBinding.DataSourceUpdateMode == DataSourceUpdateMode.OnValidation )
                {
                    try
                    {
                        lBinding.WriteValue();
                    }
                    catch ( FormatException )
                    {
                    }
                }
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
