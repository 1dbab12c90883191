/*
 * Holds a geocache's data (name, ids, ratings, descriptions, hints, tags and logs) and exposes it
 * mostly read-only. Descriptions are lists of Description_t parts, some in HTML;
 * ShortDescriptionString and LongDescriptionString join them into plain text through
 * ReadDescription. Changing Name raises NameChanged and changing FoundStatus raises DataChanged,
 * each only when the value really differs. Dispose releases the waypoint key handle.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace bc
{
    internal partial class GeoCacheTag_t : NamedIntf_t, IDisposable
    {
        /// <summary>
        /// One part of a description; mIsHtml says whether mText must go through HTML-to-text
        /// conversion before display.
        /// </summary>
        public class Description_t
        {
            public string mText;
            public bool mIsHtml;

            #region C++ Internal Members

            public unsafe Description_t(NativeStd.NativeString* aText, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsHtml)
            {
                // The native string becomes a managed string at construction, so the part keeps no
                // native pointer.
                mText = Module1.ToManagedString(aText);
                mIsHtml = aIsHtml;
            }

            #endregion C++ Internal Members
        }

        #region User Members

        #endregion User Members


        #region User Properties

        public string Archived
        {
            get
            {
                return mArchived;
            }
        }

        public string Available
        {
            get
            {
                return mAvailable;
            }
        }

        public string Container
        {
            get
            {
                return mContainer;
            }
        }

        public string EncodedHints
        {
            get
            {
                return mEncodedHints;
            }
        }

        public string Id
        {
            get
            {
                return mId;
            }
        }

        public string Location
        {
            get
            {
                return mLocation;
            }
        }

        public List<Description_t> LongDescription
        {
            get
            {
                // Returns the stored list itself, so a caller's changes to it show in the tag.
                return mLongDescs;
            }
        }

        public override string Name
        {
            get
            {
                return mName;
            }

            set
            {
                // Raised only on a real change, so setting the same name again notifies no one.
                if (mName != value)
                {
                    mName = value;
                    raise_NameChanged(this, EventArgs.Empty);
                }
            }
        }

        public string PlacedBy
        {
            get
            {
                return mPlacedBy;
            }
        }

        public string PlacedOn
        {
            get
            {
                return mPlacedOn;
            }
        }

        public IEnumerable<Description_t> ShortDescription
        {
            get
            {
                return mShortDescs;
            }
        }

        public float Difficulty
        {
            get
            {
                return mDifficulty;
            }
        }

        public float Terrain
        {
            get
            {
                return mTerrain;
            }
        }

        public float Awesomeness
        {
            get
            {
                return mAwesomeness;
            }
        }

        public float Size
        {
            get
            {
                return mSize;
            }
        }

        public string Type
        {
            get
            {
                return mType;
            }
        }

        public IEnumerable<string> Tags
        {
            get
            {
                return mTags;
            }
        }

        public bool IsOpenCache
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return mIsOpenCache;
            }
        }

        #endregion User Properties

        #region C++ Internal Members

        private EventHandler mDataChanged;
        private readonly Native.NativeWaypointIdHandle mWaypointKey;

        #region Constructors

        #endregion Constructors

        #region C++ Methods

        public string ShortDescriptionString
        {
            get
            {
                string shortDescription;
                // A null list gives an empty string, not null.
                if (mShortDescs != null)
                {
                    shortDescription = ReadDescription(mShortDescs);
                }
                else
                {
                    shortDescription = string.Empty;
                }
                return shortDescription;
            }
        }

        public string LongDescriptionString
        {
            get
            {
                string longDescription;
                if (mLongDescs != null)
                {
                    longDescription = ReadDescription(mLongDescs);
                }
                else
                {
                    longDescription = string.Empty;
                }
                return longDescription;
            }
        }

        /// <summary>
        /// The logs of the cache; null while it has none.
        /// </summary>
        public List<Log_t> Logs
        {
            get { return mLogs; }
        }

        public bool HasLogs
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // A null Logs and an empty list both count as having no logs.
                return (Logs != null) && (Logs.Count > 0);
            }
        }

        #region Events

        public virtual event System.EventHandler DataChanged
        {
            // Synchronized locks on the instance, so concurrent add and remove calls do not lose a
            // subscriber.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mDataChanged = (System.EventHandler)((object)System.Delegate.Combine(mDataChanged, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mDataChanged = (System.EventHandler)((object)System.Delegate.Remove(mDataChanged, value));
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_DataChanged(object value0, global::System.EventArgs value1)
        {
            EventHandler handler = null;
            // The delegate is read once into a local, so a handler removed between the check and
            // the call cannot leave it null.
            handler = mDataChanged;
            if (handler != null)
                handler(value0, value1);
        }

        #endregion Events

        #region Initialization

        #endregion Initialization

        #endregion C++ Methods

        #region Helpers

        private string ReadDescription(IEnumerable<Description_t> aListOfDescriptions)
        {
            string retVal = null;
            string descriptionRep;
            Description_t thisDescription = null;
            IEnumerator<Description_t> descEnumerator = null;

            thisDescription = null;
            descEnumerator = null;
            descriptionRep = null;

            retVal = string.Empty;
            // Example: plain parts "Hi", "  " and "There" give "Hi\n\nThere\n\n": blank parts are
            // skipped and each kept part ends with two newlines.
            descEnumerator = aListOfDescriptions.GetEnumerator();

            try
            {
                while (descEnumerator.MoveNext())
                {
                    thisDescription = descEnumerator.Current;
                    descriptionRep = thisDescription.mText;
                    if (thisDescription.mIsHtml)
                    {
                        // HTML parts are turned into text first, so the blank test below judges
                        // the shown text and not the markup.
                        descriptionRep = Module1.HtmlToText(thisDescription.mText);
                    }

                    if (!string.IsNullOrEmpty(descriptionRep.Trim()))
                    {
                        retVal += descriptionRep + "\n\n";
                    }
                }
            }
            finally
            {
                // Disposed in finally so the enumerator is released even if a conversion throws.
                if (descEnumerator != null)
                {
                    descEnumerator.Dispose();
                    descEnumerator = null;
                }
            }

            return retVal;
        }
        private bool mIsOpenCache;

        #endregion Helpers

        #region Dispose

        #region C++ Methods

        #region Destructors

        public void ReleaseManagedState()
        {
        }

        #endregion Destructors

        #endregion C++ Methods

        #region Protected Methods

        protected virtual void Dispose(bool aDisposing)
        {
            // With aDisposing false nothing is done.
            if (aDisposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    // Runs in finally so the key handle is released even if ReleaseManagedState
                    // throws.
                    mWaypointKey.Dispose();
                }
            }
        }

        #endregion Protected Methods

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion Public Methods

        #endregion Dispose

        private string mArchived;
        private string mAvailable;
        private string mContainer;
        private string mCountry;
        private string mEncodedHints;
        private string mId;
        private string mLocation;
        private List<Description_t> mLongDescs;
        private string mName;
        private string mPlacedBy;
        private string mPlacedOn;
        private List<Description_t> mShortDescs;
        private string mState;
        private string mType;
        private string mFoundStatus;
        private float mDifficulty;
        private float mTerrain;
        private float mAwesomeness;
        private float mSize;
        private List<string> mTags;
        private List<Log_t> mLogs;

        public string FoundStatus
        {
            get { return mFoundStatus; }
            set
            {
                // The event fires only when the status really changes.
                if (mFoundStatus != value)
                {
                    mFoundStatus = value;
                    raise_DataChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion C++ Internal Members
    }
}
