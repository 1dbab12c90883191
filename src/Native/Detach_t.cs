/*
 * Takes a handler off an object's event, found by name through reflection, for the life of a
 * Detach_t, and puts it back on Dispose unless CancelReattach ran first. While detached, each
 * pending request sits in a list shared by all instances. Requests compare equal by object
 * reference, event name and delegate equality.
 */
using System;
using System.Collections.Generic;

namespace Native
{
internal partial class Detach_t : IDisposable
{
    private DetachRequest_t mRequest;

    /// <summary>
    /// Detaches aHandler from the event named aEventName of aObject until this instance is
    /// disposed; the request is listed in sRequestsList meanwhile.
    /// </summary>
    public Detach_t(System.Object aObject, String aEventName, Delegate aHandler)
    {
        mRequest = new DetachRequest_t(aObject, aEventName, aHandler);
        // The handler comes off before the request is listed, so a removal that throws leaves
        // nothing in the list.
        mRequest.RemoveEventHandler();
        sRequestsList.Add(mRequest);
    }

    /// <summary>
    /// Attaches the handler again, unless CancelReattach was called.
    /// </summary>
    private void DisposeManaged()
    {
        // Null after an earlier Dispose or CancelReattach, so the handler is attached again at
        // most once.
        if (mRequest != null)
        {
            sRequestsList.Remove(mRequest);
            mRequest.AddEventHandler();
            mRequest = null;
        }
    }

    /// <summary>
    /// Leaves the handler detached for good; a later Dispose then does nothing.
    /// </summary>
    public void CancelReattach()
    {
        sRequestsList.Remove(mRequest);
        mRequest = null;
    }

    static List<DetachRequest_t> sRequestsList = new List<DetachRequest_t>();

    protected virtual void Dispose(bool isDisposing)
    {
        if (isDisposing)
        {
            DisposeManaged();
        }
    }

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    private class DetachRequest_t : IEquatable<DetachRequest_t>
    {
        private System.Object mObject;
        private System.Reflection.EventInfo mEventInfo;
        private Delegate mHandler;

        public DetachRequest_t(System.Object aObj, String aEventName, Delegate aHandler)
        {
            mObject = aObj;
            // Null when the type has no public event of this name, and then the constructor's
            // RemoveEventHandler call throws.
            mEventInfo = mObject.GetType().GetEvent(aEventName);
            mHandler = aHandler;
        }

        public void RemoveEventHandler()
        {
            mEventInfo.RemoveEventHandler(mObject, mHandler);
        }

        public void AddEventHandler()
        {
            mEventInfo.AddEventHandler(mObject, mHandler);
        }

        #region IEquatable Members

        public override bool Equals(System.Object aObj)
        {
            DetachRequest_t lReq = null;
            if (aObj == null)
            {
                return base.Equals(aObj);
            }

            lReq = (DetachRequest_t)aObj;
            if (lReq == null)
            {
                throw new InvalidCastException("The 'obj' argument is not a DetachRequest_t.");
            }

            return this.Equals(lReq);
        }

        /// <summary>
        /// Delegates compare by target and method, so a request made anew with the same handler
        /// matches the listed one.
        /// </summary>
        public virtual bool Equals(DetachRequest_t aRequest)
        {
            return (aRequest.mObject == mObject) &&
                   (aRequest.mEventInfo.Name == mEventInfo.Name) &&
                   (aRequest.mHandler == mHandler);
        }
        #endregion
    }
}
} /* namespace */
