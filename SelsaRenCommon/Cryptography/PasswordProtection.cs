/*
 * Encrypts strings with DPAPI in the current user's scope and carries the result as Base64 text,
 * so only that user account can decrypt it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SelsaRen.Common.Cryptography
{
    /// <summary>Encrypts stored passwords for the current user.</summary>
    public static class PasswordProtection
    {
        public static string Encrypt(string password)
        {
            // A null password is encrypted as empty, so Decrypt gives back an empty string for it.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password ?? string.Empty), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        public static string Decrypt(string encrypted)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }
    }
}
