/*
 * Lets the user edit the description of one or more waypoints at once in a single text box. Init
 * takes the selected waypoints and shows their shared description, or a "<Multiple>" placeholder
 * when they differ, then hooks the box and selection events; ClearControl and Dispose unhook them.
 * An edit is written to every waypoint when the box validates or just before the selection
 * changes, and Escape puts back the text shown on entry. mDefaultDescription and
 * mHasMultiDescription carry the state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal partial class BulkNotesPropertyPage_t : Native.ClearableTabPage_t
    {
        private System.ComponentModel.Container components = null;
        private TextBox mDescription;
        /// <summary>
        /// The value the box is compared against to tell an edit from no edit, and the text that
        /// Escape puts back; while the descriptions differ it is the placeholder.
        /// </summary>
        private string mDefaultDescription;
        /// <summary>
        /// True while the selected waypoints do not share one description; a successful commit
        /// clears it.
        /// </summary>
        private bool mHasMultiDescription;
        private string mMultiValueStr;

        private List<WaypointTag_t> mWaypoints;

        #region Constructors

        public BulkNotesPropertyPage_t()
        {
            mDefaultDescription = string.Empty;
            mHasMultiDescription = false;
            mMultiValueStr = Module1.GetResManager2().GetString("<Multiple>");

            mWaypoints = null;

            try
            {
                InitializeComponent();

            }
            catch (Exception)
            {
                // If building the controls fails, the partly built page is disposed before the
                // exception goes on to the caller.
                base.Dispose(true);
                throw;
            }
        }

        #endregion Constructors

        #region User Methods

        public override void ClearControl()
        {
            Unregister();
        }

        public void Init(List<WaypointTag_t> aWaypoints)
        {
            // The list must hold at least one waypoint, because its first entry is read without a
            // check: an empty list throws, and so does a null one.
            mWaypoints = aWaypoints;

            this.SuspendLayout();

            this.Enabled = false;
            mDescription.ReadOnly = !Module1.GetUserDataEditor().CanModifyData();

            WaypointTag_t tag = null;
            tag = mWaypoints[0];
            mDefaultDescription = tag.Description;
            mHasMultiDescription = false;

            WaypointTag_t t = null;
            List<WaypointTag_t>.Enumerator wtrEnumerator1;
            wtrEnumerator1 = mWaypoints.GetEnumerator();
            t = null;
            // Example: descriptions "a", "a", "b" keep the default at "a" until "b", which sets
            // the flag and switches the default to the placeholder; from then on the flag stops
            // any further comparison.
            while (wtrEnumerator1.MoveNext())
            {
                t = wtrEnumerator1.Current;

                // The first waypoint is skipped by reference, since it supplied the starting
                // value.
                if (object.ReferenceEquals(t, tag))
                {
                    continue;
                }

                if (!mHasMultiDescription && (mDefaultDescription != t.Description))
                {
                    mHasMultiDescription = true;
                    mDefaultDescription = mMultiValueStr;
                }
            }

            mDescription.Text = mDefaultDescription;

            // Handlers are attached only once the box holds the value shown on entry.
            Register();

            this.Enabled = true;
            this.ResumeLayout();
        }

        #endregion User Methods

        #region Event Handlers

        private void HandleDescriptionEnter(object sender, EventArgs e)
        {
            // The handler removes itself so it runs once per visit; HandleDescriptionValidating
            // adds it back when the box is left.
            mDescription.Enter -= HandleDescriptionEnter;

            if (mHasMultiDescription)
            {
                // With differing descriptions the placeholder is cleared, so the user types a
                // fresh value instead of editing "<Multiple>".
                mDescription.Text = string.Empty;
            }
            else
            {
                // Otherwise the text on entry becomes the value that Escape puts back and that
                // counts as no change.
                mDefaultDescription = mDescription.Text;
            }
        }

        private void HandleDescriptionKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }

            // The text now equals mDefaultDescription, so a later commit on validation has nothing
            // to write.
            mDescription.Text = mDefaultDescription;
            mDescription.Parent.Focus();
        }

        private void HandleDescriptionValidating(object sender, CancelEventArgs e)
        {
            // The commit runs first: a successful commit clears the multi flag, so the placeholder
            // below returns only when the box was left blank and nothing was written.
            HandleDescriptionChanged();

            mDescription.Enter += HandleDescriptionEnter;

            if (mHasMultiDescription && string.IsNullOrEmpty(mDescription.Text))
            {
                mDescription.Text = mMultiValueStr;
                mDefaultDescription = mMultiValueStr;
            }
        }

        private void HandleBeforeSelectionChanged()
        {
            // Runs before the selection moves on, while mWaypoints still holds the old waypoints,
            // so a pending edit reaches them.
            HandleDescriptionChanged();
        }

        /// <summary>
        /// Commits the text to every waypoint of the selection, unless it is still the value shown
        /// on entry (the common text, or the "<Multiple>" placeholder) or the page is read-only.
        /// </summary>
        private void HandleDescriptionChanged()
        {
            if (mWaypoints == null || mDescription.ReadOnly)
            {
                return;
            }
            string text = mDescription.Text;
            // Example: with the multi flag set, leaving "" or the placeholder writes nothing,
            // while typing "x" writes "x" to each waypoint.
            if (text == mDefaultDescription || (mHasMultiDescription && (text == mMultiValueStr || string.IsNullOrEmpty(text))))
            {
                return;
            }
            foreach (WaypointTag_t waypoint in mWaypoints)
            {
                waypoint.Description = text;
            }
            // The waypoints now share this text, so it becomes the new common value and the page
            // leaves multi mode.
            mDefaultDescription = text;
            mHasMultiDescription = false;
        }

        #endregion Event Handlers

        #region Initialization

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theOuterLayout;
            System.ComponentModel.ComponentResourceManager resources = null;

            theOuterLayout = null;

            resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkNotesPropertyPage_t));
            this.mDescription = new System.Windows.Forms.TextBox();
            theOuterLayout = new System.Windows.Forms.TableLayoutPanel();
            theOuterLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theOuterLayout
            // 
            resources.ApplyResources(theOuterLayout, "theOuterLayout");
            theOuterLayout.Controls.Add(this.mDescription, 0, 0);
            theOuterLayout.Name = "theOuterLayout";
            // 
            // mDescription
            // 
            this.mDescription.AcceptsReturn = true;
            this.mDescription.AcceptsTab = true;
            theOuterLayout.SetColumnSpan(this.mDescription, 3);
            resources.ApplyResources(this.mDescription, "mDescription");
            this.mDescription.MinimumSize = new System.Drawing.Size(4, 30);
            this.mDescription.Name = "mDescription";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(theOuterLayout);
            this.MinimumSize = new System.Drawing.Size(310, 220);
            this.Name = "BulkNotesPropertyPage_t";
            theOuterLayout.ResumeLayout(false);
            theOuterLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        private void Register()
        {
            Module1.GetSelection().Events().BeforeSelectionChanged += HandleBeforeSelectionChanged;

            mDescription.Enter += HandleDescriptionEnter;
            mDescription.Validating += HandleDescriptionValidating;
            mDescription.KeyDown += HandleDescriptionKeyDown;
        }

        private void Unregister()
        {
            // Undoes Register; ClearControl and ReleaseComponents both call it.
            Module1.GetSelection().Events().BeforeSelectionChanged -= HandleBeforeSelectionChanged;

            mDescription.Enter -= HandleDescriptionEnter;
            mDescription.Validating -= HandleDescriptionValidating;
            mDescription.KeyDown -= HandleDescriptionKeyDown;
        }

        #endregion Initialization

        private void ReleaseComponents()
        {
            Unregister();
            // With the list dropped, HandleDescriptionChanged returns early if it is reached after
            // this point.
            mWaypoints = null;
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseComponents();
                }
                finally
                {
                    // Base disposal runs even if releasing the page's own parts throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
