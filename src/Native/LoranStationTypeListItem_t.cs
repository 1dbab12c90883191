/*
 * Pairs a display name with a LoranStationType_t value; StationEntry returns only the name from
 * ToString, so any control that shows items through ToString displays the name while the station
 * type travels with the item.
 */
using geo;

namespace Native
{
   class StationPair
   {
      protected string mFirst;
      protected LoranStationType_t mSecond;

      public StationPair(string aFirst, LoranStationType_t aSecond)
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
      public LoranStationType_t Second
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
   class StationEntry : StationPair
   {
      public StationEntry(string aName, LoranStationType_t aValue)
         : base(aName, aValue)
      {
      }
      /// <summary>
      /// Only the name is returned; the station type value never appears in the text.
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
