using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace VALSATRA.Common.StringCryptography
{
    /// <summary>
    /// Mã hóa chuỗi bằng Rijndael (AES). Key and IV are derived from a pass phrase, so the same text
    /// always gives the same Base64 cipher text on every machine.
    /// </summary>
    public static class RijndaelCryptography
    {
        private const string PassPhrase = "VALSATRA.ProductKey";

        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("VALSATRA.Common");

        public static string Encrypt(string plainText)
        {
            return EncryptWith(plainText, PassPhrase);
        }

        /// <summary>
        /// The plain text, or fallback when cipherText is not text that Encrypt wrote.
        /// </summary>
        public static string Decrypt(string cipherText, string fallback)
        {
            try
            {
                return DecryptWith(cipherText, PassPhrase);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        internal static string EncryptWith(string plainText, string passPhrase)
        {
            using (var aes = Create(passPhrase))
            using (var output = new MemoryStream())
            {
                using (var stream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(plainText);
                    stream.Write(bytes, 0, bytes.Length);
                }

                return Convert.ToBase64String(output.ToArray());
            }
        }

        internal static string DecryptWith(string cipherText, string passPhrase)
        {
            using (var aes = Create(passPhrase))
            using (var output = new MemoryStream())
            {
                using (var stream = new CryptoStream(output, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Convert.FromBase64String(cipherText);
                    stream.Write(bytes, 0, bytes.Length);
                }

                return Encoding.UTF8.GetString(output.ToArray());
            }
        }

        private static Aes Create(string passPhrase)
        {
            using (var derive = new Rfc2898DeriveBytes(passPhrase, Salt, 1000))
            {
                var aes = Aes.Create();
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                return aes;
            }
        }
    }
}
