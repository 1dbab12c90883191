namespace bc
{
  /// <summary>
  /// Implemented by controls that expand
  /// and collapse.
  /// </summary>
  internal interface ExpandableIntf_t
  {
    /// <summary>
    /// Expand and Contract should be the reverse of each other.
    /// </summary>
    void Expand();
    void Contract();
  }
}
