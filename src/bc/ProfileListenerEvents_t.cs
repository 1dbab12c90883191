/*
 * Turns profile listener callbacks into managed events. Each public On method raises its matching
 * event through a protected raise method, which does nothing when no handler is attached. The
 * profile toolbar hooks the added, removed and updated events.
 */
using System;
using NativeStd;

namespace bc
{
  internal class ProfileListenerEvents_t
  {
    public event ActivityProfileChanged_t CurrentActivityProfileChanged;

    public event ActivityProfileListChanged_t ActivityProfileAdded;

    public event ActivityProfileListChanged_t ActivityProfileRemoved;

    public event ActivityProfileListChanged_t ActivityProfileUpdated;

    public event ActivityProfileMigrated_t ActivityProfileMigrated;

    protected void raise_CurrentActivityProfileChanged()
    {
      // The delegate is copied first, so a handler removed between the check and the call cannot
      // leave a null to invoke.
      ActivityProfileChanged_t lHandler = CurrentActivityProfileChanged;
      if (lHandler != null)
      {
        lHandler();
      }
    }

    protected void raise_ActivityProfileAdded(Int32 aId)
    {
      ActivityProfileListChanged_t lHandler = ActivityProfileAdded;
      if (lHandler != null)
      {
        lHandler(aId);
      }
    }

    protected void raise_ActivityProfileRemoved(Int32 aId)
    {
      ActivityProfileListChanged_t lHandler = ActivityProfileRemoved;
      if (lHandler != null)
      {
        lHandler(aId);
      }
    }

    protected void raise_ActivityProfileUpdated(Int32 aId)
    {
      ActivityProfileListChanged_t lHandler = ActivityProfileUpdated;
      if (lHandler != null)
      {
        lHandler(aId);
      }
    }

    /// <summary>
    /// Both pointers reach the handlers as given and are not read here.
    /// </summary>
    protected unsafe void raise_ActivityProfileMigrated(Int32* aFromId, Int32* aToId)
    {
      ActivityProfileMigrated_t lHandler = ActivityProfileMigrated;
      if (lHandler != null)
      {
        lHandler(aFromId, aToId);
      }
    }

    /// <summary>
    /// These entry points forward unchanged; any id, including 0 or a negative one, is passed on.
    /// </summary>
    public void OnCurrentActivityProfileChanged()
    {
      raise_CurrentActivityProfileChanged();
    }

    public void OnActivityProfileAdded(Int32 aId)
    {
      raise_ActivityProfileAdded(aId);
    }

    public void OnActivityProfileRemoved(Int32 aId)
    {
      raise_ActivityProfileRemoved(aId);
    }

    public void OnActivityProfileUpdated(Int32 aId)
    {
      raise_ActivityProfileUpdated(aId);
    }

    public unsafe void OnActivityProfileMigrated(Int32* aFromId, Int32* aToId)
    {
      raise_ActivityProfileMigrated(aFromId, aToId);
    }
  }
}
