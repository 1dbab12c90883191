namespace bc
{
	using System;
	using System.Windows.Forms;

	internal partial class ThreadMessages_t : IMessageFilter, IDisposable
	{
		#region Public Methods

		public ThreadMessages_t()
		{
			// Registers the filter with the message loop of the thread that creates it.
			Application.AddMessageFilter (this);
		}

		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		#endregion Public Methods

		#region Based Methods

		/// <summary>
		/// Messages with this id are passed to the thread messaging server and consumed. All other messages
		/// continue to normal dispatch.
		/// </summary>
		public virtual bool PreFilterMessage (ref Message aMessage)
		{
			bool lHandled;

			if (aMessage.Msg == 0x8001)
			{
				Module1.GetThreadMessagingServer().ProcessMessage (ref aMessage);
				lHandled = true;
			}
			else
				lHandled	= false;

			return lHandled;
		}

		#endregion Based Methods

		#region Based Overrides

		/// <summary>
		/// Takes the filter off the thread's message loop.
		/// </summary>
		private void RemoveThreadMessageFilter ()
		{
			Application.RemoveMessageFilter (this);
		}

		// Clean up any resources being used.
		protected virtual void Dispose (bool aDisposing)
		{
			if (aDisposing)
				RemoveThreadMessageFilter();
		}

		#endregion Based Overrides
	}
}
