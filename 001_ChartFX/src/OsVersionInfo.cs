/*
 * Builds a short description of the operating system from Environment.OSVersion, such as "Win32NT
 * 6.1 (Service Pack 1)". The service pack text comes from the kernel32 GetVersionEx call, which
 * fills a sequential structure.
 */
using System;
using System.Runtime.InteropServices;

internal class OsVersionInfo
{
	[StructLayout(LayoutKind.Sequential)]
	private struct VersionInfo
	{
		//Length of the structure
		public int InfoSize;
		public int MajorVersion;
		public int MinorVersion;
		public int BuildNumber;
		public int PlatformId;
		/// <summary>
		/// The service pack text is marshalled in place as a fixed buffer of 128 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string ServicePack;
	}

	[DllImport("kernel32.dll", EntryPoint = "GetVersionEx")]
	private static extern short GetVersionEx(ref VersionInfo aVersionInfo);

	public static string GetOsDescription()
	{
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}.{2} ({3})",
			Environment.OSVersion.Platform, Environment.OSVersion.Version.Major,
			Environment.OSVersion.Version.Minor, GetServicePackName());
	}

	public static string GetServicePackName()
	{
		VersionInfo OSVersionInfo = new VersionInfo();

		//Set structure length
		OSVersionInfo.InfoSize = Marshal.SizeOf(typeof(VersionInfo));

		// The size field is filled in first because GetVersionEx requires it before the call. The
		// return value of the call is not checked.
		GetVersionEx(ref OSVersionInfo);

		// An empty service pack field is reported with fixed text rather than an empty string.
		if (OSVersionInfo.ServicePack == "")
			return "No Service Pack Installed";

		return OSVersionInfo.ServicePack;
	}
}
