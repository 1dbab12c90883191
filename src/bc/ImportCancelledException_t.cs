/*
 * Exception type with no message that marks a cancelled import by its type alone.
 */
using System;

namespace bc
{
	internal class ImportCancelledException_t : Exception
	{
		public ImportCancelledException_t()
		{ }
	}
}
