/*
 * Encryption used by the program. Encrypt/Decrypt protect the program's own data (config.txt,
 * stored passwords, the counter-key table values) with a fixed key of this program, so that the
 * same text always gives the same Base64 (rows are looked up by the encrypted value).
 * GenerateKey/Encrypt2/CryptKeyAES build the encrypted lot: AES-128-CBC of the lot with a fresh
 * key and IV, and that key and IV encrypted with RSA for the tax authority, whose public
 * certificate per environment is the file named by the settings CertificadoRFBProducao (tpAmb 1)
 * and CertificadoRFBHomologacao (tpAmb 2).
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace efinanceira.classe
{
    public class Crypt
    {
        private static readonly byte[] chavePrograma = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("efinanceira.classe.Crypt/chave"));
        private static readonly byte[] ivPrograma = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("efinanceira.classe.Crypt/iv"));

        public string Encrypt(string texto)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateEncryptor(chavePrograma, ivPrograma))
            {
                byte[] dados = Encoding.UTF8.GetBytes(texto ?? "");
                return Convert.ToBase64String(t.TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        /// <summary>The text Encrypt gave, or "" when the input is not such a text.</summary>
        public string Decrypt(string textoCriptografado)
        {
            try
            {
                byte[] dados = Convert.FromBase64String((textoCriptografado ?? "").Trim());
                using (Aes aes = Aes.Create())
                using (ICryptoTransform t = aes.CreateDecryptor(chavePrograma, ivPrograma))
                {
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(dados, 0, dados.Length)).Trim();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>Base64 of "Base64(iv),Base64(chave)" with a fresh IV and key of tamanho bits.</summary>
        public string GenerateKey(int tamanho)
        {
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = tamanho;
                aes.GenerateKey();
                aes.GenerateIV();
                string partes = Convert.ToBase64String(aes.IV) + "," + Convert.ToBase64String(aes.Key);
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(partes));
            }
        }

        /// <summary>AES-CBC (PKCS7) of the text with the IV and key of GenerateKey, Base64.</summary>
        public string Encrypt2(string texto, string chave, int tamanho)
        {
            string[] partes = Encoding.UTF8.GetString(Convert.FromBase64String(chave)).Split(',');
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = tamanho;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform t = aes.CreateEncryptor(Convert.FromBase64String(partes[1]), Convert.FromBase64String(partes[0])))
                {
                    byte[] dados = Encoding.UTF8.GetBytes(texto);
                    return Convert.ToBase64String(t.TransformFinalBlock(dados, 0, dados.Length));
                }
            }
        }

        /// <summary>RSA (PKCS#1 v1.5) of key‖IV with the tax authority's certificate of the environment, Base64.</summary>
        public string CryptKeyAES(byte[] chaveIV, string tpAmb)
        {
            string arquivo = tpAmb.Equals("1") ? Properties.Settings.Default.CertificadoRFBProducao : Properties.Settings.Default.CertificadoRFBHomologacao;
            if (!Path.IsPathRooted(arquivo))
                arquivo = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), arquivo);
            using (RSA rsa = new X509Certificate2(arquivo).GetRSAPublicKey())
            {
                return Convert.ToBase64String(rsa.Encrypt(chaveIV, RSAEncryptionPadding.Pkcs1));
            }
        }
    }
}
