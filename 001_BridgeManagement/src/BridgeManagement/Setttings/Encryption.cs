/*
 * Encrypts and decrypts strings with AES-CBC under one key derived by PBKDF2 from fixed constants,
 * so text encrypted in one run decrypts in any other. Each output is the Base64 of a 16-byte IV
 * followed by the ciphertext.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BridgeManagement.Setttings
{
    /// <summary>
    /// AES encryption of the files kept under the user's home folder
    /// </summary>
    public class Encryption
    {
        public static readonly string separatorKey = "#|#";

        private static readonly byte[] key = Rfc2898DeriveBytes.Pbkdf2("GABM-Global-Analytics-for-Bridge-Management",
            Encoding.UTF8.GetBytes("BDMzEy6ke8kpNDVgzc+FvQ=="), 10000, HashAlgorithmName.SHA256, 32);

        public static string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // Aes.Create supplies a fresh random IV, so equal plaintexts encrypt differently;
                // the IV is prefixed so that Decrypt can read it back.
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        public static string Decrypt(string cipherText)
        {
            // Null or empty input gives an empty string, while invalid Base64 throws.
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;

            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
            }
        }
    }
}
