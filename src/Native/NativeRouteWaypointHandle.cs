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

		public void Reset()
		{
			Reset(0);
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

		public void Reset()
		{
			Reset(0);
		}

		public unsafe NativeFullTankHandle(Globals.NativeFlag2* p)
		{
			mPtr = p;
		}

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe Globals.NativeFlag2* mPtr;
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

		public void Reset()
		{
			Reset(0);
		}

		public unsafe NativeTimeHandle(Globals.Vector2* p)
		{
			mPtr = p;
		}

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe Globals.Vector2* mPtr;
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

		public void Reset()
		{
			Reset(0);
		}

		public unsafe NativeProfileIdHandle(Globals.NativeProfileId* p)
		{
			mPtr = p;
		}

		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe Globals.NativeProfileId* mPtr;
	}
}
