using System.Windows.Forms;

namespace Native
{
    /// <summary>
    /// Pairs any value with a display name. TagBox_t uses Second for lookup and sorting. Instances
    /// compare by reference.
    /// </summary>
    class TagPair
    {
        protected object mFirst;
        protected string mSecond;
        
        public TagPair(object aFirst, string aSecond)
        {
            mFirst = aFirst;
            mSecond = aSecond;
        }

        public object First
        {
            get { return mFirst; }
            set { mFirst = value; }
        }

        public string Second
        {
            get { return mSecond; }
            set { mSecond = value; }
        }
    }
}
