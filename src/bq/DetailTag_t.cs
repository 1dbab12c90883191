/*
 * An immutable tag that stores the DetailLevel_t given to its constructor and exposes it
 * read-only, so that level can be carried alongside whatever object holds the tag.
 */
using System.Windows.Forms;
using bq;
using gcs;
using Native;

namespace bq
{
   class DetailTag_t
   {
      #region Fields

      private DetailLevel_t mDetailLevel;

      #endregion

      #region Lifetime

      public DetailTag_t(DetailLevel_t aDetailLevel)
      {
         mDetailLevel = aDetailLevel;
      }
      #endregion

      #region Public Methods
      public DetailLevel_t DetailLevel
      {
         get
         {
            return mDetailLevel;
         }
      }
      #endregion
   }
}
