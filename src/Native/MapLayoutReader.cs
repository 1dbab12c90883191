using System;

namespace Native
{
    /// <summary>
    /// Holds the page layout of a printed map for its printer and disposes it with the holder.
    /// </summary>
    internal class MapLayoutReader : IDisposable
    {
        public MapLayoutReader( bc.PrintMapLayout_t aLayout )
        {
            mLayout = aLayout;
        }

        public bc.PrintMapLayout_t op_MemberSelection()
        {
            return mLayout;
        }

        public void Dispose()
        {
            IDisposable lLayout = mLayout as IDisposable;
            if ( lLayout != null )
            {
                lLayout.Dispose();
            }
            mLayout = null;
        }

        private bc.PrintMapLayout_t mLayout;
    }
}
