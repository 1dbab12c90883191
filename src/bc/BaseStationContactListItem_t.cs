/*
 * A list-view row for one base-station contact. It holds a native contact snapshot through a
 * SafeContactSnapshotHandle, exposes that pointer and the contact name, and on Dispose empties the
 * handle and then disposes it.
 */
namespace bc   
{
    using System;
    using System.Windows.Forms;
    using Native;

    internal partial class BaseStationContactListItem_t : ListViewItem, IDisposable
    {
        private unsafe void ReleaseSnapshot()
        {
            this.mContactSnap.Release();
        }

        public string ContactName
        {
            get
            {
                return this.mName;
            }
        }

        public unsafe bsm.ContactSnapshot_t* ContactSnapShot
        {
            get
            {
                // Reads the handle's pointer without taking ownership; it is null when the handle
                // is empty.
                return SafeContactSnapshotHandle.op_PointerDereference(this.mContactSnap);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally makes sure the handle is disposed even if ReleaseSnapshot throws.
                try
                {
                    ReleaseSnapshot();
                }
                finally
                {
                    ((IDisposable)this.mContactSnap).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private string mName;
        /// <summary>
        /// Readonly: the handle object lasts as long as the item, and only its content changes.
        /// </summary>
        private readonly SafeContactSnapshotHandle mContactSnap;
        private unsafe gdi.ImageList_t* mBarsImageList;
        private unsafe gdi.ImageList_t* mBatteryImageList;
        private unsafe Database.WaypointImages_t* mWayPointImageList;
    }
}
