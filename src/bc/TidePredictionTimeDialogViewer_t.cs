using System;
using System.Windows.Forms;
using bc;
using Native;

namespace bc
{
    /// <summary>
    ///		Displays the Tide Time Prediction dialog, which is non-modal.
    /// </summary>

    public class TidePredictionTimeDialogViewer_t : Singleton_t<TidePredictionTimeDialogViewer_t>, IDisposable
    {
        private Form mOwner;

	    /// <summary>
        ///		Used to display the non-modal Time Prediction dialog.
	    /// </summary>

        private TidePredictionTimeDialog_t mDialog;

	    #region Constructors

	    /// <summary>
        ///		Primary constructor for TidePredictionTimeDialogViewer_t.
	    /// </summary>
	    /// <remarks>
        ///		The constructor is private so this class will only ever have one instance, which is global.
	    /// </remarks>

	    private TidePredictionTimeDialogViewer_t() : base()
        {
		    mOwner = null;
		    mDialog = null;
	    }

	    #endregion Constructors

	    #region Methods

        /// <summary>
        ///		Sets up the Time Prediction dialog for the main window.
        /// </summary>
        /// <remarks>
        ///		All parameters are required inputs.
        /// </remarks>
        /// <param name="aOwner">The main window in this application.</param>

        public void Initialize(Form aOwner)
        {
            mOwner = aOwner;

		    // Global time control is turned off on every call, even when a dialog already exists.
		    Module1.GetUserSettings().UseGlobalTimeControl( false );

		    // A dialog is built and its Closed handler registered only when no dialog is held.
		    // Repeated calls therefore never stack handlers or create a second dialog.
		    if (!DialogIsOpen()) {
			    mDialog = new TidePredictionTimeDialog_t( aOwner );
                mDialog.Initialize();

			    RegisterHandlers();
		    }
        }

        /// <summary>
        ///		Displays and activates the Time Prediction dialog.
        /// </summary>
        /// <remarks>
        ///		Calls the initialization if the dialog is closed.  This can happen after a
        ///		software update where the user is forced to close the dialog.
        /// </remarks>
        

        public void Show()
        {
		    if (!DialogIsOpen()) {
                // This reuses the owner saved by an earlier Initialize. If Initialize has not run
                // yet, the owner passed here is null.
                Initialize(mOwner);
		    }

		    // Show is called only when the dialog is hidden. Activate always runs, so clicking
		    // again on an open dialog just brings it to the front.
		    if (!mDialog.Visible) {
			    mDialog.Show();
		    }

		    mDialog.Activate();
        }

        /// <summary>
        ///		Registers handlers to handle the Time Settings dialog being closed.
        /// </summary>

        protected void RegisterHandlers()
        {
	        mDialog.Closed += new EventHandler(HandleDialogClosed);
        }

        /// <summary>
        ///		Unregisters handlers to handle the Time Settings dialog being closed.
        /// </summary>

        protected void UnregisterHandlers()
        {
	        // Removing a new delegate instance works because delegate equality compares the target
	        // and method, not the reference.
	        mDialog.Closed -= new EventHandler(HandleDialogClosed);
        }

        /// <summary>
        ///		Determines whether the Time Prediction dialog is open.
        /// </summary>
        /// <returns>True if the dialog is open, false otherwise.</returns>

        protected bool DialogIsOpen()
        {
            // "Open" means a dialog object is held, not that it is visible. A hidden dialog still
            // counts as open, so Initialize will not replace it.
            bool    isOpen    = ( mDialog != null );

		    return isOpen;
        }

        /// <summary>
        ///		Lets go of the Time Prediction dialog, closing it when it is still open, so the next
        ///		Show builds a new one.
        /// </summary>

        public void Shutdown()
        {
            if (DialogIsOpen()) {
                UnregisterHandlers();
                TidePredictionTimeDialog_t lDialog = mDialog;
                mDialog = null;
                if (!lDialog.IsDisposed) {
                    lDialog.Close();
                    lDialog.Dispose();
                }
            }
        }

        /// <summary>
        ///		Handles the closing of the Time Prediction dialog.
        /// </summary>
        /// <param name="aSender">The object raising the event.</param>
        /// <param name="aEventArgs">Event arguments.</param>

        private void HandleDialogClosed(object aSender, EventArgs aEventArgs)
        {
		    Shutdown();
        }

	    #endregion Methods
	    #region IDisposable Members

	    /// <summary>
	    /// Releases the unmanaged resources and disposes of the managed resources used by the <see cref="TidePredictionTimeDialogViewer_t"/>.
	    /// </summary>
	    /// <param name="aDisposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>

	    protected virtual void Dispose(bool aDisposing) {
	    }

	    /// <summary>
	    /// Explicitly destruct the object.
	    /// </summary>

	    public void Dispose() {
	        Dispose( true );
	        GC.SuppressFinalize( this );
	    }
	    #endregion
    }
}
