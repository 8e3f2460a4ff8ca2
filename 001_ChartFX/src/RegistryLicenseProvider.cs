/*
 * Supplies the license through one static LicenseInstance shared by all types and callers. It
 * reads license keys from the default value under HKEY_CLASSES_ROOT\Licenses.
 */
using System;
using System.ComponentModel;

internal sealed class RegistryLicenseProvider : LicenseProvider, IFormatProvider2 {
	internal static LicenseInstance currentLicense;

	/// <summary>
	/// A fresh license is fetched only when none is cached, or when flag y is set at design time.
	/// Otherwise design time saves the cached key into the context, and flag u marks the old
	/// license aa and replaces the cache with a renewed clone. VerifyAssembly runs on every call
	/// and changes the shared status.
	/// </summary>
	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
		if (currentLicense == null || ((currentLicense.GetEndText() & LicenseFlags.y) != 0 && context.UsageMode == LicenseUsageMode.Designtime)) {
			currentLicense = LicenseHelper.GetLicense(context, type, instance, allowExceptions, this);
		} else if (context != null && context.UsageMode == LicenseUsageMode.Designtime) {
			context.SetSavedLicenseKey(type, currentLicense.LicenseKey);
		} else if ((currentLicense.GetEndText() & LicenseFlags.u) != 0) {
			LicenseInstance previous = currentLicense;
			previous.SetFlags(previous.GetEndText() | LicenseFlags.aa);
			currentLicense = currentLicense.Renew(true, false);
		}
		currentLicense.VerifyAssembly(type);
		return currentLicense;
	}

	/// <summary>
	/// Each failure leaves its own code in status: ae for a security exception, al for other open
	/// errors, u for a missing key, am for a null default value and an for a read error.
	/// </summary>
	string IFormatProvider2.FormatValue(Type type, string subKey, ref LicenseFlags status) {
		string resourceKey = LicenseHelper.GetResourceKey(type, "License.txt");
		string keyPath = "Licenses\\" + resourceKey;
		Microsoft.Win32.RegistryKey key = null;
		if (subKey != null)
			keyPath = keyPath + @"\" + subKey;
		try {
			key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyPath);
		}
		catch (Exception ex) {
			if (ex is System.Security.SecurityException)
				status = LicenseFlags.ae;
			else
				status = LicenseFlags.al;
			return null;
		}
		if (key == null) {
			status = LicenseFlags.u;
			return null;
		}
		try {
			string value = (string)key.GetValue(null);
			key.Close();
			if (value == null)
				status = LicenseFlags.am;
			return value;
		}
		catch {
			status = LicenseFlags.an;
			return null;
		}
	}
}
