/*
 * Pairs a delegate with the argument array it will later be invoked with; DialogManager_t queues
 * these and calls First with Second on the main window.
 */
namespace Native
{
    class QueuedDelegate
    {
        protected System.Delegate mFirst;
        protected object[] mSecond;

        public System.Delegate First
        {
            get { return mFirst; }
            set { mFirst = value; }
        }
        public object[] Second
        {
            get { return mSecond; }
            set { mSecond = value; }
        }

        public QueuedDelegate(System.Delegate aFirst, object[] aSecond)
        {
            mFirst = aFirst;
            mSecond = aSecond;
        }
    }
}
