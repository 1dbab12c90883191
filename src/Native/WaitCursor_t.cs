/*
 * Turns the application-wide wait cursor on when constructed and off again in Dispose, so a using
 * block around slow work restores it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

 namespace Native {
internal class WaitCursor_t : IDisposable
{
	public WaitCursor_t()
	{
		Application.UseWaitCursor = true;
		Cursor.Current = Cursors.WaitCursor;
	}

	private void Cleanup()
	{
		Application.UseWaitCursor = false;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Cleanup();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
}
