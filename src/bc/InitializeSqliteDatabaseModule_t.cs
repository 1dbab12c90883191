/*
 * Reports whether the user database manager has an open database, and offers initializing the user
 * file as the repair when it does not. Run records either a fixable error or all-ok. Fix passes
 * whatever op_MemberSelection() returns to Module1.InitializeSqliteDatabase_UserFile. Dispose
 * releases the database handle.
 */
using System;
using Native;

namespace bc
{
    class InitializeSqliteDatabaseModule_t : InitializerBase_t.Module_t, IDisposable
    {

        private readonly NativeDbManagerHandle mDatabase;

        /// <summary>
        /// A user file the manager could not open leaves it without a database: that is the
        /// problem Fix repairs.
        /// </summary>
        public override unsafe void Run(System.ComponentModel.BackgroundWorker aBackgroundWorker)
        {
            // A missing handle and a handle whose op_MemberSelection() yields null both count as
            // not opened. Testing mDatabase first keeps the second call from running on null.
            if (mDatabase == null || mDatabase.op_MemberSelection() == null)
            {
                SetFixableError(Module1.GetResManager2().GetString("The user database could not be opened."));
            }
            else
            {
                SetAllOk();
            }
        }

        public override unsafe void Fix(System.ComponentModel.BackgroundWorker aBackgroundWorker)
        {
            Module1.InitializeSqliteDatabase_UserFile(mDatabase.op_MemberSelection());
        }

        public void ReleaseManagedState()
        {
        }

#region IDisposable Members

        protected virtual void Dispose(Boolean aDisposing)
        {
            if (aDisposing == true)
            {
                // The finally disposes the database handle even if ReleaseManagedState throws.
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    this.mDatabase.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

#endregion
    }
}
