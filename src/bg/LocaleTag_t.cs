/*
 * Holds a culture's locale id together with a display name, which is the native name of its
 * neutral parent culture except for ids 1046 and 2070, which keep their own specific names.
 */
namespace bg
{
    using System.Globalization;
    using System.Resources;

    internal class LocaleTag_t
    {
        public LocaleTag_t(CultureInfo aInfo)
        {            
            mLocaleId = aInfo.LCID;
            mName = null;
            // Walking Parent until IsNeutralCulture holds changes only the name; the stored id
            // stays that of the culture passed in.
            if ((mLocaleId != 1046) && (mLocaleId != 2070))
            {
                // This a specific culture, use its parent culture 
                while (!aInfo.IsNeutralCulture)
                {
                    aInfo = aInfo.Parent;
                }
            }
            mName = aInfo.NativeName;
        }

        public int                          LocaleId
        {
            get
            {
                return mLocaleId;
            }
        }
        
        public override string              ToString()
        {
            return mName;
        }

        private    int                          mLocaleId;
        private    string                       mName;
    }
}
