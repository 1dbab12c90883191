/*
 * Holds a string and writes it to a native binary stream as a byte count followed by the bytes
 * from Module1.ProtectString; a null value is written as a count of 0 alone. Disposing drops the
 * reference to the string.
 */
using System;

namespace bc
{
	partial class ProtectedString_t : IDisposable
	{
		private string mValue;

		public ProtectedString_t(string aValue)
		{
			mValue = aValue;
		}

		public ProtectedString_t()
		{
			mValue = null;
		}

		public string Value {
			get {
				return mValue;
			}
			set {
				mValue = value;
			}
		}

		public virtual unsafe void Write(bin.ostream* aStream)
		{
			byte[] buf = null;
			if (mValue == null)
			{
				Module1.WriteToStream(aStream, 0);
			}
			else
			{
				buf = Module1.ProtectString(mValue);
				// Example: if ProtectString returns 5 bytes, the stream gets 5 and then each byte
				// one at a time.
				Module1.WriteToStream(aStream, buf.Length);

				foreach (byte b in buf)
				{
					Module1.WriteToStream(aStream, b);
				}
			}
		}

		/// <summary>
		/// The value is let go, so the plain text is no longer held here.
		/// </summary>
		private void ReleaseResources()
		{
			mValue = null;
		}

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleaseResources();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
