/*
 * Encrypts a string with AES in CBC mode and decrypts it again. The output is the random IV that
 * Aes.Create generates followed by the ciphertext, and decryption relies on that layout by
 * splitting off the first block as the IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;


namespace efinanceira.classe
{
    public class aesCrypt
    {
        public byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key)
        {
            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                // Assigning Key on the next line resets the key size to the key's own length, so
                // 16, 24 or 32 bytes are all accepted.
                aesAlg.KeySize = 128;
                aesAlg.Key = Key;
                aesAlg.Mode = CipherMode.CBC;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor();

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);

                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }

                        // Read only after the writer is disposed, because disposing it flushes the
                        // crypto stream's final padded block. Example: 5 ASCII characters give 16
                        // bytes of ciphertext, 32 bytes in all with the IV.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            return encrypted;
        }

        public string? DecryptStringFromBytes_Aes(byte[] cipherTextCombined, byte[] Key)
        {
            string? plaintext = null;
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;

                // AES blocks are 16 bytes, so the IV is the first 16 bytes and the rest is
                // ciphertext. Input shorter than 16 bytes makes the array size negative and
                // throws.
                byte[] IV = new byte[aesAlg.BlockSize / 8];
                byte[] cipherText = new byte[cipherTextCombined.Length - IV.Length];
                Array.Copy(cipherTextCombined, IV, IV.Length);
                Array.Copy(cipherTextCombined, IV.Length, cipherText, 0, cipherText.Length);
                aesAlg.IV = IV;

                aesAlg.Mode = CipherMode.CBC;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }

    }

}
