/*
 * Keeps one managed tag per native track in a static map keyed by the string IdToKey makes from
 * the track id. Track returns the cached tag or builds one with CreateTag. The static Handle
 * methods react to native notifications: a clear flushes the whole map, an erase disposes and
 * drops one entry, and an update is passed to trk_update only for tags already in the map. Each
 * property setter assigns and raises its event only when the value really differs. Color, links,
 * name and notes also go through SaveInternal before their event is raised.
 */
using gdb;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using geo;
using Native;

namespace bc
{
    internal partial class TrackTag_t : NamedIntf_t, IDisposable
    {
        public event EventHandler AreaChanged;

        /// <summary>
        /// Each raise_ method calls the handlers of one event with the sender and arguments it is
        /// given; the On methods below always pass this as the sender.
        /// </summary>
        [SpecialName]
        protected void raise_AreaChanged(object value0, EventArgs value1)
        {
            // With no subscribers the event field is null, so this check turns a raise into a
            // no-op instead of a NullReferenceException.
            bool flag = this.AreaChanged != null;
            if (flag)
            {
                this.AreaChanged(value0, value1);
            }
        }

        public event EventHandler AvgSpeedChanged;

        [SpecialName]
        protected void raise_AvgSpeedChanged(object value0, EventArgs value1)
        {
            bool flag = this.AvgSpeedChanged != null;
            if (flag)
            {
                this.AvgSpeedChanged(value0, value1);
            }
        }

        public event EventHandler ColorChanged;

        [SpecialName]
        protected void raise_ColorChanged(object value0, EventArgs value1)
        {
            bool flag = this.ColorChanged != null;
            if (flag)
            {
                this.ColorChanged(value0, value1);
            }
        }

        public event EventHandler ElapsedTimeChanged;

        [SpecialName]
        protected void raise_ElapsedTimeChanged(object value0, EventArgs value1)
        {
            bool flag = this.ElapsedTimeChanged != null;
            if (flag)
            {
                this.ElapsedTimeChanged(value0, value1);
            }
        }

        public event EventHandler LengthChanged;

        [SpecialName]
        protected void raise_LengthChanged(object value0, EventArgs value1)
        {
            bool flag = this.LengthChanged != null;
            if (flag)
            {
                this.LengthChanged(value0, value1);
            }
        }

        public event EventHandler LinksChanged;

        [SpecialName]
        protected void raise_LinksChanged(object value0, EventArgs value1)
        {
            bool flag = this.LinksChanged != null;
            if (flag)
            {
                this.LinksChanged(value0, value1);
            }
        }

        public event EventHandler NotesChanged;

        [SpecialName]
        protected void raise_NotesChanged(object value0, EventArgs value1)
        {
            bool flag = this.NotesChanged != null;
            if (flag)
            {
                this.NotesChanged(value0, value1);
            }
        }

        public event EventHandler PointsChanged;

        [SpecialName]
        protected void raise_PointsChanged(object value0, EventArgs value1)
        {
            bool flag = this.PointsChanged != null;
            if (flag)
            {
                this.PointsChanged(value0, value1);
            }
        }

        public event EventHandler StartTimeChanged;

        [SpecialName]
        protected void raise_StartTimeChanged(object value0, EventArgs value1)
        {
            bool flag = this.StartTimeChanged != null;
            if (flag)
            {
                this.StartTimeChanged(value0, value1);
            }
        }

        protected void OnAreaChanged(EventArgs aArgs)
        {
            this.raise_AreaChanged(this, aArgs);
        }

        protected void OnAvgSpeedChanged(EventArgs aArgs)
        {
            this.raise_AvgSpeedChanged(this, aArgs);
        }

        /// <summary>
        /// SaveInternal runs before any ColorChanged handler is called, so handlers run after the
        /// save step. Links, name and notes keep the same save-then-raise order, while area, speed,
        /// elapsed time, length, points and start time raise without saving.
        /// </summary>
        protected void OnColorChanged(EventArgs aArgs)
        {
            this.SaveInternal();
            this.raise_ColorChanged(this, aArgs);
        }

        protected void OnElapsedTimeChanged(EventArgs aArgs)
        {
            this.raise_ElapsedTimeChanged(this, aArgs);
        }

        protected void OnLengthChanged(EventArgs aArgs)
        {
            this.raise_LengthChanged(this, aArgs);
        }

        protected void OnLinksChanged(EventArgs aArgs)
        {
            this.SaveInternal();
            this.raise_LinksChanged(this, aArgs);
        }

        protected void OnNameChanged(EventArgs aArgs)
        {
            this.SaveInternal();
            this.raise_NameChanged(this, aArgs);
        }

        protected void OnNotesChanged(EventArgs aArgs)
        {
            this.SaveInternal();
            this.raise_NotesChanged(this, aArgs);
        }

        protected void OnPointsChanged(EventArgs aArgs)
        {
            this.raise_PointsChanged(this, aArgs);
        }

        protected void OnStartTimeChanged(EventArgs aArgs)
        {
            this.raise_StartTimeChanged(this, aArgs);
        }

        private void Destroy()
        {
        }

        public double Area
        {
            get
            {
                return this.mArea;
            }
            set
            {
                // Exact double comparison: assigning the current value does nothing and raises no
                // event. Because NaN never equals itself, assigning NaN raises AreaChanged on
                // every assignment.
                bool flag = value != this.mArea;
                if (flag)
                {
                    this.mArea = value;
                    this.OnAreaChanged(EventArgs.Empty);
                }
            }
        }

        public double AvgSpeed
        {
            get
            {
                return this.mAvgSpeed;
            }
            set
            {
                bool flag = value != this.mAvgSpeed;
                if (flag)
                {
                    this.mAvgSpeed = value;
                    this.OnAvgSpeedChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns the pointer held by the mBoundingBox handle field.
        /// </summary>
        public unsafe Box_t* BoundingBox
        {
            get
            {
                return BoundingBoxHandle.op_PointerDereference(this.mBoundingBox);
            }
        }

        public Color_t Color
        {
            get
            {
                return this.mColor;
            }
            set
            {
                bool flag = value != this.mColor;
                if (flag)
                {
                    this.mColor = value;
                    // Changes applied while mReceivingUpdate is true leave mHasChanged false, and
                    // other changes set it true. Because the flag is assigned rather than OR-ed, a
                    // change made during an update also clears a mark left by an earlier change.
                    this.mHasChanged = !this.mReceivingUpdate;
                    this.OnColorChanged(EventArgs.Empty);
                }
            }
        }

        public TimeSpan ElapsedTime
        {
            get
            {
                return this.mElapsedTime;
            }
            set
            {
                bool flag = this.mElapsedTime != value;
                if (flag)
                {
                    this.mElapsedTime = value;
                    this.OnElapsedTimeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns mId's held pointer itself, taken through TrackHandle2.op_PointerDereference.
        /// After Dispose, TrackHandle2.Destroy has reset that handle, so this returns null.
        /// </summary>
        public unsafe TrackId_t* Id
        {
            get
            {
                return TrackHandle2.op_PointerDereference(this.mId);
            }
        }

        public double Length
        {
            get
            {
                return this.mLength;
            }
            set
            {
                bool flag = value != this.mLength;
                if (flag)
                {
                    this.mLength = value;
                    this.OnLengthChanged(EventArgs.Empty);
                }
            }
        }

        public List<string> Links
        {
            get
            {
                return this.mLinks;
            }
            set
            {
                // Compares the count first, then the strings in order, stopping at the first
                // mismatch. Example: old ["a","b"] and new ["a","c"] have equal counts, and i = 1
                // sets changed. A null value throws here. The caller's list is stored itself, so
                // later edits to it, or to the list the getter returns, raise no event.
                bool changed = value.Count != this.mLinks.Count;
                for (int i = 0; i < this.mLinks.Count && !changed; i++)
                {
                    changed = !this.mLinks[i].Equals(value[i]);
                }
                if (changed)
                {
                    this.mLinks = value;
                    this.mHasChanged = !this.mReceivingUpdate;
                    this.OnLinksChanged(EventArgs.Empty);
                }
            }
        }

        public override string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                // Both sides are trimmed before comparing, so setting " Foo " when the name is
                // "Foo" changes nothing and raises no event. A null value throws on Trim.
                string text = value.Trim();
                bool flag = this.mName.Trim() != text;
                if (flag)
                {
                    this.mName = text;
                    this.OnNameChanged(EventArgs.Empty);
                }
            }
        }

        public string Notes
        {
            get
            {
                return this.mNotes;
            }
            set
            {
                string text = value.Trim();
                // Unlike Name, the stored notes are compared without trimming, so a stored value
                // with surrounding spaces counts as different from its trimmed form and gets
                // replaced.
                bool flag = this.mNotes != text;
                if (flag)
                {
                    this.mNotes = text;
                    this.mHasChanged = !this.mReceivingUpdate;
                    this.OnNotesChanged(EventArgs.Empty);
                }
            }
        }

        public int Points
        {
            get
            {
                return this.mPoints;
            }
            set
            {
                bool flag = value != this.mPoints;
                if (flag)
                {
                    this.mPoints = value;
                    this.OnPointsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True when the start-time handle's Get returns a non-null pointer.
        /// </summary>
        public unsafe bool StartTimeKnown
        {
            get
            {
                return this.mStartTime.Get() != null;
            }
        }

        public string SonarFilePath
        {
            get
            {
                return this.mSonarFilePath;
            }
        }

        /// <summary>
        /// Repeated calls whose ids produce the same key return the same tag instance. Only keys
        /// not yet in mTagMap go through CreateTag.
        /// </summary>
        public static unsafe TrackTag_t Track(TrackId_t* aId)
        {
            string text = null;
            text = TrackTag_t.IdToKey(aId);
            TrackTag_t result;
            bool flag = !TrackTag_t.mTagMap.ContainsKey(text);
            if (flag)
            {
                result = TrackTag_t.CreateTag(aId, text);
            }
            else
            {
                result = TrackTag_t.mTagMap[text];
            }
            return result;
        }

        /// <summary>
        /// Passes the whole shared map to UnregisterAllTags, so every cached tag is affected at
        /// once.
        /// </summary>
        public static void Flush()
        {
            TrackTag_t.UnregisterAllTags<string, TrackTag_t>(TrackTag_t.mTagMap);
        }

        /// <summary>
        /// One static flag shared by all tags. This class only stores it; other code reads it.
        /// </summary>
        public static bool TransactionCompleteSuspended
        {
            get
            {
                return TrackTag_t.mTransactionCompleteSuspended;
            }
            set
            {
                TrackTag_t.mTransactionCompleteSuspended = value;
            }
        }

        public static void HandleTrackClear()
        {
            TrackTag_t.Flush();
        }

        /// <summary>
        /// An unknown id is ignored. A registered tag is disposed, which deletes its native id,
        /// before its key is removed. A null entry is removed without a Dispose call.
        /// </summary>
        public static unsafe void HandleTrackErase(TrackId_t* aId)
        {
            string text = null;
            text = TrackTag_t.IdToKey(aId);
            bool flag = TrackTag_t.mTagMap.ContainsKey(text);
            if (flag)
            {
                TrackTag_t trackTag_t = TrackTag_t.mTagMap[text];
                bool flag2 = trackTag_t != null;
                if (flag2)
                {
                    ((IDisposable)trackTag_t).Dispose();
                }
                TrackTag_t.mTagMap.Remove(text);
            }
        }

        /// <summary>
        /// Only tags already obtained through Track receive updates. An update for an unregistered
        /// id creates no tag and is dropped.
        /// </summary>
        public static unsafe void HandleTrackUpdate(TrackId_t* aId, Track_t* aValue)
        {
            string text = null;
            text = TrackTag_t.IdToKey(aId);
            bool flag = TrackTag_t.mTagMap.ContainsKey(text);
            if (flag)
            {
                TrackTag_t.mTagMap[text].trk_update(aId, aValue);
            }
        }

        /// <summary>
        /// The nested try/finally blocks make sure each later handle is still disposed when an
        /// earlier step throws. The order is Destroy, start time, bounding box, then id. mId goes
        /// last, so Id stays valid during the earlier steps. With disposing false nothing is
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)this.mStartTime).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)this.mBoundingBox).Dispose();
                        }
                        finally
                        {
                            ((IDisposable)this.mId).Dispose();
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // No finalizer work remains once the handles have been disposed, so finalization is
            // suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Owns the native track id; disposing this handle deletes the native object through
        /// TrackHandle2.Reset.
        /// </summary>
        private readonly TrackHandle2 mId;

        private readonly BoundingBoxHandle mBoundingBox;

        /// <summary>
        /// Set by the Color, Links and Notes setters when the change did not happen during an
        /// update.
        /// </summary>
        private bool mHasChanged;

        /// <summary>
        /// While true, property changes do not mark the tag as changed.
        /// </summary>
        private bool mReceivingUpdate;

        private TimeSpan mElapsedTime;

        private readonly NativeCalculatedTimeHandle mStartTime;

        private string mName;

        private string mNotes;

        private double mArea;

        private double mAvgSpeed;

        private double mLength;

        private Color_t mColor;

        private int mPoints;

        private List<string> mLinks;

        private string mSonarFilePath;

        /// <summary>
        /// Shared by all tags, with at most one tag per key. Every Handle method and Track read or
        /// change this Dictionary.
        /// </summary>
        private static Dictionary<string, TrackTag_t> mTagMap = new Dictionary<string, TrackTag_t>();

        private static bool mTransactionCompleteSuspended = false;
    }
}
