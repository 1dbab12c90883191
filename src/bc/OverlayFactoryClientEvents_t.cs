/*
 * Relays status results to subscribers as .NET events. Each of the nine events keeps a multicast
 * delegate field that is changed only under the instance lock. Each public On method forwards to a
 * protected raise method, which invokes whatever handlers are attached at that moment. The same
 * add, remove and read-once-then-invoke pattern repeats for every event, so a change to one should
 * be matched in the others. Handlers run synchronously on the thread that calls the On method, and
 * an exception thrown by one handler stops the handlers after it.
 */
using System.Runtime.CompilerServices;

namespace bc
{
	internal class OverlayFactoryClientEvents_t
	{
		/// <summary>
		/// There is one field per event. ConnectionFailed and ConnectionTimedOut share a delegate
		/// type but keep separate fields, so a handler added to one never receives the other.
		/// </summary>
		private OverlayFactoryClientSessionStartedHandler_t mSessionStartedHandler;
		private OverlayFactoryClientTileMetaDataRequestHandler_t mTileMetadataRequestHandler;
		private OverlayFactoryClientSubscriptionStatusRequestHandler_t mSubscriptionStatusRequestHandler;
		private OverlayFactoryClientConsumeCreditRequestHandler_t mConsumeCreditHandler;
		private OverlayFactoryClientValidationRequestHandler_t mValidationHandler;
		private OverlayFactoryClientRefundRequestHandler_t mRefundCreditHandler;
		private OverlayFactoryClientUnitExchangeRequestHandler_t mConfirmUnitExchangeHandler;
		private OverlayFactoryClientConnectionStatusHandler_t mConnectionFailedHandler;
		private OverlayFactoryClientConnectionStatusHandler_t mConnectionTimedOutHandler;

		public event OverlayFactoryClientSessionStartedHandler_t SessionStarted
		{
			// Synchronized locks on this instance, which is the same lock for every add and remove
			// in the class. For example, adding A then B leaves A+B; removing A leaves B; removing
			// B leaves null.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSessionStartedHandler = (OverlayFactoryClientSessionStartedHandler_t)System.Delegate.Combine(mSessionStartedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSessionStartedHandler = (OverlayFactoryClientSessionStartedHandler_t)System.Delegate.Remove(mSessionStartedHandler, value);
			}
		}

		protected void raise_SessionStarted(gcs.ServiceStatus_t value0)
		{
			OverlayFactoryClientSessionStartedHandler_t handler = null;
			// The field is read once into a local, so the null check and the invoke use the same
			// delegate even if a remove runs between them on another thread. The read itself does
			// not take the lock.
			handler = mSessionStartedHandler;

			// With no handlers the field is null and the event is dropped. The status value is not
			// stored anywhere for later subscribers.
			if (handler != null)
				handler.Invoke(value0);
		}

		public event OverlayFactoryClientTileMetaDataRequestHandler_t TileMetadataRequestComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mTileMetadataRequestHandler = (OverlayFactoryClientTileMetaDataRequestHandler_t)System.Delegate.Combine(mTileMetadataRequestHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mTileMetadataRequestHandler = (OverlayFactoryClientTileMetaDataRequestHandler_t)System.Delegate.Remove(mTileMetadataRequestHandler, value);
			}
		}

		protected void raise_TileMetadataRequestComplete(gcs.ServiceStatus_t value0)
		{
			OverlayFactoryClientTileMetaDataRequestHandler_t handler = null;
			handler = mTileMetadataRequestHandler;

			if (handler != null)
				handler.Invoke(value0);
		}

		public event OverlayFactoryClientSubscriptionStatusRequestHandler_t SubscriptionStatusRequestComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSubscriptionStatusRequestHandler = (OverlayFactoryClientSubscriptionStatusRequestHandler_t)System.Delegate.Combine(mSubscriptionStatusRequestHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSubscriptionStatusRequestHandler = (OverlayFactoryClientSubscriptionStatusRequestHandler_t)System.Delegate.Remove(mSubscriptionStatusRequestHandler, value);
			}
		}

		protected void raise_SubscriptionStatusRequestComplete(gcs.ServiceStatus_t value0)
		{
			OverlayFactoryClientSubscriptionStatusRequestHandler_t handler = null;
			handler = mSubscriptionStatusRequestHandler;

			if (handler != null)
				handler.Invoke(value0);
		}

		public event OverlayFactoryClientConsumeCreditRequestHandler_t ConsumeCreditComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mConsumeCreditHandler = (OverlayFactoryClientConsumeCreditRequestHandler_t)System.Delegate.Combine(mConsumeCreditHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mConsumeCreditHandler = (OverlayFactoryClientConsumeCreditRequestHandler_t)System.Delegate.Remove(mConsumeCreditHandler, value);
			}
		}

		/// <summary>
		/// Both arguments are passed straight through in order: the credit consumption status, then
		/// the service status.
		/// </summary>
		protected void raise_ConsumeCreditComplete(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t value0, gcs.ServiceStatus_t value1)
		{
			OverlayFactoryClientConsumeCreditRequestHandler_t handler = null;
			handler = mConsumeCreditHandler;

			if (handler != null)
				handler.Invoke(value0, value1);
		}

		public event OverlayFactoryClientValidationRequestHandler_t ValidationComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mValidationHandler = (OverlayFactoryClientValidationRequestHandler_t)System.Delegate.Combine(mValidationHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mValidationHandler = (OverlayFactoryClientValidationRequestHandler_t)System.Delegate.Remove(mValidationHandler, value);
			}
		}

		/// <summary>
		/// The success flag comes first and the service status second, the same order used by the
		/// unit-exchange event.
		/// </summary>
		protected void raise_ValidationComplete(bool value0, gcs.ServiceStatus_t value1)
		{
			OverlayFactoryClientValidationRequestHandler_t handler = null;
			handler = mValidationHandler;

			if (handler != null)
				handler.Invoke(value0, value1);
		}

		public event OverlayFactoryClientRefundRequestHandler_t RefundCreditComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mRefundCreditHandler = (OverlayFactoryClientRefundRequestHandler_t)System.Delegate.Combine(mRefundCreditHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mRefundCreditHandler = (OverlayFactoryClientRefundRequestHandler_t)System.Delegate.Remove(mRefundCreditHandler, value);
			}
		}

		/// <summary>
		/// The success flag, the credit balance and the service status are passed through as given,
		/// with no check here.
		/// </summary>
		protected void raise_RefundCreditComplete(bool value0, Globals.CreditBalance value1, gcs.ServiceStatus_t value2)
		{
			OverlayFactoryClientRefundRequestHandler_t handler = null;
			handler = mRefundCreditHandler;

			if (handler != null)
				handler.Invoke(value0, value1, value2);
		}

		public event OverlayFactoryClientUnitExchangeRequestHandler_t ConfirmUnitExchangeComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mConfirmUnitExchangeHandler = (OverlayFactoryClientUnitExchangeRequestHandler_t)System.Delegate.Combine(mConfirmUnitExchangeHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mConfirmUnitExchangeHandler = (OverlayFactoryClientUnitExchangeRequestHandler_t)System.Delegate.Remove(mConfirmUnitExchangeHandler, value);
			}
		}

		protected void raise_ConfirmUnitExchangeComplete(bool value0, gcs.ServiceStatus_t value1)
		{
			OverlayFactoryClientUnitExchangeRequestHandler_t handler = null;
			handler = mConfirmUnitExchangeHandler;

			if (handler != null)
				handler.Invoke(value0, value1);
		}

		public event OverlayFactoryClientConnectionStatusHandler_t ConnectionFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mConnectionFailedHandler = (OverlayFactoryClientConnectionStatusHandler_t)System.Delegate.Combine(mConnectionFailedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mConnectionFailedHandler = (OverlayFactoryClientConnectionStatusHandler_t)System.Delegate.Remove(mConnectionFailedHandler, value);
			}
		}

		/// <summary>
		/// The connection events carry no arguments, so handlers receive nothing that identifies
		/// the request involved.
		/// </summary>
		protected void raise_ConnectionFailed()
		{
			OverlayFactoryClientConnectionStatusHandler_t handler = null;
			handler = mConnectionFailedHandler;

			if (handler != null)
				handler.Invoke();
		}

		public event OverlayFactoryClientConnectionStatusHandler_t ConnectionTimedOut
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mConnectionTimedOutHandler = (OverlayFactoryClientConnectionStatusHandler_t)System.Delegate.Combine(mConnectionTimedOutHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mConnectionTimedOutHandler = (OverlayFactoryClientConnectionStatusHandler_t)System.Delegate.Remove(mConnectionTimedOutHandler, value);
			}
		}

		protected void raise_ConnectionTimedOut()
		{
			OverlayFactoryClientConnectionStatusHandler_t handler = null;
			handler = mConnectionTimedOutHandler;

			if (handler != null)
				handler.Invoke();
		}

		/// <summary>
		/// The raise methods are protected, so code outside this class and its subclasses can fire
		/// events only through public entry points such as this one.
		/// </summary>
		public void OnSessionStarted(gcs.ServiceStatus_t aServiceStatus)
		{
			raise_SessionStarted(aServiceStatus);
		}

		public void OnTileMetadataRequestComplete(gcs.ServiceStatus_t aServiceStatus)
		{
			raise_TileMetadataRequestComplete(aServiceStatus);
		}

		public void OnSubscriptionStatusRequestComplete(gcs.ServiceStatus_t aServiceStatus)
		{
			raise_SubscriptionStatusRequestComplete(aServiceStatus);
		}

		public void OnConsumeCreditComplete(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, gcs.ServiceStatus_t aServiceStatus)
		{
			raise_ConsumeCreditComplete(aCreditConsumptionStatus, aServiceStatus);
		}

		public void OnValidationComplete(bool aSucceeded, gcs.ServiceStatus_t aServiceStatus)
		{
			raise_ValidationComplete(aSucceeded, aServiceStatus);
		}

		public void OnRefundCreditComplete(bool aSucceeded, Globals.CreditBalance aNewCreditBalanceSqKm, gcs.ServiceStatus_t aServiceStatus)
		{
			raise_RefundCreditComplete(aSucceeded, aNewCreditBalanceSqKm, aServiceStatus);
		}

		public void OnConfirmUnitExchangeComplete(bool aSucceeded, gcs.ServiceStatus_t aServiceStatus)
		{
			raise_ConfirmUnitExchangeComplete(aSucceeded, aServiceStatus);
		}

		/// <summary>
		/// Every ConnectionFailed handler runs before this returns, so a slow handler blocks the
		/// caller.
		/// </summary>
		public void OnConnectionFailed()
		{
			raise_ConnectionFailed();
		}

		/// <summary>
		/// Same as OnConnectionFailed, but it reaches only the ConnectionTimedOut handlers.
		/// </summary>
		public void OnConnectionTimedOut()
		{
			raise_ConnectionTimedOut();
		}
	}
}
