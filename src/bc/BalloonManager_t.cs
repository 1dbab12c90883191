using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;
using map;

namespace bc
{
    /// <summary>
    /// BalloonManager handles a set of BalloonPopups for a Projector. Each added control gets
    /// its own popup, which is placed on the parent control and kept in step with the map.
    /// </summary>
    class BalloonManager_t : Singleton_t<BalloonManager_t>, IDisposable
    {
        private unsafe BalloonManager_t()
        {
            mBalloons = new List<BalloonPopup_t>();
            mProjector = null;
            mPreviousLatScale = 0;
        }

        /// <summary>
        /// Adds a UI control in a new BalloonPopup on the parent control.
        /// NOTE: the internal popup's Show/Hide methods should not be used to control visibility.
        /// This should done through the control being added.
        /// </summary>
        public BalloonPopupIntf_t AddControl(Control aControl, PositionTag_t aAnchorPosition, BalloonPopupIntf_t.BalloonPriority_t aPriority)
        {
            // Stays null when aControl is null, so a null control adds nothing, raises no event
            // and returns null.
            BalloonPopup_t smPopup = null;
            
            if (aControl != null)
            {   
                // create a new balloon
                smPopup = new BalloonPopup_t(aPriority);
                // Content is attached before the handlers are wired, so changes made while filling
                // the popup raise no BalloonsChanged.
                smPopup.AddContent(aControl, aAnchorPosition);

                // add listeners
                smPopup.VisibleChanged += HandleBalloonChanged;
                smPopup.RegionChanged += HandleBalloonChanged;

                // store
                mBalloons.Add(smPopup);
                
                // The new singleton is already in mBalloons here, so removing the previous one
                // cannot touch it; the old one's removal raises SingletonBalloonRemoved before the
                // new one is recorded.
                if (aPriority == BalloonPopupIntf_t.BalloonPriority_t.eSingleton)
                {
                    // Only one singleton is tracked at a time; any earlier singleton is hidden,
                    // detached and disposed when a new one arrives.
                    if (mLastSingleton != null)
                    {
                        RemoveBalloon(mLastSingleton);
                    }
                    mLastSingleton = smPopup;
                }

                // add control
                mParent.SuspendLayout();
                // Adding to the parent needs mParent set by Initialize first; otherwise this line
                // throws a NullReferenceException after the popup was already stored.
                mParent.Controls.Add(smPopup);
                mParent.ResumeLayout(false);
                mParent.PerformLayout();

                // notify
                raise_BalloonsChanged();
            }

            return smPopup;
        }

        /// <summary>
        /// Adds a UI control in a new BalloonPopup with medium priority.
        /// NOTE: the internal popup's Show/Hide methods should not be used to control visibility.
        /// This should done through the control being added.
        /// </summary>
        public BalloonPopupIntf_t AddControl(Control aControl, PositionTag_t aAnchorPosition)
        {
            BalloonPopupIntf_t smPopup = AddControl(aControl, aAnchorPosition, BalloonPopupIntf_t.BalloonPriority_t.eMedium);
            return smPopup;
        }

        /// <summary>
        /// Attempts to find a BalloonPopup that has aControl as the requested content.
        /// Returns either the Balloon, or null if it does not exist.
        /// </summary>
        public BalloonPopupIntf_t FindBalloon(Control aControl)
        {
            BalloonPopupIntf_t smBalloon = FindBalloonInternal(aControl);
            return smBalloon;
        }

        /// <summary>
        /// Initializes and restart the balloon manager.
        /// </summary>
        public unsafe void Initialize(Control aControl, GeoProjectorIntf_t* aProjector, MapEvents_t aMapEvents)
        {
            // Initialize may be called again; the first block detaches everything from the old
            // parent and map events, the second reattaches the same balloons to the new ones.
            IEnumerator<BalloonPopup_t> smListIterator = null;

            smListIterator = mBalloons.GetEnumerator();

            // stop what we were doing before
            if (mParent != null)
            {
                // remove internal balloons
                mParent.SuspendLayout();
                while (smListIterator.MoveNext())
                {
                    mParent.Controls.Remove(smListIterator.Current);
                }
                mParent.ResumeLayout(false);
                mParent.PerformLayout();
            }

            // Unsubscribing first keeps a repeated Initialize with the same MapEvents_t from
            // registering each handler twice and refreshing twice per event.
            if (mMapEvents != null)
            {
                mMapEvents.ScreenSizeChanged -= new ScreenSizeHandler_t(HandleScreenSizeChanged);
                mMapEvents.ScaleUpdated -= new ScaleUpdatedHandler_t(HandleScaleUpdated);
                mMapEvents.MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
            }

            // assign objects
            mParent = aControl;
            mMapEvents = aMapEvents;
            mProjector = aProjector;

            // aMapEvents must not be null; it is subscribed to without a check.
            mMapEvents.ScreenSizeChanged += new ScreenSizeHandler_t(HandleScreenSizeChanged);
            mMapEvents.ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
            mMapEvents.MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);

            // Add internal balloons
            smListIterator = mBalloons.GetEnumerator();

            // update
            mParent.SuspendLayout();
            while (smListIterator.MoveNext())
            {
                // Passing true forces each balloon to recompute its position for the new parent
                // and projector.
                mParent.Controls.Add(smListIterator.Current);
                smListIterator.Current.BalloonPositionChanged(true);
            }
            mParent.ResumeLayout(false);
            mParent.PerformLayout();
        }

        /// <summary>
        /// Removes the associated popup for a UI control, and the UI control from the list.
        /// POTENTIALLY DANGEROUS: the managed control should be disposed outside of this method.
        /// </summary>
        public void RemoveControl(IList<Control> aControlList)
        {
            BalloonPopup_t smBalloon = null;
            IEnumerator<BalloonPopup_t> smBalloonIter = null;
            IEnumerator<Control> smControlIter = null;
            Control smControl = null;
            bool smChanged = false;

            // stop updates to layouts
            smBalloonIter = mBalloons.GetEnumerator();
            // Every balloon is suspended, not just the affected ones, so several removals from the
            // list cause one layout pass each at the end.
            while (smBalloonIter.MoveNext())
            {
                smBalloonIter.Current.SuspendLayout();
            }

            // handle removals
            smControlIter = aControlList.GetEnumerator();
            try
            {
                // A control with no balloon is skipped; a balloon is disposed only once its last
                // content is removed, so one balloon can hold several controls.
                while (smControlIter.MoveNext())
                {
                    smControl = smControlIter.Current;
                    smBalloon = FindBalloonInternal(smControl);
                    if (smBalloon != null)
                    {
                        smChanged = true;

                        smBalloon.RemoveContent(smControl);
                        
                        if (smBalloon.Empty == true)
                        {
                            RemoveBalloonInternal(smBalloon);
                        }
                    }
                }
            }
            finally
            {
                if (smControlIter != null)
                {
                    smControlIter.Dispose();
                }
            }

            // restore layouts
            smBalloonIter = mBalloons.GetEnumerator();
            // This walks mBalloons after removals, so balloons disposed in the loop are not
            // resumed; only the survivors are.
            while (smBalloonIter.MoveNext())
            {
                smBalloonIter.Current.ResumeLayout(false);
                smBalloonIter.Current.PerformLayout();
            }

            // BalloonsChanged is raised once for the whole list, and only if at least one control
            // was found.
            if (smChanged)
            {
                raise_BalloonsChanged();
            }
        }

        /// <summary>
        /// Removes the associated popup for a UI control, and the UI control from the list.
        /// POTENTIALLY DANGEROUS: the managed control should be disposed outside of this method.
        /// </summary>
        public void RemoveControl(Control aBalloon)
        {
            BalloonPopup_t smBalloon = null;
            smBalloon = FindBalloonInternal(aBalloon);
            if (smBalloon != null)
            {
                smBalloon.RemoveContent(aBalloon);
                if (smBalloon.Empty == true)
                {
                    RemoveBalloonInternal(smBalloon);
                }
                // Raised even when the balloon still holds other content, since its contents
                // changed.
                raise_BalloonsChanged();
            }
        }

        /// <summary>
        /// Removes the requested balloon from the manager.
        /// </summary>
        public void RemoveBalloon(BalloonPopupIntf_t aBalloon)
        {
            IEnumerator<BalloonPopup_t> command = null;
            command = mBalloons.GetEnumerator();
            while (command.MoveNext())
            {
                // Reference comparison, so an interface wrapper that is not the same object never
                // matches.
                if ((object)command.Current == (object)aBalloon)
                {
                    // The loop exits right after removal because the list changed under the
                    // enumerator; continuing would throw InvalidOperationException.
                    RemoveBalloonInternal(command.Current);
                    raise_BalloonsChanged();
                    break;
                }
            }
        }

        /// <summary>
        /// Getter for the projector used.
        /// </summary>
        public unsafe GeoProjectorIntf_t* Projector()
        {
            GeoProjectorIntf_t* returnProjector = mProjector;
            return returnProjector;
        }

        /// <summary>
        /// Getter for the parent control.
        /// </summary>
        public Control Parent()
        {
            Control result = mParent;
            return result;
        }

        /// <summary>
        /// Updates the display of all balloons.
        /// </summary>
        public void RefreshBalloons()
        {
            IEnumerator<BalloonPopup_t> command = null;
            command = mBalloons.GetEnumerator();

            bool smChanged = false;

            while (command.MoveNext())
            {
                command.Current.BalloonPositionChanged(false);
                // Listeners are told only when at least one balloon is visible, so hidden balloons
                // moving raises nothing.
                smChanged = smChanged || command.Current.Visible;
            }

            if (smChanged)
            {
                raise_BalloonsChanged();
            }
        }

        /// <summary>
        /// Hides all the balloons.
        /// </summary>
        public void HideBalloons()
        {
            IEnumerator<BalloonPopup_t> command = null;
            command = mBalloons.GetEnumerator();

            while (command.MoveNext())
            {
                command.Current.HidePopup();
            }

            // Hidden balloons still reposition, and since none are visible afterwards no
            // BalloonsChanged follows here.
            RefreshBalloons();
        }

        /// <summary>
        /// Releases the manager.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose function
        /// </summary>
        /// <param name="disposing">true if this is not called from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }

        /// <summary>
        /// Releases the managed resources held by the manager.
        /// </summary>
        private void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Finds the balloon that contains a control.
        /// </summary>
        private BalloonPopup_t FindBalloonInternal(Control aControl)
        {
            IEnumerator<BalloonPopup_t> command = null;
            command = mBalloons.GetEnumerator();
            while (command.MoveNext())
            {
                if (command.Current.ContainsContent(aControl))
                {
                    return command.Current;
                }
            }
            return null;
        }

        /// <summary>
        /// Handler for when the balloon changes state
        /// </summary>
        void HandleBalloonChanged(object aSender, EventArgs aArgs)
        {
            raise_BalloonsChanged();
        }

        /// <summary>
        /// Handler for when the screen dimensions change
        /// </summary>
        void HandleScreenSizeChanged()
        {
            RefreshBalloons();
        }

        /// <summary>
        /// Handler for when the map scale is updated
        /// </summary>
        void HandleScaleUpdated()
        {
            RefreshBalloons();
        }

        /// <summary>
        /// Handler for when the map has finished drawing.
        /// </summary>
        void HandleMapFinishedDrawing()
        {
            RefreshBalloons();
        }

        /// <summary>
        /// Private function for removing balloons that handles internal stuff.
        /// </summary>
        private void RemoveBalloonInternal(BalloonPopup_t aBalloon)
        {
            // Hidden before its handlers are removed, so the resulting VisibleChanged still
            // reaches listeners through BalloonsChanged.
            aBalloon.HidePopup();

            // remove listeners
            aBalloon.VisibleChanged -= HandleBalloonChanged;
            aBalloon.RegionChanged -= HandleBalloonChanged;

            // remove control
            mParent.SuspendLayout();
            mParent.Controls.Remove(aBalloon);
            mParent.ResumeLayout(false);
            mParent.PerformLayout();

            bool smNotifySingleton = false;

            if (mLastSingleton != null)
            {
                // Cleared before Dispose so mLastSingleton never points at a disposed popup.
                if ( mLastSingleton.Equals(aBalloon) )
                {
                    mLastSingleton = null;
                    smNotifySingleton = true;
                }
            }

            // remove balloon
            mBalloons.Remove(aBalloon);
            
            // The popup is owned and disposed by the manager; the content control is not, and the
            // caller must dispose it.
            aBalloon.Dispose();

            if (smNotifySingleton)
            {
                // Raised last, after the balloon is fully gone, so handlers see the list without
                // it.
                raise_SingletonBalloonRemoved();
            }

        }

        #region ==== Events ====

        /// <summary>
        /// Event for when this manager has had balloons added or removed.
        /// </summary>
        public event BalloonsChangedHandler_t BalloonsChanged;
        /// <summary>
        /// Listeners take no arguments; they must re-query the manager for the current balloons.
        /// </summary>
        protected void raise_BalloonsChanged()
        {
            if (BalloonsChanged != null)
            {
                BalloonsChanged();
            }
        }

        /// <summary>
        /// Event for when a queued singleton has been removed and the singleton is removed.
        /// </summary>
        public event BalloonsChangedHandler_t SingletonBalloonRemoved;
        protected void raise_SingletonBalloonRemoved()
        {
            if (SingletonBalloonRemoved != null)
            {
                SingletonBalloonRemoved();
            }
        }

        #endregion

        #region ==== Members ====
        /// <summary>
        /// The managed popups.
        /// </summary>
        private IList<BalloonPopup_t> mBalloons;

        /// <summary>
        /// If we are a Singleton, we shouldn't have two singletons on the screen at the same time.
        /// </summary>
        private BalloonPopup_t mLastSingleton;

        /// <summary>
        /// The parent Control this balloons live in.
        /// </summary>
        private Control mParent;

        /// <summary>
        /// Projector for which we are a manager.
        /// </summary>
        private unsafe GeoProjectorIntf_t* mProjector;

        /// <summary>
        /// Opaque class for events related to the map.
        /// </summary>
        private MapEvents_t mMapEvents;

        /// <summary>
        /// Starts at zero and is not read here.
        /// </summary>
        private double mPreviousLatScale;

        #endregion;
    } // END class BalloonManager_t
} // END namespace bc
