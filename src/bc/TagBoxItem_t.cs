using System;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// One tag of a TagBox_t: the tag's name, shown as a link while Clickable, and a small remove
    /// button that a ReadOnly item hides. Clicking the name raises TagClick and clicking the
    /// button raises RemoveClick, both with the item as sender.
    /// </summary>
    internal class TagBoxItem_t : FlowLayoutPanel
    {
        public event EventHandler TagClick;
        public event EventHandler RemoveClick;

        public TagBoxItem_t( TagPair aTag )
        {
            mTag = aTag;

            mName = new LinkLabel();
            mName.AutoSize = true;
            mName.Margin = new Padding( 0, 3, 0, 3 );
            mName.Text = aTag.Second;
            mName.LinkBehavior = LinkBehavior.HoverUnderline;
            mName.LinkClicked += HandleNameClicked;

            mRemove = new Label();
            mRemove.AutoSize = true;
            mRemove.Margin = new Padding( 0, 3, 0, 3 );
            mRemove.Text = "\u00d7";
            mRemove.Cursor = Cursors.Hand;
            mRemove.Click += HandleRemoveClicked;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            WrapContents = false;
            Margin = new Padding( 2 );
            Controls.Add( mName );
            Controls.Add( mRemove );

            Clickable = false;
            ReadOnly = false;
        }

        public TagPair GetTag()
        {
            return mTag;
        }

        /// <summary>
        /// A clickable name is shown as a link; otherwise as plain text.
        /// </summary>
        public bool Clickable
        {
            get { return mClickable; }
            set
            {
                mClickable = value;
                mName.Enabled = true;
                mName.LinkArea = value ? new LinkArea( 0, mName.Text.Length ) : new LinkArea( 0, 0 );
            }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                mReadOnly = value;
                mRemove.Visible = !value;
            }
        }

        private void HandleNameClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            if ( mClickable )
            {
                EventHandler handler = TagClick;
                if ( handler != null )
                {
                    handler( this, EventArgs.Empty );
                }
            }
        }

        private void HandleRemoveClicked( object sender, EventArgs e )
        {
            if ( !mReadOnly )
            {
                EventHandler handler = RemoveClick;
                if ( handler != null )
                {
                    handler( this, EventArgs.Empty );
                }
            }
        }

        private readonly TagPair mTag;
        private readonly LinkLabel mName;
        private readonly Label mRemove;
        private bool mClickable;
        private bool mReadOnly;
    }
}
