/*
 * Exposes the application's metadata record as static managed accessors, each of which fetches the
 * record afresh through Module1.GetAppMetaData and reads one field from it. Text fields pass
 * through Module1.ToManagedString before returning. The three flag queries return bool marshalled
 * as a single byte. Version instead fills a buffer the caller owns.
 */
using System;
using System.Runtime.InteropServices;

namespace Native
{
	/// <summary>
	/// Every member is static, so the class is used without an instance; the class is abstract but
	/// still has a public constructor.
	/// </summary>
	internal abstract class AppMetaData_t
	{
		public static unsafe string ProductName()
		{
			return Module1.ToManagedString(Module1.GetProductName(Module1.GetAppMetaData()));
		}

		public static unsafe string InternalName()
		{
			return Module1.ToManagedString(Module1.GetInternalName(Module1.GetAppMetaData()));
		}

		/// <summary>
		/// The caller supplies the storage: aVersion must point to a writable Version_t, which
		/// CopyVersion fills and which is returned so the call can be used inline.
		/// </summary>
		public static unsafe win.Version_t* Version(win.Version_t* aVersion)
		{
			Module1.CopyVersion(aVersion, (win.Version_t*)Module1.GetVersion(Module1.GetAppMetaData()));
			return aVersion;
		}

		public static unsafe string PartNumber()
		{
			return Module1.ToManagedString(Module1.GetPartNumber(Module1.GetAppMetaData()));
		}

		public static unsafe string BetaEmail()
		{
			return Module1.ToManagedString(Module1.GetBetaEmail(Module1.GetAppMetaData()));
		}

		public static unsafe string BuildDate()
		{
			return Module1.ToManagedString(Module1.GetBuildDate(Module1.GetAppMetaData()));
		}

		public static unsafe string BuildTime()
		{
			return Module1.ToManagedString(Module1.GetBuildTime(Module1.GetAppMetaData()));
		}

		public static unsafe string BuildUserId()
		{
			return Module1.ToManagedString(Module1.GetBuildUserId(Module1.GetAppMetaData()));
		}

		public static unsafe string ClassNameGuid()
		{
			return Module1.ToManagedString(Module1.GetClassNameGuid(Module1.GetAppMetaData()));
		}

		/// <summary>
		/// U1 makes the bool cross the native boundary as one byte rather than a four-byte integer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool IsRelease()
		{
			return Module1.IsReleaseBuild(Module1.GetAppMetaData());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool IsBeta()
		{
			return Module1.IsBetaBuild(Module1.GetAppMetaData());
		}

		public static unsafe string BuildType()
		{
			return Module1.ToManagedString(Module1.GetBuildType(Module1.GetAppMetaData()));
		}

		public static unsafe string Copyright()
		{
			return Module1.ToManagedString(Module1.GetCopyright(Module1.GetAppMetaData()));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool HasLocalModifications()
		{
			return Module1.HasLocalModifications(Module1.GetAppMetaData());
		}

		public AppMetaData_t()
		{
		}
	}
}
