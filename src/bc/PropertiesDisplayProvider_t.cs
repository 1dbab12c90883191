using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Receives the properties of a map object that the map engine looked up for the user (an
    /// address, a point of interest, a marine light, a tide station, …) and shows them; the
    /// native bridge (bj.PropertiesDisplayProviderBridge_t, Module1.Forward…Properties) calls one
    /// method per kind of object, and HideProperties when nothing is to be shown. A window that
    /// shows map object properties derives from this class.
    /// </summary>
    internal abstract unsafe class PropertiesDisplayProvider_t
    {
        public abstract void AddressProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_nrst_adr_tag_type* aAddressInfo, mpl.Map_t* aMap );
        public abstract void PoiProperties( NativeStd.NativeString* aName, mpl.Point_t* aPoint, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap );
        public abstract void ExitProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap );
        public abstract void RecommendedRouteProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo );
        public abstract void DepthHeightProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo );
        public abstract void IsoDangerProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, [MarshalAs( UnmanagedType.U1 )] bool isPoint, ushort aType, byte aSubtype, MDB_aux_info_tag_type* aAuxInfo );
        public abstract void MarineFacilityProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap );
        public abstract void MarineLightProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap );
        public abstract void MarineBuoyProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap );
        public abstract void TideProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, uint aTideStationId, mpl.Map_t* aMap );
        public abstract void FacilityProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo );
        public abstract void ParagraphProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, uint aParagraphId, mpl.Map_t* aMap );
        public abstract void MarineChartProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap );
        public abstract void PhotoRefProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap );
        public abstract void LocalNavaidProperties( NativeStd.NativeString* aName, mpl.Point_t* aPoint, mpl.Map_t* aMap );
        public abstract void SimpleProperties( NativeStd.NativeString* aName, geo.Position_t* aNearestPos, NativeStd.NativeString* aSecondLine );
        public abstract void ClearanceProperties( NativeStd.NativeString* aName, MDB_lcl_clear_info_tag_type* aClearInfo, geo.Position_t* aNearestPos );
        public abstract void HideProperties();

        /// <summary>
        /// The map product changed, so the shown properties may belong to a map that is gone.
        /// </summary>
        public abstract void MapProductChanged();
    }
}
