/*
 * Runs a refund for one overlay. The constructor builds a native overlay factory and copies the
 * overlay id into handles that the form owns. The refund button restarts a session, and connection
 * failures swap the layout to an error message. Disposal ends the session first and frees the
 * native handles last.
 */
namespace bc
{
	internal partial class BirdsEyeRefundDialog_t : BaseAppForm_t
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.Button mOK;
		private System.Windows.Forms.Button mRequestRefund;
		private System.Windows.Forms.Label mStatusLabel;
		private System.Windows.Forms.TableLayoutPanel mPleaseWaitLayout;

		/// <summary>
		/// These handles hold native memory owned by the form, and each one is freed in
		/// Dispose(true).
		/// </summary>
		private readonly Native.OverlayFactoryHandle mOverlayFactory;
		private readonly Native.OverlayFactoryClientHandle mFactoryClient;
		private readonly Native.OverlayDataIdHandle mJnxOverlayId;

		/// <summary>
		/// The refund of the overlay with the id; the dialog keeps its own copy of the id and its
		/// own factory, as the download dialog does, and has no factory client.
		/// </summary>
		public unsafe BirdsEyeRefundDialog_t(Database.JnxOverlayDataId_t* aJnxOverlayId)
		{
			InitializeComponent();
			gcs.OverlayFactory_t* lFactory = (gcs.OverlayFactory_t*)Module1.@new((uint)sizeof(gcs.OverlayFactory_t));
			Module1.InitializeOverlayFactory(lFactory);
			mOverlayFactory = new Native.OverlayFactoryHandle(lFactory);
			mFactoryClient = new Native.OverlayFactoryClientHandle(null);
			// The id is copied into a block the form allocates, so the handle owns that copy
			// rather than the caller's pointer.
			Database.JnxOverlayDataId_t* lId = (Database.JnxOverlayDataId_t*)Module1.NewZeroedBlock((uint)sizeof(Database.JnxOverlayDataId_t));
			Module1.AssignJnxOverlayDataId(lId, aJnxOverlayId);
			mJnxOverlayId = new Native.OverlayDataIdHandle(lId);
		}

		private void HandleConnectionFailed()
		{
			ShowErrorLayout(Module1.GetResManager2().GetString("Connection Failed During Refund"));
		}

		private void HandleConnectionTimedOut()
		{
			ShowErrorLayout(Module1.GetResManager2().GetString("Connection Timeout During Refund"));
		}

		private unsafe void EndSession()
		{
			Module1.EndSession(mOverlayFactory.op_MemberSelection());
		}

		private void ShowProgressLayout()
		{
			this.mPleaseWaitLayout.Visible = true;
			this.mStatusLabel.Visible = false;
			this.mRequestRefund.Visible = false;
			this.mOK.Visible = false;
			this.mCancel.Visible = false;
		}

		/// <summary>
		/// mCancel is reused as the close button. Its DialogResult stays Cancel, so clicking it
		/// closes the dialog with that result.
		/// </summary>
		private void ShowErrorLayout(string aErrorString)
		{
			this.mPleaseWaitLayout.Visible = false;
			this.mStatusLabel.Visible = true;
			this.mStatusLabel.Text = aErrorString;
			this.mOK.Visible = false;
			this.mCancel.Visible = true;
			this.mCancel.Text = Module1.GetResManager2().GetString("Close");
		}

		private void HandleRefundClick(object sender, System.EventArgs e)
		{
			RestartSession();
		}

		/// <summary>
		/// Ends the imagery service session while the factory still holds its pointer, then releases
		/// the components.
		/// </summary>
		private void ReleaseResources()
		{
			EndSession();
			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			// Nested finally blocks make each later step run even if an earlier one throws. The
			// factory handle is freed last because EndSession, inside ReleaseResources, still uses
			// its pointer.
			if (aDisposing)
			{
				try
				{
					ReleaseResources();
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
							mJnxOverlayId.Dispose();
						}
						finally
						{
							try
							{
								mFactoryClient.Dispose();
							}
							finally
							{
								mOverlayFactory.Dispose();
							}
						}
					}
				}
			}
			else base.Dispose(false);
		}
	}
}
