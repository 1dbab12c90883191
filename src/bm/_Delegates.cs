using System;



namespace bm
{
  #region IDataBaseTable_t  
  
  internal enum BoatUpdateColumn_t
  {
    /// <summary>
    /// Zero means no column, so a default value never names a real field.
    /// </summary>
    eInvalid = 0,
    eName,
    eCruisingSpeed,
    eFuelCapacity,
    eIsDefault
  };

  internal enum FuelTagUpdateColumn_t
  {
    /// <summary>
    /// Zero means no column, so a default value never names a real field.
    /// </summary>
    eInvalid = 0,
    eFuelFlow,
    eSpeed
  };

  /// <summary>
  /// Values are fixed explicitly, so reordering the members does not change stored or compared
  /// numbers.
  /// </summary>
  internal enum DBAction_t
  {
    Insert = 0,
    Delete = 1,
    Update = 2,
    None = 3
  }

  #endregion
}



namespace ab
{
  /// <summary>
  /// Delegate for an invoke call.
  /// </summary>
  internal delegate void InvokeDelegate();
}

namespace ae
{
  internal delegate void FinishedReceiving_t();
}

namespace af
{
  /// <summary>
  /// Delegate for an invoke call.
  /// </summary>
  internal delegate void InvokeDelegate();
}

namespace ag
{
  /// <summary>
  /// Delegate used when a product can not be changed on a device
  /// </summary>
  internal delegate void ProductChangeErrorDelegate_t( string aErrorString );
}

namespace ah
{
  internal delegate void FinishedReceiving_t();
}

namespace aj
{
  internal delegate void UpdateDatabaseDelegate_t( clr.PointDisplayType_t aPointDisplayType );
}

namespace am
{
  internal delegate void FinishedReceiving_t();
}

namespace ap
{
  internal delegate void DownloadDelegate_t();
}

namespace ar
{
  /// <summary>
  /// Delegate for an invoke call.
  /// </summary>
  internal delegate void InvokeDelegate();
}

namespace at
{
  /// <summary>
  /// Receives a native overlay id pointer, so callers must be unsafe.
  /// </summary>
  internal unsafe delegate void ProgressControlCallback_t( gdb.KmlGroundOverlayId_t* aGroundOverlayId );

}

namespace az
{
  /// <summary>
  /// Fires off the check for download.
  /// </summary>
  internal delegate void CheckForDownloadsDelegate_t();
}

namespace bh
{
  internal delegate void FinishedReceiving_t();
}

namespace bi
{
  /// <summary>
  /// Delegate for an invoke call.
  /// </summary>
  internal delegate void InvokeDelegate();
}

namespace bq
{
  /// <summary>
  /// Delegate for an invoke call.
  /// </summary>
  internal delegate void InvokeDelegate();
}

namespace bs
{
  /// <summary>
  /// Delegate for an invoke call.
  /// </summary>
  internal delegate void InvokeDelegate();
}

namespace bu
{
  internal delegate void FinishedReceiving_t();
}

namespace cb
{
  internal delegate void FinishedReceiving_t();
}

namespace bc
{
  using System;

  /// <summary>
  /// Index range of elements that were updated.
  /// </summary>
  internal delegate void CacheItemUpdatedHandler( int aStartIdx, int aEndIdx );
}
