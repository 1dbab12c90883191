using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// The "References" tab of the properties window: the lists and folders of the library that
    /// hold the shown item (Module1.GroupsReferencing), one clickable tag each. Clicking a tag
    /// selects that list in the library.
    /// </summary>
    internal class TagPage_t : TabPage
    {
        public TagPage_t()
        {
            mReferences = new TagBox_t();
            mReferences.Dock = DockStyle.Fill;
            mReferences.Clickable = true;
            mReferences.ReadOnly = true;
            mReferences.TagClick += HandleReferenceClick;
            Controls.Add( mReferences );
        }

        /// <summary>
        /// The tab control the page sits in.
        /// </summary>
        public void Initialize( TabControl aTabControl )
        {
            mTabControl = aTabControl;
        }

        public void Bind( RouteTag_t aRoute ) { Show( aRoute ); }
        public void Bind( WaypointTag_t aWaypoint ) { Show( aWaypoint ); }
        public void Bind( TrackTag_t aTrack ) { Show( aTrack ); }
        public void Bind( KmlOverlayTag_t aOverlay ) { Show( aOverlay ); }
        public void Bind( JnxOverlayTag_t aOverlay ) { Show( aOverlay ); }

        private void Show( object aItem )
        {
            List<TagPair> lReferences = new List<TagPair>();
            if ( aItem != null )
            {
                foreach ( DisplayGroup_t lGroup in Module1.GroupsReferencing( aItem ) )
                {
                    lReferences.Add( new TagPair( lGroup, lGroup.Name ) );
                }
            }
            mReferences.Set( lReferences );
        }

        private void HandleReferenceClick( object aSender, EventArgs aArgs )
        {
            TagPair lReference = aSender as TagPair;
            DisplayGroup_t lGroup = lReference != null ? lReference.First as DisplayGroup_t : null;
            if ( lGroup != null )
            {
                Module1.GetSelection().SelectDisplayGroup( lGroup.Id );
            }
        }

        private readonly TagBox_t mReferences;
        private TabControl mTabControl;
    }
}
