/*
 * Encrypts strings into byte payloads laid out as a 16-byte IV, a 32-byte HMAC-SHA256 tag and
 * AES-256-CBC ciphertext, and reverses that after checking the tag. Both keys come from one
 * 64-byte random blob. The blob is created on first use, stored in a fixed subfolder of the common
 * application-data folder and wrapped with DPAPI in machine scope. It is then held in static
 * fields shared by all instances. Encrypt and Decrypt each call EnsureKeys before touching a key,
 * so the blob is read or created lazily and only once per process.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace efinanceira.classe
{
    /// <summary>
    /// Criptografia AES-256-CBC + HMAC-SHA256 com chaves geradas automaticamente
    /// e protegidas via DPAPI (LocalMachine). Formato de saida: IV + MAC + cifra.
    /// 
    /// IMPORTANTE: como as chaves nao sao mais compartilhadas via codigo, cada
    /// maquina gera a sua na primeira execucao. Isso significa que cifras produzidas
    /// por uma maquina nao podem ser decifradas por outra. Para o seu caso (app
    /// single-machine para decifrar credenciais gravadas pela mesma maquina) isso
    /// nao eh problema. Se precisar compartilhar, copie o arquivo s3.key (gerado em
    /// %ProgramData%\CYRERIX\efinanceira\s3.key e protegido por DPAPI).
    /// </summary>
    public class crypto_s3
    {
        /// <summary>
        /// Guards the one-time key load, so concurrent first calls don't each generate and write
        /// their own key file.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Null until LoadOrCreateKeys runs; EnsureKeys checks this field to decide whether loading
        /// is still needed.
        /// </summary>
        private static byte[] _aesKey;   // 32 bytes (AES-256)
        private static byte[] _hmacKey;  // 32 bytes (HMAC-SHA256)

        /// <summary>
        /// The stored blob holds these two lengths back to back: the AES key in bytes 0-31 and the
        /// HMAC key in bytes 32-63.
        /// </summary>
        private const int AES_KEY_LEN  = 32;
        private const int HMAC_KEY_LEN = 32;
        private const int IV_LEN       = 16;
        private const int HMAC_LEN     = 32;

        /// <summary>Encrypt - AES-256-CBC PKCS7 + HMAC-SHA256. Format: [IV 16][HMAC 32][CIPHER]</summary>
        public byte[] Encrypt(string plainText)
        {
            // Null is encrypted as the empty string, which still pads to one full 16-byte block,
            // so the output is never shorter than 64 bytes.
            if (plainText == null) plainText = "";
            EnsureKeys();
            byte[] plain = Encoding.UTF8.GetBytes(plainText);
            // A fresh random IV on every call means encrypting the same text twice gives different
            // payloads.
            byte[] iv = new byte[IV_LEN];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(iv);

            byte[] cipher;
            using (var aes = new AesManaged())
            {
                aes.KeySize = 256;
                aes.BlockSize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = _aesKey;
                aes.IV = iv;
                using (var ms = new MemoryStream())
                using (var enc = aes.CreateEncryptor())
                using (var cs = new CryptoStream(ms, enc, CryptoStreamMode.Write))
                {
                    cs.Write(plain, 0, plain.Length);
                    // FlushFinalBlock writes the PKCS7 padding, so the ciphertext is read only
                    // after it; for example, 20 plaintext bytes become 32 ciphertext bytes.
                    cs.FlushFinalBlock();
                    cipher = ms.ToArray();
                }
            }

            // HMAC over IV + CIPHER
            byte[] ivCipher = new byte[IV_LEN + cipher.Length];
            // The tag covers the IV and the ciphertext together, so changing either one makes
            // Decrypt reject the payload.
            Buffer.BlockCopy(iv, 0, ivCipher, 0, IV_LEN);
            Buffer.BlockCopy(cipher, 0, ivCipher, IV_LEN, cipher.Length);
            byte[] mac;
            using (var h = new HMACSHA256(_hmacKey))
                mac = h.ComputeHash(ivCipher);

            // Output: IV + MAC + CIPHER
            byte[] output = new byte[IV_LEN + HMAC_LEN + cipher.Length];
            // Final layout is bytes 0-15 IV, 16-47 tag and 48 onward ciphertext; Decrypt slices at
            // exactly these offsets.
            Buffer.BlockCopy(iv,     0, output, 0,             IV_LEN);
            Buffer.BlockCopy(mac,    0, output, IV_LEN,        HMAC_LEN);
            Buffer.BlockCopy(cipher, 0, output, IV_LEN + HMAC_LEN, cipher.Length);
            return output;
        }

        /// <summary>Decrypt - valida HMAC e descriptografa.</summary>
        public string Decrypt(byte[] payload)
        {
            // A null or empty payload decrypts to the empty string, mirroring how Encrypt treats
            // null input.
            if (payload == null || payload.Length == 0) return "";
            // Anything under 64 bytes (IV, tag and one AES block) cannot have come from Encrypt,
            // so it is rejected before the keys are loaded.
            if (payload.Length < IV_LEN + HMAC_LEN + 16) throw new CryptographicException("Payload S3 invalido (tamanho insuficiente).");
            EnsureKeys();

            byte[] iv     = new byte[IV_LEN];
            byte[] mac    = new byte[HMAC_LEN];
            byte[] cipher = new byte[payload.Length - IV_LEN - HMAC_LEN];
            Buffer.BlockCopy(payload, 0,                 iv,     0, IV_LEN);
            Buffer.BlockCopy(payload, IV_LEN,            mac,    0, HMAC_LEN);
            Buffer.BlockCopy(payload, IV_LEN + HMAC_LEN, cipher, 0, cipher.Length);

            // Rebuilds the same IV+ciphertext buffer that Encrypt authenticated, so the recomputed
            // tag matches only if both parts are unchanged and the same HMAC key is used.
            byte[] ivCipher = new byte[IV_LEN + cipher.Length];
            Buffer.BlockCopy(iv,     0, ivCipher, 0,      IV_LEN);
            Buffer.BlockCopy(cipher, 0, ivCipher, IV_LEN, cipher.Length);
            byte[] expected;
            using (var h = new HMACSHA256(_hmacKey))
                expected = h.ComputeHash(ivCipher);
            // The tag is checked before any decryption, so altered payloads, or ones made with
            // another key, never reach the AES padding step.
            if (!ConstantTimeEquals(mac, expected))
                throw new CryptographicException("Assinatura HMAC invalida - dados adulterados ou chave incorreta.");

            using (var aes = new AesManaged())
            {
                aes.KeySize = 256;
                aes.BlockSize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = _aesKey;
                aes.IV = iv;
                // A payload written on another machine already fails the tag check above, because
                // each machine creates and keeps its own key file.
                using (var dec = aes.CreateDecryptor())
                using (var ms = new MemoryStream(cipher))
                using (var cs = new CryptoStream(ms, dec, CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs, Encoding.UTF8))
                    return sr.ReadToEnd();
            }
        }

        // ------------------------------------------------------------------
        // Internos
        // ------------------------------------------------------------------
        private static bool ConstantTimeEquals(byte[] a, byte[] b)
        {
            // Every byte pair is XORed and the results ORed together, so the loop always runs the
            // full length wherever the first difference sits.
            if (a.Length != b.Length) return false;
            int diff = 0;
            for (int i = 0; i < a.Length; i++) diff |= a[i] ^ b[i];
            return diff == 0;
        }

        private static void EnsureKeys()
        {
            // Fast path without locking once keys exist; the repeated check inside the lock stops
            // a thread that was waiting from loading a second time.
            if (_aesKey != null) return;
            lock (_lock)
            {
                if (_aesKey != null) return;
                LoadOrCreateKeys();
            }
        }

        private static void LoadOrCreateKeys()
        {
            string dir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CYRERIX", "efinanceira");
            string file = Path.Combine(dir, "s3.key");

            byte[] material;
            // An existing file is unwrapped with machine-scope DPAPI, so it can only be read on
            // the machine that wrote it.
            if (File.Exists(file))
            {
                byte[] blob = File.ReadAllBytes(file);
                material = ProtectedData.Unprotect(blob, null, DataProtectionScope.LocalMachine);
            }
            else
            {
                Directory.CreateDirectory(dir);
                // On the first run, 64 random bytes are generated, wrapped with DPAPI and written;
                // later runs and other processes on the machine reuse that file.
                material = new byte[AES_KEY_LEN + HMAC_KEY_LEN];
                using (var rng = new RNGCryptoServiceProvider())
                    rng.GetBytes(material);
                byte[] protectedBlob = ProtectedData.Protect(material, null, DataProtectionScope.LocalMachine);
                File.WriteAllBytes(file, protectedBlob);
            }

            byte[] aesKey  = new byte[AES_KEY_LEN];
            byte[] hmacKey = new byte[HMAC_KEY_LEN];
            // Splits the blob: the first 32 bytes become the AES key and the next 32 become the
            // HMAC key.
            Buffer.BlockCopy(material, 0,             aesKey,  0, AES_KEY_LEN);
            Buffer.BlockCopy(material, AES_KEY_LEN,   hmacKey, 0, HMAC_KEY_LEN);
            // The AES key is published last, since EnsureKeys treats it as the ready signal.
            _hmacKey = hmacKey;
            _aesKey  = aesKey;
        }
    }
}
