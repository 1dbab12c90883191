/*
 * Declares a callback that receives a native ProgressRequest pointer.
 */
namespace bc
{
using Globals;

unsafe delegate void ProgressUpdatedHandler_t(ProgressRequest* aRequest);
}
