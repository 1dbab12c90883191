internal partial class Module1
{
    /// <summary>
    /// Hands out Singleton_t's Instance of ResManagerImpl_t, typed as its ResManagerBase_t base.
    /// </summary>
    internal static Native.ResManagerBase_t GetResourceManager()
    {
        return Native.Singleton_t<Native.ResManagerImpl_t>.Instance;
    }
}
