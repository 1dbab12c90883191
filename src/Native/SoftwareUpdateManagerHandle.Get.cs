namespace Native
{
  internal unsafe partial class SoftwareUpdateManagerHandle
  {
    /// <summary>
    /// The held update manager (null when empty).
    /// </summary>
    public upd.SoftwareUpdateManager_t* Get()
    {
      return mPtr;
    }
  }
}
