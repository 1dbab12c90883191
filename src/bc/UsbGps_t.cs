/*
 * A USB GPS data device that reports a unit id, software version and part number from its fields,
 * and cannot create data. SendData starts an outgoing transfer from GdbDatabase() through the
 * native transfer object, which TransferAlgorithm also exposes. Disposal aborts pending tasks
 * first, then releases the base object and the four handles in turn.
 */
namespace bc {
	using Native;
	using gdx;

	partial class UsbGps_t : DataDevice_t {
	    private uint mUnitId;
	    private ushort mSoftwareVersion;
	    private string mPartNumber;
	    private readonly DeviceIdentifier mDeviceId;
	    private readonly GpsDataObserverHandle mDeviceObserver;
		private readonly NativeTransferHandle mTransferAlgorithm;
		private readonly DatabaseHandle mReceivingDB;

		public override bool CanCreateData {
			get {
				bool result = false;
				return result;
			}
		}
		/// <summary>
		/// HasUnitId, HasSoftwareVersion and HasPartNumber are all true, so callers may rely on
		/// UnitId, SoftwareVersion and PartNumber.
		/// </summary>
		public override bool HasUnitId {
			get {
				bool result = true;
				return result;
			}
		}
		public override bool HasSoftwareVersion {
			get {
				bool result = true;
				return result;
			}
		}
		public override bool HasPartNumber {
			get {
				bool result = true;
				return result;
			}
		}
		public override uint UnitId() {
			uint result = mUnitId;
			return result;
		}
		public override ushort SoftwareVersion() {
			ushort result = mSoftwareVersion;
			return result;
		}
		public override string PartNumber() {
			string result = mPartNumber;
			return result;
		}
		public override DeviceType_t DeviceType() {
			DeviceType_t result = DeviceType_t.eUsbGpsDataDevice;
			return result;
		}
		public override unsafe void SendData() {
			XferDirection_t direction = XferDirection_t.eOutgoing;
			Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), GdbDatabase(), direction, true);
		}
		public override void FinishedSendingWithError() {
			base.FinishedSendingWithError();
		}
		protected override unsafe GpsDataTransfer_t* TransferAlgorithm() {
			// This is the raw pointer the handle holds. It stays valid only until
			// mTransferAlgorithm is disposed, because the handle deletes it then.
			GpsDataTransfer_t* result = (GpsDataTransfer_t*)NativeTransferHandle.op_PointerDereference(mTransferAlgorithm);
			return result;
		}
		/// <summary>
		/// Stops any transfer still running on the unit before the handles go.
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
					// Each release sits in a finally, so one that throws does not skip the rest.
					// Unlike the card device, this class also releases its device identifier last.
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
								try {
									mDeviceObserver.Dispose();
								}
								finally {
									mDeviceId.Dispose();
								}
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
