using System;
using System.IO;

namespace bc
{
	/// <summary>
	/// Where the program keeps its settings and caches: the folder HomePort in the user's local
	/// application data (made on first use).
	/// </summary>
	internal static class XmlUtility_t
	{
		public static readonly string  cSettingsPath = SettingsPath();

		private static string  SettingsPath()
		{
			string  path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HomePort");
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
