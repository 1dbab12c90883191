// Stands in for the native SQL database interface (its Close), whose code these sources don't
// hold: the stand-in opened no database file, so closing releases nothing.

unsafe internal partial class Module1
{
    internal static void CloseDatabaseInterface(sql.DatabaseIntf_t* aDatabase)
    {
    }
}
