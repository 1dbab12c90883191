/*
 * Hosts one UserDataComboBox_t in a tool strip and passes Initialize, Suspend, Resume and the dock
 * style straight through to it, so the owner drives the search box only through this control.
 */
using System;
using System.Windows.Forms;

namespace bc {
    internal partial class DataSearchControl_t : UserControl {
        #region public methods
        public DataSearchControl_t () {
            try {
                InitializeComponent ();
                // The combo box starts docked to the top; the write-only DockStyle property can
                // change that later.
                mItems.DockStyle = DockStyle.Top;
            }
            catch ( System.Exception ) {
                // A failing designer setup releases what was already built before the exception is
                // rethrown.
                Dispose ( true );
                throw;
            }
        }

        public void Initialize ( FolderDataListCache_t aCache, ListView aFolderDataList ) {
            mItems.Initialize ( aCache, aFolderDataList );
        }

        public void Suspend () {
            mItems.Suspend ();
        }

        public void Resume () {
            mItems.Resume ();
        }

        public DockStyle DockStyle {
            set {
                mItems.DockStyle = value;
            }
        }
        #endregion

        #region protected methods
        protected override void Dispose ( bool disposing ) {
            try {
                if ( disposing ) {
                    if ( components != null) {
                        components.Dispose ( );
                    }
                }
            }
            finally {
                base.Dispose ( disposing );
            }
        }
        #endregion
    }
}
