/*
 * Declares a completion callback that takes a native ProgressRequest pointer and a success flag
 * marshaled as one byte.
 */
namespace bc
{
using Globals;

using System.Runtime.InteropServices;

unsafe delegate void RequestCompletedHandler_t(ProgressRequest* aRequest, [MarshalAs(UnmanagedType.U1)] bool aSuccess);

}
