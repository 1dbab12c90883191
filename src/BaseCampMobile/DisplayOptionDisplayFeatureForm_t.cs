/*
 * Lets the user check or clear map feature types in a checkbox tree and reports whether anything
 * changed. A check on any node is pushed down to all its descendants and then up through its
 * ancestors, and it marks the form as changed. SaveSettings writes the tree back root by root and
 * repaints the map canvas only when that flag is set. The Expand All button toggles between
 * expanded and collapsed views.
 */
using Native;
using bc;
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using std;
using clr;
using map;
using mpl;
using wx;
using wm6;
using System.Runtime.InteropServices;

namespace BaseCampMobile
{
    partial class DisplayOptionDisplayFeatureForm_t : BaseAppForm_t
    {
        /// <summary>
        /// The form with its handlers attached (Suspend detaches them, Resume attaches them again).
        /// </summary>
        public DisplayOptionDisplayFeatureForm_t()
        {
            InitializeComponent();
            // Attaches the click and check handlers; each Resume adds them once more, so calls to
            // Suspend and Resume should be paired.
            Resume();
        }

        public unsafe void SaveSettings(Int32* aProfile)
        {
            // Nothing is written or repainted unless a checkbox event has occurred since the form
            // was built.
            if (mHasChanged)
            {
                foreach (TreeNode root in mView.Nodes)
                {
                    SaveSettings(root, aProfile);
                }

                Repaint(App.Instance.MapCanvas);
            }
        }

        /// <summary>
        /// Marshals the result as a one-byte boolean for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool UserModified()
        {
            return mHasChanged;
        }

        public void Suspend()
        {
            mExpandAll.Click -= HandleExpandAllClick;
            mView.AfterCheck -= HandleCheckboxChanged;
        }

        public void Resume()
        {
            mExpandAll.Click += HandleExpandAllClick;
            mView.AfterCheck += HandleCheckboxChanged;
        }

        #region syscall::dtor

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose runs in finally so the form is still disposed if releasing
                // components throws.
                try { dtor(); }
                finally { base.Dispose(disposing); }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        private void dtor()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // mIsExpanded starts false, so the tree is first shown collapsed with the button
            // reading Expand All.
            UpdateTree();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayOptionDisplayFeatureForm_t));
            components = new System.ComponentModel.Container();
            mLayout = new System.Windows.Forms.TableLayoutPanel();
            mView = new System.Windows.Forms.TreeView();
            mImageList = new System.Windows.Forms.ImageList(components);
            mButtonsTable = new System.Windows.Forms.TableLayoutPanel();
            mCloseButton = new System.Windows.Forms.Button();
            mExpandAll = new System.Windows.Forms.Button();
            mLayout.SuspendLayout();
            mButtonsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLayout
            // 
            resources.ApplyResources(mLayout, "mLayout");
            mLayout.Controls.Add(mView, 0, 0);
            mLayout.Controls.Add(mButtonsTable, 1, 1);
            mLayout.Controls.Add(mExpandAll, 0, 1);
            mLayout.Name = "mLayout";
            // 
            // mView
            // 
            mView.CheckBoxes = true;
            mLayout.SetColumnSpan(mView, 2);
            resources.ApplyResources(mView, "mView");
            mView.ImageList = mImageList;
            mView.Name = "mView";
            // 
            // mImageList
            // 
            mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            mImageList.TransparentColor = System.Drawing.Color.Transparent;
            mImageList.Images.SetKeyName(0, "0.png");
            mImageList.Images.SetKeyName(1, "1.png");
            mImageList.Images.SetKeyName(2, "2.png");
            mImageList.Images.SetKeyName(3, "3.png");
            mImageList.Images.SetKeyName(4, "4.png");
            mImageList.Images.SetKeyName(5, "5.png");
            mImageList.Images.SetKeyName(6, "6.png");
            mImageList.Images.SetKeyName(7, "7.png");
            mImageList.Images.SetKeyName(8, "8.png");
            mImageList.Images.SetKeyName(9, "9.png");
            mImageList.Images.SetKeyName(10, "10.png");
            mImageList.Images.SetKeyName(11, "11.png");
            mImageList.Images.SetKeyName(12, "12.png");
            mImageList.Images.SetKeyName(13, "13.png");
            mImageList.Images.SetKeyName(14, "14.png");
            mImageList.Images.SetKeyName(15, "15.png");
            mImageList.Images.SetKeyName(16, "16.png");
            mImageList.Images.SetKeyName(17, "17.png");
            mImageList.Images.SetKeyName(18, "18.png");
            mImageList.Images.SetKeyName(19, "19.png");
            mImageList.Images.SetKeyName(20, "20.png");
            mImageList.Images.SetKeyName(21, "21.png");
            mImageList.Images.SetKeyName(22, "22.png");
            mImageList.Images.SetKeyName(23, "23.png");
            mImageList.Images.SetKeyName(24, "24.png");
            mImageList.Images.SetKeyName(25, "25.png");
            mImageList.Images.SetKeyName(26, "26.png");
            mImageList.Images.SetKeyName(27, "27.png");
            mImageList.Images.SetKeyName(28, "28.png");
            mImageList.Images.SetKeyName(29, "29.png");
            mImageList.Images.SetKeyName(30, "30.png");
            mImageList.Images.SetKeyName(31, "31.png");
            mImageList.Images.SetKeyName(32, "32.png");
            mImageList.Images.SetKeyName(33, "33.png");
            mImageList.Images.SetKeyName(34, "34.png");
            mImageList.Images.SetKeyName(35, "35.png");
            mImageList.Images.SetKeyName(36, "36.png");
            mImageList.Images.SetKeyName(37, "37.png");
            mImageList.Images.SetKeyName(38, "38.png");
            mImageList.Images.SetKeyName(39, "39.png");
            mImageList.Images.SetKeyName(40, "40.png");
            mImageList.Images.SetKeyName(41, "41.png");
            mImageList.Images.SetKeyName(42, "42.png");
            mImageList.Images.SetKeyName(43, "43.png");
            mImageList.Images.SetKeyName(44, "44.png");
            mImageList.Images.SetKeyName(45, "45.png");
            mImageList.Images.SetKeyName(46, "46.png");
            mImageList.Images.SetKeyName(47, "47.png");
            mImageList.Images.SetKeyName(48, "48.png");
            mImageList.Images.SetKeyName(49, "49.png");
            mImageList.Images.SetKeyName(50, "50.png");
            mImageList.Images.SetKeyName(51, "51.png");
            mImageList.Images.SetKeyName(52, "52.png");
            mImageList.Images.SetKeyName(53, "53.png");
            mImageList.Images.SetKeyName(54, "54.png");
            mImageList.Images.SetKeyName(55, "55.png");
            mImageList.Images.SetKeyName(56, "56.png");
            mImageList.Images.SetKeyName(57, "57.png");
            mImageList.Images.SetKeyName(58, "58.png");
            mImageList.Images.SetKeyName(59, "59.png");
            mImageList.Images.SetKeyName(60, "60.png");
            mImageList.Images.SetKeyName(61, "61.png");
            mImageList.Images.SetKeyName(62, "62.png");
            mImageList.Images.SetKeyName(63, "63.png");
            mImageList.Images.SetKeyName(64, "64.png");
            mImageList.Images.SetKeyName(65, "65.png");
            mImageList.Images.SetKeyName(66, "66.png");
            mImageList.Images.SetKeyName(67, "67.png");
            mImageList.Images.SetKeyName(68, "68.png");
            mImageList.Images.SetKeyName(69, "69.png");
            mImageList.Images.SetKeyName(70, "70.png");
            mImageList.Images.SetKeyName(71, "71.png");
            mImageList.Images.SetKeyName(72, "72.png");
            mImageList.Images.SetKeyName(73, "73.png");
            mImageList.Images.SetKeyName(74, "74.png");
            mImageList.Images.SetKeyName(75, "75.png");
            mImageList.Images.SetKeyName(76, "76.png");
            mImageList.Images.SetKeyName(77, "77.png");
            mImageList.Images.SetKeyName(78, "78.png");
            mImageList.Images.SetKeyName(79, "79.png");
            mImageList.Images.SetKeyName(80, "80.png");
            mImageList.Images.SetKeyName(81, "81.png");
            mImageList.Images.SetKeyName(82, "82.png");
            mImageList.Images.SetKeyName(83, "83.png");
            mImageList.Images.SetKeyName(84, "84.png");
            mImageList.Images.SetKeyName(85, "85.png");
            mImageList.Images.SetKeyName(86, "86.png");
            mImageList.Images.SetKeyName(87, "87.png");
            mImageList.Images.SetKeyName(88, "88.png");
            mImageList.Images.SetKeyName(89, "89.png");
            mImageList.Images.SetKeyName(90, "90.png");
            mImageList.Images.SetKeyName(91, "91.png");
            mImageList.Images.SetKeyName(92, "92.png");
            mImageList.Images.SetKeyName(93, "93.png");
            mImageList.Images.SetKeyName(94, "94.png");
            mImageList.Images.SetKeyName(95, "95.png");
            mImageList.Images.SetKeyName(96, "96.png");
            mImageList.Images.SetKeyName(97, "97.png");
            mImageList.Images.SetKeyName(98, "98.png");
            mImageList.Images.SetKeyName(99, "99.png");
            mImageList.Images.SetKeyName(100, "100.png");
            mImageList.Images.SetKeyName(101, "101.png");
            mImageList.Images.SetKeyName(102, "102.png");
            mImageList.Images.SetKeyName(103, "103.png");
            mImageList.Images.SetKeyName(104, "104.png");
            mImageList.Images.SetKeyName(105, "105.png");
            mImageList.Images.SetKeyName(106, "106.png");
            mImageList.Images.SetKeyName(107, "107.png");
            mImageList.Images.SetKeyName(108, "108.png");
            mImageList.Images.SetKeyName(109, "109.png");
            mImageList.Images.SetKeyName(110, "110.png");
            mImageList.Images.SetKeyName(111, "111.png");
            mImageList.Images.SetKeyName(112, "112.png");
            mImageList.Images.SetKeyName(113, "113.png");
            mImageList.Images.SetKeyName(114, "114.png");
            mImageList.Images.SetKeyName(115, "115.png");
            mImageList.Images.SetKeyName(116, "116.png");
            mImageList.Images.SetKeyName(117, "117.png");
            mImageList.Images.SetKeyName(118, "118.png");
            mImageList.Images.SetKeyName(119, "119.png");
            mImageList.Images.SetKeyName(120, "120.png");
            mImageList.Images.SetKeyName(121, "121.png");
            mImageList.Images.SetKeyName(122, "122.png");
            mImageList.Images.SetKeyName(123, "123.png");
            mImageList.Images.SetKeyName(124, "124.png");
            mImageList.Images.SetKeyName(125, "125.png");
            mImageList.Images.SetKeyName(126, "126.png");
            mImageList.Images.SetKeyName(127, "127.png");
            mImageList.Images.SetKeyName(128, "128.png");
            mImageList.Images.SetKeyName(129, "129.png");
            mImageList.Images.SetKeyName(130, "130.png");
            mImageList.Images.SetKeyName(131, "131.png");
            mImageList.Images.SetKeyName(132, "132.png");
            mImageList.Images.SetKeyName(133, "133.png");
            mImageList.Images.SetKeyName(134, "134.png");
            mImageList.Images.SetKeyName(135, "135.png");
            mImageList.Images.SetKeyName(136, "136.png");
            mImageList.Images.SetKeyName(137, "137.png");
            mImageList.Images.SetKeyName(138, "138.png");
            mImageList.Images.SetKeyName(139, "139.png");
            mImageList.Images.SetKeyName(140, "140.png");
            mImageList.Images.SetKeyName(141, "141.png");
            mImageList.Images.SetKeyName(142, "142.png");
            mImageList.Images.SetKeyName(143, "143.png");
            mImageList.Images.SetKeyName(144, "144.png");
            mImageList.Images.SetKeyName(145, "145.png");
            mImageList.Images.SetKeyName(146, "146.png");
            mImageList.Images.SetKeyName(147, "147.png");
            mImageList.Images.SetKeyName(148, "148.png");
            mImageList.Images.SetKeyName(149, "149.png");
            mImageList.Images.SetKeyName(150, "150.png");
            mImageList.Images.SetKeyName(151, "151.png");
            // 
            // mButtonsTable
            // 
            resources.ApplyResources(mButtonsTable, "mButtonsTable");
            mButtonsTable.Controls.Add(mCloseButton, 0, 0);
            mButtonsTable.Name = "mButtonsTable";
            // 
            // mCloseButton
            // 
            resources.ApplyResources(mCloseButton, "mCloseButton");
            mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            mCloseButton.MinimumSize = new System.Drawing.Size(75, 23);
            mCloseButton.Name = "mCloseButton";
            mCloseButton.UseVisualStyleBackColor = true;
            // 
            // mExpandAll
            // 
            resources.ApplyResources(mExpandAll, "mExpandAll");
            mExpandAll.MinimumSize = new System.Drawing.Size(75, 23);
            mExpandAll.Name = "mExpandAll";
            mExpandAll.UseVisualStyleBackColor = true;
            // 
            // DisplayOptionDisplayFeatureForm_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = mCloseButton;
            this.Controls.Add(mLayout);
            this.Name = "DisplayOptionDisplayFeatureForm_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.MaximizeBox = true;

            mLayout.ResumeLayout(false);
            mLayout.PerformLayout();
            mButtonsTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleCheckboxChanged(object sender, TreeViewEventArgs e)
        {
            // Setting Checked on other nodes raises AfterCheck again; that work runs inside a
            // Detach_t scope given this same handler.
            using (var _ = new Detach_t(mView, "AfterCheck", new TreeViewEventHandler(HandleCheckboxChanged)))
            {
                // Descendants go first, so each parent is recomputed from children that already
                // hold their final state.
                SetSubtreeCheckValue(e.Node);
                SetParentCheckValue(e.Node);

                // Any check event marks the form changed, even one that restores the previous
                // state.
                mHasChanged = true;
            }
        }

        /// <summary>
        /// Gives every node below aNode the check state of aNode.
        /// </summary>
        private void SetSubtreeCheckValue(TreeNode aNode)
        {
            foreach (TreeNode child in aNode.Nodes)
            {
                child.Checked = aNode.Checked;
                SetSubtreeCheckValue(child);
            }
        }

        /// <summary>
        /// Checks each node above aNode when all its children are checked, and clears it
        /// otherwise, up to the root.
        /// </summary>
        private void SetParentCheckValue(TreeNode aNode)
        {
            TreeNode parent = aNode.Parent;
            if (parent != null)
            {
                bool allChecked = true;
                foreach (TreeNode child in parent.Nodes)
                {
                    allChecked = allChecked && child.Checked;
                }
                // With children A checked and B cleared, allChecked ends false, so the parent is
                // cleared and its own parent is recomputed next.
                parent.Checked = allChecked;
                SetParentCheckValue(parent);
            }
        }

        private void HandleExpandAllClick(object sender, EventArgs e)
        {
            mIsExpanded = !mIsExpanded;

            UpdateTree();
        }

        private void UpdateTree()
        {
            if (mIsExpanded)
            {
                mView.ExpandAll();
                mExpandAll.Text = Module1.GetResourceManager().GetString("Collapse All");
            }
            else
            {
                mView.CollapseAll();
                mExpandAll.Text = Module1.GetResourceManager().GetString("Expand All");
            }
        }

        private unsafe std.atn* mIgnoredFeatures;
        private bool mHasChanged;
        private int mDefaultImageIndex;
        private bool mIsExpanded;
        private System.ComponentModel.IContainer components;
    }

}
