/*
 * A managed copy of the Win32 LOGFONT structure for passing fonts across interop. With sequential
 * layout and CharSet.Auto, the face name is marshalled inline as ANSI or Unicode to suit the
 * platform. The dispose pattern has nothing to release.
 */
using System;
using System.Runtime.InteropServices;

namespace clr
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal class LogFont_t : IDisposable
	{
		#region IDisposable implementation

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				//dispose managed resources
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable implementation

		/// <summary>
		/// The marshalled layout follows declaration order, so these fields must stay in LOGFONT's
		/// order and sizes.
		/// </summary>
		public int mHeight;
		public int mWidth;
		public int mEscapement;
		public int mOrientation;
		public int mWeight;
		public byte mItalic;
		public byte mUnderline;
		public byte mStrikeOut;
		public byte mCharSet;

		public byte mOutPrecision;
		public byte mClipPrecision;
		public byte mQuality;
		public byte mPitchAndFamily;
		/// <summary>
		/// 32 is LOGFONT's fixed face-name length, and it includes the terminating null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string mFaceName;
	} //class LogFont_t
} //namespace clr
