/*
 * Implements the AdventureEvents_t events for added, deleted, renamed and updated adventures, each
 * carrying a pointer to the adventure's Id_t. Callers report a change through the matching public
 * On method. That method forwards to a protected virtual raise method, which invokes the event's
 * handlers, so subclasses can override the raise step.
 */
namespace bc
{
    using std;

    internal class AdventureEventsImpl_t : AdventureEvents_t
    {
        public virtual event AdventureEventHandler_t AdventureAdded;

        public virtual event AdventureEventHandler_t AdventureDeleted;

        public virtual event AdventureEventHandler_t AdventureRenamed;

        public virtual event AdventureEventHandler_t AdventureUpdated;

        protected virtual unsafe void raise_AdventureAdded(Id_t* value0)
        {
            AdventureEventHandler_t handler = null;
            // The delegate is copied into a local before the null check so a handler removed
            // between the check and the call cannot leave a null invocation. All four raise
            // methods use this pattern, and each does nothing when there are no subscribers.
            handler = this.AdventureAdded;
            if (handler != null)
            {
                handler(value0);
            }
        }

        protected virtual unsafe void raise_AdventureDeleted(Id_t* value0)
        {
            AdventureEventHandler_t handler = null;
            handler = this.AdventureDeleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        protected virtual unsafe void raise_AdventureRenamed(Id_t* value0)
        {
            AdventureEventHandler_t handler = null;
            handler = this.AdventureRenamed;
            if (handler != null)
            {
                handler(value0);
            }
        }

        protected virtual unsafe void raise_AdventureUpdated(Id_t* value0)
        {
            AdventureEventHandler_t handler = null;
            handler = this.AdventureUpdated;
            if (handler != null)
            {
                handler(value0);
            }
        }

        public unsafe void OnAdventureAdded(Id_t* aId)
        {
            this.raise_AdventureAdded(aId);
        }

        public unsafe void OnAdventureDeleted(Id_t* aId)
        {
            this.raise_AdventureDeleted(aId);
        }

        public unsafe void OnAdventureRenamed(Id_t* aId)
        {
            this.raise_AdventureRenamed(aId);
        }

        public unsafe void OnAdventureUpdated(Id_t* aId)
        {
            this.raise_AdventureUpdated(aId);
        }
    }
}
