/*
 * Turns semicolon-separated input lines into output records with a fixed field order, using a
 * column map read from the layouts table. The constructor stores the shared queue, the output
 * writer and the starting counters, then queries the layout straight away, so building an instance
 * needs the database. lerArquivo fills the queue under lock(this) and processa drains it under the
 * same lock. Each line goes through validaRegistro and then gravaRegistro, which writes the record
 * and counts it. lerArquivoBuffer follows the same conversion path but reads the file directly and
 * skips the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace efinanceira.classe
{
    public class ImportaDeclarado
    {
        /// <summary>
        /// Lines shared between the reader and processa; every Enqueue and Dequeue in this class
        /// runs inside lock(this).
        /// </summary>
        public Queue<string> linhas;
        public funcoes funn = new funcoes();
        public StreamWriter tw;
        public string arquivo = "";
        public string id_declarante = "";
        public string nome_declarante = "";
        /// <summary>
        /// countEntrada counts lines queued by lerArquivo and countSaida counts records written by
        /// gravaRegistro, so comparing the two shows progress.
        /// </summary>
        public long countEntrada = 0;
        public long countSaida = 0;
        public long countThread = 0;
        public string arquivoLeitura = "";
        public Conexao conn = new Conexao();
        /// <summary>
        /// Filled by GetLayout; validaRegistro reads only its first row, where columns 3 to 14 hold
        /// the zero-based position of each value within an input line.
        /// </summary>
        public System.Data.DataTable dtLayout = new System.Data.DataTable();
        public string idlayout = "";
        /// <summary>
        /// Both counters are incremented before use, so a call that starts with lastID 41 numbers
        /// its record 42.
        /// </summary>
        public int lastID = -1;
        public int lastCodigo = -1;
        public ImportaDeclarado(Queue<string> linhas, string arquivoLeitura, StreamWriter tw, string IDLayout, int lastID, int lastCodigo)
        {
            this.linhas = linhas;
            this.tw = tw;
            this.arquivoLeitura = arquivoLeitura;
            this.idlayout = IDLayout;
            this.lastID = lastID;
            this.lastCodigo = lastCodigo;
            GetLayout(this.idlayout);
        }
        public void GetLayout(string IDLayout)
        {
            // The id is escaped, and a null id becomes an empty string; an id with no match leaves
            // the table empty, and validaRegistro then fails on Rows[0].
            string stm = "Select * from layouts where id = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(IDLayout ?? "") + "'";
            dtLayout = conn.executeQuery(stm);
        }

        public string validaRegistro(string linha)
        {
            lastID++;
            lastCodigo++;

            // Apostrophes become spaces before the split, and the line is cut at every semicolon,
            // so a layout position past the last field throws IndexOutOfRangeException.
            string linhaAUX = linha.Replace("'", " ");
            string[] array = linhaAUX.Split(';');

            string a = array[Convert.ToInt16(dtLayout.Rows[0][3].ToString())]; //cnpjdec
            string adj = array[Convert.ToInt16(dtLayout.Rows[0][3].ToString())]; //cnpjdec

            if (adj.Length >= 14)
                adj = adj.Substring(0, 2) + "." + adj.Substring(2, 3) + "." + adj.Substring(5, 3) + "/" + adj.Substring(8, 4) + "-" + adj.Substring(12, 2);

            string b = array[Convert.ToInt16(dtLayout.Rows[0][4].ToString())]; //ident
            string c = array[Convert.ToInt16(dtLayout.Rows[0][5].ToString())]; //valor
            string d = array[Convert.ToInt16(dtLayout.Rows[0][6].ToString())]; //mes
            string e = array[Convert.ToInt16(dtLayout.Rows[0][7].ToString())]; //ano
            string f = array[Convert.ToInt16(dtLayout.Rows[0][8].ToString())]; //tiponi
            // Only the name and city go through funn.RemoveSpecialCharacters with true; the other
            // mapped fields are copied as read.
            string g = funn.RemoveSpecialCharacters(array[Convert.ToInt16(dtLayout.Rows[0][9].ToString())], true); //nomeDeclarado
            string h = array[Convert.ToInt16(dtLayout.Rows[0][10].ToString())]; //estado
            string i = funn.RemoveSpecialCharacters(array[Convert.ToInt16(dtLayout.Rows[0][11].ToString())], true); //cidade
            string j = array[Convert.ToInt16(dtLayout.Rows[0][12].ToString())];// pais
            string k = array[Convert.ToInt16(dtLayout.Rows[0][13].ToString())]; // origem
            string l = array[Convert.ToInt16(dtLayout.Rows[0][14].ToString())]; //mosaica

            // The output order is fixed: sequence id, then the code padded to nine digits (42
            // becomes 000000042), then declarant id and name, then fields b to l. Decimal points
            // in the value become commas, so 1234.56 is written as 1234,56.
            string s = lastID.ToString() 
                    + ";" + lastCodigo.ToString().PadLeft(9, Convert.ToChar("0")) 
                    + ";" + id_declarante 
                    + ";" + nome_declarante
                    + ";" + b
                    + ";" + c.Replace(".",",")
                    + ";" + d
                    + ";" + e 
                    + ";" + f 
                    + ";" + g
                    + ";" + h 
                    + ";" + i 
                    + ";" + j
                    + ";" + k 
                    + ";" + l; 

            return s;
        }

        public void gravaRegistro(string registro)
        {
            // Called by processa and lerArquivoBuffer; each call writes exactly one line and adds
            // one to countSaida.
            tw.WriteLine(registro);
            countSaida++;
        }

        public void lerArquivo()
        {
            string result = "";

            // FileShare.ReadWrite allows the file to be opened even while other handles are still
            // writing to it.
            using (FileStream fstream = System.IO.File.Open(this.arquivoLeitura, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            using (BufferedStream buff = new BufferedStream(fstream))
            using (StreamReader tr = new StreamReader(buff))
            {
            while (result != null)
            {
                result = tr.ReadLine();
                if (result != null)
                {
                    // Uses the same lock as the Dequeue in processa, because Queue<T> is not
                    // thread-safe.
                    lock (this)
                    {
                        this.linhas.Enqueue(result);
                        this.countEntrada++;
                    }
                }
            }
            }
        }

        public void lerArquivoBuffer()
        {
            // Reads the whole file once only to count and print its lines, then streams it again
            // in the loop below.
            int size = File.ReadLines(this.arquivoLeitura).Count();
            Console.WriteLine("total de linhas arquivo " + size);

            IEnumerable<string> lines = System.IO.File.ReadLines(this.arquivoLeitura);
            int count = 0;
            foreach (var line in lines)
            {
                string[] words = Regex.Split(line, "\r\n");

                // Each line is converted and written immediately, in file order, without going
                // through the queue.
                this.gravaRegistro(this.validaRegistro(line));
                count++;
            }
        }

        public void processa()
        {

            if (linhas != null)
            {
                string str;
                // The loop stops as soon as it finds the queue empty, so lines enqueued after that
                // point are handled only by a later call.
                for (int w = 0; linhas.Count > 0; w++)
                {
                    string lineaux = "";
                    lock (this)
                    {
                        lineaux = linhas.Dequeue();
                    }
                    if (lineaux != null)
                    {
                        str = validaRegistro(lineaux);
                        gravaRegistro(str);
                    }
                }
            }

        }


    }
}
