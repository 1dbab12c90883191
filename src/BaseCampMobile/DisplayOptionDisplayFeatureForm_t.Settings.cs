using System;
using System.Windows.Forms;

namespace BaseCampMobile
{
    partial class DisplayOptionDisplayFeatureForm_t
    {
        /// <summary>
        /// Writes into aProfile whether each feature of aNode's subtree is drawn: a node that
        /// stands for a feature (its Tag a Types_t) is drawn when checked.
        /// </summary>
        private unsafe void SaveSettings(TreeNode aNode, Int32* aProfile)
        {
            Types_t lTypes = aNode.Tag as Types_t;
            if (lTypes != null)
            {
                Module1.SetProfileDisplayFeature(aProfile, lTypes.DisplayFeatureType, lTypes.ItemType, aNode.Checked);
            }
            foreach (TreeNode lChild in aNode.Nodes)
            {
                SaveSettings(lChild, aProfile);
            }
        }

        /// <summary>
        /// Draws the whole map of aCanvas again, so that it shows the new settings; without a map
        /// there is nothing to draw.
        /// </summary>
        private void Repaint(bc.MapView2d_t aCanvas)
        {
            if (aCanvas != null)
            {
                aCanvas.RedisplayRect(aCanvas.ClientRectangle);
            }
        }
    }
}
