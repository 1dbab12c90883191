/*
 * Declares two parameterless, void-returning delegate types with identical signatures.
 */
namespace bc
{
  internal delegate void ListEventHandler_t();

  internal delegate void ListFolderEventHandler_t();	
}
