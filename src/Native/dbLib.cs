namespace Native {
	using System;
	using gdx;

	partial class UsbGpsPointerHandle : IDisposable {
		private unsafe gdx.UsbGps_t* mPtr;

		/// <summary>
		/// A non-null pointer gets one reference added at construction. A null pointer is stored as
		/// it is, with no reference taken.
		/// </summary>
		public unsafe UsbGpsPointerHandle(gdx.UsbGps_t* p) {
			mPtr = p;
			Init();
		}

		public unsafe gdx.UsbGps_t* Get() {
			gdx.UsbGps_t* result = mPtr;
			return result;
		}
		private unsafe void Init() {
			if (mPtr != null) {
				Module1.AddReference((Globals.RefCounter_t*)mPtr);
			}
		}

		/// <summary>
		/// An explicit Dispose runs Destruct, while finalization runs FinalDestruct.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				Destruct();
			}
			else {
				FinalDestruct();
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void op_Implicit(ref DeviceHandle a) {
			Byte implicit_auto_destructor_bits1 = 0;
			DeviceHandle temp = new DeviceHandle(this);
			bool completed = false;
			try {
				implicit_auto_destructor_bits1 |= (Byte)(1 << 0);
				a = temp;
				completed = true;
			}
			finally {
				if (!completed) {
					if ((implicit_auto_destructor_bits1 & (1 << 0)) != 0) {
						implicit_auto_destructor_bits1 &= unchecked((Byte)~(1 << 0));
						a.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead.
		/// </summary>
		public unsafe void Reset(gdx.UsbGps_t* aPtr)
		{
			gdx.UsbGps_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void Destruct()
		{
			Reset((gdx.UsbGps_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void FinalDestruct()
		{
			Reset((gdx.UsbGps_t*)null);
		}
	}
	partial class DataCardProgrammerHandle : IDisposable {
		private unsafe DataCardProgrammer_t* mPtr;

		/// <summary>
		/// A non-null pointer gets one reference added at construction.
		/// </summary>
		public unsafe DataCardProgrammerHandle(DataCardProgrammer_t* p) {
			mPtr = p;
			Init();
		}

		public unsafe DataCardProgrammer_t* Get() {
			DataCardProgrammer_t* result = mPtr;
			return result;
		}
		private unsafe void Init() {
			if (mPtr != null) {
				Module1.AddReference((Globals.RefCounter_t*)mPtr);
			}
		}
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				Destruct();
			}
			else {
				FinalDestruct();
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void op_Implicit(ref DeviceHandle a) {
			Byte implicit_auto_destructor_bits1 = 0;
			DeviceHandle temp = new DeviceHandle(this);
			bool completed = false;
			try {
				implicit_auto_destructor_bits1 |= (Byte)(1 << 0);
				a = temp;
				completed = true;
			}
			finally {
				if (!completed) {
					if ((implicit_auto_destructor_bits1 & (1 << 0)) != 0) {
						implicit_auto_destructor_bits1 &= unchecked((Byte)~(1 << 0));
						a.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead.
		/// </summary>
		public unsafe void Reset(DataCardProgrammer_t* aPtr)
		{
			DataCardProgrammer_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void Destruct()
		{
			Reset((DataCardProgrammer_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void FinalDestruct()
		{
			Reset((DataCardProgrammer_t*)null);
		}
	}
}
