/*
 * A display group that only carries a name. Every capability reports false except CanRemove.
 * Remove detaches the tag from its parent and broadcasts the deletion. If attaching to the parent
 * throws, the constructor releases the base object.
 */
namespace bc {
    using gdx;

    class InfoTag_t : DisplayGroup_t {
        private string mName;

        public InfoTag_t(DisplayGroup_t aParent, string aName)
            : base() {
			// mName is assigned before SetParent, so Name returns it from the moment the tag is
			// attached.
			mName = aName;
			bool completed = false;
			try {
                SetParent(aParent);
                completed = true;
            }
            finally {
                // If SetParent throws, the half-made group is disposed before the exception leaves
                // the constructor.
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }

        public override string Name {
            get {
                string result = mName;
                return result;
            }
        }
        public override bool CanCopy {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanCut {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanDelete {
            get {
                bool result = false;
                return result;
            }
        }
        /// <summary>
        /// Removal is the only edit left on. The tag can be detached but not deleted, renamed,
        /// copied, cut or duplicated.
        /// </summary>
        public override bool CanRemove {
            get {
                bool result = true;
                return result;
            }
        }
        public override bool CanRename {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanDuplicate {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanCreateChild {
            get {
                bool result = false;
                return result;
            }
        }
        /// <summary>
        /// The tag is detached before the broadcast, so listeners already see it without a parent.
        /// The tag itself is not disposed here.
        /// </summary>
        public override void Remove() {
            DisplayGroup_t null_value = null;
            SetParent(null_value);
            BroadcastDeleted();
        }
        /// <summary>
        /// No data operation applies to a tag: sending, creating, deleting, exporting, importing,
        /// removing and editing data all report false.
        /// </summary>
        public override bool CanSendDataTo {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanCreateData {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanDeleteData {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanExportData {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanImportData {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanRemoveData {
            get {
                bool result = false;
                return result;
            }
        }
        public override bool CanEditData {
            get {
                bool result = false;
                return result;
            }
        }

		/// <summary>
		/// There are no resources of its own, so disposal goes on to DisplayGroup_t.
		/// </summary>
		private void Destruct() {
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					Destruct();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}
    }
}
