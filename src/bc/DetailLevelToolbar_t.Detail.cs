using System;

namespace bc
{
    internal partial class DetailLevelToolbar_t
    {
        /// <summary>
        /// The level chosen in the combo (its index, from the least detail up) becomes the map's
        /// detail level.
        /// </summary>
        private void HandleDetailLevelChanged(object sender, EventArgs e)
        {
            if (mDetailLevelCombo.SelectedIndex >= 0)
            {
                Module1.SetMapDetailLevel(mDetailLevelCombo.SelectedIndex);
            }
        }
    }
}
