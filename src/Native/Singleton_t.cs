using System;

namespace Native
{
  /// <summary>
  /// Base of the program's singletons. The classes keep their constructors private, so the one
  /// instance is made here, on first use of Instance, through the non-public constructor.
  /// </summary>
  public class Singleton_t<T>
  {
    private static T mInstance;
    private static bool mCreated;
    private static readonly object mLock = new object();

    public static T Instance
    {
      get
      {
        lock ( mLock )
        {
          if ( !mCreated )
          {
            mInstance = (T)Activator.CreateInstance( typeof( T ), true );
            mCreated = true;
          }

          return mInstance;
        }
      }
    }
  }
}
