namespace bc
{
    using System.Collections.Generic;


    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class DeviceDragDropData_t : DragDropDataIntf_t
    {
        /// <summary>
        /// Stored as given, null included. No check is made.
        /// </summary>
        private string mSourceDisplayId;

        /// <summary>
        /// The caller's list itself, not a copy. Edits made after construction show through
        /// UserDataList.
        /// </summary>
        private IList<object> mUserDataList;

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'DeviceDragDropData_t::DeviceDragDropData_t'.
        /// </summary>
        public DeviceDragDropData_t(string aSourceDisplayId, IList<object> aUserDataList)
        {
            this.mSourceDisplayId = aSourceDisplayId;
            this.mUserDataList = aUserDataList;

        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'DeviceDragDropData_t::SourceDisplayId::get'.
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
        /// 'DeviceDragDropData_t::UserDataList::get'.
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
