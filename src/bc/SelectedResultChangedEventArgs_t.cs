/*
 * Carries the result chosen as selected along with a selection-change event; the parameterless
 * constructor stands for no selection and leaves Result null.
 */
using NativeStd;
using System;

namespace bc
{
	//================================================================
	class SelectedResultChangedEventArgs_t : EventArgs
	{

		#region Constructor Declarations

		//--------------------------------------------------------------
		public SelectedResultChangedEventArgs_t(
			FindResult_t aResult)
		{
			// Only the reference is stored; these args never dispose the result, so its owner
			// decides how long it lives.
			mResult = aResult;
		}
		
		//--------------------------------------------------------------
		public SelectedResultChangedEventArgs_t()
		{
			mResult = null;
		}

		#endregion Constructor Declarations

		#region Accessor Declarations

		//--------------------------------------------------------------
		public FindResult_t Result
		{
			get
			{
				FindResult_t aResult = mResult;
				return aResult;
			}
		}

		#endregion Accessor Declarations

		#region Class Member Declarations

		//--------------------------------------------------------------
		private FindResult_t mResult;

		#endregion Class Member Declarations
	} // class SelectedResultChangedEventArgs_t
} // namespace bc
