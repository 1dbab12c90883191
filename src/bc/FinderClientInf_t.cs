/*
 * Declares the callbacks a search client receives: one for each kind of result found, notices of a
 * new search radius or search center, and calls that mark initialization done and a search
 * starting or completing.
 */
using std;


namespace bc
{
  /// <summary>
  /// Interface a client implements to receive search callbacks.
  /// </summary>
  interface FinderClientInf_t
  {
    void InitializationCompleted();

    /// <summary>
    /// Pointer parameters make these members unsafe, so an implementer needs an unsafe context too.
    /// </summary>
    unsafe void POIFound( fnd.PointResult_t* aPOI );
    unsafe void AreaFound( fnd.AreaResult_t* aArea );
    unsafe void GeocacheFound( occ.GeocacheResult_t* aGeocache );
    unsafe void AddressFound( fnd.StreetResult_t* aAddress );
    unsafe void TrailFound( glo.TrailResult_t* aTrailResult );
    unsafe void NewSearchRadius( geo.Semidiff_t* aRadius );
    unsafe void NewCenterOfSearch( SearchPosition_t* aCenterOfSearch );

    void StartingNewSearch();
    void SearchCompleted();
  }
}
