/*
 * Declares a parameterless callback for unavailable tile metadata.
 */
namespace bc
{
delegate void TileMetaDataUnavailableDelegate_t();
}
