using System.Collections.Generic;
using System.Security.Permissions;

namespace bc
{
	/// <summary>
	/// Read-only view of the parsed command line; the list properties return the stored lists
	/// themselves, not copies.
	/// </summary>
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
		
		/// <summary>
		/// Unlike the other lists this one is exposed as List, so callers can change it in place.
		/// </summary>
		public List<string> InputFilePaths
		{
			get
			{
				return (mInputFilePaths);
			}
		}
	}
}
