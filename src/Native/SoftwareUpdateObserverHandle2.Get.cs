namespace Native
{
    internal partial class SoftwareUpdateObserverHandle2
    {
        /// <summary>
        /// The held observer (null when empty).
        /// </summary>
        public unsafe bc.SoftwareUpdateObserver_t* Get()
        {
            return mPtr;
        }
    }
}
