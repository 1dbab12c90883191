/*
 * Pairs an integer detail level with a name converted from a native wide string at construction;
 * ToString returns the name for list display, and DetailLevel returns the number.
 */
namespace bk
{
    using std;

    internal class DetailLevelTag_t
    {
        private int mDetailLevel;

        private string mName;

        public unsafe DetailLevelTag_t(int aDetailLevel, WString_t* aName)
        {
            this.mDetailLevel = aDetailLevel;
            this.mName = Str.WString2String(aName);
        }

        public int DetailLevel
        {
            get
            {
                return this.mDetailLevel;
            }
        }

        public override string ToString()
        {
            return this.mName;
        }
    }
}
