namespace bc
{
    using System.Collections.Generic;



    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class FolderLibraryDragDropData_t : DragDropDataIntf_t
    {
        /// <summary>
        /// A copy of the int the constructor's pointer refers to, taken once.
        /// </summary>
        private int mSourceFolderId;

        /// <summary>
        /// The same list instance the caller passed in. Nothing here copies or freezes it.
        /// </summary>
        private IList<object> mUserDataList;

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FolderLibraryDragDropData_t::FolderLibraryDragDropData_t'.
        /// </summary>
        public unsafe FolderLibraryDragDropData_t(int* aSourceFolderId, List<object> aUserDataList)
        {
            // Dereferences the pointer right away, so a null pointer fails here rather than later.
            this.mSourceFolderId = *aSourceFolderId;
            this.mUserDataList = aUserDataList;

        }


        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FolderLibraryDragDropData_t::SourceFolderId::get'.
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
        /// 'FolderLibraryDragDropData_t::UserDataList::get'.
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
