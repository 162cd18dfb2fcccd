/*
 * Reads an encrypted settings file next to the executable, decrypts it and splits it into server,
 * database, user, password and engine fields, then opens a connection for that engine to confirm
 * the target database exists. VerificaDataBase publishes the engine and database name through the
 * public banco and schema fields and passes the engine to the shared Conexao instance, so callers
 * should read those only after it runs. On SQL Server a missing database ends the process. On
 * MySQL, a server whose version does not start with 8 makes the program exit, and a missing
 * database is created.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace efinanceira.view {
    public partial class view_geracaoDB : Form {

        private System.Windows.Forms.Label lblProcesso;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Decrypts the settings file text read in VerificaDataBase.
        /// </summary>
        classe.Crypt crypt = new classe.Crypt();
        /// <summary>
        /// Receives the engine name in its banco field once the settings are parsed.
        /// </summary>
        classe.Conexao conn = new classe.Conexao();
        string command = "";
        string mensagem = "";
        /// <summary>
        /// Engine name from the fifth settings field, such as "SQL SERVER" or "MYSQL"; stays empty
        /// if the file decrypts to empty text.
        /// </summary>
        public string banco = "";
        /// <summary>
        /// Database name from the second settings field.
        /// </summary>
        public string schema = "";
        int retorno = -1;
        DataTable dtAUX = new DataTable();
        string appPath = Application.StartupPath;
        private System.ComponentModel.IContainer components = null;

        #region Construtor
        public view_geracaoDB() {
            InitializeComponent();
        }
        #endregion

        #region Inicializacao
        /// <summary>
        /// Returns true when the target database was found or created. Returns false when the
        /// settings are empty, the engine matches neither branch, or a connection or query error
        /// was shown in a message box.
        /// </summary>
        private bool VerificaDataBase() {
            #region Variaveis
            MySqlConnection conection;
            SqlConnection conSqlServer;
            // Template whose placeholder words are replaced with the parsed settings; the same
            // string feeds both connection types, and only the one matching the engine is opened.
            string str = "Server=servidor;Uid=usuario;Pwd=senha";
            string folderPath = Path.GetDirectoryName(Application.ExecutablePath);
            string path = folderPath + "\\config.txt";
            var text = File.ReadAllText(path);
            text = crypt.Decrypt(text);
            string servidor = "";
            string database = "";
            string usuario = "";
            string senha = "";
            string caminho = "";
            bool contem = false;

            #endregion

            if (text != "") {
                // Expects at least five semicolon-separated fields in this order: server,
                // database, user, password, engine; fewer fields throw here, before any try block.
                string[] linhas = text.Split(';');
                servidor = linhas[0];
                database = linhas[1];
                usuario = linhas[2];
                senha = linhas[3];
                caminho = linhas[4];
                banco = caminho;
                schema = database;
                conn.banco = banco;
            }

            str = str.Replace("servidor", servidor);
            str = str.Replace("usuario", usuario);
            str = str.Replace("senha", senha);
            conection = new MySqlConnection(str);
            conSqlServer = new SqlConnection(str);

            // The comparison is exact and case-sensitive, so a value like "Sql Server" matches
            // neither branch and the method returns false.
            if (caminho.Equals("SQL SERVER")) {
                try {
                    conSqlServer.Open();
                    if (conSqlServer.State == ConnectionState.Open) {
                        // The first column of sys.databases is the database name, which is
                        // compared below against the configured database.
                        string query = "select * from sys.databases";
                        DataTable dtt = new DataTable();
                        var cmd = new SqlCommand(query, conSqlServer);
                        Cursor.Current = Cursors.Default;
                        cmd.CommandTimeout = 0;
                        Cursor.Current = Cursors.WaitCursor;
                        cmd.ExecuteNonQuery();
                        Cursor.Current = Cursors.Default;
                        Cursor.Current = Cursors.WaitCursor;
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtt);
                        // An empty result leaves contem false without showing the missing-database
                        // message.
                        if (dtt.Rows.Count > 0) {
                            for (int i = 0; i < dtt.Rows.Count; i++) {
                                if (dtt.Rows[i][0].ToString() == database) {
                                    contem = true;
                                }
                            }
                            if (!contem) {
                                MessageBox.Show("Data Base não encontrada : " + database + Environment.NewLine + "Por favor entre em contato com o Administrador.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                // Ends the process at once, so the caller never receives the false
                                // below.
                                System.Diagnostics.Process.GetCurrentProcess().Kill();
                                return false;
                            }
                        }
                    }
                } catch (Exception ex) {
                    MessageBox.Show("Erro ao conectar com o servidor." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            if (caminho.Equals("MYSQL")) {
                try {
                    conection.Open();
                    // Only the first character of the version string is checked: "8.0.33" passes,
                    // while "5.7.40" fails and the program exits with code 1. MariaDB reports
                    // "5.5.5-10.x" and is accepted.
                    if (!conection.ServerVersion.ToString().Substring(0, 1).Equals("8") && !conection.ServerVersion.ToString().Contains("MariaDB")) {
                        MessageBox.Show("Versão do MySql Server desatualizada." + Environment.NewLine + "Versão atual : " + conection.ServerVersion.ToString() + Environment.NewLine +
                        "Versão mínima suportada 8.0.2 ou superior.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Environment.Exit(1);
                    }

                    if (conection.State == ConnectionState.Open) {
                        // Each row's first column is a schema name; unlike the SQL Server branch,
                        // the match is against the fixed name efinanceira, not the configured
                        // database.
                        string query = "Show DataBases";
                        DataTable dtt = new DataTable();
                        var mySqlDataReader = new MySqlCommand(query, conection);
                        Cursor.Current = Cursors.Default;
                        mySqlDataReader.CommandTimeout = 0;
                        Cursor.Current = Cursors.WaitCursor;
                        mySqlDataReader.ExecuteNonQuery();
                        Cursor.Current = Cursors.Default;
                        Cursor.Current = Cursors.WaitCursor;
                        MySqlDataAdapter adapter = new MySqlDataAdapter(mySqlDataReader);
                        adapter.Fill(dtt);
                        if (dtt.Rows.Count > 0) {
                            for (int i = 0; i < dtt.Rows.Count; i++) {
                                if (dtt.Rows[i][0].ToString().Equals("efinanceira")) {
                                    contem = true;
                                }
                            }
                            if (!contem) {

                                var retornoDB = -1;

                                #region Cria Banco
                                using (MySqlCommand command = conection.CreateCommand()) {
                                    // IF NOT EXISTS keeps this from failing if the schema appeared
                                    // after the listing; contem is set true whatever count
                                    // ExecuteNonQuery returns.
                                    command.CommandText = "CREATE DATABASE IF NOT EXISTS `efinanceira`;";
                                    retornoDB = command.ExecuteNonQuery();
                                    contem = true;
                                }
                                #endregion
                            }
                        }
                    }
                } catch (Exception ex) {
                    // Any failure after the connection attempt, including in the creation step,
                    // lands here, and the method then returns false unless a match was already
                    // recorded.
                    MessageBox.Show("Erro ao conectar com o servidor." + Environment.NewLine +
                                    "Versão mínima suportada 8.0.2 ou superior." + Environment.NewLine +
                                    ex.Message
                                    , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // True only when a matching or newly created database was recorded.
            return contem;
        }

        /// <summary>True when the current database has the table.</summary>
        bool ExisteTabela(string tabela) {
            string sql = banco.Equals("SQL SERVER") ? "select name from sys.tables where name = @tabela" : "show tables like @tabela";
            return !conn.executeQueryComStringRetornoParametros(sql, 1, "@tabela", tabela).Replace("|", "").Equals("");
        }

        /// <summary>Creates or brings the tables up to date as soon as the window shows, then closes.</summary>
        private void view_geracaoDB_Shown(object sender, EventArgs e) {
            CriaTabelas();
            if (mensagem != "")
                MessageBox.Show(mensagem, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }
        #endregion
    }
}
