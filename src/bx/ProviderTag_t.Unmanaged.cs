/*
 * Copies a provider's name and numeric Id out of a native provider at construction, so the pointer
 * is not kept; ToString returns the name and Id the number.
 */
namespace bx
{
    using std;
    using System.Diagnostics.CodeAnalysis;

    internal class ProviderTag_t
    {
        private string mName;

        private ushort mId;

        public unsafe ProviderTag_t(gcs.Provider_t* aProvider)
        {
            this.mName = Str.WString2String(aProvider->Name());
            this.mId = aProvider->Id();
        }

        public ushort Id
        {
            get
            {
                return this.mId;
            }
        }

        public override string ToString()
        {
            return this.mName;
        }
    }
}
