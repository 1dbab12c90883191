/*
 * Drives sonar recording playback through a lazily created shared controller: Initialize wires the
 * native animator, playback engine and map display together, StartSonarPlayback and
 * EndSonarPlayback switch playback on and off, and ChangeSonarViewSelection picks which registered
 * views show. While playback runs, the registered views and the playback form route keys to
 * HandleKeyDown, where Escape ends playback and Space toggles the animator. mInSonarPlaybackMode
 * keeps start and end from running twice, and a change of selected display group ends playback.
 * Initialize must run before StartSonarPlayback, since starting hooks keys on the form it stores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    internal partial class SonarPlaybackController_t : IDisposable
    {
        /// <summary>
        /// Static lock shared by all callers of Instance to guard creation of the single
        /// controller.
        /// </summary>
        private static readonly object mSyncLock = new object();
        
        /// <summary>
        /// True from the end of StartSonarPlayback until the end of EndSonarPlayback; it blocks a
        /// second start and makes ending a no-op when not playing.
        /// </summary>
        private bool mInSonarPlaybackMode;
        
        private readonly Native.SonarImageAnimatorWrapper mAnimator;
        
        private List<SonarView_t> mSonarViews;
        
        private SonarPlaybackForm_t mSonarPlaybackForm;
        
        private static SonarPlaybackController_t mInstance;
        
        private snr.SonarDisplayType_t mSelectedDisplayType;
        
        public delegate void SonarPlaybackStartHandler_t();
        
        public event SonarPlaybackStartHandler_t SonarPlaybackStart;
        protected void raise_SonarPlaybackStart()
        {
            SonarPlaybackStartHandler_t evt = null;
            evt = SonarPlaybackStart;
            if ((evt != null)) {
                evt();
            }
        }
        
        public delegate void SonarPlaybackEndHandler_t();
        
        public event SonarPlaybackEndHandler_t SonarPlaybackEnd;
        protected void raise_SonarPlaybackEnd()
        {
            SonarPlaybackEndHandler_t evt = null;
            evt = SonarPlaybackEnd;
            if ((evt != null)) {
                evt();
            }
        }
        
        public delegate void SonarPlaybackTypeChanged_t();
        
        public event SonarPlaybackTypeChanged_t SonarPlaybackTypeChanged;
        protected void raise_SonarPlaybackTypeChanged()
        {
            SonarPlaybackTypeChanged_t evt = null;
            evt = SonarPlaybackTypeChanged;
            if ((evt != null)) {
                evt();
            }
        }
        
        private void RealDispose()
        {
        }
        
        public unsafe void Initialize(Form aOwner, SonarPlaybackForm_t aSonarPlaybackForm, map.Display_t* aMapDisplay)
        {
            // Order: the animator is initialized with the owner form, then the playback engine
            // receives that same animator pointer and the map display, and the display type starts
            // as eTraditional.
            Module1.InitializeAnimator(mAnimator.op_MemberSelection(), aOwner);
            mSonarPlaybackForm = aSonarPlaybackForm;
            Module1.InitializeSonarPlayback(Module1.GetSonarPlayback(), (snr.SonarImageAnimator_t*)Native.SonarImageAnimatorWrapper.op_PointerDereference(mAnimator), aMapDisplay);
            Module1.DisplayType(Module1.GetSonarPlayback(), snr.SonarDisplayType_t.eTraditional);
            // Changing the selected display group ends any running playback through
            // HandleSelectedDisplayGroupChanged.
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleSelectedDisplayGroupChanged);
        }
        
        public void AddView(SonarView_t aSonarView)
        {
            // Views added while playback runs do not get the key handler until the next start,
            // since keys are hooked only in StartSonarPlayback.
            mSonarViews.Add(aSonarView);
        }
        
        public void EndSonarPlaybackAsync()
        {
            // BeginInvoke queues EndSonarPlayback on the main window's thread and returns at once,
            // so a key handler can request the end without unhooking itself while it is still
            // running.
            Module1.GetApplication().MainWindowHandle.BeginInvoke(new bi.InvokeDelegate(EndSonarPlayback));
        }
        
        public unsafe void EndSonarPlayback()
        {
            // The guard makes repeated ends, such as Escape followed by a display group change, do
            // nothing.
            if (mInSonarPlaybackMode) {
                Module1.EndPlayback(Module1.GetSonarPlayback());
                foreach (SonarView_t sonarView in mSonarViews) {
                    sonarView.KeyDown -= HandleKeyDown;
                }
                HideSonarPlaybackControl();
                raise_SonarPlaybackEnd();
                // The flag is cleared only after SonarPlaybackEnd is raised, so
                // CanStartSonarPlayback still returns false inside end handlers.
                mInSonarPlaybackMode = false;
            }
        }
        
        /// <summary>
        /// Playback can begin when none is running and the active track is a sonar recording whose
        /// file is on hand.
        /// </summary>
        public unsafe bool CanStartSonarPlayback()
        {
            // ActiveTrackIsKnown is checked first so ActiveTrackId is only read when a track is
            // active.
            if (mInSonarPlaybackMode || !Module1.GetActiveDataInstance().ActiveTrackIsKnown()) {
                return false;
            }
            TrackTag_t track = TrackTag_t.Track(Module1.GetActiveDataInstance().ActiveTrackId());
            return !string.IsNullOrEmpty(track.SonarFilePath) && System.IO.File.Exists(track.SonarFilePath);
        }

        /// <summary>
        /// Plays the active track's sonar recording back: the views' keys control playback (as
        /// EndSonarPlayback undoes), and listeners hear of the start once playback is active.
        /// </summary>
        public unsafe void StartSonarPlayback()
        {
            if (!CanStartSonarPlayback()) {
                return;
            }
            TrackTag_t track = TrackTag_t.Track(Module1.GetActiveDataInstance().ActiveTrackId());
            Module1.StartPlayback(Module1.GetSonarPlayback(), track.Id);
            foreach (SonarView_t sonarView in mSonarViews) {
                sonarView.KeyDown += HandleKeyDown;
            }
            ShowSonarPlaybackControl();
            // The flag is set before SonarPlaybackStart is raised, so start handlers already see
            // playback as running and cannot start it again.
            mInSonarPlaybackMode = true;
            raise_SonarPlaybackStart();
        }

        /// <summary>
        /// The sonar image animator that plays the recording back: its events and controls over
        /// the native animator the controller owns.
        /// </summary>
        public SonarImageAnimatorControl_t SonarImageAnimator
        {
            get { return mImageAnimator; }
        }

        public unsafe snr.SonarDisplayType_t MainDisplayType()
        {
            snr.SonarDisplayType_t displayType = Module1.DisplayType(Module1.GetSonarPlayback());
            return displayType;
        }
        
        public unsafe void ChangeSonarViewSelection(snr.SonarDisplayType_t aSelection)
        {
            Module1.DisplayType(Module1.GetSonarPlayback(), aSelection);
            foreach (SonarView_t sonarView in mSonarViews) {
                // The type is read back from the playback engine for every view; e.g. after
                // choosing eTraditional only views whose display reports eTraditional are shown
                // and all others are hidden.
                if (Module1.DisplayType(Module1.GetSonarPlayback()) == Module1.GetDisplayType((snr.SonarDisplay_t*)sonarView.Display())) {
                    sonarView.ShowDisplay();
                }
                else {
                    sonarView.HideDisplay();
                }
            }
            raise_SonarPlaybackTypeChanged();
        }
        
        public static SonarPlaybackController_t Instance
        {
            get {
                // The outer test skips locking once the instance exists; the inner test, inside
                // SyncLock, rechecks so a thread that also saw null does not replace an instance
                // created meanwhile.
                if ((mInstance == null)) {
                    using (bc.SyncLock syncLock = new bc.SyncLock(mSyncLock)) {
                        if ((mInstance == null)) {
                            mInstance = new SonarPlaybackController_t();
                        }
                    }
                }
                return mInstance;
            }
        }
        
        private void ShowSonarPlaybackControl()
        {
            mSonarPlaybackForm.KeyDown += HandleKeyDown;
        }
        
        private void HideSonarPlaybackControl()
        {
            mSonarPlaybackForm.KeyDown -= HandleKeyDown;
        }
        
        private void HandlePlaybackClosed(Object aSender, EventArgs aEventArgs)
        {
            EndSonarPlaybackAsync();
        }
        
        private unsafe void HandleKeyDown(Object sender, KeyEventArgs e)
        {
            // Only Escape and Space are marked handled; other keys pass through untouched.
            switch (e.KeyCode) {
                case Keys.Escape:
                    e.Handled = true;
                    EndSonarPlaybackAsync();
                    break;
                case Keys.Space:
                    e.Handled = true;
                    // Space does nothing when the wrapper holds no native animator; otherwise it
                    // pauses a running animator or plays it when not running.
                    if ((mAnimator.Get() != null)) {
                        if (Module1.IsAnimatorRunning((snr.SonarImageAnimator_t*)mAnimator.op_MemberSelection())) {
                            Module1.PauseAnimator((snr.SonarImageAnimator_t*)mAnimator.op_MemberSelection());
                        }
                        else {
                            Module1.PlayAnimator((snr.SonarImageAnimator_t*)mAnimator.op_MemberSelection());
                        }

                    }

                    break;
            }
        }
        
        private void HandleSelectedDisplayGroupChanged(DisplayGroup_t aGroup)
        {
            EndSonarPlayback();
        }
        
        protected virtual void Dispose(bool a)
        {
            if (a) {
                // The finally disposes the animator wrapper, deleting the native object, even if
                // RealDispose throws; with a false argument nothing is released.
                try {
                    RealDispose();
                }
                finally {
                    mAnimator.Dispose();
                }

            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
