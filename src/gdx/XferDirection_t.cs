namespace gdx
{
    /// <summary>Direction of a transfer: into the program from a device, or out to it. The code spells each direction several ways.</summary>
    internal enum XferDirection_t
    {
        XferIn = 0,
        Receive = 0,
        eIncoming = 0,
        xdReceive = 0,
        XferOut = 1,
        Send = 1,
        eOutgoing = 1,
        xdSend = 1,
    }
}
