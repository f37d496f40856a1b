/*
 * Encrypts and decrypts strings with AES in CBC mode, turning UTF-8 text into Base64 ciphertext
 * and back again. Both methods take the key as an ASCII string and share one static IV, so Decrypt
 * reverses Encrypt only when it is given the same key.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SmartLabel.Common.Utilities
{
    public static class CryptoUtility
    {
        private static readonly byte[] iv = new byte[16];
        public static string GenericKey => "REPLACE_WITH_32_CHAR_SECRET_KEY!";
        /// <summary>
        /// The key must be 16, 24 or 32 ASCII characters, giving AES-128, AES-192 or AES-256; any
        /// other length throws when it is assigned. Padding uses the Aes default, PKCS7, so 5 bytes
        /// of text give 16 bytes of output, which is 24 Base64 characters.
        /// </summary>
        public static string Encrypt(string plainText, string key)
        {
            using Aes aesAlg = Aes.Create();

            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Key = Encoding.ASCII.GetBytes(key);
            aesAlg.IV = iv;

            using MemoryStream msEncrypt = new MemoryStream();
            using ICryptoTransform encryptor = aesAlg.CreateEncryptor();
            using CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

            byte[] data = Encoding.UTF8.GetBytes(plainText);

            csEncrypt.Write(data, 0, data.Length);
            csEncrypt.FlushFinalBlock();
            byte[] encrypted = msEncrypt.ToArray();

            msEncrypt.Close();
            csEncrypt.Close();

            return System.Convert.ToBase64String(encrypted, 0, encrypted.Length);
        }

        /// <summary>
        /// Invalid Base64 throws FormatException, and a wrong key, damaged data or a length that is
        /// not a multiple of 16 throws CryptographicException in FlushFinalBlock. The streams are
        /// closed in either case.
        /// </summary>
        public static string Decrypt(string cipherText, string key)
        {
            using Aes aesAlg = Aes.Create();

            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Key = Encoding.ASCII.GetBytes(key);
            aesAlg.IV = iv;

            MemoryStream msDecrypt = new MemoryStream();
            using ICryptoTransform decryptor = aesAlg.CreateDecryptor();
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write);

            string decryptedString = string.Empty;

            try
            {
                byte[] data = System.Convert.FromBase64String(cipherText);

                csDecrypt.Write(data, 0, data.Length);
                csDecrypt.FlushFinalBlock();
                byte[] decrypted = msDecrypt.ToArray();

                decryptedString = Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
            }
            finally
            {
                msDecrypt.Close();
                csDecrypt.Close();
            }


            return decryptedString;
        }

    }
}
