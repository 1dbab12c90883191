/*
 * Turns folder changes, given as plain int ids, into ListFolderAdded, ListFolderRenamed,
 * ListFolderDeleted and ListFolderMoved events whose handlers receive pointers to those ids. Each
 * On method takes the address of its own parameter, so the pointer points into that method's stack
 * frame and is valid only until the handler returns; a handler must copy the value to keep it.
 * When no handler is attached, raising does nothing.
 */
using System;

namespace bc
{
    class ListFolderEventsImpl_t
    : ListFolderEvents_t
    {
        public virtual event DatabaseListFolderEventHandler_t ListFolderAdded;
        protected virtual unsafe void raise_ListFolderAdded ( Int32* value0 )
        {
            // The handler is read once into a local, so the null check and the call use the same
            // delegate.
            DatabaseListFolderEventHandler_t handler = null;
            handler = this.ListFolderAdded;
            if ( handler != null )
            {
                handler(value0);
            }
        }

        public virtual event DatabaseListFolderEventHandler_t ListFolderRenamed;
        protected virtual unsafe void raise_ListFolderRenamed ( Int32* value0 )
        {
            DatabaseListFolderEventHandler_t handler = null;
            handler = this.ListFolderRenamed;
            if ( handler != null )
            {
                handler(value0);
            }
        }

        public virtual event DatabaseListFolderEventHandler_t ListFolderDeleted;
        protected virtual unsafe void raise_ListFolderDeleted ( Int32* value0 )
        {
            DatabaseListFolderEventHandler_t handler = null;
            handler = this.ListFolderDeleted;
            if ( handler != null )
            {
                handler(value0);
            }
        }

        public virtual event DatabaseListFolderMovedEventHandler_t ListFolderMoved;
        /// <summary>
        /// Moved handlers get two pointers: the folder id first and the parent id second.
        /// </summary>
        protected virtual unsafe void raise_ListFolderMoved ( Int32* value0,Int32* value1 )
        {
            DatabaseListFolderMovedEventHandler_t handler = null;
            handler = this.ListFolderMoved;
            if ( handler != null )
            {
                handler(value0,value1);
            }
        }

        /// <summary>
        /// Raises ListFolderAdded with the folder id, for the folder database when its stored folders change.
        /// </summary>
        public unsafe void OnListFolderAdded ( int aId )
        {
            this.raise_ListFolderAdded( &aId );
        }

        /// <summary>
        /// Raises ListFolderRenamed with the folder id, for the folder database when its stored folders change.
        /// </summary>
        public unsafe void OnListFolderRenamed ( int aId )
        {
            this.raise_ListFolderRenamed( &aId );
        }

        /// <summary>
        /// Raises ListFolderDeleted with a pointer to aId that is valid only during the handler
        /// call.
        /// </summary>
        public unsafe void OnListFolderDeleted ( int aId )
        {
            this.raise_ListFolderDeleted( &aId );
        }

        /// <summary>
        /// Passes the folder id and then the new parent id, matching the order of the
        /// ListFolderMoved parameters.
        /// </summary>
        public unsafe void OnListFolderMoved ( int aId, int aParentId )
        {
            this.raise_ListFolderMoved( &aId, &aParentId );
        }
    }
}
