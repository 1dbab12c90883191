namespace bc {
internal partial class BirdsEyeUnlockDialog_t {
   /// <summary>
   /// Starts a service session for the device and the file version of the JNX at
   /// mCurrentOverlayInfoIndex; past the last JNX the result is shown. A session that cannot
   /// start is handled like a failed reply, which offers a retry.
   /// </summary>
   private unsafe void ProcessCurrentJnx ()
   {
      if( mCurrentOverlayInfoIndex >= Module1.GetOverlayInfoCount(mOverlayInfos.op_MemberSelection()) ) {
         UnlockProcessingFinished();
         return;
      }
      ShowProgressLayout();
      bool lStarted = Module1.StartSession(mOverlayFactory.op_MemberSelection(), mCurrentDevice.UnitId(), CurrentOverlayFileVersion(), (gcs.OverlayFactoryClientIntf_t*)mFactoryClient.Get());
      if( !lStarted ) {
         HandleSessionStarted(gcs.ServiceStatus_t.eStartServiceFailed);
      }
   }

   /// <summary>
   /// Asks the unlock service to unlock the current JNX for the device; its overlays go to the
   /// unlocked or the locked set, then the next JNX is processed.
   /// </summary>
   private unsafe void AttemptUnlock ()
   {
      if( Module1.UnlockJnxFileForUnit(mOverlayFactory.op_MemberSelection(), CurrentOverlayFileVersion(), mCurrentDevice.UnitId()) ) {
         Module1.InsertDatabaseJnxOverlays(mDatabase, mUnlockedOverlays.op_MemberSelection(), CurrentOverlayFileVersion(), false);
      }
      else {
         AddLockedJnx();
      }
      ProcessTheNextJnx();
   }

   /// <summary>
   /// Records the database's overlays of the current JNX as locked; on removable media, where no
   /// JNX is processed, every overlay of the database.
   /// </summary>
   private unsafe void AddLockedJnx ()
   {
      if( mIsRemovableMediaUnlockMode ) {
         Module1.InsertDatabaseJnxOverlays(mDatabase, mLockedOverlays.op_MemberSelection(), 0u, true);
      }
      else {
         Module1.InsertDatabaseJnxOverlays(mDatabase, mLockedOverlays.op_MemberSelection(), CurrentOverlayFileVersion(), false);
      }
   }

   /// <summary>
   /// Whether every locked overlay was bought a la carte, which no demo can replace.
   /// </summary>
   private unsafe bool HasOnlyLockedALaCarteOverlays ()
   {
      return Module1.AreAllALaCarteOverlays(mDatabase, mLockedOverlays.op_MemberSelection());
   }
}
}
