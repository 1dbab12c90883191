namespace bc
{
	/// <summary>
	/// The window messages and scroll bar requests the program sends to its controls (the values
	/// of the Windows API).
	/// </summary>
	internal static class Win32
	{
		public enum Message_t : uint
		{
			WM_SETFOCUS = 0x0007,
			WM_VSCROLL = 0x0115,
		}

		public enum Scrollbar_t : uint
		{
			SB_LINEUP = 0,
			SB_LINEDOWN = 1,
			SB_PAGEUP = 2,
			SB_PAGEDOWN = 3,
			SB_TOP = 6,
			SB_BOTTOM = 7,
		}
	}
}
