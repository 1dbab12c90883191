/*
 * Turns list changes, given as plain int ids, into ListAdded, ListRenamed, ListDeleted and
 * ListMoved events whose handlers receive pointers to those ids. Each On method passes the address
 * of its own parameter, so the pointer is only valid while the handler runs; a handler that needs
 * the id later must copy the value. Events with no subscribers are skipped.
 */
using System;

namespace bc
{
    class ListEventsImpl_t
    : ListEvents_t
    {
        public virtual event DatabaseListEventHandler_t ListAdded;
        protected virtual unsafe void raise_ListAdded ( Int32* value0 )
        {
            // Reading the event into a local means the null check and the call see the same
            // delegate.
            DatabaseListEventHandler_t handler = null;
            handler = this.ListAdded;
            if ( handler != null )
            {
                handler(value0);
            }
        }

        public virtual event DatabaseListEventHandler_t ListRenamed;
        protected virtual unsafe void raise_ListRenamed ( Int32* value0 )
        {
            DatabaseListEventHandler_t handler = null;
            handler = this.ListRenamed;
            if ( handler != null )
            {
                handler(value0);
            }
        }

        public virtual event DatabaseListEventHandler_t ListDeleted;
        protected virtual unsafe void raise_ListDeleted ( Int32* value0 )
        {
            DatabaseListEventHandler_t handler = null;
            handler = this.ListDeleted;
            if ( handler != null )
            {
                handler(value0);
            }
        }

        public virtual event DatabaseListMovedEventHandler_t ListMoved;
        /// <summary>
        /// Receives two pointers: first the list id, then the parent id.
        /// </summary>
        protected virtual unsafe void raise_ListMoved ( Int32* value0,Int32* value1 )
        {
            DatabaseListMovedEventHandler_t handler = null;
            handler = this.ListMoved;
            if ( handler != null )
            {
                handler(value0,value1);
            }
        }

        /// <summary>
        /// Raises ListAdded with the list id, for the folder database when its stored lists change.
        /// </summary>
        public unsafe void OnListAdded ( int aId )
        {
            this.raise_ListAdded( &aId );
        }

        /// <summary>
        /// Raises ListRenamed with the list id, for the folder database when its stored lists change.
        /// </summary>
        public unsafe void OnListRenamed ( int aId )
        {
            this.raise_ListRenamed( &aId );
        }

        /// <summary>
        /// Raises ListDeleted with a pointer to aId that is valid only during the call.
        /// </summary>
        public unsafe void OnListDeleted ( int aId )
        {
            this.raise_ListDeleted( &aId );
        }

        /// <summary>
        /// Passes pointers to the list id and then the new parent id, in the order ListMoved
        /// handlers expect.
        /// </summary>
        public unsafe void OnListMoved ( int aId, int aParentId )
        {
            this.raise_ListMoved( &aId, &aParentId );
        }
    }
}
