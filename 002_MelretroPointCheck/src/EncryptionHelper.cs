/*
 * Encrypts the stored SMTP password with the framework's data protection for the current user,
 * so the registry holds only text that this user on this machine can turn back.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Melretro.PointCheckCore
{
    public static class EncryptionHelper
    {
        private static readonly byte[] entropy = Encoding.UTF8.GetBytes("Melretro.PointCheck.Smtp");

        /// <summary>
        /// The text encrypted for the current user, as base64.
        /// </summary>
        public static string QuickEncrypt(string text)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Reverses QuickEncrypt. Text that another user or machine encrypted, or that is not
        /// base64, gives "", so the password has to be entered again.
        /// </summary>
        public static string QuickDecrypt(string encrypted)
        {
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), entropy, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (Exception ex) when (ex is CryptographicException || ex is FormatException)
            {
                CoreGlobals.traceLog.ErrorFormat("QuickDecrypt failed: {0}", ex.Message);
                return "";
            }
        }
    }
}
