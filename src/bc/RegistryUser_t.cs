namespace bc
{
	/// <summary>
	/// The program's own registry key (HKEY_CURRENT_USER\Software\HomePort), under which the
	/// controls keep their settings in sub keys (e.g. the persistent column headers of the lists).
	/// </summary>
	static unsafe class RegistryUser_t
	{
		static Windows2.RegKey_t* sKey;
		static readonly object sLock = new object();

		/// <summary>
		/// The program's key, made on first use and kept for the program's lifetime.
		/// </summary>
		public static Windows2.RegKey_t* RegistryKey()
		{
			lock (sLock)
			{
				if (sKey == null)
				{
					Windows2.RegKey_t* lKey = (Windows2.RegKey_t*)Module1.@new(64u);
					for (int i = 0; i < 64; i++)
					{
						((byte*)lKey)[i] = 0;
					}
					Module1.AssignManagedString(Module1.InitEmptyNativeString(Module1.GetKeyName(lKey)), "Software\\HomePort");
					sKey = lKey;
				}
				return sKey;
			}
		}
	}
}
