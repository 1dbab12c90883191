/*
 * Holds a native database pointer and a path in public fields.
 */
namespace o
{
    internal class ImportWorkerData_t
    {
        public unsafe gdb.Database_t* mDatabase;
        public string mPath;
    }
}
