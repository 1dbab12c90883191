// Stands in for the native adventure manager (adventures: named collections of user data that go
// to a device together): its store of adventures and their names, and the notifications it
// sends. The store is not in these sources: the manager holds no adventure, so none is found and
// none has a name; each manager's notifications go through one bc.AdventureEventsImpl_t, which
// nothing raises here.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly Dictionary<IntPtr, bc.AdventureEventsImpl_t> sAdventureManagerEvents = new Dictionary<IntPtr, bc.AdventureEventsImpl_t>();

    internal static bc.AdventureEvents_t GetAdventureManagerEvents(bc.AdventureManagerImpl_t* aManager)
    {
        lock (sAdventureManagerEvents)
        {
            bc.AdventureEventsImpl_t lEvents;
            if (!sAdventureManagerEvents.TryGetValue((IntPtr)aManager, out lEvents))
            {
                lEvents = new bc.AdventureEventsImpl_t();
                sAdventureManagerEvents.Add((IntPtr)aManager, lEvents);
            }
            return lEvents;
        }
    }

    internal static adv.Adventure_t* FindAdventure(bc.AdventureManagerImpl_t* aManager, bc.Id_t* aId)
    {
        return null;
    }

    internal static bk.WString_t* GetAdventureName(adv.Adventure_t* aAdventure)
    {
        return null;
    }
}
