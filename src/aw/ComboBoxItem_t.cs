/*
 * Wraps a ListTag_t so the item's display text, from ToString, is the tag's Name.
 */
using bc;

namespace aw
{
   class ComboBoxItem_t
   {
      public ListTag_t mList;

      public ComboBoxItem_t(ListTag_t aList)
      {
         mList = aList;
      }
      public override string ToString()
      {
         string lName = mList.Name;
         return lName;
      }
   }
}
