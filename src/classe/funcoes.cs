/*
 * Shared helpers of the program: the config.txt reader, the next record code of a table, the
 * CPF/CNPJ check digits, the text clean-up applied before values go into the XML events, date
 * normalisation, the trail dump of a dto, the default printer and the compression of a file.
 */
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace efinanceira.classe
{
    public class funcoes
    {
        /// <summary>config.txt beside the exe, decrypted ("servidor;schema;usuario;senha;MYSQL|SQL SERVER[;dominio]"), or "".</summary>
        public string VerificaArqConfig()
        {
            string arquivo = Path.GetDirectoryName(Application.ExecutablePath) + @"\config.txt";
            if (!File.Exists(arquivo))
                return "";
            return new Crypt().Decrypt(File.ReadAllText(arquivo));
        }

        /// <summary>Next codigo of the table: the highest numeric codigo + 1, 9 digits.</summary>
        public string NewCod(string tabela)
        {
            Conexao conn = new Conexao();
            string tipo = conn.banco.Equals("SQL SERVER") ? "BIGINT" : "UNSIGNED";
            string max = conn.executeQueryComStringRetorno("SELECT MAX(CAST(codigo AS " + tipo + ")) FROM " + tabela, 1).Replace("|", "");
            long ultimo;
            long.TryParse(max, out ultimo);
            return (ultimo + 1).ToString("000000000");
        }

        public bool VerificaCPF(string cpf)
        {
            cpf = new string((cpf ?? "").Where(char.IsDigit).ToArray());
            if (cpf.Length != 11 || cpf.Distinct().Count() == 1)
                return false;
            return cpf[9] - '0' == DigitoVerificador(cpf.Substring(0, 9), 10) && cpf[10] - '0' == DigitoVerificador(cpf.Substring(0, 10), 11);
        }

        public bool VerificaCNPJ(string cnpj)
        {
            cnpj = new string((cnpj ?? "").Where(char.IsDigit).ToArray());
            if (cnpj.Length != 14 || cnpj.Distinct().Count() == 1)
                return false;
            return cnpj[12] - '0' == DigitoVerificador(cnpj.Substring(0, 12), 9) && cnpj[13] - '0' == DigitoVerificador(cnpj.Substring(0, 13), 9);
        }

        // CPF weights run down from pesoInicial; CNPJ weights cycle 2..9 from the right.
        private int DigitoVerificador(string numero, int pesoInicial)
        {
            int soma = 0;
            for (int i = 0; i < numero.Length; i++)
            {
                int peso = numero.Length >= 12 ? 2 + (numero.Length - 1 - i) % 8 : pesoInicial - i;
                soma += (numero[i] - '0') * peso;
            }
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        /// <summary>Accents become plain letters (when removerAcentos); characters other than letters,
        /// digits, spaces and the separators ; / | , . - @ _ : are dropped.</summary>
        public string RemoveSpecialCharacters(string texto, bool removerAcentos)
        {
            if (string.IsNullOrEmpty(texto))
                return "";
            if (removerAcentos)
                texto = RemoveAcentos(texto);
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto)
            {
                if (char.IsLetterOrDigit(c) || c == ' ' || ";/|,.-@_:".IndexOf(c) >= 0)
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Accents out and the characters that break XML text (&amp; &lt; &gt; quotes) out.</summary>
        public string RemoveCaractresEspeciais(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";
            return new string(RemoveAcentos(texto).Where(c => "&<>\"'".IndexOf(c) < 0).ToArray());
        }

        private string RemoveAcentos(string texto)
        {
            string decomposto = texto.Normalize(NormalizationForm.FormD);
            return new string(decomposto.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).Normalize(NormalizationForm.FormC);
        }

        /// <summary>A closing date in dd/MM/yyyy, yyyy-MM-dd, ddMMyyyy or yyyyMMdd as dd/MM/yyyy; "" when it is no date.</summary>
        public string ValidaDataEncerramento(string data)
        {
            DateTime dt;
            string[] formatos = { "dd/MM/yyyy", "d/M/yyyy", "yyyy-MM-dd", "ddMMyyyy", "yyyyMMdd", "dd/MM/yyyy HH:mm:ss" };
            if (DateTime.TryParseExact((data ?? "").Trim(), formatos, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return dt.ToString("dd/MM/yyyy");
            return "";
        }

        public string ClasseParaXmlString(XmlDocument doc)
        {
            return new assina().GetXMLAsString(doc);
        }

        /// <summary>"Propriedade: valor" of each public property of the dto, one per line (rastro.registro).</summary>
        public string GetValuesProp(object dto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo p in dto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length == 0)
                    sb.Append(p.Name + ": " + p.GetValue(dto, null) + Environment.NewLine);
            }
            return sb.ToString();
        }

        public string GetDefaultPrint()
        {
            try
            {
                return new PrinterSettings().PrinterName ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>Writes the file gzip-compressed beside it (arquivo + ".gz").</summary>
        public void CompressFile(string arquivo)
        {
            using (FileStream origem = File.OpenRead(arquivo))
            using (FileStream destino = File.Create(arquivo + ".gz"))
            using (GZipStream gz = new GZipStream(destino, CompressionMode.Compress))
            {
                origem.CopyTo(gz);
            }
        }
    }
}
