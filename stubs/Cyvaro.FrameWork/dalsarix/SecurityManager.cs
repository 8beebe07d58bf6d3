// Stand-in for the upload host's security library (Cyvaro.dalsarix.Sicurity), which can't be had.
// The real token format belongs to the outside host; this one encrypts with AES under a key of its own, as base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Cyvaro.dalsarix.Sicurity
{
    public class SecurityManager
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("stand-in upload token");

        public string EncryptString(string text)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes("dalsarix stand-in", Salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                byte[] plain = Encoding.UTF8.GetBytes(text);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
