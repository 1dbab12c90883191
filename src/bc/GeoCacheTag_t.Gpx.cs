/*
 * Fills a GeoCacheTag_t from a GPX cache element together with the waypoint's time and symbol;
 * GeoCacheTag_t.Init calls ReadGpxCache. Attribute and Child return an empty string when the
 * attribute or element is missing, so every string field gets a value. Description copies an
 * element's text through a temporary native string into a Description_t.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace bc
{
    /// <summary>
    /// The cache data a stored waypoint carries from a GPX file: the geocache element of its
    /// extensions (the "cache" element of the geocaching schemas: its id, availability, name,
    /// owner, type, container, ratings, country, state, descriptions, hints and logs), the date it
    /// was placed (the waypoint's time) and whether it is found (the waypoint's symbol).
    /// </summary>
    internal partial class GeoCacheTag_t
    {
        private void ReadGpxCache(XElement aCache, System.DateTime? aTime, string aSymbol)
        {
            mPlacedOn = aTime.HasValue ? aTime.Value.ToShortDateString() : string.Empty;
            // The found state comes from the waypoint's symbol, not from the cache element.
            mFoundStatus = aSymbol == Module1.FoundGeoCacheSymbol ? Module1.GetResManager2().GetString("Found") : string.Empty;
            mId = Attribute(aCache, "id");
            mAvailable = Attribute(aCache, "available");
            mArchived = Attribute(aCache, "archived");
            mName = Child(aCache, "name");
            mPlacedBy = Child(aCache, "placed_by");
            mType = Child(aCache, "type");
            mContainer = Child(aCache, "container");
            mCountry = Child(aCache, "country");
            mState = Child(aCache, "state");
            // Empty parts are dropped: state "S" with country "C" gives "S, C", and state "S" with
            // no country gives "S".
            mLocation = string.Join(", ", new List<string>(new[] { mState, mCountry }).FindAll(s => s.Length > 0));
            mEncodedHints = Child(aCache, "encoded_hints");
            // The invariant culture makes "2.5" parse the same in every locale; when parsing fails
            // TryParse leaves 0.
            float.TryParse(Child(aCache, "difficulty"), NumberStyles.Float, CultureInfo.InvariantCulture, out mDifficulty);
            float.TryParse(Child(aCache, "terrain"), NumberStyles.Float, CultureInfo.InvariantCulture, out mTerrain);
            // Every short or long description element is appended, and each child of a logs
            // element becomes one Log_t whose missing parts are empty.
            foreach (XElement lElement in aCache.Elements())
            {
                switch (lElement.Name.LocalName)
                {
                    case "short_description":
                        mShortDescs.Add(Description(lElement));
                        break;
                    case "long_description":
                        mLongDescs.Add(Description(lElement));
                        break;
                    case "logs":
                        foreach (XElement lLog in lElement.Elements())
                        {
                            mLogs.Add(new Log_t(Child(lLog, "type"), Child(lLog, "finder"), Child(lLog, "date"), Child(lLog, "text")));
                        }
                        break;
                }
            }
        }

        private static unsafe Description_t Description(XElement aElement)
        {
            // lText is freed before the method returns, so lDescription cannot use that pointer
            // afterwards.
            NativeStd.NativeString* lText = (NativeStd.NativeString*)Module1.NewZeroedBlock(28u);
            Module1.AssignManagedString(Module1.InitEmptyNativeString(lText), aElement.Value);
            // A case-insensitive match marks "True" or "TRUE" as HTML; a missing html attribute
            // means plain text.
            Description_t lDescription = new Description_t(lText, string.Equals(Attribute(aElement, "html"), "true", System.StringComparison.OrdinalIgnoreCase));
            Module1.TidyNativeString(lText);
            Module1.@delete(lText);
            return lDescription;
        }

        private static string Attribute(XElement aElement, string aName)
        {
            XAttribute lAttribute = aElement.Attribute(aName);
            return lAttribute != null ? lAttribute.Value : string.Empty;
        }

        private static string Child(XElement aElement, string aName)
        {
            // The match is on the local name, so elements in any namespace are found; the first
            // match wins and its value is trimmed.
            foreach (XElement lChild in aElement.Elements())
            {
                if (lChild.Name.LocalName == aName)
                {
                    return lChild.Value.Trim();
                }
            }
            return string.Empty;
        }
    }
}
