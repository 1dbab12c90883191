using System.Reflection;
using System.Resources;
using Native;

namespace tr
{
internal class ResManagerImpl_t : ResManagerBase_t
{
  protected ResManagerImpl_t()
  {
    // Strings are looked up from the tr.Trinity_t resources embedded in this assembly.
    mManager = new ResourceManager("tr.Trinity_t", Assembly.GetExecutingAssembly());
  }
}

//  End class ResManagerImpl_t
}
//  End namespace tr
