// Module1.KernelHandles.cs: the kernel's critical sections and handles, on the framework's monitors
// and on a table of the objects that stand behind handle values.

using System;
using System.Collections.Generic;
using System.Threading;

unsafe internal partial class Module1
{
    // A critical section is known by its address: the monitor that stands for it is made on first
    // use and lives as long as the program.
    static readonly Dictionary<long, object> sCriticalSections = new Dictionary<long, object>();

    // Objects that stand behind kernel or GDI handle values; a handle is closed by disposing its
    // object and dropping it from the table.
    static readonly Dictionary<int, IDisposable> sNativeHandles = new Dictionary<int, IDisposable>();
    static int sNextNativeHandle = 0x1000;

    static object GetCriticalSectionMonitor(void* aSection)
    {
        lock (sCriticalSections)
        {
            object lMonitor;
            if (!sCriticalSections.TryGetValue((long)aSection, out lMonitor))
            {
                lMonitor = new object();
                sCriticalSections.Add((long)aSection, lMonitor);
            }
            return lMonitor;
        }
    }

    internal static void EnterCriticalSection(_RTL_CRITICAL_SECTION* aSection)
    {
        Monitor.Enter(GetCriticalSectionMonitor(aSection));
    }

    internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* aSection)
    {
        Monitor.Exit(GetCriticalSectionMonitor(aSection));
    }

    /// <summary>
    /// Gives a handle value to an object, to be released by CloseHandle.
    /// </summary>
    internal static int RegisterNativeHandle(IDisposable aObject)
    {
        lock (sNativeHandles)
        {
            int lHandle = sNextNativeHandle;
            sNextNativeHandle += 4;
            sNativeHandles.Add(lHandle, aObject);
            return lHandle;
        }
    }

    /// <summary>
    /// Closes a handle: its object is disposed. False for a value that names no open handle.
    /// </summary>
    internal static bool CloseHandle(void* aHandle)
    {
        IDisposable lObject;
        lock (sNativeHandles)
        {
            if (!sNativeHandles.TryGetValue((int)aHandle, out lObject))
            {
                return false;
            }
            sNativeHandles.Remove((int)aHandle);
        }
        if (lObject != null)
        {
            lObject.Dispose();
        }
        return true;
    }

    internal static void CloseNativeHandle(int aHandle) => CloseHandle((void*)aHandle);

    internal static void ReleaseObject(int aHandle) => CloseHandle((void*)aHandle);
}
