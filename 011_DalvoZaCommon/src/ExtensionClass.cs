using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DalvoZa.Common
{
    /// <summary>
    /// Symmetric text encryption shared by the programs of this product (command-line data, pipe
    /// replies, stored XML). AES-256-CBC with a key and IV derived in code; the result is
    /// unpadded base64url (only A-Z, a-z, 0-9, '-' and '_'), safe on a command line and in a URL.
    /// Empty or null text stays empty.
    /// </summary>
    public static class ExtensionClass
    {
        private const string KeyPhrase = "DalvoZa.Common.ExtensionClass/text-cipher";
        private static readonly byte[] KeySalt = Encoding.UTF8.GetBytes("DalvoZa.Common.Salt.v1");
        private const int KeyIterations = 10000;

        private static readonly byte[] CipherKey;
        private static readonly byte[] CipherIV;

        static ExtensionClass()
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(KeyPhrase, KeySalt, KeyIterations))
            {
                CipherKey = derive.GetBytes(32);
                CipherIV = derive.GetBytes(16);
            }
        }

        public static string Encript(this string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return string.Empty;
            byte[] cipherBytes = Transform(Encoding.UTF8.GetBytes(plainText), true);
            return Convert.ToBase64String(cipherBytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Reverse of Encript. Text that Encript did not produce throws (FormatException or
        /// CryptographicException).
        /// </summary>
        public static string Decript(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;
            string base64 = cipherText.Trim().Replace('-', '+').Replace('_', '/');
            switch (base64.Length % 4)
            {
                case 2: base64 += "=="; break;
                case 3: base64 += "="; break;
            }
            byte[] plainBytes = Transform(Convert.FromBase64String(base64), false);
            return Encoding.UTF8.GetString(plainBytes);
        }

        private static byte[] Transform(byte[] input, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = CipherKey;
                aes.IV = CipherIV;
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (MemoryStream output = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(input, 0, input.Length);
                    }
                    return output.ToArray();
                }
            }
        }
    }
}
