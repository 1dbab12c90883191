namespace clr
{
  /// <summary>
  /// The same singleton base as Native.Singleton_t under the name the clr callers use; the one
  /// instance of T lives in Native.Singleton_t.
  /// </summary>
  public class Singleton_t<T> : Native.Singleton_t<T>
  {
  }
}
