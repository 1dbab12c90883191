namespace gdb
{
    /// <summary>A waypoint symbol id; the waypoint keeps it in the 32-bit slot at byte 100.</summary>
    internal enum Symbol_t
    {
    }
}
