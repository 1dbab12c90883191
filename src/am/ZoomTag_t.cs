/*
 * Holds a zoom level and a display name taken once from a native string at construction; ToString
 * returns that name, so lists show it.
 */
using NativeStd;

namespace am
{
  internal class ZoomTag_t
  {
    private uint mZoomLevel;
    private string mName;

    public unsafe ZoomTag_t(uint aZoomLevel, NativeString* aName)
    {
      this.mZoomLevel = aZoomLevel;
      this.mName = Module1.ToManagedString(aName);
    }

    public uint ZoomLevel
    {
      get
      {
        return this.mZoomLevel;
      }
    }

    public override string ToString()
    {
      return this.mName;
    }
  }
}
