namespace bc
{
    using System.Collections.Generic;

    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class DeviceLibraryDragDropData_t : DragDropDataIntf_t
    {
        /// <summary>
        /// Kept exactly as passed. It may be null or empty, since nothing here checks it.
        /// </summary>
        private string mSourceDisplayId;

        /// <summary>
        /// A reference to the caller's list. Changes made to it after construction are visible to
        /// readers.
        /// </summary>
        private IList<object> mUserDataList;

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'DeviceLibraryDragDropData_t::DeviceLibraryDragDropData_t'.
        /// </summary>
        public DeviceLibraryDragDropData_t(string aSourceDisplayId, IList<object> aUserDataList)
        {
            this.mSourceDisplayId = aSourceDisplayId;
            this.mUserDataList = aUserDataList;

        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'DeviceLibraryDragDropData_t::SourceDisplayId::get'.
        /// </summary>
        public string SourceDisplayId
        {
            get
            {
                string result = this.mSourceDisplayId;
                return result;
            }
        }


        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'DeviceLibraryDragDropData_t::UserDataList::get'.
        /// </summary>
        public virtual IList<object> UserDataList
        {
            get
            {
                IList<object> result = this.mUserDataList;
                return result;
            }
        }

    }
}
