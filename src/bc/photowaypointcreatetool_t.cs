/*
 * A panning tool that places photo waypoints. Selecting or reselecting it opens a JPEG file
 * dialog. Each later left click on a map panel then creates a waypoint for the chosen photo at the
 * map position under the pointer. Each registered panel also gets its own PopupList_t, which
 * replaces and disposes any earlier one for that panel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class PhotoWaypointCreateTool_t : PanningTool_t
    {
        public PhotoWaypointCreateTool_t()
        {
            mCursor = Module1.GetCursorFactory().WaypointToolCreate();
            mPopupLists = new Dictionary<Panel, PopupList_t>();
            mPhotoPath = string.Empty;
        }

        public override void Select()
        {
            base.Select();
            PromptForPhoto();
        }

        public override void Reselect()
        {
            base.Reselect();
            PromptForPhoto();
        }

        protected override void RegisterHandlers(Panel aControl)
        {
            // mTargets must already contain aControl; the indexer throws KeyNotFoundException for
            // a missing panel.
            base.RegisterHandlers(aControl);
            aControl.MouseClick += new MouseEventHandler(HandleMouseClick);
            PopupList_t popupList = new PopupList_t(mTargets[aControl]);
            popupList.Initialize();
            if (mPopupLists.ContainsKey(aControl) == true)
            {
                // A panel registered twice keeps only the new popup list; the old one is disposed
                // here.
                using (mPopupLists[aControl]) { }
            }
            mPopupLists[aControl] = popupList;
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);
            aControl.MouseClick -= new MouseEventHandler(HandleMouseClick);
            if (mPopupLists.ContainsKey(aControl) == true)
            {
                using (mPopupLists[aControl]) { }
                mPopupLists.Remove(aControl);
            }
        }

        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = mCursor;
        }

        /// <summary>
        /// Asks for the photo to place; a cancelled choice leaves no photo selected.
        /// </summary>
        private void PromptForPhoto()
        {
            using (OpenFileDialog lDialog = new OpenFileDialog())
            {
                lDialog.Filter = Module1.GetResManager2().GetString("JPEG images") + " (*.jpg;*.jpeg)|*.jpg;*.jpeg";
                lDialog.Multiselect = false;
                // Cancelling sets mPhotoPath to empty. A cancelled reselect therefore also drops
                // the photo chosen earlier, and clicks do nothing until a photo is picked again.
                mPhotoPath = lDialog.ShowDialog() == DialogResult.OK ? lDialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// A left click that does not pan places the chosen photo as a waypoint where it landed.
        /// </summary>
        private unsafe void HandleMouseClick(object sender, MouseEventArgs e)
        {
            Panel panel = (Panel)sender;
            geo.Position_t position;
            // The conditions are tested in order: left button, panel not inhibited, a photo
            // chosen, a target for the panel, then a map position at the click. The waypoint is
            // created only when PositionAt returns true for the clicked point.
            if (e.Button == MouseButtons.Left && !IsInhibited(panel) && !string.IsNullOrEmpty(mPhotoPath)
                && mTargets.ContainsKey(panel) && mTargets[panel].Controller.PositionAt(e.Location, &position))
            {
                Module1.CreatePhotoWaypointAt(&position, mPhotoPath);
            }
        }

        public string SelectedPhoto
        {
            get { return mPhotoPath; }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private Cursor mCursor;
        private Dictionary<Panel, PopupList_t> mPopupLists;
        private string mPhotoPath;
    }
}
