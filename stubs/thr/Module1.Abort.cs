// Stands in for the native abort interface (AbortIntf_t) of the engine's long tasks: data
// transfers, searches and the global abort control. Their virtual Abort sets the task's aborted
// flag, which the task polls through IsAborted between steps. The tasks themselves are engine
// code that is not here; this keeps the flag of each abort interface the program asks to stop.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly HashSet<IntPtr> sAbortedTasks = new HashSet<IntPtr>();

    /// <summary>
    /// Asks the running task behind the abort interface to stop (AbortIntf_t::Abort).
    /// </summary>
    internal static void AbortTask(Native.AbortIntf_t* aHandler)
    {
        if (aHandler == null)
        {
            return;
        }
        lock (sAbortedTasks)
        {
            sAbortedTasks.Add((IntPtr)aHandler);
        }
    }

    /// <summary>
    /// Whether the task behind the abort interface was asked to stop (AbortIntf_t::IsAborted).
    /// </summary>
    internal static bool IsTaskAborted(Native.AbortIntf_t* aHandler)
    {
        lock (sAbortedTasks)
        {
            return sAbortedTasks.Contains((IntPtr)aHandler);
        }
    }

    /// <summary>
    /// The task behind the abort interface ended: its flag goes with it, so that a later task at
    /// the same address starts unaborted.
    /// </summary>
    internal static void ForgetAbortedTask(Native.AbortIntf_t* aHandler)
    {
        lock (sAbortedTasks)
        {
            sAbortedTasks.Remove((IntPtr)aHandler);
        }
    }
}
