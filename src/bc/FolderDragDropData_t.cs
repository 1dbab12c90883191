namespace bc
{
    using System.Collections.Generic;



    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class FolderDragDropData_t : DragDropDataIntf_t
    {
        /// <summary>
        /// Copied out of the caller's int at construction. Later changes to that int do not show
        /// here.
        /// </summary>
        private int mSourceFolderId;

        /// <summary>
        /// Holds the caller's list itself, not a copy, so edits made to it later are seen through
        /// UserDataList.
        /// </summary>
        private IList<object> mUserDataList;

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FolderDragDropData_t::FolderDragDropData_t'.
        /// </summary>
        public unsafe FolderDragDropData_t(int* aSourceFolderId, List<object> aUserDataList)
        {
            // The pointer is read once here and must be valid at this point. It is not kept.
            this.mSourceFolderId = *aSourceFolderId;
            this.mUserDataList = aUserDataList;

        }
        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FolderDragDropData_t::SourceFolderId::get'.
        /// </summary>
        public int SourceFolderId
        {
            get
            {
                int result = this.mSourceFolderId;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FolderDragDropData_t::UserDataList::get'.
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
