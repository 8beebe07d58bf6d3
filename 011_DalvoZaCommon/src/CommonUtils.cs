using System;
using System.Security.Cryptography;
using System.Text;

namespace DalvoZa.Common
{
    /// <summary>
    /// Small helpers shared by the server-side parts.
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// A reference that is the same for the same values in the same order: the SHA-256 of the
        /// values joined by '|' (null as empty), as 64 hex digits, so it fits a VARCHAR(100) column.
        /// </summary>
        public static string GetHashCode(params string[] values)
        {
            string joined = string.Join("|", Array.ConvertAll(values ?? new string[0], v => v ?? string.Empty));
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(joined));
                StringBuilder text = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }
    }
}
