// Module1.SoftwareUpdateObservers.cs: the main window's software update observer
// (bc::SoftwareUpdateObserver_t, an upd::SoftwareUpdateObserver_t) and the calls the update
// manager makes on an observer. The observer lies on the native heap: its class at +0, where the
// native object holds its virtual table, and the main window's handle at +4 (GetMainForm). The
// main window's observer raises the main window's handlers (Module1.SonarViews.cs); an observer of
// another class ignores these calls, as the base class does with the rest (Module1.DataExporters.cs).

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    const int MainFormSoftwareUpdateObserverClass = 1;

    internal static bc.SoftwareUpdateObserver_t* NewSoftwareUpdateObserver(bc.MainForm_t aMainForm)
    {
        bc.SoftwareUpdateObserver_t* lObserver = (bc.SoftwareUpdateObserver_t*)@new((uint)sizeof(bc.SoftwareUpdateObserver_t));
        *(int*)lObserver = MainFormSoftwareUpdateObserverClass;
        *(int*)((byte*)lObserver + 4) = GCHandle.ToIntPtr(GCHandle.Alloc(aMainForm)).ToInt32();
        return lObserver;
    }

    static bool IsMainFormSoftwareUpdateObserver(upd.SoftwareUpdateObserver_t* aObserver)
    {
        return *(int*)aObserver == MainFormSoftwareUpdateObserverClass;
    }

    internal static void OnSoftwareUpdateAvailable(upd.SoftwareUpdateObserver_t* aObserver, bool aIsAutoDownloading)
    {
        if (IsMainFormSoftwareUpdateObserver(aObserver))
        {
            RaiseSoftwareUpdateAvailable((bc.SoftwareUpdateObserver_t*)aObserver, aIsAutoDownloading);
        }
    }

    internal static void OnNoSoftwareUpdateAvailable(upd.SoftwareUpdateObserver_t* aObserver)
    {
        if (IsMainFormSoftwareUpdateObserver(aObserver))
        {
            RaiseNoSoftwareUpdateAvailable((bc.SoftwareUpdateObserver_t*)aObserver);
        }
    }

    internal static void OnSoftwareUpdateError(upd.SoftwareUpdateObserver_t* aObserver)
    {
        if (IsMainFormSoftwareUpdateObserver(aObserver))
        {
            RaiseSoftwareUpdateError((bc.SoftwareUpdateObserver_t*)aObserver);
        }
    }

    internal static void OnSoftwareUpdateDownloaded(upd.SoftwareUpdateObserver_t* aObserver)
    {
        if (IsMainFormSoftwareUpdateObserver(aObserver))
        {
            RaiseSoftwareUpdateDownloaded((bc.SoftwareUpdateObserver_t*)aObserver);
        }
    }
}
