namespace bc
{
  /// <summary>
  /// This delegate defines the signature of events broadcast
  /// when the extents, or bounding rectangle, are changed.
  /// </summary>
  internal delegate void FindExtentsChangedHandler_t();

  //--------------------------------------------------------------------
  //
  /// <summary>
  /// This interface should be implemented by an object that can
  /// raise events when its extents are changed.
  /// </summary>
  //
  //--------------------------------------------------------------------
  internal interface FindExtentsEvents_t
  {
    event FindExtentsChangedHandler_t FindExtentsChanged;
  }
}
