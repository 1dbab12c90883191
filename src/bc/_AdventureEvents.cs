/*
 * Declares add, delete, rename and update events, each passing an Id_t pointer to its handlers.
 */
namespace bc
{
  using std;

  internal unsafe delegate void AdventureEventHandler_t( Id_t* aId );

  internal interface AdventureEvents_t
  {
    event AdventureEventHandler_t AdventureAdded;
    event AdventureEventHandler_t AdventureDeleted;
    event AdventureEventHandler_t AdventureRenamed;
    event AdventureEventHandler_t AdventureUpdated;
  }
}
