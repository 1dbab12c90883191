/*
 * Gives the inherited resource manager field a ResourceManager over a named resource set embedded
 * in this assembly.
 */
using System.Resources;
using System.Reflection;

namespace Native
{
    class ResManagerImpl_t : ResManagerBase_t
    {
        protected ResManagerImpl_t()
        {
            mManager = new ResourceManager("clr.CLR_Resources_t", Assembly.GetExecutingAssembly());
        }
    }
}
