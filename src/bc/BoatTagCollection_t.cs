using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// The boats read from or written to the boat database, in database order.
    /// </summary>
    internal class BoatTagCollection_t : List<BoatTag_t>
    {
    }
}
