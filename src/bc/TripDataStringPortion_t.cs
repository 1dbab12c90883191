/*
 * Holds one piece of trip-data text together with a type marking it normal, modified, invalid or
 * end. Both values are set once in the constructor and only read afterwards.
 */
using System;

namespace bc {
   class TripDataStringPortion_t : IDisposable {

      string mTripDataStringPortion;

      public TripDataStringPortion_t(string aTripDataStringPortion, TripDataStringPortionType_t aTripDatStringPortionType) {
         mTripDataStringPortion = aTripDataStringPortion;
         mTripDatStringPortionType = aTripDatStringPortionType;
      }

      public enum TripDataStringPortionType_t {
         eNormal,
         eModified,
         eInvalid,
         eEnd
      }

      TripDataStringPortionType_t mTripDatStringPortionType;

      #region Properties
      public string TripDataStringPortion {
         get {
            return (mTripDataStringPortion);
         }
      }

      public TripDataStringPortionType_t TripDatStringPortionType {
         get {
            return mTripDatStringPortionType;
         }
      }

      #endregion
      #region IDisposable Members
      /// <summary>
      /// Releases nothing here; derived classes can override it to free their own resources when
      /// disposing is true.
      /// </summary>
      protected virtual void Dispose(bool aDisposing) {
      }

      public void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      #endregion
   }
}
