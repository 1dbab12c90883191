namespace gdb
{
    /// <summary>
    /// The display colour of a route or track: the default, the sixteen colours that GPX's display
    /// colour extension names, and the background (transparent).
    /// </summary>
    internal enum Color_t
    {
        Color_Default = 0,
        Color_Black = 1,
        Color_DarkRed = 2,
        Color_DarkGreen = 3,
        Color_DarkYellow = 4,
        Color_DarkBlue = 5,
        Color_DarkMagenta = 6,
        Color_DarkCyan = 7,
        Color_LightGray = 8,
        Color_DarkGray = 9,
        Color_Red = 10,
        Color_Green = 11,
        Color_Yellow = 12,
        Color_Blue = 13,
        Color_Magenta = 14,
        Color_Cyan = 15,
        Color_White = 16,
        Color_Background = 17,
    }
}
