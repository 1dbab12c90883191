namespace bc
{
	internal partial class BirdsEyeRefundDialog_t
	{
		/// <summary>
		/// Shows the progress layout, ends any earlier session and asks the imagery service to
		/// refund the overlay's credits; a request that cannot start is reported as a failed
		/// connection.
		/// </summary>
		private unsafe void RestartSession()
		{
			ShowProgressLayout();
			EndSession();
			bool lStarted = Module1.StartRefundCredit(mOverlayFactory.op_MemberSelection(), Native.OverlayDataIdHandle.op_PointerDereference(mJnxOverlayId), (gcs.OverlayFactoryClientIntf_t*)mFactoryClient.Get());
			if (lStarted == false)
			{
				HandleConnectionFailed();
			}
		}
	}
}
