/*
 * Encrypts and decrypts strings with AES, deriving the key from a password with PBKDF2. Encrypt
 * produces "cipher;iv" with both parts in Base64. Decrypt splits that text at the first ';' to
 * recover the IV, derives the same key and reverses the transform. The key derivation is
 * deterministic, so only the shared password has to match on both sides.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using Foundation;
using AppKit;

namespace HEICConverter
{
    public static class Security
    {
        #region AES

        /// <summary>
        /// Aes.Create supplies a fresh random IV for each call, and it is stored after the ';' so
        /// Decrypt can reuse it. The random key it also generates is replaced by the derived one.
        /// </summary>
        public static String Encrypt(this String clearValue, String encryptionKey)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = CreateKey(encryptionKey);

              return Convert.ToBase64String(AesEncryptStringToBytes(clearValue, aesAlg.Key, aesAlg.IV)) + ";" + Convert.ToBase64String(aesAlg.IV);
            }


        }

        /// <summary>
        /// Throws ArgumentNullException for null or empty text, so an empty string cannot be
        /// encrypted. The text goes through a StreamWriter, so it is encoded as UTF-8 before
        /// encryption.
        /// </summary>
        public static byte[] AesEncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }

            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException("iv");
            }

            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                swEncrypt.Write(plainText);
                            }
                        }
                    }
    
                    // ToArray is read only after the writer and CryptoStream are disposed, because
                    // disposing them flushes the final padded block; reading earlier would lose
                    // the end of the ciphertext.
                    encrypted = msEncrypt.ToArray();
                }
            }
            return encrypted;
        }

        /// <summary>
        /// Runs Rfc2898DeriveBytes with a constant salt and 300 iterations, so a given password
        /// always yields the same key. The default of 32 bytes gives an AES-256 key.
        /// </summary>
        public static byte[] CreateKey(string password, int keyBytes = 32)
        {
            const int Iterations = 300;
            var keyGenerator = new Rfc2898DeriveBytes(password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, Iterations);
            return keyGenerator.GetBytes(keyBytes);
        }

        /// <summary>
        /// Base64 text never contains ';', so the first ';' separates ciphertext from IV. Text
        /// without a ';' makes Substring throw, and bad Base64, a wrong key or bad padding throws
        /// in the calls below. Callers such as ReadEntryFromConfigFile catch these exceptions.
        /// </summary>
        public static string Decrypt(this String encryptedValue, String encryptionKey)
        {
            String iv = encryptedValue.Substring(encryptedValue.IndexOf(';') + 1, encryptedValue.Length - encryptedValue.IndexOf(';') - 1);
            encryptedValue = encryptedValue.Substring(0, encryptedValue.IndexOf(';'));
            return AesDecryptStringFromBytes(Convert.FromBase64String(encryptedValue), CreateKey(encryptionKey), Convert.FromBase64String(iv));
        }

        /// <summary>
        /// Uses the key and IV exactly as given; a key or IV of the wrong length throws when it is
        /// assigned to the Aes object. The plaintext is read back as UTF-8, matching the writer in
        /// AesEncryptStringToBytes.
        /// </summary>
        public static string AesDecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException("cipherText");
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }

            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException("iv");
            }

            // Declare the string used to hold 
            // the decrypted text. 
            string plaintext = null;

            // Create an Aes object 
            // with the specified key and IV. 
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                // Create a decryptor to perform the stream transform.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                    {
                        // Create the streams used for decryption.
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {

                                // Read the decrypted bytes from the decrypting stream 
                                // and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }

            }

            return plaintext;

        }
        #endregion
    }
}
