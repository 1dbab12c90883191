/*
 * Holds the pages of the create-cache dialog and reads the entered values back from them, and
 * separately relays cache-creation results to subscribers. Each getter returns an empty string
 * when its page has not been created, so callers need no null check on the page. ReleasePages
 * disposes every existing page and clears all references, so a second Dispose finds nothing left
 * to release. The events class lets code raise success or failure through OnCacheCreationSuccess
 * and OnCacheCreationFailure, and the handlers run on the caller's thread.
 */
using System.Runtime.CompilerServices;

namespace bc
{
	internal class OpenCachingCreateCacheDialogPageManager_t : System.IDisposable
	{
		/// <summary>
		/// This is the order of the dialog's pages. Values count up from 0, so eUserAgreementPage
		/// is 0 and eFailurePage is 5.
		/// </summary>
		public enum DialogPage_t
		{
			eUserAgreementPage = 0,
			eDataEntryPage,
			eMultiCachePage,
			eDescAndHintsPage,
			eSuccessPage,
			eFailurePage
		}

		public OpenCachingCreateCacheDialogPageManager_t(OpenCachingCreateCacheDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
		}

		/// <summary>
		/// Pages are disposed before their references are cleared, and a page that was never built
		/// is skipped. Clearing mParentDialog as well means the manager holds no references after
		/// Dispose.
		/// </summary>
		private void ReleasePages()
		{
			if (mOpenCachingUserAgreementPage != null)
			{
				mOpenCachingUserAgreementPage.Dispose();
			}
			if (mOpenCacheDataEntryPage != null)
			{
				mOpenCacheDataEntryPage.Dispose();
			}
			if (mOpenCachingMultiCachePage != null)
			{
				mOpenCachingMultiCachePage.Dispose();
			}
			if (mOpenCacheDescAndHintsPage != null)
			{
				mOpenCacheDescAndHintsPage.Dispose();
			}
			if (mSuccessPage != null)
			{
				mSuccessPage.Dispose();
			}
			if (mFailurePage != null)
			{
				mFailurePage.Dispose();
			}
			mOpenCachingUserAgreementPage = null;
			mOpenCacheDataEntryPage = null;
			mOpenCachingMultiCachePage = null;
			mOpenCacheDescAndHintsPage = null;
			mSuccessPage = null;
			mFailurePage = null;
			mParentDialog = null;
		}

		/// <summary>
		/// The code comes from the user agreement page, not from the data entry page that supplies
		/// the name, type, difficulties and size.
		/// </summary>
		public string GetGeocacheCode()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCachingUserAgreementPage != null)
			{
				theString = mOpenCachingUserAgreementPage.GeocacheCode;
			}

			return theString;
		}

		public string GetGeocacheName()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDataEntryPage != null)
			{
				theString = mOpenCacheDataEntryPage.GeocacheName;
			}
			return theString;
		}

		public string GetGeocacheType()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDataEntryPage != null)
			{
				theString = mOpenCacheDataEntryPage.GeocacheType;
			}
			return theString;
		}

		public string GetTaskDifficulty()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDataEntryPage != null)
			{
				theString = mOpenCacheDataEntryPage.TaskDifficulty;
			}
			return theString;
		}

		public string GetTerrainDifficulty()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDataEntryPage != null)
			{
				theString = mOpenCacheDataEntryPage.TerrainDifficulty;
			}
			return theString;
		}

		public string GetGeocacheSize()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDataEntryPage != null)
			{
				theString = mOpenCacheDataEntryPage.GeocacheSize;
			}
			return theString;
		}

		/// <summary>
		/// The description, hint and tags all come from the desc-and-hints page, and each is empty
		/// until that page exists.
		/// </summary>
		public string GetGeocacheDescription()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDescAndHintsPage != null)
			{
				theString = mOpenCacheDescAndHintsPage.GeocacheDescription;
			}
			return theString;
		}

		public string GetGeocacheHint()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDescAndHintsPage != null)
			{
				theString = mOpenCacheDescAndHintsPage.GeocacheHint;
			}
			return theString;
		}

		public string GetGeocacheTags()
		{
			string theString = null;
			theString = string.Empty;
			if (mOpenCacheDescAndHintsPage != null)
			{
				theString = mOpenCacheDescAndHintsPage.GeocacheTags;
			}
			return theString;
		}

		/// <summary>
		/// Only explicit disposal releases the pages; with a false argument this does nothing.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleasePages();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private OpenCachingCreateCacheDialog_t mParentDialog;
		private OpenCachingUserAgreementPage_t mOpenCachingUserAgreementPage;
		private OpenCacheDataEntryPage_t mOpenCacheDataEntryPage;
		private OpenCachingMultiCachePage_t mOpenCachingMultiCachePage;
		private OpenCacheDescAndHintsPage_t mOpenCacheDescAndHintsPage;
		private OpenCacheCreationSuccessPage_t mSuccessPage;
		private OpenCacheCreationFailurePage_t mFailurePage;
	}

	internal class OpenCachingCreateControllerEvents_t
	{
		/// An event delegate to signal the creation of an open cache cache
		public delegate void SuccessReceived_t(string aGeocacheId);
		public delegate void FailureReceived_t();

		/// <summary>
		/// Each field is null while no handler is attached. Delegate.Combine and Delegate.Remove
		/// build a new delegate every time, so these fields are replaced rather than changed in
		/// place.
		/// </summary>
		private SuccessReceived_t mCacheCreationSuccessHandler;
		private FailureReceived_t mCacheCreationFailureHandler;

		public event SuccessReceived_t CacheCreationSuccess
		{
			// Synchronized locks on this instance, so concurrent add and remove calls cannot lose
			// a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mCacheCreationSuccessHandler = (SuccessReceived_t)System.Delegate.Combine(mCacheCreationSuccessHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mCacheCreationSuccessHandler = (SuccessReceived_t)System.Delegate.Remove(mCacheCreationSuccessHandler, value);
			}
		}

		protected void raise_CacheCreationSuccess(string value0)
		{
			SuccessReceived_t handler = null;
			// The field is read once into a local, so the null check and the call see the same
			// delegate even if a handler is removed meanwhile.
			handler = mCacheCreationSuccessHandler;

			if (handler != null)
				handler.Invoke(value0);
		}

		public event FailureReceived_t CacheCreationFailure
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mCacheCreationFailureHandler = (FailureReceived_t)System.Delegate.Combine(mCacheCreationFailureHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mCacheCreationFailureHandler = (FailureReceived_t)System.Delegate.Remove(mCacheCreationFailureHandler, value);
			}
		}

		protected void raise_CacheCreationFailure()
		{
			FailureReceived_t handler = null;
			handler = mCacheCreationFailureHandler;

			if (handler != null)
				handler.Invoke();
		}

		/// <summary>
		/// This public entry point forwards to the protected raiser, and with no subscribers it
		/// does nothing.
		/// </summary>
		public void OnCacheCreationSuccess(string aGeocacheId)
		{
			raise_CacheCreationSuccess(aGeocacheId);
		}

		public void OnCacheCreationFailure()
		{
			raise_CacheCreationFailure();
		}
	}
}
