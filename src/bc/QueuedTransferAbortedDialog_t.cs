/*
 * Shows an error dialog naming the device and listing, by name, the KML and BirdsEye overlays
 * whose queued transfer was aborted. The constructor builds the controls, takes the title from
 * resources and puts the device name into the explanation text. It then walks the two native id
 * sets and adds each overlay's name. The names come from the KmlOverlayTag_t and JnxOverlayTag_t
 * caches, so showing the dialog can create and cache tags. OK closes the form.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;
using System.Runtime.InteropServices;

#endregion
namespace bc {
    internal partial class QueuedTransferAbortedDialog_t : BaseAppForm_t {

        Container components;
        TableLayoutPanel mTableLayoutPanel;
        Label mExplanation;
        ListBox mItemList;
        Button mOK;

        public unsafe QueuedTransferAbortedDialog_t (Form aOwner, string aDeviceName, NativeStd.KmlOverlayDataIdSet *aKovls, NativeStd.JnxOverlayDataIdSet *aJovls) : base (aOwner)
        {
            // The flag is set only after every step succeeds. If any step throws, the half-built
            // form is disposed before the exception leaves the constructor.
            bool disposeCalled = false;
            
            try {
                InitializeComponent ();
                
                Text = Module1.GetResManager2 ().GetString ("Error");
                // The resource text serves as a format string, and its {0} receives the device
                // name.
                mExplanation.Text = string.Format (mExplanation.Text, aDeviceName);
                AddItems(aKovls, aJovls);
                disposeCalled = true;
            } finally {
                if (!disposeCalled) {
                    base.Dispose (true);
                }
            }
        }
        

        /// <summary>
        /// Lists the overlays by name: the KML overlays, then the BirdsEye overlays, each set in
        /// its own order. The id sets are the program's native sets (Module1.TreeWalk.cs): an
        /// id is 12 bytes into its node.
        /// </summary>
        unsafe void AddItems(NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls)
        {
            // BeginUpdate and EndUpdate let the list redraw once after all the names are added
            // instead of once per item.
            mItemList.BeginUpdate();
            // A null set is skipped, so either list can be omitted.
            if (aKovls != null) {
                byte* lHead = Module1.TreeHead(aKovls);
                // The head's first word is the first node. The walk ends when TreeNextNode comes
                // back to the head, so an empty set adds nothing.
                for (byte* lNode = (byte*)*(uint*)lHead; lNode != lHead; lNode = Module1.TreeNextNode(lNode, lHead)) {
                    // KmlOverlayTag_t.Overlay creates and caches a tag for an id it has not seen,
                    // named from the id itself.
                    mItemList.Items.Add(KmlOverlayTag_t.Overlay((Database.KmlOverlayDataId_t*)(lNode + 12)).Name);
                }
            }
            if (aJovls != null) {
                byte* lHead = Module1.TreeHead(aJovls);
                for (byte* lNode = (byte*)*(uint*)lHead; lNode != lHead; lNode = Module1.TreeNextNode(lNode, lHead)) {
                    mItemList.Items.Add(JnxOverlayTag_t.Overlay((gdb.JnxOverlayDataId_t*)(lNode + 12)).Name);
                }
            }
            mItemList.EndUpdate();
        }

        void Cleanup ()
        {
            // The designer container is disposed only when one exists.
            if (components != null) {
                IDisposable tempVar = components;
                if (tempVar != null) {
                    tempVar.Dispose ();
                }
            }
        }
        
        #region Windows Form Designer generated code
        
        void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager Resources = null;
            Resources = new System.ComponentModel.ComponentResourceManager (typeof (QueuedTransferAbortedDialog_t));
            this.mExplanation = new System.Windows.Forms.Label ();
            this.mOK = new System.Windows.Forms.Button ();
            this.mItemList = new System.Windows.Forms.ListBox ();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel ();
            this.mTableLayoutPanel.SuspendLayout ();
            this.SuspendLayout ();
            Resources.ApplyResources (this.mExplanation, "mExplanation");
            // The label's width is capped at 325 pixels. A height of 0 leaves its height
            // unlimited.
            System.Drawing.Size maximumSize = new System.Drawing.Size (325, 0);
            this.mExplanation.MaximumSize = maximumSize;
            this.mExplanation.Name = "mExplanation";
            Resources.ApplyResources (this.mOK, "mOK");
            // The OK button both sets DialogResult.OK and closes the form through HandleOKClick.
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            this.mOK.Click += new System.EventHandler (this.HandleOKClick);
            Resources.ApplyResources (this.mItemList, "mItemList");
            this.mItemList.FormattingEnabled = true;
            this.mItemList.Name = "mItemList";
            Resources.ApplyResources (this.mTableLayoutPanel, "mTableLayoutPanel");
            // The table has three rows, top to bottom: explanation, item list, then the OK button.
            this.mTableLayoutPanel.Controls.Add (this.mExplanation, 0, 0);
            this.mTableLayoutPanel.Controls.Add (this.mOK, 0, 2);
            this.mTableLayoutPanel.Controls.Add (this.mItemList, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // Pressing Enter clicks OK.
            this.AcceptButton = this.mOK;
            Resources.ApplyResources (this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add (this.mTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "QueuedTransferAbortedDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.mTableLayoutPanel.ResumeLayout (false);
            this.mTableLayoutPanel.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();
        }
        #endregion
        
        void HandleOKClick (object sender, EventArgs e)
        {
            Close ();
        }
        
        #region IDisposable Members
        
        /// <summary>
        /// When disposing, Cleanup runs first and the base form is disposed in finally even if
        /// Cleanup throws. From a finalizer, only the base form is disposed.
        /// </summary>
        protected override void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    Cleanup ();
                } finally {
                    base.Dispose (true);
                }
            } else {
                base.Dispose (false);
            }
        }
        #endregion
    }
}
