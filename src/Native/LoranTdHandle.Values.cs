/*
 * Exposes the Loran time difference settings held at mPtr as read-write properties: the chain, two
 * stations and their offsets. Each getter and setter reads or writes straight through mPtr with a
 * Module1 accessor, so nothing is cached in the handle.
 */
using geo;

namespace Native
{
   partial class LoranTdHandle
   {
      /// <summary>
      /// The chain of the held time difference settings.
      /// </summary>
      public unsafe LoranChainType_t Chain
      {
         get { return Module1.GetLoranTdChain(mPtr); }
         set { Module1.SetLoranTdChain(mPtr, value); }
      }

      public unsafe LoranStationType_t Station1
      {
         // The second argument, 1 or 2, selects the station; the offset properties below use the
         // same numbering.
         get { return Module1.GetLoranTdStation(mPtr, 1); }
         set { Module1.SetLoranTdStation(mPtr, 1, value); }
      }

      public unsafe LoranStationType_t Station2
      {
         get { return Module1.GetLoranTdStation(mPtr, 2); }
         set { Module1.SetLoranTdStation(mPtr, 2, value); }
      }

      /// <summary>
      /// The offsets of the two stations, in microseconds.
      /// </summary>
      public unsafe double Station1Offset
      {
         get { return Module1.GetLoranTdOffset(mPtr, 1); }
         set { Module1.SetLoranTdOffset(mPtr, 1, value); }
      }

      public unsafe double Station2Offset
      {
         get { return Module1.GetLoranTdOffset(mPtr, 2); }
         set { Module1.SetLoranTdOffset(mPtr, 2, value); }
      }
   }
}
