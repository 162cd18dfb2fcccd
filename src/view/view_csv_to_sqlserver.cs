/*
 * Loads every CSV file in a chosen folder into a SQL Server table of the same name. btnBusca_Click
 * puts the folder path into txtArquivo. btnExecutar_Click walks that folder and calls
 * DataLoadSqlServer for each .csv file. DataLoadSqlServer gets a connection from classe.Conexao,
 * reads the file into a DataTable whose columns are named by position, rewrites decimal points in
 * fixed columns for some tables, and sends the rows with SqlBulkCopy. Progress and errors are
 * appended to saidaTela, and txtSaida is refreshed after each step so the log redraws while the
 * work runs on the UI thread.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using NumericBox;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Data.SqlTypes;
using System.Linq;

namespace efinanceira.view
{
    public partial class view_csv_to_sqlserver : Form
    {

        /// <summary>
        /// Shared log text. It is never reset, so it keeps growing across all files and every click
        /// of Executar, and txtSaida is always given the whole log.
        /// </summary>
        String saidaTela = "";

        public view_csv_to_sqlserver()
        {
            InitializeComponent();
        }
        private void btnBusca_Click(object sender, EventArgs e)
        {
            // A new dialog starts with an empty SelectedPath. Cancelling it therefore clears
            // txtArquivo, and Executar then returns at once.
            FolderBrowserDialog arquivoBuscado = new FolderBrowserDialog();
            arquivoBuscado.ShowDialog();
            txtArquivo.Text = arquivoBuscado.SelectedPath.ToString();
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            string[] arquivos;
            // txtArquivo is disabled, so only the folder dialog can set this path.
            if (String.IsNullOrEmpty(txtArquivo.Text)) return;
            // GetFiles lists only files directly in the folder, not in subfolders.
            arquivos = System.IO.Directory.GetFiles(txtArquivo.Text);
            DataTable myDataTable = new DataTable();
            DataRow myDataRow;

            for (int x = 0; x <= arquivos.Length - 1; x++)
            {
                var info = new System.IO.FileInfo(arquivos[x]);

                FileSystemInfo fsi = new FileInfo(arquivos[x]);

                // The comparison is case-sensitive, so a file named "DATA.CSV" is skipped.
                if (fsi.Extension.Equals(".csv"))
                {
                    string arquivo = txtArquivo.Text+"\\"+fsi.Name;
                    // The table name is the file name with every ".csv" removed, so
                    // "aplicacao.csv" loads into table "aplicacao".
                    string tabela = fsi.Name.Replace(".csv","");
                    DataLoadSqlServer(arquivo, tabela);
                }
            }
            // This message is shown even when some files failed, because DataLoadSqlServer logs
            // its errors instead of throwing them.
            MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads one semicolon-separated file and bulk-inserts every line, the first line included,
        /// into the table named tabela. Errors after setup are written to the log; they are not
        /// rethrown.
        /// </summary>
        public void DataLoadSqlServer(string arquivo, string tabela)
        {
            var conexao = new classe.Conexao();
            // The returned value is passed to SqlBulkCopy as its connection. If opening it or
            // building the bulk copy fails, the error is not caught in this method.
            var trans = conexao.AbriConexaoSqlServer();

            DataTable myDataTable = new DataTable();
            
            // KeepIdentity writes identity values taken from the file instead of letting the
            // server generate them; no transaction is used.
            SqlBulkCopy tabelaCopia = new SqlBulkCopy(trans, SqlBulkCopyOptions.KeepIdentity, null);

            // A timeout of 0 means no time limit, and a BatchSize of 0 sends all rows as a single
            // batch.
            tabelaCopia.BulkCopyTimeout = 0;
            tabelaCopia.BatchSize = 0;
            // No column mappings are set, so DataTable columns "0", "1", … map to the destination
            // columns by position.
            tabelaCopia.DestinationTableName = tabela;
           
            try {
                saidaTela = saidaTela + "INITIALIZE " + tabela + "...: " + DateTime.Now.ToString() + Environment.NewLine;
                saidaTela = saidaTela + "CONNECTING TO SQL SERVER... : " + DateTime.Now.ToString() + Environment.NewLine;
                txtSaida.Text = saidaTela;
                txtSaida.Refresh();

                try
                {
                    saidaTela = saidaTela + "READ .CSV TO DATATABLE " + tabela + "... : " + DateTime.Now.ToString() + Environment.NewLine;
                    txtSaida.Text = saidaTela;
                    txtSaida.Refresh();

                    string[] dados = File.ReadAllLines(arquivo).ToArray();

                    // For an empty file, the bulk copy and the connection are closed and nothing
                    // is written. No finish line is logged.
                    if (dados.Count() == 0)
                    {
                        tabelaCopia.Close();
                        conexao.FechaConexaoSqlServer(trans);
                        return;
                    }

                    // The first line sets the column count: "a;b;c" gives columns "0", "1" and
                    // "2". A later line with more fields makes Rows.Add throw, and the general
                    // catch below ends the whole file.
                    int Total = dados[0].Split(';').Count();

                    for (int x = 0; x < Total; x++)
                    {
                        myDataTable.Columns.Add(x.ToString());
                    }

                    // For the listed tables, '.' becomes ',' in fixed field positions, so "12.50"
                    // becomes "12,50". A line with fewer fields than the highest index used throws
                    // IndexOutOfRangeException, and loading stops for that file.
                    if (!tabela.Equals("fechamento"))
                        {
                            for (int i = 0; i < dados.Count(); i++)
                        {
                            var value = dados[i].Split(';');

                            if (tabela.Equals("aplicacao"))
                            {
                                value[3] = value[3].Replace(".", ",");
                                value[4] = value[4].Replace(".", ",");
                                value[5] = value[5].Replace(".", ",");
                                value[6] = value[6].Replace(".", ",");
                                String Linha2 = "";

                                // The fields are joined again with ';' and the trailing ';' is cut
                                // off: ["1","2,5"] becomes "1;2,5;" and then "1;2,5".
                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            if (tabela.Equals("beneficio"))
                            {

                                value[6] = value[6].Replace(".", ",");
                                value[7] = value[7].Replace(".", ",");
                                value[8] = value[8].Replace(".", ",");
                                value[9] = value[9].Replace(".", ",");
                                value[10] = value[10].Replace(".", ",");

                                String Linha2 = "";

                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            if (tabela.Equals("cambio"))
                            {

                                value[11] = value[11].Replace(".", ",");
                                value[12] = value[12].Replace(".", ",");
                                value[13] = value[13].Replace(".", ",");

                                String Linha2 = "";

                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            if (tabela.Equals("movimento"))
                            {
                                value[28] = value[28].Replace(".", ",");
                                value[29] = value[29].Replace(".", ",");
                                value[30] = value[30].Replace(".", ",");
                                value[31] = value[31].Replace(".", ",");
                                value[32] = value[32].Replace(".", ",");
                                value[33] = value[33].Replace(".", ",");
                                String Linha2 = "";

                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            if (tabela.Equals("portabilidade"))
                            {
                                value[6] = value[6].Replace(".", ",");

                                String Linha2 = "";

                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            if (tabela.Equals("previdencia"))
                            {
                                value[9] = value[9].Replace(".", ",");
                                value[10] = value[10].Replace(".", ",");
                                value[11] = value[11].Replace(".", ",");
                                value[12] = value[12].Replace(".", ",");

                                String Linha2 = "";

                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            if (tabela.Equals("resgate"))
                            {

                                value[3] = value[3].Replace(".", ",");
                                value[5] = value[5].Replace(".", ",");
                                value[6] = value[6].Replace(".", ",");
                                value[7] = value[7].Replace(".", ",");

                                String Linha2 = "";

                                for (int z = 0; z < value.Count(); z++)
                                {
                                    Linha2 = Linha2 + value[z] + ";";
                                }

                                dados[i] = Linha2.Substring(0, Linha2.Length - 1);
                            }
                            // Every '|' and every literal "\N" is removed before splitting, so a
                            // "\N" field becomes an empty string. This also happens where "\N"
                            // appears inside other text.
                            myDataTable.Rows.Add(dados[i].Replace("|", "").Replace(@"\N", "").Split(';'));
                        }
                    }
                    if (tabela.Equals("fechamento"))
                    {
                        // "fechamento" gets no decimal rewriting, and "\N" is replaced with "0"
                        // instead of being removed.
                        for (int x = 0; x < dados.Count(); x++)
                        {
                            myDataTable.Rows.Add(dados[x].Replace("|", "").Replace(@"\N","0").Split(';'));
                        }
                    }

                    saidaTela = saidaTela + "FINISH READ .CSV TO DATATABLE " + tabela + "... : " + DateTime.Now.ToString() + Environment.NewLine;
                    txtSaida.Text = saidaTela;
                    txtSaida.Refresh();

                    saidaTela = saidaTela + "START BULK INSERT "+tabela+"... : " + DateTime.Now.ToString() + Environment.NewLine;
                    txtSaida.Text = saidaTela;
                    txtSaida.Refresh();

                    // All rows in myDataTable are sent in one call, since BatchSize is 0.
                    tabelaCopia.WriteToServer(myDataTable);
                    tabelaCopia.Close();

                    saidaTela = saidaTela + myDataTable.Rows.Count.ToString() + "LINES UPLOADED " + tabela + "... : " + DateTime.Now.ToString() + Environment.NewLine;
                    saidaTela = saidaTela + "FINISH BULK INSERT " + tabela + "... : " + DateTime.Now.ToString() + Environment.NewLine;
                    txtSaida.Text = saidaTela;
                    txtSaida.Refresh();


                }catch (SqlException ex)
                {
                    // Server-side failures are logged with the full exception. The connection is
                    // still closed below.
                    saidaTela = saidaTela + "FAIL BULK INSERT " + tabela + "... : "+ ex.ToString() + DateTime.Now.ToString() + Environment.NewLine;
                    txtSaida.Text = saidaTela;
                    txtSaida.Refresh();
                }
                catch (Exception ex)
                {
                    // Non-SQL failures, such as a missing file, a short line or a type conversion
                    // error, close the bulk copy and log the error. The text is shown by the
                    // refresh just after this catch.
                    tabelaCopia.Close();
                    saidaTela = saidaTela + ex.ToString() + " : " + DateTime.Now.ToString() + Environment.NewLine;
                }
                txtSaida.Text = saidaTela;
                txtSaida.Refresh();

                // This runs after a successful load and after either inner catch, so the
                // connection is closed for each of these outcomes.
                conexao.FechaConexaoSqlServer(trans);
            }
            catch (Exception error)
            {
                // Catches failures from the logging steps or from closing the connection itself.
                saidaTela = saidaTela +error.ToString()+ " : " + DateTime.Now.ToString() + Environment.NewLine;
                txtSaida.Text = saidaTela;
                txtSaida.Refresh();
            }
            
        }



    }
}
