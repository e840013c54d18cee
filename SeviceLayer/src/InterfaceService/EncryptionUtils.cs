/*
 * Turns text into its MD5 digest, written as lower-case hexadecimal.
 */
using System.Security.Cryptography;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    public static class EncryptionUtils
    {
        /// <summary>MD5 of the UTF-8 bytes, as 32 lower-case hex digits.</summary>
        public static string Md5(string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                // A null value is hashed as an empty string, so null and "" give the same digest.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? ""));
                var sb = new StringBuilder(32);
                // "x2" keeps leading zeros, so the 16 hash bytes always give 32 characters.
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
