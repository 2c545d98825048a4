/*
 * Hashes strings to Base64 and encrypts or decrypts strings with AES under a key derived from a
 * password. Encrypt makes a random salt, derives a key with Rfc2898DeriveBytes (PBKDF2), encrypts
 * with the IV that Aes.Create generates, and packs ciphertext, IV and salt into one string.
 * Decrypt splits that string, derives the same key from the password and the stored salt, and
 * reverses the encryption. The async methods do their work synchronously and hand back a completed
 * task.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace SolvaNex.Toolkit.Core.Utilities
{
    public static class CryptographyUtils
    {
        public static string HashSHA1(this string value)
        {
            using(var hash = SHA1.Create())
                return Convert.ToBase64String(hash.ComputeHash(Encoding.UTF8.GetBytes(value)));
        }

        public static string HashSHA256(this string value)
        {
            using (var hash = SHA256.Create())
                return Convert.ToBase64String(hash.ComputeHash(Encoding.UTF8.GetBytes(value)));
        }

        public static string HashSHA384(this string value)
        {
            using (var hash = SHA384.Create())
                return Convert.ToBase64String(hash.ComputeHash(Encoding.UTF8.GetBytes(value)));
        }

        public static string HashSHA512(this string value)
        {
            using (var hash = SHA512.Create())
                return Convert.ToBase64String(hash.ComputeHash(Encoding.UTF8.GetBytes(value)));
        }

        public static async Task<string> Encrypt(this string clearValue, string encryptionKey)
        {
            using (Aes aes = Aes.Create())
            {
                // A new salt on each call means the same text and password give different output;
                // the salt travels in the third part so Decrypt can derive the key again.
                var salt = GenerateSalt();

                // Assign the key to the Aes instance.
                aes.Key = await CreateKey(encryptionKey, salt);

                // The output has the form "cipher;iv;salt", each part Base64, and Base64 never
                // contains ';', so Decrypt can split on it.
                string value = Convert.ToBase64String(AesEncryptStringToBytes(clearValue, aes.Key, aes.IV)) + ";" + Convert.ToBase64String(aes.IV) + ";" + Convert.ToBase64String(salt);

                return value;
            }
        }

        public static byte[] AesEncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            // An empty string also throws here, so encrypting "" fails rather than returning an
            // empty ciphertext.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");

            if (key == null || key.Length <= 0)
                throw new ArgumentNullException("key");

            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException("iv");

            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                using (var encryptor = aesAlg.CreateEncryptor())
                using (var msEncrypt = new MemoryStream())
                {
                    // The writer and CryptoStream are disposed before ToArray, which flushes the
                    // final padded block; reading the memory stream earlier would lose that block.
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                        swEncrypt.Write(plainText);
                    encrypted = msEncrypt.ToArray();
                }
            }

            return encrypted;
        }

        public static async Task<string> Decrypt(this string encryptedValue, string encryptionKey)
        {
            // Expects exactly the three parts Encrypt writes, in that order; a string with fewer
            // parts throws when indexed.
            var parts = encryptedValue.Split(';');
            var key = await CreateKey(encryptionKey, Convert.FromBase64String(parts[2]));
            return AesDecryptStringFromBytes(Convert.FromBase64String(parts[0]), key, Convert.FromBase64String(parts[1]));
        }

        static string AesDecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            if (cipherText is null || cipherText.Length <= 0)
                throw new ArgumentNullException("cipherText");

            if (key is null || key.Length <= 0)
                throw new ArgumentNullException("key");

            if (iv is null || iv.Length <= 0)
                throw new ArgumentNullException("iv");

            string plaintext = null;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                // StreamReader decodes as UTF-8 by default, matching the StreamWriter default used
                // when encrypting.
                using (var decryptor = aesAlg.CreateDecryptor())
                using (var msDecrypt = new MemoryStream(cipherText))
                using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                using (var srDecrypt = new StreamReader(csDecrypt))
                    plaintext = srDecrypt.ReadToEnd();
            }

            return plaintext;
        }

        public static byte[] GenerateSalt()
        {
            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                byte[] salt = new byte[32];
                random.GetBytes(salt);
                return salt;
            }
        }

        /// <summary>
        /// The random salt is not returned, so calling this twice with the same password gives two
        /// different keys.
        /// </summary>
        public static Task<byte[]> CreateKey(string password, int keyBytes = 32)
        {
            return CreateKey(password, GenerateSalt(), keyBytes);
        }

        static Task<byte[]> CreateKey(string password, byte[] salt, int keyBytes = 32)
        {
            // The default of 32 bytes gives a 256-bit AES key; Aes accepts 16, 24 or 32 bytes.
            const int Iterations = 500;
            using (var keyGenerator = new Rfc2898DeriveBytes(password, salt, Iterations))
                return Task.FromResult(keyGenerator.GetBytes(keyBytes));
        }
    }
}
