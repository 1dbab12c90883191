// Module1.Singletons.cs: the accessors of the program's managed singletons.

using System;

unsafe internal partial class Module1
{
    /// <summary>
    /// The device manager; its Group is the parent of every device in the library tree.
    /// </summary>
    internal static bc.DeviceManager_t GetDeviceManager()
    {
        bc.DeviceManager_t lManager = Native.Singleton_t<bc.DeviceManager_t>.Instance;
        return lManager;
    }

    /// <summary>
    /// The collection of map displays, which holds the master product selection.
    /// </summary>
    internal static bc.MapDisplayCollection_t GetMapDisplayCollection()
    {
        bc.MapDisplayCollection_t lCollection = bc.MapDisplayCollection_t.Instance;
        return lCollection;
    }

    /// <summary>
    /// The adventure manager; its Group is the parent of every adventure in the library tree.
    /// </summary>
    internal static bc.AdventureManager_t GetAdventureManager()
    {
        bc.AdventureManager_t lManager = Native.Singleton_t<bc.AdventureManager_t>.Instance;
        return lManager;
    }

    /// <summary>
    /// The thread messaging server, which consumes the messages posted to the UI thread.
    /// </summary>
    internal static bc.ThreadMessagingServer_t GetThreadMessagingServer()
    {
        bc.ThreadMessagingServer_t lServer = Native.Singleton_t<bc.ThreadMessagingServer_t>.Instance;
        return lServer;
    }
}
