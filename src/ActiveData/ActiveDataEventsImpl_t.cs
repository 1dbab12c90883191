/*
 * Publishes 28 parameterless notifications about route, track, waypoint, KML overlay and JNX
 * overlay data, plus one general ActiveDataChanged notification, through bc.ActiveDataEvents_t.
 * Each event keeps its handlers in its own private delegate field. Subscribers change that field
 * through add and remove accessors that lock this instance. Whoever holds the object fires an
 * event by calling its public On method, which calls a protected virtual raise_ method that
 * invokes the handlers on the caller's thread. The class also holds a native observer handle:
 * Shutdown clears the observer's target and resets the handle, while Dispose disposes the handle;
 * Dispose does not call Shutdown, so the two are separate steps.
 */
using ActiveDataEventsObserver_t = ae.ActiveDataEventsObserver_t;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ActiveData
{
    /// <summary>
    /// Every event here follows the same four-piece pattern: a delegate field that starts null,
    /// synchronized add and remove accessors that rebuild it, a raise_ method that takes a snapshot
    /// and invokes it, and a public On method that forwards to raise_. Adding an event means
    /// repeating all four pieces. The On methods are the only public way shown to fire an event.
    /// </summary>
    internal class ActiveDataEventsImpl_t : bc.ActiveDataEvents_t, IDisposable
    {
        /// <summary>
        /// Backing list for ActiveDataChanged; null means no subscribers. It is written only inside
        /// the synchronized accessors, and each write replaces the whole delegate, because
        /// Delegate.Combine and Delegate.Remove return new instances instead of changing the
        /// existing one.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveDataChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveDataChanged
        {
            // Synchronized makes this accessor hold the lock on this instance while it runs.
            // Without it, two threads subscribing at once could both read the old field and one
            // handler would be lost. Every add and remove accessor in the class uses that same
            // lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combine adds value to the end of the invocation list. Combining with a null
                // field just gives value, and a null value leaves the list unchanged. Adding the
                // same handler twice puts it in the list twice, so it runs twice each time the
                // event is raised.
                mActiveDataChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveDataChanged, value);
            }

            // Takes the same instance lock as add, so a remove cannot run in the middle of an add
            // on this field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Remove drops the last occurrence of value: for a list h1, h2, h1, removing h1
                // leaves h1, h2. Removing a handler that is not in the list changes nothing.
                // Removing the only handler sets the field back to null, which the raise method
                // treats as no subscribers.
                mActiveDataChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveDataChanged, value);
            }
        }

        /// <summary>
        /// SpecialName sets the metadata flag used for event raise accessors. Inside this class the
        /// method is still called like any other, through OnActiveDataChanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveDataChanged()
        {
            // The raise path does not take the accessor lock, so a concurrent remove could set the
            // field to null between the check and the call. Reading the field once into a local
            // and then testing and invoking that local avoids this. Handlers added or removed
            // while a raise is running only take effect on the next raise.
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveDataChanged;
            if (ev != null)
            {
                // Runs each handler in subscription order on the calling thread and returns after
                // the last one finishes. If a handler throws, the handlers after it are skipped
                // and the exception reaches whoever called the On method.
                ev();
            }
        }

        /// <summary>
        /// Handlers for BeforeActiveRouteChange, fired only by OnBeforeActiveRouteChange. The class
        /// sets no order between this event and ActiveRouteChanged: whichever On method the caller
        /// invokes first decides which handlers run first.
        /// </summary>
        private bc.ActiveDataEventHandler_t mBeforeActiveRouteChange = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t BeforeActiveRouteChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Same locking and Combine rules as the ActiveDataChanged accessor. Each event has
                // its own field, so subscribing here leaves every other event's list untouched.
                mBeforeActiveRouteChange = (bc.ActiveDataEventHandler_t)Delegate.Combine(mBeforeActiveRouteChange, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mBeforeActiveRouteChange = (bc.ActiveDataEventHandler_t)Delegate.Remove(mBeforeActiveRouteChange, value);
            }
        }

        /// <summary>
        /// Protected and virtual: an override replaces this body, and OnBeforeActiveRouteChange
        /// calls the override. A subclass that never calls ev() therefore silences this event for
        /// every subscriber.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_BeforeActiveRouteChange()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mBeforeActiveRouteChange;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveRouteChanged. The list is separate from ActiveRouteChangedKey and
        /// ActiveRouteUpdated, so a subscriber that wants all three must add itself to each one.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveRouteChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveRouteChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveRouteChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveRouteChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Unsubscribing here only affects ActiveRouteChanged. A handler still attached to
                // the other route events keeps running for them.
                mActiveRouteChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveRouteChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveRouteChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveRouteChanged;
            // With no subscribers the field is null and this method returns without doing
            // anything, so OnActiveRouteChanged is cheap to call when nobody listens.
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveRouteChangedKey. This event is independent of ActiveRouteChanged:
        /// firing one never fires the other, because each On method calls only its own raise_
        /// method.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveRouteChangedKey = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveRouteChangedKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveRouteChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveRouteChangedKey, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveRouteChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveRouteChangedKey, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveRouteChangedKey()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveRouteChangedKey;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveRouteUpdated. They are raised only through OnActiveRouteUpdated, on
        /// whatever thread calls it.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveRouteUpdated = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveRouteUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveRouteUpdated = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveRouteUpdated, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveRouteUpdated = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveRouteUpdated, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveRouteUpdated()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveRouteUpdated;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveRouteDeleted, kept apart from the change and update lists of the
        /// route group.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveRouteDeleted = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveRouteDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveRouteDeleted = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveRouteDeleted, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveRouteDeleted = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveRouteDeleted, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveRouteDeleted()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveRouteDeleted;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveRouteSubSelectionChanged. This member exists for routes and tracks;
        /// the waypoint, KML and JNX groups have no SubSelectionChanged event.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveRouteSubSelectionChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveRouteSubSelectionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveRouteSubSelectionChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveRouteSubSelectionChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveRouteSubSelectionChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveRouteSubSelectionChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveRouteSubSelectionChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveRouteSubSelectionChanged;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// The track events start here. They match the six route events one for one, each with its
        /// own field, lock-protected accessors, raise_ method and On method.
        /// </summary>
        private bc.ActiveDataEventHandler_t mBeforeActiveTrackChange = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t BeforeActiveTrackChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mBeforeActiveTrackChange = (bc.ActiveDataEventHandler_t)Delegate.Combine(mBeforeActiveTrackChange, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mBeforeActiveTrackChange = (bc.ActiveDataEventHandler_t)Delegate.Remove(mBeforeActiveTrackChange, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_BeforeActiveTrackChange()
        {
            bc.ActiveDataEventHandler_t ev = null;
            // The snapshot here works as in raise_ActiveDataChanged: a remove during the raise
            // cannot make the local null after it has been tested.
            ev = mBeforeActiveTrackChange;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveTrackChanged. They are not linked to BeforeActiveTrackChange; the
        /// order between the two depends only on the order of the On calls.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveTrackChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveTrackChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveTrackChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveTrackChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveTrackChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveTrackChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveTrackChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveTrackChanged;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveTrackChangedKey, separate from the ActiveTrackChanged list.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveTrackChangedKey = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveTrackChangedKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveTrackChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveTrackChangedKey, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveTrackChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveTrackChangedKey, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveTrackChangedKey()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveTrackChangedKey;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveTrackUpdated.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveTrackUpdated = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveTrackUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveTrackUpdated = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveTrackUpdated, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveTrackUpdated = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveTrackUpdated, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveTrackUpdated()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveTrackUpdated;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveTrackDeleted.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveTrackDeleted = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveTrackDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveTrackDeleted = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveTrackDeleted, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveTrackDeleted = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveTrackDeleted, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveTrackDeleted()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveTrackDeleted;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveTrackSubSelectionChanged, the last of the six track events.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveTrackSubSelectionChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveTrackSubSelectionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveTrackSubSelectionChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveTrackSubSelectionChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveTrackSubSelectionChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveTrackSubSelectionChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveTrackSubSelectionChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveTrackSubSelectionChanged;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// The waypoint events start here: Before, Changed, ChangedKey, Updated and Deleted, the
        /// same as the route group minus SubSelectionChanged.
        /// </summary>
        private bc.ActiveDataEventHandler_t mBeforeActiveWaypointChange = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t BeforeActiveWaypointChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mBeforeActiveWaypointChange = (bc.ActiveDataEventHandler_t)Delegate.Combine(mBeforeActiveWaypointChange, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mBeforeActiveWaypointChange = (bc.ActiveDataEventHandler_t)Delegate.Remove(mBeforeActiveWaypointChange, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_BeforeActiveWaypointChange()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mBeforeActiveWaypointChange;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveWaypointChanged.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveWaypointChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveWaypointChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveWaypointChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveWaypointChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveWaypointChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveWaypointChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveWaypointChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveWaypointChanged;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveWaypointChangedKey.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveWaypointChangedKey = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveWaypointChangedKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveWaypointChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveWaypointChangedKey, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveWaypointChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveWaypointChangedKey, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveWaypointChangedKey()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveWaypointChangedKey;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveWaypointUpdated.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveWaypointUpdated = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveWaypointUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveWaypointUpdated = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveWaypointUpdated, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveWaypointUpdated = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveWaypointUpdated, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveWaypointUpdated()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveWaypointUpdated;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveWaypointDeleted.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveWaypointDeleted = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveWaypointDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveWaypointDeleted = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveWaypointDeleted, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveWaypointDeleted = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveWaypointDeleted, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveWaypointDeleted()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveWaypointDeleted;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// The KML overlay events start here, again a group of five with the same shape as the
        /// waypoint group.
        /// </summary>
        private bc.ActiveDataEventHandler_t mBeforeActiveKmlOverlayDataChange = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t BeforeActiveKmlOverlayDataChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mBeforeActiveKmlOverlayDataChange = (bc.ActiveDataEventHandler_t)Delegate.Combine(mBeforeActiveKmlOverlayDataChange, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mBeforeActiveKmlOverlayDataChange = (bc.ActiveDataEventHandler_t)Delegate.Remove(mBeforeActiveKmlOverlayDataChange, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_BeforeActiveKmlOverlayDataChange()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mBeforeActiveKmlOverlayDataChange;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveKmlOverlayDataChanged.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveKmlOverlayDataChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveKmlOverlayDataChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveKmlOverlayDataChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveKmlOverlayDataChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveKmlOverlayDataChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveKmlOverlayDataChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveKmlOverlayDataChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveKmlOverlayDataChanged;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveKmlOverlayDataChangedKey.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveKmlOverlayDataChangedKey = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveKmlOverlayDataChangedKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveKmlOverlayDataChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveKmlOverlayDataChangedKey, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveKmlOverlayDataChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveKmlOverlayDataChangedKey, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveKmlOverlayDataChangedKey()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveKmlOverlayDataChangedKey;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveKmlOverlayDataUpdated.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveKmlOverlayDataUpdated = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveKmlOverlayDataUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveKmlOverlayDataUpdated = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveKmlOverlayDataUpdated, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveKmlOverlayDataUpdated = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveKmlOverlayDataUpdated, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveKmlOverlayDataUpdated()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveKmlOverlayDataUpdated;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveKmlOverlayDataDeleted.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveKmlOverlayDataDeleted = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveKmlOverlayDataDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveKmlOverlayDataDeleted = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveKmlOverlayDataDeleted, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveKmlOverlayDataDeleted = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveKmlOverlayDataDeleted, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveKmlOverlayDataDeleted()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveKmlOverlayDataDeleted;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// The JNX overlay events start here, the last group of five with the same shape as the KML
        /// group.
        /// </summary>
        private bc.ActiveDataEventHandler_t mBeforeActiveJnxOverlayDataChange = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t BeforeActiveJnxOverlayDataChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mBeforeActiveJnxOverlayDataChange = (bc.ActiveDataEventHandler_t)Delegate.Combine(mBeforeActiveJnxOverlayDataChange, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mBeforeActiveJnxOverlayDataChange = (bc.ActiveDataEventHandler_t)Delegate.Remove(mBeforeActiveJnxOverlayDataChange, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_BeforeActiveJnxOverlayDataChange()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mBeforeActiveJnxOverlayDataChange;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveJnxOverlayDataChanged.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveJnxOverlayDataChanged = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveJnxOverlayDataChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveJnxOverlayDataChanged = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveJnxOverlayDataChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveJnxOverlayDataChanged = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveJnxOverlayDataChanged, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveJnxOverlayDataChanged()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveJnxOverlayDataChanged;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveJnxOverlayDataChangedKey.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveJnxOverlayDataChangedKey = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveJnxOverlayDataChangedKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveJnxOverlayDataChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveJnxOverlayDataChangedKey, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveJnxOverlayDataChangedKey = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveJnxOverlayDataChangedKey, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveJnxOverlayDataChangedKey()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveJnxOverlayDataChangedKey;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveJnxOverlayDataUpdated.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveJnxOverlayDataUpdated = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveJnxOverlayDataUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveJnxOverlayDataUpdated = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveJnxOverlayDataUpdated, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveJnxOverlayDataUpdated = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveJnxOverlayDataUpdated, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveJnxOverlayDataUpdated()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveJnxOverlayDataUpdated;
            if (ev != null)
            {
                ev();
            }
        }

        /// <summary>
        /// Handlers for ActiveJnxOverlayDataDeleted, the last event field in the class.
        /// </summary>
        private bc.ActiveDataEventHandler_t mActiveJnxOverlayDataDeleted = null;
        /// <inheritdoc />
        public virtual event bc.ActiveDataEventHandler_t ActiveJnxOverlayDataDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mActiveJnxOverlayDataDeleted = (bc.ActiveDataEventHandler_t)Delegate.Combine(mActiveJnxOverlayDataDeleted, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mActiveJnxOverlayDataDeleted = (bc.ActiveDataEventHandler_t)Delegate.Remove(mActiveJnxOverlayDataDeleted, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_ActiveJnxOverlayDataDeleted()
        {
            bc.ActiveDataEventHandler_t ev = null;
            ev = mActiveJnxOverlayDataDeleted;
            if (ev != null)
            {
                // Like every raise_ method, this call passes no arguments. Handlers learn which
                // event fired only from which event they subscribed to.
                ev();
            }
        }

        /// <summary>
        /// Public trigger for ActiveDataChanged. It goes through the virtual raise_ method, so a
        /// subclass override runs here, and any exception from a handler reaches this method's
        /// caller unchanged.
        /// </summary>
        public void OnActiveDataChanged()
        {
            raise_ActiveDataChanged();
        }

        /// <summary>
        /// Each On method calls exactly one raise_ method with the same event name. If the names
        /// drift apart when events are added or renamed, the wrong subscribers would be called.
        /// </summary>
        public void OnBeforeActiveRouteChange()
        {
            raise_BeforeActiveRouteChange();
        }

        /// <summary>
        /// Example: with h1 and then h2 added to ActiveRouteChanged, this call runs h1 and then h2.
        /// With no handlers added it does nothing.
        /// </summary>
        public void OnActiveRouteChanged()
        {
            raise_ActiveRouteChanged();
        }

        public void OnActiveRouteChangedKey()
        {
            raise_ActiveRouteChangedKey();
        }

        public void OnActiveRouteUpdated()
        {
            raise_ActiveRouteUpdated();
        }

        public void OnActiveRouteDeleted()
        {
            raise_ActiveRouteDeleted();
        }

        public void OnActiveRouteSubSelectionChanged()
        {
            raise_ActiveRouteSubSelectionChanged();
        }

        /// <summary>
        /// Track triggers start here, one per track event, matching the field order above.
        /// </summary>
        public void OnBeforeActiveTrackChange()
        {
            raise_BeforeActiveTrackChange();
        }

        public void OnActiveTrackChanged()
        {
            raise_ActiveTrackChanged();
        }

        public void OnActiveTrackChangedKey()
        {
            raise_ActiveTrackChangedKey();
        }

        public void OnActiveTrackUpdated()
        {
            raise_ActiveTrackUpdated();
        }

        public void OnActiveTrackDeleted()
        {
            raise_ActiveTrackDeleted();
        }

        public void OnActiveTrackSubSelectionChanged()
        {
            raise_ActiveTrackSubSelectionChanged();
        }

        /// <summary>
        /// Waypoint triggers start here.
        /// </summary>
        public void OnBeforeActiveWaypointChange()
        {
            raise_BeforeActiveWaypointChange();
        }

        public void OnActiveWaypointChanged()
        {
            raise_ActiveWaypointChanged();
        }

        public void OnActiveWaypointChangedKey()
        {
            raise_ActiveWaypointChangedKey();
        }

        public void OnActiveWaypointUpdated()
        {
            raise_ActiveWaypointUpdated();
        }

        public void OnActiveWaypointDeleted()
        {
            raise_ActiveWaypointDeleted();
        }

        /// <summary>
        /// KML overlay triggers start here.
        /// </summary>
        public void OnBeforeActiveKmlOverlayDataChange()
        {
            raise_BeforeActiveKmlOverlayDataChange();
        }

        public void OnActiveKmlOverlayDataChanged()
        {
            raise_ActiveKmlOverlayDataChanged();
        }

        public void OnActiveKmlOverlayDataChangedKey()
        {
            raise_ActiveKmlOverlayDataChangedKey();
        }

        public void OnActiveKmlOverlayDataUpdated()
        {
            raise_ActiveKmlOverlayDataUpdated();
        }

        public void OnActiveKmlOverlayDataDeleted()
        {
            raise_ActiveKmlOverlayDataDeleted();
        }

        /// <summary>
        /// JNX overlay triggers start here.
        /// </summary>
        public void OnBeforeActiveJnxOverlayDataChange()
        {
            raise_BeforeActiveJnxOverlayDataChange();
        }

        public void OnActiveJnxOverlayDataChanged()
        {
            raise_ActiveJnxOverlayDataChanged();
        }

        public void OnActiveJnxOverlayDataChangedKey()
        {
            raise_ActiveJnxOverlayDataChangedKey();
        }

        public void OnActiveJnxOverlayDataUpdated()
        {
            raise_ActiveJnxOverlayDataUpdated();
        }

        public void OnActiveJnxOverlayDataDeleted()
        {
            raise_ActiveJnxOverlayDataDeleted();
        }

        /// <summary>
        /// Handle to the native observer. As a readonly field it is assigned only during
        /// construction; Shutdown resets the handle and Dispose disposes it, but neither replaces
        /// the field.
        /// </summary>
        private readonly Native.ObserverHandle mObserver;

        /// <summary>
        /// Marked unsafe because it converts the handle to a native ActiveDataEventsObserver_t
        /// pointer in order to test it for null.
        /// </summary>
        public unsafe void Shutdown()
        {
            // The explicit conversion to a pointer is only used for the null test. When the handle
            // holds no observer, Shutdown does nothing at all.
            if ((ActiveDataEventsObserver_t*)mObserver != null)
            {
                // Passes the result of op_MemberSelection on the handle to
                // Module1.ClearObserverTarget. This happens before Reset, so it is given the value
                // the handle holds at this point.
                Module1.ClearObserverTarget(mObserver.op_MemberSelection());
                // Resets the handle only after the target has been cleared, which keeps the order
                // clear-then-reset.
                mObserver.Reset();
            }
        }

        /// <summary>
        /// Has an empty body, so in Dispose(true) the only work done is disposing the observer
        /// handle.
        /// </summary>
        public void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// The usual dispose pattern. MarshalAs U1 makes the bool cross interop as one byte and has
        /// no effect on managed calls. When disposing is false, nothing is released here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path touches mObserver, which is a managed object.
            if (disposing)
            {
                // The try/finally makes sure the observer handle is disposed even if
                // ReleaseManagedResources throws; the exception still propagates after the finally
                // block.
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)mObserver).Dispose();
                }
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Runs the managed cleanup path. Subscribed handlers stay in their fields, because
            // nothing here clears the event lists.
            Dispose(true);
            // Tells the garbage collector to skip finalizing this instance, since Dispose has
            // already run the cleanup.
            GC.SuppressFinalize(this);
        }
    }
}
