namespace gdb
{
    internal enum Color_t
    {
        Color_Default = 0,
        Color_Background = 17,
    }
}
