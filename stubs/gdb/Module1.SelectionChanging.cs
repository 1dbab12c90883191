// Stands in for the native selection's "changing" notice (gdb::Selection_t), which the native
// database engine sends to the observers that its own parts register in the selection's observer
// list. The engine is absent, so no native observer is registered and none is told.

unsafe internal partial class Module1
{
    internal static void NotifySelectionChanging(Database.Selection_t* aSelection)
    {
    }
}
