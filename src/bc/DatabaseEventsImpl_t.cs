/*
 * Relays database change notifications from callers that pass raw pointers to managed subscribers.
 * Each public On* method hands its arguments, unchanged, to a protected virtual raise_ method,
 * which invokes the matching event's delegate if anyone has subscribed. The thirty-one events
 * cover clear, key change, erase, insert and update for routes, tracks, waypoints and the two
 * overlay-data kinds, a narrower set for ground overlays, plus bulk erase and transaction start
 * and completion. Add and remove rewrite a private delegate field under the instance lock. Raising
 * reads a snapshot of that field without locking and never dereferences the pointers.
 */
#pragma warning disable 1591  // Ignore missing XML comment warnings

using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// Its only state is one delegate field per event, so an instance is just a fan-out point:
	/// callers use the On* methods, and listeners attach to the events. Because the events and the
	/// raise_ methods are virtual, a subclass can change how any single notification is stored or
	/// delivered without touching the others.
	/// </summary>
	internal class DatabaseEventsImpl_t : DatabaseEvents_t {
		/// <summary>
		/// Invocation list for RoutesCleared. Null means no subscribers. Delegates are immutable,
		/// so add and remove replace the field with a new list rather than changing the existing
		/// one.
		/// </summary>
		private DatabaseEventHandler_t routesCleared;

		/// <summary>
		/// Explicit accessors let add and remove carry the Synchronized attribute. A subclass that
		/// overrides them and keeps handlers somewhere else must also override raise_RoutesCleared,
		/// because the raise reads only the routesCleared field.
		/// </summary>
		public virtual event DatabaseEventHandler_t RoutesCleared {
			// Synchronized on an instance accessor locks this object for the duration of the call.
			// Without it, two threads adding at once could both read the old list and one handler
			// would be lost. Any other code that locks this same instance will contend with
			// subscriptions.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				// Combine appends to the end of the list and accepts duplicates. Subscribing A,
				// then B, then A again gives [A, B, A], and a raise then calls A twice. Combining
				// with a null value leaves the list as it was.
				routesCleared = (DatabaseEventHandler_t)(object)Delegate.Combine(routesCleared,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				// Remove drops only the last matching occurrence, so [A, B, A] minus A becomes [A,
				// B]. Removing a handler that was never added changes nothing. Removing the only
				// remaining handler sets the field back to null.
				routesCleared = (DatabaseEventHandler_t)(object)Delegate.Remove(routesCleared,value);
			}
		}

		/// <summary>
		/// Calls every RoutesCleared handler in subscription order on the calling thread and
		/// returns once all have run. With no subscribers it does nothing. If one handler throws,
		/// the handlers after it are skipped and the exception propagates out through
		/// OnRoutesCleared.
		/// </summary>
		protected virtual void raise_RoutesCleared() {
			DatabaseEventHandler_t ljson_temp = null;
			// Reading the field once into a local takes a snapshot without taking the lock that
			// add and remove use. A concurrent remove between the null check and the call
			// therefore cannot cause a null invocation. On the other hand, a handler removed
			// during the raise may still run once, and one added during it waits for the next
			// raise.
			ljson_temp = routesCleared;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		/// <summary>
		/// Change-key handlers receive two ids of the same type, old first and new second. Because
		/// both have the same type, swapping them anywhere on the On* to raise_ path would still
		/// compile but would invert the meaning for every listener.
		/// </summary>
		private DatabaseRouteChangeKeyEventHandler_t routeChangeKey;

		public virtual event DatabaseRouteChangeKeyEventHandler_t RouteChangeKey {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				routeChangeKey = (DatabaseRouteChangeKeyEventHandler_t)(object)Delegate.Combine(routeChangeKey,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				routeChangeKey = (DatabaseRouteChangeKeyEventHandler_t)(object)Delegate.Remove(routeChangeKey,value);
			}
		}

		/// <summary>
		/// value0 is the old key and value1 the new key, matching the aOldKey, aNewKey order of
		/// OnRouteChangeKey. Neither pointer is read here.
		/// </summary>
		protected virtual unsafe void raise_RouteChangeKey(Database.RouteId_t* value0,Database.RouteId_t* value1) {
			DatabaseRouteChangeKeyEventHandler_t ljson_temp = null;
			ljson_temp = routeChangeKey;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Erase handlers receive only the id of the removed route, not its contents.
		/// </summary>
		private DatabaseRouteEraseEventHandler_t routeErase;

		public virtual event DatabaseRouteEraseEventHandler_t RouteErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				routeErase = (DatabaseRouteEraseEventHandler_t)(object)Delegate.Combine(routeErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				routeErase = (DatabaseRouteEraseEventHandler_t)(object)Delegate.Remove(routeErase,value);
			}
		}

		/// <summary>
		/// Only OnRouteErase reaches this method. A bulk erase goes through raise_BulkErase
		/// instead, so a listener that must see every route removal has to handle both events.
		/// </summary>
		protected virtual unsafe void raise_RouteErase(Database.RouteId_t* value0) {
			DatabaseRouteEraseEventHandler_t ljson_temp = null;
			ljson_temp = routeErase;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		/// <summary>
		/// RouteInsert and RouteUpdate share one delegate type with the same id-plus-route
		/// arguments. One method can subscribe to both, but it cannot tell from its arguments which
		/// event called it.
		/// </summary>
		private DatabaseRouteEventHandler_t routeInsert;

		public virtual event DatabaseRouteEventHandler_t RouteInsert {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				routeInsert = (DatabaseRouteEventHandler_t)(object)Delegate.Combine(routeInsert,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				routeInsert = (DatabaseRouteEventHandler_t)(object)Delegate.Remove(routeInsert,value);
			}
		}

		/// <summary>
		/// The id and route pointers are passed through exactly as received. This class neither
		/// copies nor frees what they point at, so a handler that keeps either pointer after
		/// returning depends on the caller keeping that memory alive.
		/// </summary>
		protected virtual unsafe void raise_RouteInsert(Database.RouteId_t* value0,Database.Route_t* value1) {
			DatabaseRouteEventHandler_t ljson_temp = null;
			ljson_temp = routeInsert;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Kept separate from routeInsert so that subscribers to one event are never called for the
		/// other, even though the delegate type is shared.
		/// </summary>
		private DatabaseRouteEventHandler_t routeUpdate;

		public virtual event DatabaseRouteEventHandler_t RouteUpdate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				routeUpdate = (DatabaseRouteEventHandler_t)(object)Delegate.Combine(routeUpdate,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				routeUpdate = (DatabaseRouteEventHandler_t)(object)Delegate.Remove(routeUpdate,value);
			}
		}

		protected virtual unsafe void raise_RouteUpdate(Database.RouteId_t* value0,Database.Route_t* value1) {
			DatabaseRouteEventHandler_t ljson_temp = null;
			ljson_temp = routeUpdate;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Like every Cleared event here, TracksCleared carries no arguments. Subscribers learn
		/// only that the tracks were cleared, not which ones, and OnTracksCleared raises no
		/// TrackErase for individual ids.
		/// </summary>
		private DatabaseEventHandler_t tracksCleared;

		public virtual event DatabaseEventHandler_t TracksCleared {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				tracksCleared = (DatabaseEventHandler_t)(object)Delegate.Combine(tracksCleared,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				tracksCleared = (DatabaseEventHandler_t)(object)Delegate.Remove(tracksCleared,value);
			}
		}

		protected virtual void raise_TracksCleared() {
			DatabaseEventHandler_t ljson_temp = null;
			ljson_temp = tracksCleared;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		private DatabaseTrackChangeKeyEventHandler_t trackChangeKey;

		public virtual event DatabaseTrackChangeKeyEventHandler_t TrackChangeKey {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				trackChangeKey = (DatabaseTrackChangeKeyEventHandler_t)(object)Delegate.Combine(trackChangeKey,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				trackChangeKey = (DatabaseTrackChangeKeyEventHandler_t)(object)Delegate.Remove(trackChangeKey,value);
			}
		}

		/// <summary>
		/// Old track key in value0, new key in value1, in the order OnTrackChangeKey receives them.
		/// </summary>
		protected virtual unsafe void raise_TrackChangeKey(Database.TrackId_t* value0,Database.TrackId_t* value1) {
			DatabaseTrackChangeKeyEventHandler_t ljson_temp = null;
			ljson_temp = trackChangeKey;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		private DatabaseTrackEraseEventHandler_t trackErase;

		public virtual event DatabaseTrackEraseEventHandler_t TrackErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				trackErase = (DatabaseTrackEraseEventHandler_t)(object)Delegate.Combine(trackErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				trackErase = (DatabaseTrackEraseEventHandler_t)(object)Delegate.Remove(trackErase,value);
			}
		}

		/// <summary>
		/// A bulk erase that includes tracks arrives only through raise_BulkErase, so this event
		/// alone does not report every track removal.
		/// </summary>
		protected virtual unsafe void raise_TrackErase(Database.TrackId_t* value0) {
			DatabaseTrackEraseEventHandler_t ljson_temp = null;
			ljson_temp = trackErase;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		/// <summary>
		/// Track insert and update share DatabaseTrackEventHandler_t in the same way the route
		/// events share theirs.
		/// </summary>
		private DatabaseTrackEventHandler_t trackInsert;

		public virtual event DatabaseTrackEventHandler_t TrackInsert {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				trackInsert = (DatabaseTrackEventHandler_t)(object)Delegate.Combine(trackInsert,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				trackInsert = (DatabaseTrackEventHandler_t)(object)Delegate.Remove(trackInsert,value);
			}
		}

		protected virtual unsafe void raise_TrackInsert(Database.TrackId_t* value0,Database.Track_t* value1) {
			DatabaseTrackEventHandler_t ljson_temp = null;
			ljson_temp = trackInsert;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Separate field from trackInsert, so a handler subscribed only to updates is not called
		/// on inserts.
		/// </summary>
		private DatabaseTrackEventHandler_t trackUpdate;

		public virtual event DatabaseTrackEventHandler_t TrackUpdate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				trackUpdate = (DatabaseTrackEventHandler_t)(object)Delegate.Combine(trackUpdate,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				trackUpdate = (DatabaseTrackEventHandler_t)(object)Delegate.Remove(trackUpdate,value);
			}
		}

		protected virtual unsafe void raise_TrackUpdate(Database.TrackId_t* value0,Database.Track_t* value1) {
			DatabaseTrackEventHandler_t ljson_temp = null;
			ljson_temp = trackUpdate;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// WaypointsCleared uses the argument-less DatabaseEventHandler_t that all the Cleared
		/// events and StartTransaction share, so one method can listen to any of them but cannot
		/// tell them apart from its arguments.
		/// </summary>
		private DatabaseEventHandler_t waypointsCleared;

		public virtual event DatabaseEventHandler_t WaypointsCleared {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				waypointsCleared = (DatabaseEventHandler_t)(object)Delegate.Combine(waypointsCleared,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				waypointsCleared = (DatabaseEventHandler_t)(object)Delegate.Remove(waypointsCleared,value);
			}
		}

		protected virtual void raise_WaypointsCleared() {
			DatabaseEventHandler_t ljson_temp = null;
			ljson_temp = waypointsCleared;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		private DatabaseWaypointChangeKeyEventHandler_t waypointChangeKey;

		public virtual event DatabaseWaypointChangeKeyEventHandler_t WaypointChangeKey {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				waypointChangeKey = (DatabaseWaypointChangeKeyEventHandler_t)(object)Delegate.Combine(waypointChangeKey,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				waypointChangeKey = (DatabaseWaypointChangeKeyEventHandler_t)(object)Delegate.Remove(waypointChangeKey,value);
			}
		}

		/// <summary>
		/// value0 is the old waypoint key and value1 the new one, as mapped from aOldKey and
		/// aNewKey in OnWaypointChangeKey.
		/// </summary>
		protected virtual unsafe void raise_WaypointChangeKey(Database.WaypointId_t* value0,Database.WaypointId_t* value1) {
			DatabaseWaypointChangeKeyEventHandler_t ljson_temp = null;
			ljson_temp = waypointChangeKey;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		private DatabaseWaypointEraseEventHandler_t waypointErase;

		public virtual event DatabaseWaypointEraseEventHandler_t WaypointErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				waypointErase = (DatabaseWaypointEraseEventHandler_t)(object)Delegate.Combine(waypointErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				waypointErase = (DatabaseWaypointEraseEventHandler_t)(object)Delegate.Remove(waypointErase,value);
			}
		}

		/// <summary>
		/// As with routes and tracks, a waypoint removed through OnBulkErase is reported by
		/// BulkErase, not here.
		/// </summary>
		protected virtual unsafe void raise_WaypointErase(Database.WaypointId_t* value0) {
			DatabaseWaypointEraseEventHandler_t ljson_temp = null;
			ljson_temp = waypointErase;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		private DatabaseWaypointEventHandler_t waypointInsert;

		public virtual event DatabaseWaypointEventHandler_t WaypointInsert {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				waypointInsert = (DatabaseWaypointEventHandler_t)(object)Delegate.Combine(waypointInsert,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				waypointInsert = (DatabaseWaypointEventHandler_t)(object)Delegate.Remove(waypointInsert,value);
			}
		}

		/// <summary>
		/// Same id-plus-value shape as the route and track insert events. The waypoint pointer is
		/// forwarded without being read or copied.
		/// </summary>
		protected virtual unsafe void raise_WaypointInsert(Database.WaypointId_t* value0,Database.Waypoint_t* value1) {
			DatabaseWaypointEventHandler_t ljson_temp = null;
			ljson_temp = waypointInsert;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		private DatabaseWaypointEventHandler_t waypointUpdate;

		public virtual event DatabaseWaypointEventHandler_t WaypointUpdate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				waypointUpdate = (DatabaseWaypointEventHandler_t)(object)Delegate.Combine(waypointUpdate,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				waypointUpdate = (DatabaseWaypointEventHandler_t)(object)Delegate.Remove(waypointUpdate,value);
			}
		}

		/// <summary>
		/// Shares DatabaseWaypointEventHandler_t with WaypointInsert but reads its own field, so
		/// the two sets of subscribers stay separate.
		/// </summary>
		protected virtual unsafe void raise_WaypointUpdate(Database.WaypointId_t* value0,Database.Waypoint_t* value1) {
			DatabaseWaypointEventHandler_t ljson_temp = null;
			ljson_temp = waypointUpdate;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Unlike routes, tracks and waypoints, each overlay-data event has its own delegate type,
		/// so handlers cannot be shared across these events even where the argument shapes match.
		/// </summary>
		private DatabaseKmlOverlayDataChangeKeyEventHandler_t kmlOverlayDataChangeKey;

		public virtual event DatabaseKmlOverlayDataChangeKeyEventHandler_t KmlOverlayDataChangeKey {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlOverlayDataChangeKey = (DatabaseKmlOverlayDataChangeKeyEventHandler_t)(object)Delegate.Combine(kmlOverlayDataChangeKey,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlOverlayDataChangeKey = (DatabaseKmlOverlayDataChangeKeyEventHandler_t)(object)Delegate.Remove(kmlOverlayDataChangeKey,value);
			}
		}

		/// <summary>
		/// Old overlay-data key in value0, new key in value1.
		/// </summary>
		protected virtual unsafe void raise_KmlOverlayDataChangeKey(Database.KmlOverlayDataId_t* value0,Database.KmlOverlayDataId_t* value1) {
			DatabaseKmlOverlayDataChangeKeyEventHandler_t ljson_temp = null;
			ljson_temp = kmlOverlayDataChangeKey;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		private DatabaseEventHandler_t kmlOverlayDatasCleared;

		public virtual event DatabaseEventHandler_t KmlOverlayDatasCleared {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlOverlayDatasCleared = (DatabaseEventHandler_t)(object)Delegate.Combine(kmlOverlayDatasCleared,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlOverlayDatasCleared = (DatabaseEventHandler_t)(object)Delegate.Remove(kmlOverlayDatasCleared,value);
			}
		}

		/// <summary>
		/// Argument-less like the other Cleared events. It fires only through
		/// OnKmlOverlayDatasCleared.
		/// </summary>
		protected virtual void raise_KmlOverlayDatasCleared() {
			DatabaseEventHandler_t ljson_temp = null;
			ljson_temp = kmlOverlayDatasCleared;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		private DatabaseKmlOverlayDataEraseEventHandler_t kmlOverlayDataErase;

		public virtual event DatabaseKmlOverlayDataEraseEventHandler_t KmlOverlayDataErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlOverlayDataErase = (DatabaseKmlOverlayDataEraseEventHandler_t)(object)Delegate.Combine(kmlOverlayDataErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlOverlayDataErase = (DatabaseKmlOverlayDataEraseEventHandler_t)(object)Delegate.Remove(kmlOverlayDataErase,value);
			}
		}

		protected virtual unsafe void raise_KmlOverlayDataErase(Database.KmlOverlayDataId_t* value0) {
			DatabaseKmlOverlayDataEraseEventHandler_t ljson_temp = null;
			ljson_temp = kmlOverlayDataErase;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		/// <summary>
		/// The insert event takes a third argument, a NativeStd.GovlsList pointer passed through
		/// from OnKmlOverlayDataInsert's aGovls. KmlOverlayDataUpdate has no such argument, so
		/// handlers receive that list only on insert.
		/// </summary>
		private DatabaseKmlOverlayDataInsertEventHandler_t kmlOverlayDataInsert;

		public virtual event DatabaseKmlOverlayDataInsertEventHandler_t KmlOverlayDataInsert {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlOverlayDataInsert = (DatabaseKmlOverlayDataInsertEventHandler_t)(object)Delegate.Combine(kmlOverlayDataInsert,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlOverlayDataInsert = (DatabaseKmlOverlayDataInsertEventHandler_t)(object)Delegate.Remove(kmlOverlayDataInsert,value);
			}
		}

		/// <summary>
		/// Passes all three pointers on in order without checking any of them for null.
		/// </summary>
		protected virtual unsafe void raise_KmlOverlayDataInsert(Database.KmlOverlayDataId_t* value0,Database.KmlOverlayData_t* value1,NativeStd.GovlsList* value2) {
			DatabaseKmlOverlayDataInsertEventHandler_t ljson_temp = null;
			ljson_temp = kmlOverlayDataInsert;
			if (ljson_temp != null) {
				ljson_temp(value0,value1,value2);
			}
		}
		/// <summary>
		/// Its delegate type differs from the insert event's, so one method cannot subscribe to
		/// both the way route insert and update handlers can.
		/// </summary>
		private DatabaseKmlOverlayDataUpdateEventHandler_t kmlOverlayDataUpdate;

		public virtual event DatabaseKmlOverlayDataUpdateEventHandler_t KmlOverlayDataUpdate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlOverlayDataUpdate = (DatabaseKmlOverlayDataUpdateEventHandler_t)(object)Delegate.Combine(kmlOverlayDataUpdate,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlOverlayDataUpdate = (DatabaseKmlOverlayDataUpdateEventHandler_t)(object)Delegate.Remove(kmlOverlayDataUpdate,value);
			}
		}

		protected virtual unsafe void raise_KmlOverlayDataUpdate(Database.KmlOverlayDataId_t* value0,Database.KmlOverlayData_t* value1) {
			DatabaseKmlOverlayDataUpdateEventHandler_t ljson_temp = null;
			ljson_temp = kmlOverlayDataUpdate;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// The Jnx overlay-data events mirror the Kml ones, except that insert takes only an id and
		/// a value, with separate delegate types of the same shape for insert and update.
		/// </summary>
		private DatabaseJnxOverlayDataChangeKeyEventHandler_t jnxOverlayDataChangeKey;

		public virtual event DatabaseJnxOverlayDataChangeKeyEventHandler_t JnxOverlayDataChangeKey {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				jnxOverlayDataChangeKey = (DatabaseJnxOverlayDataChangeKeyEventHandler_t)(object)Delegate.Combine(jnxOverlayDataChangeKey,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				jnxOverlayDataChangeKey = (DatabaseJnxOverlayDataChangeKeyEventHandler_t)(object)Delegate.Remove(jnxOverlayDataChangeKey,value);
			}
		}

		/// <summary>
		/// value0 is the old Jnx overlay-data key and value1 the new one.
		/// </summary>
		protected virtual unsafe void raise_JnxOverlayDataChangeKey(Database.JnxOverlayDataId_t* value0,Database.JnxOverlayDataId_t* value1) {
			DatabaseJnxOverlayDataChangeKeyEventHandler_t ljson_temp = null;
			ljson_temp = jnxOverlayDataChangeKey;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		private DatabaseEventHandler_t jnxOverlayDatasCleared;

		public virtual event DatabaseEventHandler_t JnxOverlayDatasCleared {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				jnxOverlayDatasCleared = (DatabaseEventHandler_t)(object)Delegate.Combine(jnxOverlayDatasCleared,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				jnxOverlayDatasCleared = (DatabaseEventHandler_t)(object)Delegate.Remove(jnxOverlayDatasCleared,value);
			}
		}

		protected virtual void raise_JnxOverlayDatasCleared() {
			DatabaseEventHandler_t ljson_temp = null;
			ljson_temp = jnxOverlayDatasCleared;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		private DatabaseJnxOverlayDataEraseEventHandler_t jnxOverlayDataErase;

		public virtual event DatabaseJnxOverlayDataEraseEventHandler_t JnxOverlayDataErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				jnxOverlayDataErase = (DatabaseJnxOverlayDataEraseEventHandler_t)(object)Delegate.Combine(jnxOverlayDataErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				jnxOverlayDataErase = (DatabaseJnxOverlayDataEraseEventHandler_t)(object)Delegate.Remove(jnxOverlayDataErase,value);
			}
		}

		/// <summary>
		/// Removals made as part of a bulk erase reach listeners through BulkErase, not through
		/// this event.
		/// </summary>
		protected virtual unsafe void raise_JnxOverlayDataErase(Database.JnxOverlayDataId_t* value0) {
			DatabaseJnxOverlayDataEraseEventHandler_t ljson_temp = null;
			ljson_temp = jnxOverlayDataErase;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		private DatabaseJnxOverlayDataInsertEventHandler_t jnxOverlayDataInsert;

		public virtual event DatabaseJnxOverlayDataInsertEventHandler_t JnxOverlayDataInsert {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				jnxOverlayDataInsert = (DatabaseJnxOverlayDataInsertEventHandler_t)(object)Delegate.Combine(jnxOverlayDataInsert,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				jnxOverlayDataInsert = (DatabaseJnxOverlayDataInsertEventHandler_t)(object)Delegate.Remove(jnxOverlayDataInsert,value);
			}
		}

		/// <summary>
		/// Two arguments only, unlike raise_KmlOverlayDataInsert, which also forwards a list
		/// pointer.
		/// </summary>
		protected virtual unsafe void raise_JnxOverlayDataInsert(Database.JnxOverlayDataId_t* value0,Database.JnxOverlayData_t* value1) {
			DatabaseJnxOverlayDataInsertEventHandler_t ljson_temp = null;
			ljson_temp = jnxOverlayDataInsert;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		private DatabaseJnxOverlayDataUpdateEventHandler_t jnxOverlayDataUpdate;

		public virtual event DatabaseJnxOverlayDataUpdateEventHandler_t JnxOverlayDataUpdate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				jnxOverlayDataUpdate = (DatabaseJnxOverlayDataUpdateEventHandler_t)(object)Delegate.Combine(jnxOverlayDataUpdate,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				jnxOverlayDataUpdate = (DatabaseJnxOverlayDataUpdateEventHandler_t)(object)Delegate.Remove(jnxOverlayDataUpdate,value);
			}
		}

		protected virtual unsafe void raise_JnxOverlayDataUpdate(Database.JnxOverlayDataId_t* value0,Database.JnxOverlayData_t* value1) {
			DatabaseJnxOverlayDataUpdateEventHandler_t ljson_temp = null;
			ljson_temp = jnxOverlayDataUpdate;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Ground overlays have only cleared, erase and update events here, with no insert or
		/// change-key notification.
		/// </summary>
		private DatabaseEventHandler_t kmlGroundOverlaysCleared;

		public virtual event DatabaseEventHandler_t KmlGroundOverlaysCleared {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlGroundOverlaysCleared = (DatabaseEventHandler_t)(object)Delegate.Combine(kmlGroundOverlaysCleared,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlGroundOverlaysCleared = (DatabaseEventHandler_t)(object)Delegate.Remove(kmlGroundOverlaysCleared,value);
			}
		}

		protected virtual void raise_KmlGroundOverlaysCleared() {
			DatabaseEventHandler_t ljson_temp = null;
			ljson_temp = kmlGroundOverlaysCleared;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		private DatabaseKmlGroundOverlayEraseEventHandler_t kmlGroundOverlayErase;

		public virtual event DatabaseKmlGroundOverlayEraseEventHandler_t KmlGroundOverlayErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlGroundOverlayErase = (DatabaseKmlGroundOverlayEraseEventHandler_t)(object)Delegate.Combine(kmlGroundOverlayErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlGroundOverlayErase = (DatabaseKmlGroundOverlayEraseEventHandler_t)(object)Delegate.Remove(kmlGroundOverlayErase,value);
			}
		}

		/// <summary>
		/// Forwards the single ground-overlay id without reading it.
		/// </summary>
		protected virtual unsafe void raise_KmlGroundOverlayErase(Database.KmlGroundOverlayId_t* value0) {
			DatabaseKmlGroundOverlayEraseEventHandler_t ljson_temp = null;
			ljson_temp = kmlGroundOverlayErase;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		private DatabaseKmlGroundOverlayUpdateEventHandler_t kmlGroundOverlayUpdate;

		public virtual event DatabaseKmlGroundOverlayUpdateEventHandler_t KmlGroundOverlayUpdate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				kmlGroundOverlayUpdate = (DatabaseKmlGroundOverlayUpdateEventHandler_t)(object)Delegate.Combine(kmlGroundOverlayUpdate,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				kmlGroundOverlayUpdate = (DatabaseKmlGroundOverlayUpdateEventHandler_t)(object)Delegate.Remove(kmlGroundOverlayUpdate,value);
			}
		}

		/// <summary>
		/// Id first, ground-overlay value second, as passed by OnKmlGroundOverlayUpdate.
		/// </summary>
		protected virtual unsafe void raise_KmlGroundOverlayUpdate(Database.KmlGroundOverlayId_t* value0,Database.KmlGroundOverlay_t* value1) {
			DatabaseKmlGroundOverlayUpdateEventHandler_t ljson_temp = null;
			ljson_temp = kmlGroundOverlayUpdate;
			if (ljson_temp != null) {
				ljson_temp(value0,value1);
			}
		}
		/// <summary>
		/// Carries six pointers in a fixed order, matching aWpts, aRtes, aTrks, aKovls, aJovls and
		/// aGovls of OnBulkErase. Only the third, fourth and fifth are id-set types.
		/// </summary>
		private DatabaseBulkEraseHandler_t bulkErase;

		public virtual event DatabaseBulkEraseHandler_t BulkErase {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bulkErase = (DatabaseBulkEraseHandler_t)(object)Delegate.Combine(bulkErase,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bulkErase = (DatabaseBulkEraseHandler_t)(object)Delegate.Remove(bulkErase,value);
			}
		}

		/// <summary>
		/// Only this event fires for a bulk erase. This class raises none of the per-item Erase or
		/// Cleared events alongside it, so listeners that keep their own copies must handle it
		/// separately.
		/// </summary>
		protected virtual unsafe void raise_BulkErase(NativeStd.JsItem* value0,NativeStd.ForeachSource* value1,NativeStd.TrackIdSet* value2,NativeStd.KmlOverlayDataIdSet* value3,NativeStd.JnxOverlayDataIdSet* value4,NativeStd.GovlList* value5) {
			DatabaseBulkEraseHandler_t ljson_temp = null;
			ljson_temp = bulkErase;
			if (ljson_temp != null) {
				ljson_temp(value0,value1,value2,value3,value4,value5);
			}
		}
		/// <summary>
		/// StartTransaction and TransactionComplete are independent events. This class keeps no
		/// flag between them, so it neither enforces that they pair up nor holds back other events
		/// raised in between.
		/// </summary>
		private DatabaseEventHandler_t startTransaction;

		public virtual event DatabaseEventHandler_t StartTransaction {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				startTransaction = (DatabaseEventHandler_t)(object)Delegate.Combine(startTransaction,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				startTransaction = (DatabaseEventHandler_t)(object)Delegate.Remove(startTransaction,value);
			}
		}

		/// <summary>
		/// Runs StartTransaction handlers synchronously, so the caller of OnStartTransaction
		/// continues only after all of them return.
		/// </summary>
		protected virtual void raise_StartTransaction() {
			DatabaseEventHandler_t ljson_temp = null;
			ljson_temp = startTransaction;
			if (ljson_temp != null) {
				ljson_temp();
			}
		}
		private DatabaseTransactionCompleteEventHandler_t transactionComplete;

		public virtual event DatabaseTransactionCompleteEventHandler_t TransactionComplete {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				transactionComplete = (DatabaseTransactionCompleteEventHandler_t)(object)Delegate.Combine(transactionComplete,value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				transactionComplete = (DatabaseTransactionCompleteEventHandler_t)(object)Delegate.Remove(transactionComplete,value);
			}
		}

		/// <summary>
		/// The change-set pointer is the only data given at completion. A handler that batches work
		/// from StartTransaction onward must keep its own state, because nothing here records that
		/// a transaction is open.
		/// </summary>
		protected virtual unsafe void raise_TransactionComplete(NativeStd.TableChangeSet* value0) {
			DatabaseTransactionCompleteEventHandler_t ljson_temp = null;
			ljson_temp = transactionComplete;
			if (ljson_temp != null) {
				ljson_temp(value0);
			}
		}
		/// <summary>
		/// Sets up nothing beyond the base. Every backing field starts null, so raising any event
		/// before its first add does nothing.
		/// </summary>
		public DatabaseEventsImpl_t() : base() {
		}

		/// <summary>
		/// Each On* method is a one-line pass-through to the matching raise_ method. Because that
		/// call is virtual, a subclass overriding raise_KmlOverlayDataChangeKey changes what this
		/// public entry point does.
		/// </summary>
		public unsafe void OnKmlOverlayDataChangeKey(Database.KmlOverlayDataId_t* aOldKey,Database.KmlOverlayDataId_t* aNewKey) {
			raise_KmlOverlayDataChangeKey(aOldKey,aNewKey);
		}

		public void OnKmlOverlayDatasCleared() {
			raise_KmlOverlayDatasCleared();
		}

		public unsafe void OnKmlOverlayDataErase(Database.KmlOverlayDataId_t* aKmlOverlayDataId) {
			raise_KmlOverlayDataErase(aKmlOverlayDataId);
		}

		/// <summary>
		/// The three pointers keep their order: aKmlOverlayDataId becomes value0, aOverlay becomes
		/// value1 and aGovls becomes value2.
		/// </summary>
		public unsafe void OnKmlOverlayDataInsert(Database.KmlOverlayDataId_t* aKmlOverlayDataId,Database.KmlOverlayData_t* aOverlay,NativeStd.GovlsList* aGovls) {
			raise_KmlOverlayDataInsert(aKmlOverlayDataId,aOverlay,aGovls);
		}

		public unsafe void OnKmlOverlayDataUpdate(Database.KmlOverlayDataId_t* aKmlOverlayDataId,Database.KmlOverlayData_t* aOverlay) {
			raise_KmlOverlayDataUpdate(aKmlOverlayDataId,aOverlay);
		}

		public unsafe void OnJnxOverlayDataChangeKey(Database.JnxOverlayDataId_t* aOldKey,Database.JnxOverlayDataId_t* aNewKey) {
			raise_JnxOverlayDataChangeKey(aOldKey,aNewKey);
		}

		public void OnJnxOverlayDatasCleared() {
			raise_JnxOverlayDatasCleared();
		}

		public unsafe void OnJnxOverlayDataErase(Database.JnxOverlayDataId_t* aJnxOverlayDataId) {
			raise_JnxOverlayDataErase(aJnxOverlayDataId);
		}

		public unsafe void OnJnxOverlayDataInsert(Database.JnxOverlayDataId_t* aJnxOverlayDataId,Database.JnxOverlayData_t* aOverlay) {
			raise_JnxOverlayDataInsert(aJnxOverlayDataId,aOverlay);
		}

		public unsafe void OnJnxOverlayDataUpdate(Database.JnxOverlayDataId_t* aJnxOverlayDataId,Database.JnxOverlayData_t* aOverlay) {
			raise_JnxOverlayDataUpdate(aJnxOverlayDataId,aOverlay);
		}

		public void OnKmlGroundOverlaysCleared() {
			raise_KmlGroundOverlaysCleared();
		}

		public unsafe void OnKmlGroundOverlayErase(Database.KmlGroundOverlayId_t* aId) {
			raise_KmlGroundOverlayErase(aId);
		}

		public unsafe void OnKmlGroundOverlayUpdate(Database.KmlGroundOverlayId_t* aId,Database.KmlGroundOverlay_t* aValue) {
			raise_KmlGroundOverlayUpdate(aId,aValue);
		}

		/// <summary>
		/// Only the parameter names change: aOldKey goes to value0 and aNewKey to value1.
		/// </summary>
		public unsafe void OnRouteChangeKey(Database.RouteId_t* aOldKey,Database.RouteId_t* aNewKey) {
			raise_RouteChangeKey(aOldKey,aNewKey);
		}

		public void OnRoutesCleared() {
			raise_RoutesCleared();
		}

		public unsafe void OnRouteErase(Database.RouteId_t* aRouteId) {
			raise_RouteErase(aRouteId);
		}

		public unsafe void OnRouteInsert(Database.RouteId_t* aRouteId,Database.Route_t* aRoute) {
			raise_RouteInsert(aRouteId,aRoute);
		}

		public unsafe void OnRouteUpdate(Database.RouteId_t* aRouteId,Database.Route_t* aRoute) {
			raise_RouteUpdate(aRouteId,aRoute);
		}

		public unsafe void OnTrackChangeKey(Database.TrackId_t* aOldKey,Database.TrackId_t* aNewKey) {
			raise_TrackChangeKey(aOldKey,aNewKey);
		}

		public void OnTracksCleared() {
			raise_TracksCleared();
		}

		/// <summary>
		/// Per-item track removals come through here. A bulk removal uses OnBulkErase instead.
		/// </summary>
		public unsafe void OnTrackErase(Database.TrackId_t* aTrackId) {
			raise_TrackErase(aTrackId);
		}

		public unsafe void OnTrackInsert(Database.TrackId_t* aTrackId,Database.Track_t* aTrack) {
			raise_TrackInsert(aTrackId,aTrack);
		}

		public unsafe void OnTrackUpdate(Database.TrackId_t* aTrackId,Database.Track_t* aTrack) {
			raise_TrackUpdate(aTrackId,aTrack);
		}

		public unsafe void OnWaypointChangeKey(Database.WaypointId_t* aOldKey,Database.WaypointId_t* aNewKey) {
			raise_WaypointChangeKey(aOldKey,aNewKey);
		}

		public void OnWaypointsCleared() {
			raise_WaypointsCleared();
		}

		public unsafe void OnWaypointErase(Database.WaypointId_t* aWaypointId) {
			raise_WaypointErase(aWaypointId);
		}

		public unsafe void OnWaypointInsert(Database.WaypointId_t* aWaypointId,Database.Waypoint_t* aWaypoint) {
			raise_WaypointInsert(aWaypointId,aWaypoint);
		}

		public unsafe void OnWaypointUpdate(Database.WaypointId_t* aWaypointId,Database.Waypoint_t* aWaypoint) {
			raise_WaypointUpdate(aWaypointId,aWaypoint);
		}

		/// <summary>
		/// Forwards all six pointers in one call, so handlers see the whole bulk erase at once
		/// rather than one item at a time.
		/// </summary>
		public unsafe void OnBulkErase(NativeStd.JsItem* aWpts,NativeStd.ForeachSource* aRtes,NativeStd.TrackIdSet* aTrks,NativeStd.KmlOverlayDataIdSet* aKovls,NativeStd.JnxOverlayDataIdSet* aJovls,NativeStd.GovlList* aGovls) {
			raise_BulkErase(aWpts,aRtes,aTrks,aKovls,aJovls,aGovls);
		}

		public void OnStartTransaction() {
			raise_StartTransaction();
		}

		/// <summary>
		/// Handlers get the same pointer the caller passed. If any handler throws, the later
		/// TransactionComplete handlers are skipped and the exception reaches the caller of this
		/// method.
		/// </summary>
		public unsafe void OnTransactionComplete(NativeStd.TableChangeSet* aTableChanges) {
			raise_TransactionComplete(aTableChanges);
		}
	}
}
#pragma warning restore 1591
