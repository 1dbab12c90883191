using System;

namespace bc
{
    internal partial class BirdsEyeImageryProviderPage_t
    {
        /// <summary>
        /// One provider of the factory's list: its position in the list and its name.
        /// </summary>
        private class ProviderItem_t
        {
            public ProviderItem_t(int aIndex, string aName)
            {
                Index = aIndex;
                Name = aName;
            }

            public readonly int Index;
            public readonly string Name;

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// The iterator handed to the dialog for the chosen provider; the factory keeps it, so it
        /// lives in native memory until the page is disposed.
        /// </summary>
        private unsafe NativeStd.ProviderList.ProviderConstIterator* mSelectedProvider;

        /// <summary>
        /// Lists the factory's providers by name and selects the first.
        /// </summary>
        private unsafe void AddBirdsEyeProviders()
        {
            mProvidersComboBox.Items.Clear();
            NativeStd.ProviderList* lProviders = mParentDialog.Providers();
            if (lProviders == null || Module1.IsProviderListEmpty(lProviders))
            {
                return;
            }

            NativeStd.ProviderList.ProviderConstIterator lIterator;
            NativeStd.ProviderList.ProviderConstIterator lEnd;
            Module1.InsertProviderIteratorNode(lProviders, &lIterator);
            Module1.AppendProviderIteratorNode(lProviders, &lEnd);
            int lIndex = 0;
            while (Module1.IsProviderIteratorNotEqual(&lIterator, &lEnd))
            {
                gcs.Provider_t* lProvider = Module1.GetProviderAtIterator(&lIterator);
                mProvidersComboBox.Items.Add(new ProviderItem_t(lIndex, Module1.ToManagedString((NativeStd.NativeString*)lProvider->Name())));
                Module1.IncrementProviderIterator(&lIterator);
                lIndex++;
            }

            if (mProvidersComboBox.Items.Count > 0)
            {
                mProvidersComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The subscription's state and, while it is active, its expiration date.
        /// </summary>
        private unsafe void UpdateSubscriptionInformation()
        {
            bool lActive = mParentDialog.SubscriptionStatus() == gcs.SubscriptionStatus_t.eSubscriptionActive;
            mSubscription.Text = Module1.GetResManager2().GetString(lActive ? "Active" : "Inactive");
            mOKIcon.Visible = lActive;
            Globals.Vector2 lDate = default(Globals.Vector2);
            mExpirationDate.Text = Module1.FormatExpirationDate(mParentDialog.SubscriptionExpirationDate(&lDate));
        }

        /// <summary>
        /// The chosen provider becomes the factory's provider; its link picture shows when the
        /// provider has a web page.
        /// </summary>
        private unsafe void HandleProviderIndexChanged(object sender, EventArgs e)
        {
            ProviderItem_t lItem = mProvidersComboBox.SelectedItem as ProviderItem_t;
            NativeStd.ProviderList* lProviders = mParentDialog.Providers();
            if (lItem == null || lProviders == null)
            {
                mProviderPictureBox.Visible = false;
                return;
            }

            if (mSelectedProvider == null)
            {
                mSelectedProvider = (NativeStd.ProviderList.ProviderConstIterator*)Module1.@new((uint)sizeof(NativeStd.ProviderList.ProviderConstIterator));
            }
            Module1.InsertProviderIteratorNode(lProviders, mSelectedProvider);
            for (int lIndex = 0; lIndex < lItem.Index; lIndex++)
            {
                Module1.IncrementProviderIterator(mSelectedProvider);
            }
            mParentDialog.Provider(mSelectedProvider);

            mProviderPictureBox.Visible = !string.IsNullOrEmpty(Module1.GetProviderLink(Module1.GetProviderAtIterator(mSelectedProvider)));
            UpdateSubscriptionInformation();
            UpdateCreditInformation();
            ResetProviderInfo();
        }

        /// <summary>
        /// Opens the chosen provider's web page.
        /// </summary>
        private unsafe void HandleProviderLinkClicked(object sender, EventArgs e)
        {
            if (mSelectedProvider == null)
            {
                return;
            }
            string lLink = Module1.GetProviderLink(Module1.GetProviderAtIterator(mSelectedProvider));
            if (!string.IsNullOrEmpty(lLink))
            {
                Module1.OpenUrl(lLink);
            }
        }

        private unsafe void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
            if (mSelectedProvider != null)
            {
                Module1.@delete(mSelectedProvider);
                mSelectedProvider = null;
            }
        }
    }
}
