using System;

using System.Windows.Forms;

namespace bc {
    /// <summary>
    /// Lets the user edit the parameters of a user-defined grid.
    /// </summary>
    internal partial class UserGridDialog_t : BaseAppForm_t {
        #region Fields

        /// <summary>
        /// Owned by this dialog and released in Dispose(true); validated entries are written into
        /// the native grid right away.
        /// </summary>
        private readonly Native.GridHandle mUserGrid;
        private bool mModified;

        #endregion Fields

        #region Constructor/Destructor

        /// <summary>
        /// NOT PART OF A PUBLIC INTERFACE.
        /// This does a minimal cleanup of dialog-specific stuff, calls the
        /// base class destructor and then releases the grid.
        /// </summary>
        /// <param name="pDispose">
        /// Whether our Dispose() method has been called, as opposed to this
        /// being a call from our Finalize() method.
        /// </param>
        protected override void Dispose(bool pDispose)  {
            // The grid handle is disposed only on an explicit Dispose; the finalizer path leaves
            // it to GridHandle's own finalizer.
            if (pDispose) {
                try {
                    DisposeComponents();
                } finally {
                    // The nested finally blocks make sure the grid is released even if the earlier
                    // cleanup throws.
                    try {
                        base.Dispose(true);
                    } finally {
                        ((IDisposable)mUserGrid).Dispose();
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
        /// <para>COPIES THE GRID TO THE EDIT CONTROLS.</para>
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private unsafe void HandleFormLoad(object sender, EventArgs e) {
            string aString;
            // A negative longitude is shown as W with its magnitude, otherwise as E. For example
            // -75.5 shows as "W75.5000" and 12 as "E12.0000", rounded to four decimals.
            if (Module1.GetUserGridLon0(mUserGrid.op_MemberSelection()) < 0.0) {
                aString = string.Format("W{0:0.0000}", -Module1.GetUserGridLon0(mUserGrid.op_MemberSelection()));
            } else {
                aString = string.Format("E{0:0.0000}", Module1.GetUserGridLon0(mUserGrid.op_MemberSelection()));
            }
            mLonOriginText.Text = aString;
            // The remaining fields use plain culture-formatted ToString so that double.TryParse
            // can read them back.
            mScaleFactorText.Text = Module1.GetGridK0(mUserGrid.op_MemberSelection()).ToString();
            mFalseEastingText.Text = Module1.GetGridFalseEasting(mUserGrid.op_MemberSelection()).ToString();

            mFalseNorthingText.Text = Module1.GetGridFalseNorthing(mUserGrid.op_MemberSelection()).ToString();
        } // HandleFormLoad
        /// <summary>
        /// COPIES THE EDIT CONTROLS TO THE GRID.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void HandleFormClosing(object sender, FormClosingEventArgs e) {
            // Values are checked and stored only on OK; Cancel closes without writing to the grid.
            if (DialogResult == DialogResult.OK) {
                bool valid;
                // The non-short-circuit & runs every validator, so all bad fields are flagged
                // together and all good ones are stored.
                valid = ValidateK0Value();
                valid = valid & ValidateLon0();
                valid = valid & ValidateFalseEasting();
                valid = valid & ValidateFalseNorthing();
                // An invalid field blocks the close and leaves the dialog open.
                e.Cancel = !valid;
            }
        } // HandleFormClosing
        #endregion Event Handling

        #region Validation

        unsafe bool ValidateK0Value() {
            double aValue;
            bool rValid;
            if (!double.TryParse(mScaleFactorText.Text, out aValue)) {
                mScaleError.SetError(mScaleFactorText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                mModified = mModified || ( Module1.GetGridK0(mUserGrid.op_MemberSelection()) != aValue );
                Module1.SetGridK0(mUserGrid.op_MemberSelection(), aValue);
                mScaleError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateK0Value

        /// <summary>
        /// Reads the longitude of origin as HandleFormLoad shows it: a leading W (west, negative)
        /// or E (east) and the degrees, or a signed number of degrees; it must lie within
        /// -180 to 180.
        /// </summary>
        unsafe bool ValidateLon0() {
            double aValue;
            bool rValid;
            string lText = mLonOriginText.Text.Trim();
            double lSign = 1.0;
            if (lText.Length > 0 && ( char.ToUpperInvariant(lText[0]) == 'W' || char.ToUpperInvariant(lText[0]) == 'E' )) {
                lSign = char.ToUpperInvariant(lText[0]) == 'W' ? -1.0 : 1.0;
                lText = lText.Substring(1).Trim();
            }
            if (!double.TryParse(lText, out aValue) || lSign * aValue < -180.0 || lSign * aValue > 180.0) {
                mLonError.SetError(mLonOriginText, Module1.GetResManager2().GetString("Please enter a longitude"));
                rValid = false;
            } else {
                aValue = lSign * aValue;
                mModified = mModified || ( Module1.GetUserGridLon0(mUserGrid.op_MemberSelection()) != aValue );
                Module1.SetUserGridLon0(mUserGrid.op_MemberSelection(), aValue);
                mLonError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateLon0

        unsafe bool ValidateFalseNorthing() {
            double aValue;
            bool rValid;
            if (!double.TryParse(mFalseNorthingText.Text, out aValue)) {
                mNorthingError.SetError(mFalseNorthingText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                // The current value is read before SetUserGridFalseNorthing replaces it, so
                // mModified reflects a real difference.
                mModified = mModified || ( Module1.GetGridFalseNorthing(mUserGrid.op_MemberSelection()) != aValue );
                Module1.SetGridFalseNorthing(mUserGrid.op_MemberSelection(), aValue);
                // Removes any error shown by an earlier failed OK.
                mNorthingError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateFalseNorthing

        unsafe bool ValidateFalseEasting() {
            double aValue;
            bool rValid;
            if (!double.TryParse(mFalseEastingText.Text, out aValue)) {
                mEastingError.SetError(mFalseEastingText, Module1.GetResManager2().GetString("Please enter a number"));
                rValid = false;
            } else {
                // Compared before the set, with exact double equality, so re-entering the same
                // value does not mark the grid modified.
                mModified = mModified || ( Module1.GetGridFalseEasting(mUserGrid.op_MemberSelection()) != aValue );
                Module1.SetGridFalseEasting(mUserGrid.op_MemberSelection(), aValue);
                mEastingError.Clear();
                rValid = true;
            }
            return rValid;
        } // ValidateFalseEasting

        #endregion Validation
    } // class UserGridDialog_t
} // namespace bc
