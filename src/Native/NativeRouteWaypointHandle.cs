using System;

namespace Native
{
	internal partial class NativeRouteWaypointHandle : IDisposable
	{
		/// <summary>
		/// Takes ownership from rhs: after this, rhs holds null and no longer owns the waypoint.
		/// </summary>
		public NativeRouteWaypointHandle(NativeRouteWaypointHandle rhs)
		{
			unsafe
			{
				mPtr = rhs.Release();
			}
		}

		public unsafe NativeRouteWaypointHandle(gdb.RouteWaypoint_t* p)
		{
			mPtr = p;
		}

		/// <summary>
		/// Hands the pointer to the caller and nulls the field, so this handle's later disposal
		/// leaves that waypoint to the new owner.
		/// </summary>
		public unsafe gdb.RouteWaypoint_t* Release()
		{
			gdb.RouteWaypoint_t* p = mPtr;
			mPtr = null;
			return p;
		}

        /// <summary>
        /// True from Dispose, false from a finalizer; each path calls a different native cleanup.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
                ReleaseNative();
            else
                FinalizeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup already ran, so the finalizer must not run it a second time.
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Sentinel pointer value of -1, distinct from null, kept apart from any real pointer.
		/// </summary>
		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe gdb.RouteWaypoint_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(gdb.RouteWaypoint_t* aPtr)
		{
			gdb.RouteWaypoint_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Reset((gdb.RouteWaypoint_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Reset((gdb.RouteWaypoint_t*)mcFinalizedPtr);
		}
	}

	internal partial class NativeWaypointIdHandle : IDisposable
	{
		/// <summary>
		/// Gives "true" or "false" text depending on whether a native id is held.
		/// </summary>
		public static unsafe implicit operator string(NativeWaypointIdHandle rhs)
		{
			return rhs.mPtr != null ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
		}

		public unsafe NativeWaypointIdHandle(gdb.WaypointId_t* p)
		{
			mPtr = p;
		}

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
                ReleaseNative();
            else
                FinalizeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public unsafe void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// True when no native id is held, so "!handle" tests for emptiness.
		/// </summary>
		public static unsafe bool operator !(NativeWaypointIdHandle rhs)
		{
			return rhs.mPtr == null;
		}

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe gdb.WaypointId_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(gdb.WaypointId_t* aPtr)
		{
			gdb.WaypointId_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Reset((gdb.WaypointId_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Reset((gdb.WaypointId_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe gdb.WaypointId_t* op_PointerDereference(NativeWaypointIdHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}

	internal partial class NativeFullTankHandle : IDisposable
	{
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
                ReleaseNative();
            else
                FinalizeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public unsafe void Reset()
		{
			Reset(null);
		}

		public unsafe NativeFullTankHandle(Globals.NativeFlag2* p)
		{
			mPtr = p;
		}

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe Globals.NativeFlag2* op_MemberSelection()
        {
               return mPtr;
        }

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe Globals.NativeFlag2* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Globals.NativeFlag2* aPtr)
        {
               Globals.NativeFlag2* lOld = mPtr;
               mPtr = aPtr;
               if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
               {
                      Module1.@delete(lOld);
               }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseNative()
        {
               Reset((Globals.NativeFlag2*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
               Reset((Globals.NativeFlag2*)mcFinalizedPtr);
        }
	}

	internal partial class NativeTimeHandle : IDisposable
	{
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
                ReleaseNative();
            else
                FinalizeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public unsafe void Reset()
		{
			Reset(null);
		}

		public unsafe NativeTimeHandle(Globals.Vector2* p)
		{
			mPtr = p;
		}

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe Globals.Vector2* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Globals.Vector2* aPtr)
        {
               Globals.Vector2* lOld = mPtr;
               mPtr = aPtr;
               if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
               {
                      Module1.@delete(lOld);
               }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseNative()
        {
               Reset((Globals.Vector2*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
               Reset((Globals.Vector2*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe Globals.Vector2* Get()
        {
               return mPtr;
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe Globals.Vector2* op_MemberSelection()
        {
               return mPtr;
        }
	}

	internal partial class NativeProfileIdHandle : IDisposable
	{
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
                ReleaseNative();
            else
                FinalizeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public unsafe void Reset()
		{
			Reset(null);
		}

		public unsafe NativeProfileIdHandle(Globals.NativeProfileId* p)
		{
			mPtr = p;
		}

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe Globals.NativeProfileId* mPtr;

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(Globals.NativeProfileId* aPtr)
        {
               Globals.NativeProfileId* lOld = mPtr;
               mPtr = aPtr;
               if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
               {
                      Module1.@delete(lOld);
               }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseNative()
        {
               Reset((Globals.NativeProfileId*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
               Reset((Globals.NativeProfileId*)mcFinalizedPtr);
        }
	}
}
