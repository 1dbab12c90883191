/*
 * Parses the program's arguments once, in the constructor, into flags, an adventure id, two lists
 * of map files and a list of files to import; the properties only return what was parsed.
 */
using System.Collections.Generic;
using System.Security.Permissions;

namespace bc
{
	internal class CommandLineInfo_t
	{
		string[] mArguments;
		bool mResetOptions;
		bool mSlaveMode;
		bool mAllowMultipleInstances;
		bool mDebugMode;
		string mAdventureId;
		List<string> mMapsFromFile;
		List<string> mBaseMapsFromFile;
		List<string> mInputFilePaths;

		/// <summary>
		/// Reads the switches /reset, /slave, /multiple and /debug (or with a leading -), the
		/// switches /adventure, /map and /basemap with the value that follows each, and takes every
		/// other argument as a file to import.
		/// </summary>
		public CommandLineInfo_t(string[] aArguments)
		{
			mArguments = aArguments;
			mMapsFromFile = new List<string>();
			mBaseMapsFromFile = new List<string>();
			mInputFilePaths = new List<string>();
			for (int i = 0; i < aArguments.Length; i++)
			{
				string lArgument = aArguments[i];
				// A switch needs a leading / or - and at least one more character; it is compared
				// case-insensitively, so "-MAP" matches "map". A lone "/" or "-" is taken as a
				// file path.
				string lSwitch = (lArgument.Length > 1 && (lArgument[0] == '/' || lArgument[0] == '-')) ? lArgument.Substring(1).ToLowerInvariant() : null;
				// A switch that needs a value takes the next argument and skips past it with ++i.
				// With no argument left, for example a trailing "/adventure", the switch itself is
				// added to mInputFilePaths.
				bool lHasValue = i + 1 < aArguments.Length;
				if (lSwitch == "reset")
					mResetOptions = true;
				else if (lSwitch == "slave")
					mSlaveMode = true;
				else if (lSwitch == "multiple")
					mAllowMultipleInstances = true;
				else if (lSwitch == "debug")
					mDebugMode = true;
				else if (lSwitch == "adventure" && lHasValue)
					mAdventureId = aArguments[++i];
				else if (lSwitch == "map" && lHasValue)
					mMapsFromFile.Add(aArguments[++i]);
				else if (lSwitch == "basemap" && lHasValue)
					mBaseMapsFromFile.Add(aArguments[++i]);
				else
					mInputFilePaths.Add(lArgument);
			}
		}
		
		/// <summary>
		/// Returns the array passed to the constructor, not a copy.
		/// </summary>
		public string[] Arguments
		{
			get
			{
				return (mArguments);
			}
		}
		
		public bool ResetOptions
		{
			get
			{
				return (mResetOptions);
			}
		}
		
		public bool SlaveMode
		{
			get
			{
				return (mSlaveMode);
			}
		}
		
		public bool AllowMultipleInstances
		{
			get
			{
				return (mAllowMultipleInstances);
			}
		}
		
		public bool DebugMode
		{
			get
			{
				return (mDebugMode);
			}
		}
		
		public string AdventureId
		{
			get
			{
				return (mAdventureId);
			}
		}
	
		/// <summary>
		/// The lists returned here and by the next two properties are the parsed lists themselves,
		/// so callers that change them change this object.
		/// </summary>
		public IList<string> MapsFromFile
		{
			get
			{
				return (mMapsFromFile);
			}
		}
		
		public IList<string> BaseMapsFromFile
		{
			get
			{
				return (mBaseMapsFromFile);
			}
		}
		
		public List<string> InputFilePaths
		{
			get
			{
				return (mInputFilePaths);
			}
		}
	}
}
