namespace Native
{
    public partial class ProgressControl_t
    {
        /// <summary>
        /// Cancels the running task that this control shows, through the task's abort handler
        /// (none for a task that cannot be aborted).
        /// </summary>
        public unsafe void Abort()
        {
            if (mAbortHandler != null)
            {
                Module1.AbortTask(mAbortHandler);
            }
        }
    }
}
