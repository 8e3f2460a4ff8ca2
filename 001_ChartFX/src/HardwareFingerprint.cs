/*
 * Builds a '?'-separated hardware string from WMI queries and compares it with a stored one to
 * decide whether a license still belongs to this machine. ComputeMachineId runs four queries in a
 * fixed order through RunQuery. RunQuery appends one or two properties per row via AppendProperty
 * and lets a row handler skip rows or capture a value. A handler shares one WmiQueryArgs instance
 * across all rows of a query. MatchMachineId accepts the stored id if any network adapter matches;
 * otherwise it compares the remaining fields pairwise, in the order ComputeMachineId wrote them.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using System.Globalization;
using System.IO;

internal struct HardwareFingerprint {
	delegate void WmiRowHandler(WmiQueryArgs args);

	enum FingerprintOptions {
		Default = 0,
		FirstOnly = 1,
		Trim = 2
	}

	class WmiQueryArgs : EventArgs {
		internal ManagementObject Object;
		internal bool Skip;
		internal object Value;

		public WmiQueryArgs() {
		}
	}

	/// <summary>
	/// Always appends a '?' after the value, even when the property is missing, is not a string, or
	/// is null under Trim (the exception is swallowed). Each property therefore occupies exactly
	/// one segment, which keeps positions aligned for MatchMachineId.
	/// </summary>
	static void AppendProperty(ManagementObject row, string property, StringBuilder builder, FingerprintOptions options) {
		try {
			string value = (string)row[property];
			if ((options & FingerprintOptions.Trim) != 0)
				value = value.Trim();
			builder.Append(value);
		}
		catch {
		}
		builder.Append('?');
	}

	/// <summary>
	/// Without FirstOnly the loop stops after the first row that is not skipped. With FirstOnly it
	/// appends every such row and then adds one more '?', leaving an empty segment that ends the
	/// group. Returns the handler's last Value, or null when no handler is given.
	/// </summary>
	static object RunQuery(string query, string firstProperty, string secondProperty, StringBuilder builder, FingerprintOptions options, WmiRowHandler handler) {
		ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\cimv2", query);
		WmiQueryArgs args = null;
		if (handler != null)
			args = new WmiQueryArgs();
		foreach (ManagementObject row in searcher.Get()) {
			if (handler != null) {
				args.Object = row;
				handler(args);
				if (args.Skip)
					continue;
			}
			AppendProperty(row, firstProperty, builder, options);
			if (secondProperty != null)
				AppendProperty(row, secondProperty, builder, options);
			if ((options & FingerprintOptions.FirstOnly) == 0)
				break;
		}
		if ((options & FingerprintOptions.FirstOnly) != 0)
			builder.Append('?');
		searcher.Dispose();
		return handler != null ? args.Value : null;
	}

	private static void FilterAdapter(WmiQueryArgs args) {
		string manufacturer;
		string macAddress;
		try {
			manufacturer = (string)args.Object["Manufacturer"];
			macAddress = (string)args.Object["MACAddress"];
		}
		catch {
			args.Skip = true;
			return;
		}
		// A row counts only when both manufacturer and MAC address are non-empty and the
		// manufacturer does not start with "VMware".
		args.Skip = !(manufacturer != null && manufacturer.Length != 0 && macAddress != null && macAddress.Length != 0) || manufacturer.StartsWith("VMware");
	}

	private static void CaptureWindowsDirectory(WmiQueryArgs args) {
		try {
			args.Value = (string)args.Object["WindowsDirectory"];
		}
		catch {
		}
	}

	internal static string GetWebPlatform() {
		return "Web";
	}

	internal static string ComputeMachineId() {
		string windowsDirectory = null;
		StringBuilder builder;

		builder = new StringBuilder();
		try {
			// The order matters to MatchMachineId. Adapters come first, closed by an empty
			// segment, then manufacturer and model, then OS serial and install date, then the
			// system volume serial, e.g. "M1?M2??Mf?Md?S?I?V?".
			RunQuery("select MACAddress,Manufacturer from win32_networkadapter where Manufacturer<>'Microsoft'", "MACAddress", null, builder, FingerprintOptions.FirstOnly, FilterAdapter);
			RunQuery("select Manufacturer,Model from win32_computersystem", "Manufacturer", "Model", builder, FingerprintOptions.Trim, null);
			windowsDirectory = (string)RunQuery("select WindowsDirectory,SerialNumber,InstallDate from win32_operatingsystem", "SerialNumber", "InstallDate", builder, FingerprintOptions.Default, CaptureWindowsDirectory);
			if (windowsDirectory != null) {
				// The first two characters of the Windows directory give the drive name, e.g.
				// "C:\Windows" yields Name='C:'.
				string diskQuery = string.Format(CultureInfo.CurrentCulture, "select VolumeSerialNumber from win32_logicaldisk where DriveType=3 and Name='{0}{1}'", windowsDirectory[0], windowsDirectory[1]);
				RunQuery(diskQuery, "VolumeSerialNumber", null, builder, FingerprintOptions.Default, null);
			}
		}
		catch {
			// Any WMI failure yields null, which MatchMachineId handles as a missing id.
			return null;
		}
		string machineId = builder.ToString();
		return machineId;
	}

	internal static bool MatchMachineId(LicenseFlags flags, string storedId, ref LicenseFlags status) {
		string currentId;
		if ((flags & LicenseFlags.s) != 0)
			currentId = GetWebPlatform();
		else
			currentId = ComputeMachineId();
		// With no id available, the check passes unless flag t is set.
		if (currentId == null)
			return (flags & LicenseFlags.t) == 0;
		if (currentId == storedId)
			return true;
		// Trace for "M1?M2??Mf?Md?": splitting gives M1, M2, "", Mf, Md, "". The trailing empty
		// piece from the final '?' is not counted, so the count is 5 and the adapter group ends at
		// index 2.
		string[] stored = storedId.Split('?');
		string[] current = currentId.Split('?');
		int storedCount = stored.Length - 1;
		if (stored[storedCount].Length != 0)
			++storedCount;
		int currentCount = current.Length - 1;
		if (current[currentCount].Length != 0)
			++currentCount;
		int storedSeparator = 0;
		int currentSeparator = 0;
		CultureInfo culture = CultureInfo.InvariantCulture;
		// Finds the first empty segment. If there is none, the separator stays 0, so no adapters
		// are compared and field comparison starts at index 1.
		for (int i = 0; i < storedCount; ++i) {
			if (stored[i].Length == 0) {
				storedSeparator = i;
				break;
			}
		}
		for (int i = 0; i < currentCount; ++i) {
			if (current[i].Length == 0) {
				currentSeparator = i;
				break;
			}
		}
		for (int i = 0; i < storedSeparator; ++i) {
			string adapter = stored[i];
			for (int j = 0; j < currentSeparator; ++j) {
				if (adapter == current[j])
					return true;
			}
		}
		// Fields are compared case-insensitively in pairs. The first mismatch stores its 1-based
		// position in the bits from 20 up, e.g. a model mismatch at position 2 sets 0x200000.
		// Comparison stops at the shorter list, so extra fields on either side are ignored.
		int position = 1;
		for (int i = storedSeparator + 1, j = currentSeparator + 1; i < storedCount && j < currentCount; ++i, ++j, ++position) {
			if (String.Compare(stored[i], current[j], true, culture) != 0) {
				status |= (LicenseFlags)(position << 20);
				return false;
			}
		}
		return true;
	}
}
