namespace ak
{
  /// <summary>
  /// The main list can contain many different columns... this
  /// is set to simplify what is done with them.
  /// </summary>
  enum ColumnType_t
  {
    /// <summary>
    /// eBegin and eImage share 0, so loops from eBegin to before eEnd visit every column once.
    /// </summary>
    eBegin = 0,
    eImage = 0,
    eDirections,
    eLength,
    eTime,
    eTotalDistance,
    eTotalTime,
    eHeading,
    ePosition,
    eElevation,
    eAscent,
    eDescent,
    /// <summary>
    /// Not a column; it marks the end of the range and gives the column count.
    /// </summary>
    eEnd
  }
}
