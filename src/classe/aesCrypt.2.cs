/*
 * AES-CBC helpers in which the random IV travels with the data. Encryption writes the 16-byte IV
 * first and the ciphertext after it, and decryption splits that layout back apart. Output of one
 * method is therefore the input of the other when the same key is used. Text passes through the
 * default StreamWriter/StreamReader encoding, which is UTF-8.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
namespace efinanceira.classe
{
    public class aesCrypt
    {
        public byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key)
        {
            byte[] encrypted;
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.KeySize = 128;
                // Assigning Key resizes the algorithm to the key's length, so the array must be
                // 16, 24 or 32 bytes; any other length throws.
                aesAlg.Key = Key;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor();
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // The IV is written before the CryptoStream wraps the buffer, so it sits
                    // unencrypted at the front of the result.
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    using (CryptoStream cryptoStream = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(plainText);
                        }
                        // Read only after the StreamWriter is disposed, because disposing flushes
                        // the final padded block into the buffer.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return encrypted;
        }
        public string DecryptStringFromBytes_Aes(byte[] cipherTextCombined, byte[] Key)
        {
            string plaintext = null;
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                // BlockSize is 128 bits, so the first 16 bytes are taken as the IV; for example,
                // 48 input bytes give a 16-byte IV and 32 bytes of ciphertext. Input shorter than
                // 16 bytes makes the ciphertext length negative and throws.
                byte[] iv = new byte[aesAlg.BlockSize / 8];
                byte[] cipherText = new byte[cipherTextCombined.Length - iv.Length];
                Array.Copy(cipherTextCombined, iv, iv.Length);
                Array.Copy(cipherTextCombined, iv.Length, cipherText, 0, cipherText.Length);
                aesAlg.IV = iv;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(csDecrypt))
                        {
                            plaintext = streamReader.ReadToEnd();
                        }
                    }
                }
            }
            return plaintext;
        }
    }
}
