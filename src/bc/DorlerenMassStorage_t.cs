/*
 * Base for mass storage devices. It reports fixed capabilities, returns its stored identity values
 * and decides whether an overlay is locked for this unit. Disposal deletes any leftover working
 * folder, then disposes the base device and the native handles it holds, in a chain where each
 * step still runs if an earlier one throws.
 */
namespace bc
{
	/// <summary>
	/// The base class for all Dorleren mass storage devices.
	/// </summary>
	abstract partial class DorlerenMassStorage_t : DataDevice_t
	{
		#region Operations

		void RunCleanup()
		{
			Cleanup();
		}

		/// <summary>
		/// Removes the working folder this device left to clean up, if any.
		/// </summary>
		void Cleanup()
		{
			// Deletes only when a path is set and the folder still exists; the recursive delete
			// removes its contents too.
			if (!string.IsNullOrEmpty(mPathToCleanup) && System.IO.Directory.Exists(mPathToCleanup))
			{
				System.IO.Directory.Delete(mPathToCleanup, true);
			}
			// Clearing the path makes a second call do nothing.
			mPathToCleanup = null;
		}

		public void DeviceFile(ref Native.DeviceFileHandle aDeviceFile)
		{
			// The caller gets a new handle built from mDeviceFile through the ref argument, not
			// the field itself.
			aDeviceFile = new Native.DeviceFileHandle(mDeviceFile);
		}

		#endregion Operations

		#region Properties

		/// <summary>
		/// Deleting and editing data are both allowed only when user data sync is supported.
		/// </summary>
		public override bool CanDeleteData
		{
			get { return SupportsUserDataSync; }
		}

		public override bool CanEditData
		{
			get { return SupportsUserDataSync; }
		}

		public override bool SupportsAdmFiles
		{
			get { return mSupportsAdmFiles; }
		}

		public override bool HasUnitId
		{
			get { return true; }
		}

		public override bool HasSoftwareVersion
		{
			get { return true; }
		}

		public override bool HasVolumePrefix
		{
			get { return true; }
		}

		public override bool HasPartNumber
		{
			get { return true; }
		}

		public override string VolumePrefix { get { return mVolumePrefix; } }

		public override uint UnitId()
		{
			return mUnitId;
		}

		public override ushort SoftwareVersion()
		{
			return mSoftwareVersion;
		}

		public override string PartNumber()
		{
			return mPartNumber;
		}

		/// <summary>
		/// The device's list of adventures; a device that holds no adventures has none.
		/// </summary>
		public virtual unsafe gdx.AdventureListInfo_t* AdventureListInfo()
		{
			return null;
		}

		public override gdx.DeviceType_t DeviceType()
		{
			return gdx.DeviceType_t.MassStorage;
		}

		public unsafe override bool IsOverlayLocked(Database.JnxOverlayData_t* aOverlay)
		{
			// HasUnitId is true here unless a subclass overrides it, so the unit check normally
			// decides; an overlay that cannot be used on this unit id is locked.
			if (!HasUnitId)
			{
				return true;

			}
			else if (!Module1.CanUseOverlayOnUnit(aOverlay, UnitId()))
			{
				return true;

			}
			else
			{
				return false;
			}
		}
		#endregion Properties

		#region Internal Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Order is cleanup, base, visits controller, visits path, log publisher, device
				// file; each finally keeps the chain going after a throw.
				try
				{
					RunCleanup();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							mGeocacheVisitsController.Dispose();
						}
						finally
						{
							try
							{
								mGeocacheVisitsPath.Dispose();
							}
							finally
							{
								try
								{
									mAdventureLogPublisher.Dispose();
								}
								finally
								{
									try
									{
										mDeviceFile.Dispose();
									}
									finally
									{
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// When not disposing, only the base is released and the handle fields are left
				// alone.
				base.Dispose(false);
			}
		}
		#endregion Internal Methods

		#region Fileds
		private string mVolumePrefix;
		private uint mUnitId;
		private ushort mSoftwareVersion;
		private string mPartNumber;
		private string mPathToCleanup;
		private readonly Native.DeviceFileHandle mDeviceFile;
		private readonly Native.DeviceAdvLogPublisherHandle mAdventureLogPublisher;
		private readonly Native.DeviceIdentifier mGeocacheVisitsPath;
		private readonly Native.GeocacheVisitsHandle mGeocacheVisitsController;
		private bool mSupportsAdmFiles;
		#endregion // Fileds
	}
}
