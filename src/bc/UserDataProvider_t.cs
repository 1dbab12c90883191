/*
 * Keeps at most one singleton balloon popup describing the active waypoint or geocache, route,
 * track, KML overlay or JNX overlay. The constructor subscribes to the active-data events. Each
 * Before event removes the current balloon, and each change event either shows the existing
 * balloon again or removes it and builds a new properties control and balloon for the new item.
 * ClearHandles clears mBalloon and the control fields together, and it also runs when the balloon
 * manager reports the singleton balloon removed. ShowPopup replays the change handler for
 * whichever active item is known.
 */
using System;
using System.Windows.Forms;
using bc;
using Native;

namespace bc
{
	internal unsafe class UserDataProvider_t : Singleton_t<UserDataProvider_t>, IDisposable
	{
	    public void ShowPopup() {
		    // Checks the kinds in a fixed order (waypoint, route, track, KML, JNX) and acts on the
		    // first one known, so an active waypoint wins over an active route; with none known,
		    // nothing happens.
		    if (Module1.GetActiveDataInstance().ActiveWaypointIsKnown()) {
			    ActiveWaypointChanged();
		    } else if (Module1.GetActiveDataInstance().ActiveRouteIsKnown()) {
			    ActiveRouteChanged();
		    } else if (Module1.GetActiveDataInstance().ActiveTrackIsKnown()) {
			    ActiveTrackChanged();
		    } else if (Module1.GetActiveDataInstance().ActiveKmlOverlayDataIsKnown()) {
			    ActiveKmlOverlayChanged();
		    } else if (Module1.GetActiveDataInstance().ActiveJnxOverlayDataIsKnown()) {
			    ActiveJnxOverlayChanged();
		    }
	    }

		public bool Hidden {
			get {
				// Hidden is true when there is no balloon or the balloon reports itself hidden;
				// with mBalloon null, flag is false and Hidden is true.
				bool flag = ( mBalloon != null ) && !mBalloon.Hidden;
				bool flag2 = !flag;
				return flag2;
			}
		}
		private SimpleGeoCacheProperties_t mGeoCacheControl;

		private SimpleWaypointProperties_t mWaypointControl;

		private RouteProperties_t mRouteControl;

		private TrackProperties_t mTrackControl;

		private SimpleKmlOverlayProperties_t mOverlayControl;

		private SimpleJnxOverlayProperties_t mJnxControl;

		/// <summary>
		/// The one balloon currently shown; after a rebuild it belongs to whichever control field
		/// was just set, and the other fields are null because RemoveExistingBalloon ran first.
		/// </summary>
		private BalloonPopupIntf_t mBalloon;

		private UserDataProvider_t() {
			mGeoCacheControl = null;
			mWaypointControl = null;
			mRouteControl = null;
			mTrackControl = null;
			mOverlayControl = null;

            // Each kind has its own change handler, and all kinds share BeforeActiveDataChange, so
            // the old balloon is gone before the active item switches.
            Module1.GetActiveDataInstance().Events().ActiveRouteChanged += new ActiveDataEventHandler_t( ActiveRouteChanged );
            Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange += new ActiveDataEventHandler_t( BeforeActiveDataChange );
            Module1.GetActiveDataInstance().Events().ActiveTrackChanged += new ActiveDataEventHandler_t( ActiveTrackChanged );
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange += new ActiveDataEventHandler_t( BeforeActiveDataChange );
            Module1.GetActiveDataInstance().Events().ActiveWaypointChanged += new ActiveDataEventHandler_t( ActiveWaypointChanged );
            Module1.GetActiveDataInstance().Events().BeforeActiveWaypointChange += new ActiveDataEventHandler_t( BeforeActiveDataChange );
            Module1.GetActiveDataInstance().Events().ActiveKmlOverlayDataChanged += new ActiveDataEventHandler_t( ActiveKmlOverlayChanged );
            Module1.GetActiveDataInstance().Events().BeforeActiveKmlOverlayDataChange += new ActiveDataEventHandler_t( BeforeActiveDataChange );
            Module1.GetActiveDataInstance().Events().ActiveJnxOverlayDataChanged += new ActiveDataEventHandler_t( ActiveJnxOverlayChanged );
            Module1.GetActiveDataInstance().Events().BeforeActiveJnxOverlayDataChange += new ActiveDataEventHandler_t( BeforeActiveDataChange );

			Module1.GetBalloonManagerInstance().SingletonBalloonRemoved += new BalloonsChangedHandler_t( HandleSingletonBalloonRemoved );
		}

		private void ActiveRouteChanged() {
			// The rebuild runs inside a Detach_t scope built from the balloon manager, the
			// SingletonBalloonRemoved event name and this class's handler, and the scope is
			// disposed when the method returns.
			using ( Detach_t aDetach = new Detach_t( Module1.GetBalloonManagerInstance(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t( HandleSingletonBalloonRemoved ) ) )
			{
				if (Module1.GetActiveDataInstance().ActiveRouteIsKnown()) {
					// A new balloon is built when there is no control yet, the manager no longer
					// holds a balloon for it, its route is null, or its id differs from the active
					// route id; otherwise the existing mBalloon is shown again.
					if (mRouteControl == null || Module1.GetBalloonManagerInstance().FindBalloon(mRouteControl) == null || mRouteControl.Route == null || Module1.AreRoutesNotEqual(mRouteControl.Route.Id, Module1.GetActiveDataInstance().ActiveRouteId())) {
						RemoveExistingBalloon();
						RouteTag_t route = RouteTag_t.Route(Module1.GetActiveDataInstance().ActiveRouteId());
						mRouteControl = new RouteProperties_t(route);
						// The balloon is added at the control's position with singleton priority,
						// then marked client-owned and closable before it is shown.
						mBalloon = Module1.GetBalloonManagerInstance().AddControl(mRouteControl, mRouteControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
						mBalloon.ClientOwner = true;
						mBalloon.Closable = true;
						mBalloon.ShowPopup();
					} else {
						mBalloon.ShowPopup();
					}
				} else {
					// With no active route, the balloon is removed, whatever kind it was showing.
					RemoveExistingBalloon();
				}
			}
		}

		private void ActiveTrackChanged() {
			using ( Detach_t aDetach = new Detach_t( Module1.GetBalloonManagerInstance(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t( HandleSingletonBalloonRemoved ) ) )
			{
				if (Module1.GetActiveDataInstance().ActiveTrackIsKnown()) {
					// Same rebuild test as for routes, applied to the track control and the active
					// track id.
					if (mTrackControl == null || Module1.GetBalloonManagerInstance().FindBalloon(mTrackControl) == null || mTrackControl.Track == null || Module1.AreTrackIdsNotEqual(mTrackControl.Track.Id, Module1.GetActiveDataInstance().ActiveTrackId())) {
						RemoveExistingBalloon();
						TrackTag_t track = TrackTag_t.Track(Module1.GetActiveDataInstance().ActiveTrackId());
						mTrackControl = new TrackProperties_t(track);
						mBalloon = Module1.GetBalloonManagerInstance().AddControl(mTrackControl, mTrackControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
						mBalloon.ClientOwner = true;
						mBalloon.Closable = true;
						mBalloon.ShowPopup();
					} else {
						mBalloon.ShowPopup();
					}
				} else {
					RemoveExistingBalloon();
				}
			}
		}

		private void ActiveWaypointChanged() {
			WaypointTag_t waypoint = null;
			using ( Detach_t aDetach = new Detach_t( Module1.GetBalloonManagerInstance(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t( HandleSingletonBalloonRemoved ) ) )
			{
				if (Module1.GetActiveDataInstance().ActiveWaypointIsKnown()) {
					waypoint = WaypointTag_t.Waypoint(Module1.GetActiveDataInstance().ActiveWaypointId());
					// Waypoints with geocache data use the geocache control and others use the
					// plain waypoint control, each with its own rebuild test; both balloons are
					// placed at the waypoint tag's position rather than the control's.
					if (waypoint.HasGeocacheData) {
						if (mGeoCacheControl == null || Module1.GetBalloonManagerInstance().FindBalloon(mGeoCacheControl) == null || mGeoCacheControl.Waypoint == null || Module1.IsNotEqualWaypointId(mGeoCacheControl.Waypoint.Id, Module1.GetActiveDataInstance().ActiveWaypointId())) {
							RemoveExistingBalloon();
							mGeoCacheControl = new SimpleGeoCacheProperties_t(waypoint);
							mBalloon = Module1.GetBalloonManagerInstance().AddControl(mGeoCacheControl, waypoint.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
							mBalloon.ClientOwner = true;
							mBalloon.Closable = true;
							mBalloon.ShowPopup();
						} else {
							mBalloon.ShowPopup();
						}
					} else if (mWaypointControl == null || Module1.GetBalloonManagerInstance().FindBalloon(mWaypointControl) == null || mWaypointControl.Waypoint == null || Module1.IsNotEqualWaypointId(mWaypointControl.Waypoint.Id, Module1.GetActiveDataInstance().ActiveWaypointId())) {
						RemoveExistingBalloon();
						mWaypointControl = new SimpleWaypointProperties_t(waypoint);
						mBalloon = Module1.GetBalloonManagerInstance().AddControl(mWaypointControl, waypoint.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
						mBalloon.ClientOwner = true;
						mBalloon.Closable = true;
						mBalloon.ShowPopup();
					} else {
						mBalloon.ShowPopup();
					}
				} else {
					RemoveExistingBalloon();
				}
			}
		}

		private void ActiveKmlOverlayChanged() {
			using ( Detach_t aDetach = new Detach_t( Module1.GetBalloonManagerInstance(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t( HandleSingletonBalloonRemoved ) ) )
			{
				if (Module1.GetActiveDataInstance().ActiveKmlOverlayDataIsKnown()) {
					// Same rebuild test as for routes, using the KML overlay control and id.
					if (mOverlayControl == null || Module1.GetBalloonManagerInstance().FindBalloon(mOverlayControl) == null || mOverlayControl.Overlay == null || Module1.KmlOverlayIdNotEquals(mOverlayControl.Overlay.Id, Module1.GetActiveDataInstance().ActiveKmlOverlayDataId())) {
						RemoveExistingBalloon();
						KmlOverlayTag_t overlay = KmlOverlayTag_t.Overlay(Module1.GetActiveDataInstance().ActiveKmlOverlayDataId());
						mOverlayControl = new SimpleKmlOverlayProperties_t(overlay);
						mBalloon = Module1.GetBalloonManagerInstance().AddControl(mOverlayControl, mOverlayControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
						mBalloon.ClientOwner = true;
						mBalloon.Closable = true;
						mBalloon.ShowPopup();
					} else {
						mBalloon.ShowPopup();
					}
				} else {
					RemoveExistingBalloon();
				}
			}
		}

		private void ActiveJnxOverlayChanged() {
			using ( Detach_t aDetach = new Detach_t( Module1.GetBalloonManagerInstance(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t( HandleSingletonBalloonRemoved ) ) )
			{
				if (Module1.GetActiveDataInstance().ActiveJnxOverlayDataIsKnown()) {
					// Same rebuild test, using the JNX overlay control and id.
					if (mJnxControl == null || Module1.GetBalloonManagerInstance().FindBalloon(mJnxControl) == null || mJnxControl.JnxOverlay == null || Module1.JnxOverlayIdNotEquals(mJnxControl.JnxOverlay.Id, Module1.GetActiveDataInstance().ActiveJnxOverlayDataId())) {
						RemoveExistingBalloon();
						JnxOverlayTag_t overlay = JnxOverlayTag_t.Overlay(Module1.GetActiveDataInstance().ActiveJnxOverlayDataId());
						mJnxControl = new SimpleJnxOverlayProperties_t(overlay);
						mBalloon = Module1.GetBalloonManagerInstance().AddControl(mJnxControl, mJnxControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
						mBalloon.ClientOwner = true;
						mBalloon.Closable = true;
						mBalloon.ShowPopup();
					} else {
						mBalloon.ShowPopup();
					}
				} else {
					RemoveExistingBalloon();
				}
			}
		}

		private void BeforeActiveDataChange() {
			// Removing here means the change handler that follows finds null controls and builds a
			// fresh balloon.
			RemoveExistingBalloon();
		}

		private void RemoveExistingBalloon() {
			// Removal and clearing go together, so no control field is left pointing at a balloon
			// the manager no longer holds.
			Module1.GetBalloonManagerInstance().RemoveBalloon( mBalloon );
			ClearHandles();
		}

		/// <summary>
		/// Resets the balloon and every control field to null, which sends the next change handler
		/// down its rebuild path.
		/// </summary>
		private void ClearHandles() {
			mBalloon = null;
			mGeoCacheControl = null;
			mWaypointControl = null;
			mRouteControl = null;
			mTrackControl = null;
			mOverlayControl = null;
			mJnxControl = null;
		}

		private void HandleSingletonBalloonRemoved() {
			// When the manager drops the singleton balloon, forgetting it here keeps the next
			// ShowPopup or change from showing a removed balloon again.
			ClearHandles();
		}

        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources and disposes of the managed resources used by the <see cref="UserDataProvider_t"/>.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose ( bool disposing ) {
        }

        /// <summary>
        /// Explicitly destruct the object.
        /// </summary>
        public void Dispose () {
	        Dispose ( true );
	        GC.SuppressFinalize ( this );
        }
        #endregion
	}
}
