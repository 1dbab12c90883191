/*
 * Pairs a display name with a LoranChainType_t value; ChainEntry returns only the name from
 * ToString, so any control that shows items through ToString displays the name while the chain
 * type travels with the item.
 */
using geo;

namespace Native
{
   class ChainPair
   {
      protected string mFirst;
      protected LoranChainType_t mSecond;

      public ChainPair(string aFirst, LoranChainType_t aSecond)
      {
         mFirst = aFirst;
         mSecond = aSecond;
      }

      #region Properties

      public string First
      {
         get
         {
            return mFirst;
         }
         set
         {
            mFirst = value;
         }
      }
      public LoranChainType_t Second
      {
         get
         {
            return mSecond;
         }
         set
         {
            mSecond = value;
         }
      }

      #endregion
   }
   class ChainEntry : ChainPair
   {
      public ChainEntry(string aName, LoranChainType_t aValue)
         : base(aName, aValue)
      {
      }
      /// <summary>
      /// Only the name is returned; the chain type value never appears in the text.
      /// </summary>
      public override string ToString()
      {
         string lName = mFirst;
         return lName;
      }

      #region Properties

      /// <summary>
      /// Name reads and writes the same field as First, so renaming through either one changes
      /// both.
      /// </summary>
      public string Name
      {
         get
         {
            return mFirst;
         }
         set
         {
            mFirst = value;
         }
      }

      #endregion
   }
}
