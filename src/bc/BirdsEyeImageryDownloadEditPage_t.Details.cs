/*
 * Fills the detail combo box from the parent dialog's native resolution list, with each option's
 * detail level wrapped in DetailOption_t so the box shows a localized label. Choosing an item
 * sends its level back to the dialog. The dialog's size estimates come back through
 * HandleEstimateOverlaySizeChanged into two labels.
 */
using System;

namespace bc
{
    internal partial class BirdsEyeImageryDownloadEditPage_t
    {
        /// <summary>
        /// One detail level of the provider's resolution options, as the detail combo box lists it.
        /// </summary>
        private class DetailOption_t
        {
            public DetailOption_t(gcs.DetailLevel_t aLevel)
            {
                Level = aLevel;
            }

            public readonly gcs.DetailLevel_t Level;

            public override string ToString()
            {
                // The enum is cast to int so its numeric value fills {0}, not its name; level 3
                // gives the translated form of "Detail level 3".
                return string.Format(Module1.GetResManager2().GetString("Detail level {0}"), (int)Level);
            }
        }

        /// <summary>
        /// Lists the detail levels of the provider's resolution options and selects the first,
        /// which sets it on the dialog through HandleDetailLevelChanged.
        /// </summary>
        private unsafe void AddDetailOptions()
        {
            // Clearing first keeps a repeated call from adding to the earlier options; with a null
            // or empty list the box stays empty and nothing is selected.
            mDetailComboBox.Items.Clear();
            NativeStd.ProviderResolutionList* lOptions = mParentDialog.ProviderResolutionOptions();
            if (lOptions == null || Module1.IsEmptyProviderMap(lOptions))
            {
                return;
            }

            NativeStd.ProviderResolutionList.ProviderResolution lIterator;
            NativeStd.ProviderResolutionList.ProviderResolution lEnd;
            // lIterator is the walking position and lEnd is the stop position that the loop
            // compares it against after each advance.
            Module1.MakeIteratorFromChild(lOptions, &lIterator);
            Module1.MakeIterator(lOptions, &lEnd);
            while (Module1.IsNotEqualProviderIterator(&lIterator, &lEnd))
            {
                gcs.ProviderResolutionOption_t* lOption = Module1.GetOptionFromIterator(&lIterator);
                mDetailComboBox.Items.Add(new DetailOption_t(Module1.GetDetailLevelFromOption(lOption)));
                Module1.AdvanceProviderIterator(&lIterator);
            }

            if (mDetailComboBox.Items.Count > 0)
            {
                mDetailComboBox.SelectedIndex = 0;
            }
        }

        private void HandleDetailLevelChanged(object sender, EventArgs e)
        {
            DetailOption_t lOption = mDetailComboBox.SelectedItem as DetailOption_t;
            // SelectedItem is null while the box is cleared or nothing is chosen, so no level is
            // sent then.
            if (lOption != null)
            {
                mParentDialog.SelectResolutionOption(lOption.Level);
            }
        }

        /// <summary>
        /// Both texts are shown exactly as they arrive.
        /// </summary>
        private void HandleEstimateOverlaySizeChanged(string aOverlayEstimateFileSize, string aOverlayEstimateAreaSize)
        {
            mFileSizeLabel.Text = aOverlayEstimateFileSize;
            mAreaSize.Text = aOverlayEstimateAreaSize;
        }
    }
}
