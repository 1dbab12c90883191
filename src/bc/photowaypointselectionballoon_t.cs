/*
 * A balloon that shows a PhotoWaypointSelectionList_t for a display group and stack id at a map
 * position. It makes the photo picked in the list the current selection. The constructor builds
 * the list and passes both values on to it. Destroy unhooks the list's handler before the
 * container's components are disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class PhotoWaypointSelectionBalloon_t : UserControl, PositionableIntf_t
    {
        public unsafe PhotoWaypointSelectionBalloon_t(DisplayGroup_t aDisplayGroup, uint* aStackId, Geometry.Position_t* aPosition)
        {
            // The position tag is created before the try, so it exists even when initialization
            // fails and the control is disposed.
            mPosition = new PositionTag_t(aPosition);

            try
            {
                InitializeComponent();
                mPhotoList.Display(aDisplayGroup, aStackId);
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public PositionTag_t Position
        {
            get { return mPosition; }
            // Setting Position does not raise PositionChanged; only RaisePositionChanged does.
            set
            {
                mPosition = value;
            }
        }

        public event EventHandler PositionChanged;

        protected virtual void RaisePositionChanged(object aSender, EventArgs aArgs)
        {
            EventHandler handler = PositionChanged;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        private void InitializeComponent()
        {
            this.mPhotoList = new PhotoWaypointSelectionList_t();
            this.SuspendLayout();
            // 
            // mPhotoList
            // 
            this.mPhotoList.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.mPhotoList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mPhotoList.Location = new System.Drawing.Point(0, 3);
            this.mPhotoList.MultiSelect = false;
            this.mPhotoList.Name = "mPhotoList";
            this.mPhotoList.Size = new System.Drawing.Size(325, 147);
            this.mPhotoList.TabIndex = 0;
            this.mPhotoList.UseCompatibleStateImageBehavior = false;
            this.mPhotoList.SelectedIndexChanged += new System.EventHandler(this.HandlePhotoSelectedIndexChanged);
            // 
            // PhotoWaypointSelectionBalloon_t
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mPhotoList);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PhotoWaypointSelectionBalloon_t";
            this.Size = new System.Drawing.Size(328, 153);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The photo picked in the list is selected (its item's tag is the photo's waypoint).
        /// </summary>
        private void HandlePhotoSelectedIndexChanged(object sender, EventArgs e)
        {
            // When the list changes to no selected item, the current selection is left as it was.
            if (mPhotoList.SelectedItems.Count == 1)
            {
                Module1.GetSelection().Set(mPhotoList.SelectedItems[0].Tag);
            }
        }

        private void Destroy()
        {
            mPhotoList.SelectedIndexChanged -= new System.EventHandler(this.HandlePhotoSelectedIndexChanged);
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    Destroy();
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

        private System.ComponentModel.IContainer components;
        private PhotoWaypointSelectionList_t mPhotoList;
        private PositionTag_t mPosition;
    }
}
