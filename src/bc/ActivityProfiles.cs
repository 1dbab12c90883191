/*
 * Handlers for profile selection; the before-change one can stop a change through its
 * CancelEventArgs.
 */
using System;
using NativeStd;
using gdb;
using Native;
using tr;

namespace bc
{
public delegate void ActivityProfileChangedHandler_t(Int32 aProfileId);
public delegate void ActivityProfileBeforeChangeHandler_t(Int32 aProfileId, System.ComponentModel.CancelEventArgs e);

} /* namespace */
