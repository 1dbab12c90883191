// Stands in for the native SQL database manager singleton (sql::DBManager_t::ObjRef) and its
// connection, whose code these sources don't hold. The manager block keeps what the program
// writes into it (database name at +16, critical table at +44, latest version at +72, the
// transaction and rollback flags at +76/+77); the stand-in opens no database file, so closing the
// connection only ends any transaction the manager had marked.

unsafe internal partial class Module1
{
    static sql.DBManager_t* sDBManager;

    internal static sql.DBManager_t* GetDBManager()
    {
        if (sDBManager == null)
        {
            sDBManager = (sql.DBManager_t*)NewZeroedBlock((uint)sizeof(sql.DBManager_t));
        }
        return sDBManager;
    }

    internal static void CloseDBManagerConnection(sql.DBManager_t* aManager)
    {
        ClearTransactionFlag(aManager);
        ClearRollbackFlag(aManager);
    }
}
