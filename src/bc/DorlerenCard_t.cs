/*
 * A card data device that allows editing and deleting data. ReceiveData starts an incoming
 * transfer into the card's own receiving database. SendData starts an outgoing one from
 * GdbDatabase(). Both use the one native transfer object, which TransferAlgorithm also exposes.
 * Disposal aborts pending tasks before any handle is released.
 */
namespace bc {
    using Native;
    using gdx;

	partial class DorlerenCard_t : DataDevice_t {
        private string mDisplayName;
        private string mLinkName;
		private readonly GpsDataObserverHandle mDeviceObserver;
		private readonly NativeTransferHandle mTransferAlgorithm;
		private readonly DatabaseHandle mReceivingDB;

		/// <summary>
		/// This card always reports the eDorlerenCardDataDevice type.
		/// </summary>
		public override DeviceType_t DeviceType() {
			DeviceType_t result = DeviceType_t.eDorlerenCardDataDevice;

			return result;
		}
		public override bool CanDeleteData {
			get {
				bool result = true;
				return result;
			}
		}
		public override bool CanEditData {
			get {
				bool result = true;
				return result;
			}
		}

		public override unsafe void ReceiveData() {
			bool is_extra_local_table = false;
			XferDirection_t direction = XferDirection_t.eIncoming;

			// Incoming data goes to this card's receiving database, with the extra-local-table
			// flag off.
			Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), Module1.ToTransferEndpoint(mReceivingDB.op_MemberSelection()), direction, is_extra_local_table);
		}
		public override unsafe void SendData() {
			XferDirection_t direction = XferDirection_t.eOutgoing;

			// Outgoing data is read from GdbDatabase(), and the flag that ReceiveData passes as
			// false is true here.
			Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), GdbDatabase(), direction, true);
		}
		protected override unsafe GpsDataTransfer_t* TransferAlgorithm() {
			// This is the same native object that StartTransfer uses, cast to GpsDataTransfer_t*.
			// The handle still owns it and deletes it on Dispose.
			GpsDataTransfer_t* result = (GpsDataTransfer_t*)NativeTransferHandle.op_PointerDereference(mTransferAlgorithm);
			return result;
		}
		/// <summary>
		/// A card that goes away stops what it still has to do.
		/// </summary>
		private void Destruct() {
			AbortPendingTasks();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					Destruct();
				}
				finally {
					// Each release sits in a finally, so one that throws does not skip the later
					// ones. The transfer handle is freed only after the pending tasks were
					// aborted.
					try {
						base.Dispose(true);
					}
					finally {
						try {
							mReceivingDB.Dispose();
						}
						finally {
							try {
								mTransferAlgorithm.Dispose();
							}
							finally {
								mDeviceObserver.Dispose();
							}
						}
					}
				}
			}
			else {
				base.Dispose(false);
			}
		}
    }
}
