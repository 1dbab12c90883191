namespace bc
{
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// The language choice of the general options: the languages the program's resources hold.
    /// The resources here hold English texts only, so English is the one language listed.
    /// </summary>
    internal partial class GeneralOptionPanel_t
    {
        /// <summary>
        /// One item per language of the resources (its culture), the current one selected.
        /// </summary>
        private void InitializeLanguageComboBox()
        {
            CultureInfo lEnglish = CultureInfo.GetCultureInfo("en-US");
            mLanguage.Items.Clear();
            mLanguage.DisplayMember = "NativeName";
            mLanguage.Items.Add(lEnglish);
            mLanguage.SelectedIndex = 0;
            mPreviousLocale = lEnglish.LCID;
        }

        /// <summary>
        /// A language other than the one in use takes effect when the program starts again; with
        /// one language listed there is nothing to change.
        /// </summary>
        public override void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e)
        {
            CultureInfo lChosen = mLanguage.SelectedItem as CultureInfo;
            if (lChosen != null)
            {
                mPreviousLocale = lChosen.LCID;
            }
        }
    }
}
