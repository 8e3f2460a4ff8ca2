/*
 * Converts OLE Automation dates to DateTime and tests strings for null or empty.
 */
using System;

internal class LicenseHelpers {
	internal static DateTime ToDateTime(double value) {
		return DateTime.FromOADate(value);
	}

	internal static bool IsEmptyString(string value) {
		return value == null || value == String.Empty;
	}
}
