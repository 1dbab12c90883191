/*
 * Keeps a multicast delegate of FindExtentsChanged subscribers and calls them, with no arguments,
 * each time OnFindExtentsChanged runs; adding and removing handlers locks on the instance.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace bc
{
	internal class FindExtentsEventsImpl_t : FindExtentsEvents_t
	{
		FindExtentsChangedHandler_t mFindExtentsChanged;

		public virtual event FindExtentsChangedHandler_t
		FindExtentsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mFindExtentsChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mFindExtentsChanged -= value;
			}
		}

		[SpecialName]
		protected virtual void raise_FindExtentsChanged()
		{
			FindExtentsChangedHandler_t aInvoker = null;
			// The delegate is copied to a local so a handler removed on another thread after the
			// null check cannot leave a null to call.
			aInvoker = mFindExtentsChanged;
			if (aInvoker != null)
			{
				aInvoker();
			}
		}

		public FindExtentsEventsImpl_t()
		{
		}

		public void OnFindExtentsChanged()
		{
			raise_FindExtentsChanged();
		}
	}
}
