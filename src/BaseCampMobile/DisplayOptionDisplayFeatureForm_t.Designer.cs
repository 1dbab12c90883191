namespace BaseCampMobile
{

    partial class DisplayOptionDisplayFeatureForm_t
    {
        private System.Windows.Forms.TableLayoutPanel mLayout;
        private System.Windows.Forms.TreeView mView;
        private System.Windows.Forms.Button mExpandAll;
        private System.Windows.Forms.TableLayoutPanel mButtonsTable;
        private System.Windows.Forms.Button mCloseButton;

        private System.Windows.Forms.TreeNode mAreaRoot, mLineRoot, mPointRoot;
        private System.Windows.Forms.ImageList mImageList;
    }

}
