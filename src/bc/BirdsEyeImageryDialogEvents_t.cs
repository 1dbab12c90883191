/*
 * Relays notifications to ten events. Each public On method forwards its arguments unchanged to a
 * protected raise method. That method copies the event's private delegate field into a local and
 * invokes it only when it is not null. Subscriptions go through custom add and remove accessors
 * marked Synchronized, so they lock on the instance while Delegate.Combine or Delegate.Remove
 * builds a new invocation list and stores it back in the field. The raise methods read the field
 * without taking that lock. The events are independent of one another, and nothing here imposes an
 * order on calls.
 */
using System;

namespace bc
{
	internal class BirdsEyeImageryDialogEvents_t
	{
		/// <summary>
		/// When no handler is subscribed this call does nothing, because raise_ProvidersReceived
		/// skips a null field.
		/// </summary>
		public void OnProvidersReceived()
		{
			this.raise_ProvidersReceived();
		}

		/// <summary>
		/// The two strings are forwarded as the handler's first and second arguments in this order,
		/// with no parsing, validation or null check here.
		/// </summary>
		public void OnEstimateOverlaySizeChanged(string aOverlayEstimateFileSize, string aOverlayEstimateAreaSize)
		{
			this.raise_EstimateOverlaySizeChanged(aOverlayEstimateFileSize, aOverlayEstimateAreaSize);
		}

		/// <summary>
		/// The status value is passed through to the DownloadLimitsChanged handlers as it was
		/// given.
		/// </summary>
		public void OnDownloadLimitsChanged(gcs.TileCountStatus_t aBoundingBoxStatus)
		{
			this.raise_DownloadLimitsChanged(aBoundingBoxStatus);
		}

		public void OnDownloadStarted()
		{
			this.raise_DownloadStarted();
		}

		public void OnNameChanged(string aOverlayName)
		{
			this.raise_NameChanged(aOverlayName);
		}

		/// <summary>
		/// Raises the event named TileMetaDataRecieved, whose spelling differs from this method's
		/// name.
		/// </summary>
		public void OnTileMetaDataReceived()
		{
			this.raise_TileMetaDataRecieved();
		}

		public void OnSubscriptionStatusRequestReceived()
		{
			this.raise_SubscriptionStatusRequestReceived();
		}

		/// <summary>
		/// Raises ConsumeCreditComplete rather than an event matching this method's name, carrying
		/// the credit status through unchanged.
		/// </summary>
		public void OnConsumeCreditRecieved(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditStatus)
		{
			this.raise_ConsumeCreditComplete(aCreditStatus);
		}

		public void OnLoginFailed()
		{
			this.raise_LoginFailed();
		}

		/// <summary>
		/// The error string reaches every ErrorOccurred handler as given, including null.
		/// </summary>
		public void OnErrorOccurred(string aError)
		{
			this.raise_ErrorOccurred(aError);
		}

		/// <summary>
		/// MesssageReceived_t takes no arguments and serves five events here: ProvidersReceived,
		/// DownloadStarted, TileMetaDataRecieved, SubscriptionStatusRequestReceived and
		/// LoginFailed.
		/// </summary>
		public event MesssageReceived_t ProvidersReceived
		{
			// Synchronized locks the instance for the whole accessor. Two threads adding at once
			// therefore cannot both read the old list, with one write then overwriting the other
			// and losing a subscriber.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns a new delegate, and combining with a null field yields
				// value itself, so the first subscriber needs no special case. Adding the same
				// handler twice makes it run twice per raise.
				this.providersReceived = (MesssageReceived_t)System.Delegate.Combine(this.providersReceived, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove takes out the last occurrence of value. Removing the only
				// handler sets the field back to null, and removing a handler that was never added
				// leaves the field unchanged.
				this.providersReceived = (MesssageReceived_t)System.Delegate.Remove(this.providersReceived, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_ProvidersReceived()
		{
			// The field is read once into a local before the null check. A concurrent remove that
			// clears the field between the check and the call therefore cannot cause a null
			// invocation, though a just-removed handler may still run from that snapshot.
			MesssageReceived_t messsageReceived_t = null;
			messsageReceived_t = this.providersReceived;
			if (messsageReceived_t != null)
			{
				// Handlers run in the order they were added, on the caller's thread. If one
				// throws, the handlers after it do not run and the exception propagates out
				// through the On method.
				messsageReceived_t.Invoke();
			}
		}

		public event DownloadLimitsChanged_t DownloadLimitsChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.downloadLimitsChanged = (DownloadLimitsChanged_t)System.Delegate.Combine(this.downloadLimitsChanged, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.downloadLimitsChanged = (DownloadLimitsChanged_t)System.Delegate.Remove(this.downloadLimitsChanged, value);
			}
		}

		/// <summary>
		/// Follows the same snapshot-then-invoke pattern as raise_ProvidersReceived, passing the
		/// status through to each handler.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_DownloadLimitsChanged(gcs.TileCountStatus_t value0)
		{
			DownloadLimitsChanged_t downloadLimitsChanged_t = null;
			downloadLimitsChanged_t = this.downloadLimitsChanged;
			if (downloadLimitsChanged_t != null)
			{
				downloadLimitsChanged_t.Invoke(value0);
			}
		}

		/// <summary>
		/// This event's delegate type carries two strings, the estimated file size and the
		/// estimated area size, in the order OnEstimateOverlaySizeChanged received them.
		/// </summary>
		public event EstimateOverlaySizeChanged_t EstimateOverlaySizeChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.estimateOverlaySizeChanged = (EstimateOverlaySizeChanged_t)System.Delegate.Combine(this.estimateOverlaySizeChanged, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.estimateOverlaySizeChanged = (EstimateOverlaySizeChanged_t)System.Delegate.Remove(this.estimateOverlaySizeChanged, value);
			}
		}

		/// <summary>
		/// For example, with handlers A then B subscribed, the call runs A(value0, value1) and then
		/// B(value0, value1), each receiving the same two string references.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_EstimateOverlaySizeChanged(string value0, string value1)
		{
			EstimateOverlaySizeChanged_t estimateOverlaySizeChanged_t = null;
			estimateOverlaySizeChanged_t = this.estimateOverlaySizeChanged;
			if (estimateOverlaySizeChanged_t != null)
			{
				estimateOverlaySizeChanged_t.Invoke(value0, value1);
			}
		}

		public event MesssageReceived_t DownloadStarted
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.downloadStarted = (MesssageReceived_t)System.Delegate.Combine(this.downloadStarted, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.downloadStarted = (MesssageReceived_t)System.Delegate.Remove(this.downloadStarted, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_DownloadStarted()
		{
			MesssageReceived_t messsageReceived_t = null;
			messsageReceived_t = this.downloadStarted;
			if (messsageReceived_t != null)
			{
				messsageReceived_t.Invoke();
			}
		}

		/// <summary>
		/// Handlers receive the overlay name exactly as passed to OnNameChanged.
		/// </summary>
		public event NameChanged_t NameChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.nameChanged = (NameChanged_t)System.Delegate.Combine(this.nameChanged, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.nameChanged = (NameChanged_t)System.Delegate.Remove(this.nameChanged, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_NameChanged(string value0)
		{
			NameChanged_t nameChanged_t = null;
			nameChanged_t = this.nameChanged;
			if (nameChanged_t != null)
			{
				nameChanged_t.Invoke(value0);
			}
		}

		/// <summary>
		/// The field and raise method keep the same spelling as the event, so any rename has to
		/// change all three and OnTileMetaDataReceived together.
		/// </summary>
		public event MesssageReceived_t TileMetaDataRecieved
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.tileMetaDataRecieved = (MesssageReceived_t)System.Delegate.Combine(this.tileMetaDataRecieved, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.tileMetaDataRecieved = (MesssageReceived_t)System.Delegate.Remove(this.tileMetaDataRecieved, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_TileMetaDataRecieved()
		{
			MesssageReceived_t messsageReceived_t = null;
			messsageReceived_t = this.tileMetaDataRecieved;
			if (messsageReceived_t != null)
			{
				messsageReceived_t.Invoke();
			}
		}

		public event MesssageReceived_t SubscriptionStatusRequestReceived
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.subscriptionStatusRequestReceived = (MesssageReceived_t)System.Delegate.Combine(this.subscriptionStatusRequestReceived, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.subscriptionStatusRequestReceived = (MesssageReceived_t)System.Delegate.Remove(this.subscriptionStatusRequestReceived, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_SubscriptionStatusRequestReceived()
		{
			MesssageReceived_t messsageReceived_t = null;
			messsageReceived_t = this.subscriptionStatusRequestReceived;
			if (messsageReceived_t != null)
			{
				messsageReceived_t.Invoke();
			}
		}

		/// <summary>
		/// This is the event that OnConsumeCreditRecieved reaches; no On method with a matching
		/// name exists in this class.
		/// </summary>
		public event ConsumeCreditComplete_t ConsumeCreditComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.consumeCreditComplete = (ConsumeCreditComplete_t)System.Delegate.Combine(this.consumeCreditComplete, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.consumeCreditComplete = (ConsumeCreditComplete_t)System.Delegate.Remove(this.consumeCreditComplete, value);
			}
		}

		/// <summary>
		/// Follows the same snapshot-then-invoke pattern, forwarding the credit consumption status
		/// unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_ConsumeCreditComplete(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t value0)
		{
			ConsumeCreditComplete_t consumeCreditComplete_t = null;
			consumeCreditComplete_t = this.consumeCreditComplete;
			if (consumeCreditComplete_t != null)
			{
				consumeCreditComplete_t.Invoke(value0);
			}
		}

		public event MesssageReceived_t LoginFailed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.loginFailed = (MesssageReceived_t)System.Delegate.Combine(this.loginFailed, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.loginFailed = (MesssageReceived_t)System.Delegate.Remove(this.loginFailed, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_LoginFailed()
		{
			MesssageReceived_t messsageReceived_t = null;
			messsageReceived_t = this.loginFailed;
			if (messsageReceived_t != null)
			{
				messsageReceived_t.Invoke();
			}
		}

		/// <summary>
		/// As with the other events, a failure in one ErrorOccurred handler stops the later ones
		/// from running.
		/// </summary>
		public event ErrorOccurred_t ErrorOccurred
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.errorOccurred = (ErrorOccurred_t)System.Delegate.Combine(this.errorOccurred, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.errorOccurred = (ErrorOccurred_t)System.Delegate.Remove(this.errorOccurred, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_ErrorOccurred(string value0)
		{
			ErrorOccurred_t errorOccurred_t = null;
			errorOccurred_t = this.errorOccurred;
			if (errorOccurred_t != null)
			{
				errorOccurred_t.Invoke(value0);
			}
		}

		/// <summary>
		/// Each of these ten fields holds the combined invocation list for one event and stays null
		/// while the event has no subscribers. The accessors write it under the instance lock, and
		/// the raise methods read it once without locking.
		/// </summary>
		private MesssageReceived_t providersReceived;

		private DownloadLimitsChanged_t downloadLimitsChanged;

		private EstimateOverlaySizeChanged_t estimateOverlaySizeChanged;

		private MesssageReceived_t downloadStarted;

		private NameChanged_t nameChanged;

		private MesssageReceived_t tileMetaDataRecieved;

		private MesssageReceived_t subscriptionStatusRequestReceived;

		private ConsumeCreditComplete_t consumeCreditComplete;

		private MesssageReceived_t loginFailed;

		private ErrorOccurred_t errorOccurred;
	}
}
