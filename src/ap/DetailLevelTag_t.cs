/*
 * Pairs a detail level number with a display name, which is copied into a managed string when the
 * tag is built; ToString returns that name, so list controls show it.
 */
namespace ap
{
    internal class DetailLevelTag_t
    {
        private int mDetailLevel;
        private string mName;

        public unsafe DetailLevelTag_t(int aDetailLevel, NativeStd.NativeString* aName)
        {
            mDetailLevel = aDetailLevel;
            mName = Module1.ToManagedString(aName);
        }

        public int DetailLevel
        {
            get { return mDetailLevel; }
        }

        public override string ToString()
        {
            string result = mName;
            return result;
        }
    }
}
