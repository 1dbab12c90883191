using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// Data structure holding data for a single display group item to drag and drop.
	/// </summary>
	unsafe internal class DisplayGroupDataDragDrop_t
	{
		#region Properties

		public DisplayGroup_t DisplayGroup
		{
			get
			{
				return mDisplayGroup;
			}
		}

		/// <summary>
		/// Exposed as IList although the constructor only accepts a List; the list is the caller's
		/// own object and is not copied.
		/// </summary>
		public IList<NamedIntf_t> UserDataList
		{
			get
			{
				return mUserDataList;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// The display group
		/// </summary>
		private DisplayGroup_t mDisplayGroup;
		/// <summary>
		/// The user data list
		/// </summary>
		private IList<NamedIntf_t> mUserDataList;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aDisplayGroup">Source display group</param>
		/// <param name="aUserDataList">List of waypoints, routes or tracks</param>
		public DisplayGroupDataDragDrop_t( DisplayGroup_t aDisplayGroup, List<NamedIntf_t> aUserDataList )
		{
			// Neither argument is checked, so either may be null.
			mDisplayGroup = aDisplayGroup;

			mUserDataList = aUserDataList;
		}

		#endregion
	}

	/// <summary>
	/// Data structure holding data for a single display group item to drag and drop.
	/// </summary>
	unsafe internal class DisplayGroupDragDrop_t
	{
		#region Properties

		public DisplayGroup_t DisplayGroup
		{
			get
			{
				return mDisplayGroup;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// The display group
		/// </summary>
		private DisplayGroup_t mDisplayGroup;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aDisplayGroup">Source display group</param>
		public DisplayGroupDragDrop_t( DisplayGroup_t aDisplayGroup )
		{
			mDisplayGroup = aDisplayGroup;
		}

		#endregion
	}
}
