/*
 * Copies five double values from fixed byte offsets of a native datum into text boxes when the
 * form loads. When the form closes with OK, it parses each box and writes each value that parses
 * straight back into the datum. A box that fails to parse gets an error marker and keeps the
 * dialog open, and Modified records whether any written value differed from the stored one.
 * Dispose releases the datum handle after the form's own components and base resources.
 */
using System;

using System.Windows.Forms;

namespace bc {
    /// <summary>
    /// Lets the user edit the offsets of a user-defined datum.
    /// </summary>
    internal partial class UserDatumDialog_t : BaseAppForm_t {
        #region Fields

        /// <summary>
        /// Byte offsets of five consecutive 8-byte doubles in the native datum, covering bytes 0
        /// through 39; HandleFormLoad and each Validate method must use the same offset for a given
        /// field.
        /// </summary>
        private const int cFlatnessOffset = 0;
        private const int cSemimajorOffset = 8;
        private const int cDeltaXOffset = 16;
        private const int cDeltaYOffset = 24;
        private const int cDeltaZOffset = 32;

        /// <summary>
        /// Readonly handle to the native datum; every read and write goes through the pointer that
        /// op_MemberSelection returns, so the handle must stay alive until the dialog has closed.
        /// </summary>
        private readonly Native.NativeDatumHandle mUserDatum;
        /// <summary>
        /// Starts false and is only ever set to true, so once a changed value is written it stays
        /// true through later OK attempts.
        /// </summary>
        private bool mModified;

        #endregion Fields

        #region Constructor/Destructor

        /// <summary>
        /// NOT PART OF A PUBLIC INTERFACE.
        /// This does a minimal cleanup of dialog-specific stuff, calls the
        /// base class destructor and then releases the datum.
        /// </summary>
        /// <param name="pDispose">
        /// Whether our Dispose() method has been called, as opposed to this
        /// being a call from our Finalize() method.
        /// </param>
        protected override void Dispose(bool pDispose)  {
            // The datum handle is released only on the explicit Dispose path; the finalizer path
            // passes straight to the base class.
            if (pDispose) {
                // Nested finally blocks keep the order components, base form, datum, and still
                // release the datum if an earlier step throws.
                try {
                    DisposeComponents();
                } finally {
                    try {
                        base.Dispose(true);
                    } finally {
                        ((IDisposable)mUserDatum).Dispose();
                    }
                }
            }
            else { base.Dispose(false); }
        }

        #endregion Constructor/Destructor

        #region Properties

        /// <summary>
        /// This is only valid after the modal dialog has been confirmed.
        /// </summary>
        public bool Modified { get { return mModified; } }

        #endregion Properties

        #region Event handling
        /// <summary>
        /// <para>Note that no validation of the data has been done yet.</para>
        /// <para>COPIES THE DATUM TO THE EDIT CONTROLS.</para>
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private unsafe void HandleFormLoad(object sender, EventArgs e) {
            // Adds the byte offset to the datum pointer and reads a double there; for delta Y that
            // is pointer plus 24 bytes.
            mDeltaXText.Text = (*(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaXOffset)).ToString();

            mDeltaYText.Text = (*(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaYOffset)).ToString();

            mDeltaZText.Text = (*(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaZOffset)).ToString();

            mDeltaFlatnessText.Text = (*(double*)((byte*)mUserDatum.op_MemberSelection() + cFlatnessOffset)).ToString();

            mDeltaSemimajorText.Text = (*(double*)((byte*)mUserDatum.op_MemberSelection() + cSemimajorOffset)).ToString();
        } // HandleFormLoad
        /// <summary>
        /// COPIES THE EDIT CONTROLS TO THE DATUM.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void HandleFormClosing(object sender, FormClosingEventArgs e) {
            // Only an OK close is checked; Cancel closes without reading the boxes, so the datum
            // is left as it is.
            if (DialogResult == DialogResult.OK) {
                bool valid;
                valid = ValidateDeltaX();
                // Non-short-circuit & runs every validator, so every bad box gets its marker at
                // once rather than only the first.
                valid = valid & ValidateDeltaY();
                valid = valid & ValidateDeltaZ();
                valid = valid & ValidateDeltaSemimajor();
                valid = valid & ValidateDeltaFlatness();
                // Values that parsed have already been written to the datum, so a cancelled close
                // leaves those fields changed while the user fixes the rest.
                e.Cancel = !valid;
            }
        } // HandleFormClosing
        #endregion Event Handling

        #region Validation

        unsafe bool ValidateDeltaX() {
            double aValue;
            bool rValid;
            // Parses with the current culture, the same culture ToString used on load, so the
            // loaded text reads back unchanged.
            if (!double.TryParse(mDeltaXText.Text, out aValue)) {
                mDeltaXError.SetError(mDeltaXText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                // Compares against the stored value before overwriting it; entering "0.0" over a
                // stored 0 leaves mModified unchanged.
                mModified = mModified || ( *(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaXOffset) != aValue );
                *(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaXOffset) = aValue;
                // Clears an error marker left by an earlier failed attempt.
                mDeltaXError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateDeltaX

        unsafe bool ValidateDeltaY() {
            double aValue;
            bool rValid;
            // Same steps as ValidateDeltaX, at byte offset 24.
            if (!double.TryParse(mDeltaYText.Text, out aValue)) {
                mDeltaYError.SetError(mDeltaYText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                mModified = mModified || ( *(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaYOffset) != aValue );
                *(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaYOffset) = aValue;
                mDeltaYError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateDeltaY

        unsafe bool ValidateDeltaZ() {
            double aValue;
            bool rValid;
            // Same steps as ValidateDeltaX, at byte offset 32.
            if (!double.TryParse(mDeltaZText.Text, out aValue)) {
                mDeltaZError.SetError(mDeltaZText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                mModified = mModified || ( *(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaZOffset) != aValue );
                *(double*)((byte*)mUserDatum.op_MemberSelection() + cDeltaZOffset) = aValue;
                mDeltaZError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateDeltaZ

        unsafe bool ValidateDeltaSemimajor() {
            double aValue;
            bool rValid;
            // Same steps at byte offset 8, reporting through mSemimajorError.
            if (!double.TryParse(mDeltaSemimajorText.Text, out aValue)) {
                mSemimajorError.SetError(mDeltaSemimajorText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                mModified = mModified || ( *(double*)((byte*)mUserDatum.op_MemberSelection() + cSemimajorOffset) != aValue );
                *(double*)((byte*)mUserDatum.op_MemberSelection() + cSemimajorOffset) = aValue;
                mSemimajorError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateDeltaSemimajor

        unsafe bool ValidateDeltaFlatness() {
            double aValue;
            bool rValid;
            // Same steps at byte offset 0, reporting through mFlatnessError.
            if (!double.TryParse(mDeltaFlatnessText.Text, out aValue)) {
                mFlatnessError.SetError(mDeltaFlatnessText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                mModified = mModified || ( *(double*)((byte*)mUserDatum.op_MemberSelection() + cFlatnessOffset) != aValue );
                *(double*)((byte*)mUserDatum.op_MemberSelection() + cFlatnessOffset) = aValue;
                mFlatnessError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateDeltaFlatness

        #endregion Validation
    } // class UserDatumDialog_t
} // namespace bc
