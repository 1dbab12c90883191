/*
 * Declares UpdateDatabaseDelegate_t, a void delegate type that takes one Native.OverlayDatabase.
 */
using System.IO.Compression;

namespace cm
{
	delegate void UpdateDatabaseDelegate_t(Native.OverlayDatabase aDatabase);
}
