/*
 * Runs SQL text against either a MySQL or a SQL Server database. The constructor picks the engine
 * from the banco string, which it takes from the fifth field of a decrypted config.txt beside the
 * executable. Connection details come separately from funcoes.VerificaArqConfig and are
 * substituted into a connection-string template. That yields a connection the Abri methods open
 * and the Fecha methods close; the process is ended if the settings are missing or opening fails.
 * Most query methods open their own connection, read rows into a DataTable, a string or a
 * Dictionary of DTOs keyed by concatenated columns, then close it. A few overloads use a caller's
 * MySqlConnection on the MySQL path instead.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using efinanceira.dto;
using System.Data.SqlClient;

namespace efinanceira.classe
{
    /// <summary>
    /// Database gateway whose connection settings, template and last-built connections live in
    /// instance fields that every Conecta call overwrites. The query methods below call the Abri
    /// and Fecha methods in that order around each statement, and only the banco field decides
    /// which engine branch runs.
    /// </summary>
    public class Conexao
    {
        /// <summary>
        /// Last MySQL connection built by ConectaBancoMySql. Each call replaces it, and the methods
        /// here use the value returned from that call rather than reading this field back.
        /// </summary>
        private MySqlConnection mysqlConn;
        /// <summary>
        /// Last SQL Server connection built by ConectaBancoSqlServer, replaced on each call just
        /// like mysqlConn.
        /// </summary>
        private SqlConnection sqlConn;
        /// <summary>
        /// Created in setaBanco and used only there, to turn the contents of config.txt into the
        /// text whose fifth field names the engine.
        /// </summary>
        private Crypt crypt;
        /// <summary>
        /// Recreated on every Conecta call. Its VerificaArqConfig result is the semicolon-separated
        /// settings string parsed in ConectaBancoMySql and ConectaBancoSqlServer.
        /// </summary>
        private funcoes funn;
        /// <summary>
        /// Working copy of the connection-string template. Each Conecta call resets it to its
        /// engine's template before substituting placeholders, so text left from a previous call
        /// never carries into the next connection.
        /// </summary>
        private string connectionString = "";
        /// <summary>
        /// _servidor, _nomebanco, _usuario and _senha hold the first four fields of the settings
        /// string. They are cleared at the start of each Conecta call, so a previous call's values
        /// cannot be reused.
        /// </summary>
        private string _servidor = "";
        private string _nomebanco = "";
        private string _usuario = "";
        private string _senha = "";
        /// <summary>
        /// Raw settings string from the most recent VerificaArqConfig call. An empty value makes
        /// the Conecta methods terminate the process instead of building a connection.
        /// </summary>
        private string dadosarqconfig = "";

        /// <summary>
        /// Engine selector compared case-sensitively with exactly "MYSQL" or "SQL SERVER" by the
        /// query methods. Any other value, including the empty string left when the decrypted
        /// config is empty, makes them skip both branches and return their empty default without
        /// sending SQL. Being public, it can be changed after construction to switch engines for
        /// later calls.
        /// </summary>
        public string banco = "";
        /// <summary>
        /// Reads the engine choice once per instance. Any exception from reading or splitting
        /// config.txt is not caught here, so it surfaces from the new Conexao() expression itself.
        /// </summary>
        public Conexao()
        {
            setaBanco();
        }
        /// <summary>
        /// retorna objeto com parametros de conexão setados
        /// </summary>
        public MySqlConnection ConectaBancoMySql()
        {
            // Template in which the words servidor, nomebanco, usuario and senha are placeholders
            // replaced below. AllowLoadLocalInfile lets the MySQL client send local files when a
            // LOAD DATA LOCAL INFILE statement is run through this connection.
            connectionString = "Server=servidor;Database=nomebanco;Uid=usuario;Pwd=senha;AllowLoadLocalInfile=true";
            _servidor = "";
            _nomebanco = "";
            _usuario = "";
            _senha = "";
            // A new funcoes object is made for each call, so the settings are read again every
            // time a connection is built rather than cached.
            funn = new funcoes();
            dadosarqconfig = funn.VerificaArqConfig();
            if (dadosarqconfig != "")
            {
                string[] dados;
                // Fields are positional: server at index 0, database 1, user 2, password 3; the
                // fifth field is read only by setaBanco. For example "host;base;user;pw;MYSQL"
                // produces Server=host;Database=base;Uid=user;Pwd=pw;AllowLoadLocalInfile=true. A
                // string with fewer than four fields throws IndexOutOfRangeException here, and
                // this method does not catch it.
                dados = dadosarqconfig.Split(';');
                _servidor = dados[0];
                _nomebanco = dados[1];
                _usuario = dados[2];
                _senha = dados[3];
            }
            else
            {
                // With no settings there is nothing to connect to, so the whole process is ended
                // at once through Process.Kill. No exception is raised, no finally blocks or form
                // closing events run, and the caller never receives a return value.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

            // Plain Replace runs in this order over the whole string, so text inserted by an
            // earlier replacement is scanned by the later ones. A server value containing the word
            // usuario, for instance, would have that part replaced by the user name on the third
            // step.
            connectionString = connectionString.Replace("servidor", _servidor);
            connectionString = connectionString.Replace("nomebanco", _nomebanco);
            connectionString = connectionString.Replace("usuario", _usuario);
            connectionString = connectionString.Replace("senha", _senha);

            // cria objeto de conexão passando a string de conexão
            Cursor.Current = Cursors.WaitCursor;
            // Only constructs the connection object without opening it. Callers must go through
            // AbriConexaoMySql or call Open themselves, as versionMySql does.
            mysqlConn = new MySqlConnection(connectionString);
            Cursor.Current = Cursors.Default;

            // Returns the same object now held in mysqlConn, still closed.
            return mysqlConn;
        }

        /// <summary>
        /// retorna objeto com parametros de conexão setados
        /// </summary>
        public SqlConnection ConectaBancoSqlServer()
        {
            // Same flow as ConectaBancoMySql, reading the same settings fields in the same order.
            // The SQL Server template has no AllowLoadLocalInfile option, and process termination
            // on empty settings works the same way.
            connectionString = "Server=servidor;Database=nomebanco;Uid=usuario;Pwd=senha";
            _servidor = "";
            _nomebanco = "";
            _usuario = "";
            _senha = "";
            funn = new funcoes();
            dadosarqconfig = funn.VerificaArqConfig();
            if (dadosarqconfig != "")
            {
                string[] dados;
                dados = dadosarqconfig.Split(';');
                _servidor = dados[0];
                _nomebanco = dados[1];
                _usuario = dados[2];
                _senha = dados[3];
            }
            else
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

            connectionString = connectionString.Replace("servidor", _servidor);
            connectionString = connectionString.Replace("nomebanco", _nomebanco);
            connectionString = connectionString.Replace("usuario", _usuario);
            connectionString = connectionString.Replace("senha", _senha);

            // cria objeto de conexão passando a string de conexão
            Cursor.Current = Cursors.WaitCursor;
            // Constructed closed. AbriConexaoSqlServer is the method that opens it, and query
            // methods go through that path.
            sqlConn = new SqlConnection(connectionString);
            Cursor.Current = Cursors.Default;

            return sqlConn;
        }
        /// <summary>
        /// Método que abre conexão com o banco
        /// </summary>
        /// <returns> retorna objeto de conexão aberto.</returns>
        public MySqlConnection AbriConexaoMySql()
        {
            // Every call builds and opens a fresh connection, so each query method works on its
            // own connection rather than a shared one kept in this object.
            MySqlConnection conn = ConectaBancoMySql();
            try
            {
                // Cursor.Current switches the mouse cursor on the calling UI thread to the
                // hourglass while Open blocks, then back to the default once it returns.
                Cursor.Current = Cursors.WaitCursor;
                // Open is where wrong settings, an unreachable server or rejected credentials
                // surface as an exception.
                conn.Open();
                Cursor.Current = Cursors.Default;
                return conn;
            }
            catch (Exception ex)
            {
                // On failure the user sees the driver's message, and the process is killed right
                // after. Callers of the Abri methods therefore never continue with an unopened
                // connection; the return below is not reached once Kill takes effect.
                MessageBox.Show("Falha ao abrir a conexão com o Banco de Dados." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                return conn;
            }
        }

        /// <summary>
        /// Método que abre conexão com o banco
        /// </summary>
        /// <returns> retorna objeto de conexão aberto.</returns>
        public SqlConnection AbriConexaoSqlServer()
        {
            // Builds a fresh SQL Server connection for each call, mirroring AbriConexaoMySql.
            SqlConnection conn = ConectaBancoSqlServer();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                conn.Open();
                Cursor.Current = Cursors.Default;
                return conn;
            }
            catch (Exception ex)
            {
                // Same failure handling as the MySQL version: a message box with the driver's
                // text, then process termination.
                MessageBox.Show("Falha ao abrir a conexão com o Banco de Dados." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                return conn;
            }
        }

        /// <summary>
        /// Fecha a conexão  e libera memória
        /// </summary>
        /// <param name="conexao">conexão a ser fechada</param>
        public void FechaConexaoSqlServer(SqlConnection conexao)
        {
            // Close errors, including the NullReferenceException raised when conexao is null, are
            // caught and reported in a message box without the exception text. The method does not
            // rethrow, so callers carry on as if the close succeeded.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Close returns a pooled connection to the pool; closing an already closed
                // connection is allowed by ADO.NET and does not throw.
                conexao.Close();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Falha ao fechar a conexão com o Banco de Dados.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fecha a conexão  e libera memória
        /// </summary>
        /// <param name="conexao">conexão a ser fechada</param>
        public void FechaConexaoMysql(MySqlConnection conexao)
        {
            // MySQL counterpart of FechaConexaoSqlServer, with identical error handling and the
            // same behaviour for a null argument.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                conexao.Close();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Falha ao fechar a conexão com o Banco de Dados.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Método que executa sql que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>datatable com resultado da consulta</returns>
        public DataTable executeQuery(string commandSql)
        {
            // The DataTable is created before the try so the catch can return it. On failure the
            // caller receives whatever rows Fill had added, usually none, instead of an exception.
            DataTable dt = new DataTable();
            // Both connections start null and are assigned as soon as a branch opens one, so the
            // catch block can tell which one needs closing.
            MySqlConnection connMySql = null;
            SqlConnection connSqlServer = null;
            try
            {
                // Exactly one of the two branches runs for a recognised banco. With any other
                // value no SQL is sent and an empty DataTable is returned.
                if (banco.Equals("MYSQL"))
                {
                    // The chained assignment stores the opened connection both in the local used
                    // by this branch and in connMySql, so the catch can close it.
                    MySqlConnection conn = connMySql = AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    // A CommandTimeout of 0 removes the time limit, so a slow query keeps the UI
                    // thread blocked until the server finishes.
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // Fill executes the command through the adapter and adds one DataRow per
                    // result row, with DataTable columns named and typed after the result set.
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    // The connection is closed on success. If Fill throws, this line is skipped
                    // and the catch closes the connection instead.
                    FechaConexaoMysql(conn);
                }
                // The SQL Server path mirrors the MySQL one step for step, recording its
                // connection in connSqlServer for the catch.
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = connSqlServer = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn);
                }


                return dt;
            }
            catch (Exception ex)
            {
                // Closes whichever connection was opened. When the failure happened before any
                // connection was assigned, both are null and nothing is closed.
                if (connMySql != null) FechaConexaoMysql(connMySql);
                if (connSqlServer != null) FechaConexaoSqlServer(connSqlServer);
                // Reports the failure with the driver's message and returns the possibly empty
                // table, so callers cannot tell an error from a query that matched no rows.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQuery." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dt;
            }
        }

        /// <summary>
        /// Método que executa sql que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, string> executeReader(string commandSql, string opc)
        {
            // Builds a lookup from a composite text key to the row's first column, with opc
            // choosing which columns form the key. An opc other than DECLARADO, PAIS, MOVIMENTO,
            // CAMBIO or PREVIDENCIA opens the reader but reads nothing and returns an empty
            // dictionary.
            Dictionary<string, string> retorno = new Dictionary<string, string>();
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;

                    // ExecuteReader streams rows forward only. HasRows is false for an empty
                    // result, in which case the loops are skipped and the dictionary stays empty.
                    MySqlDataReader rd = cmd.ExecuteReader();

                    // DECLARADO keys are column 1 followed by column 2 with no separator, and the
                    // value is column 0 read as text. Without a separator, parts "AB" + "C" and
                    // "A" + "BC" both give "ABC", and only the first such row is kept.
                    if (opc.Equals("DECLARADO"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    if (!retorno.ContainsKey(rd.GetString(1) + rd.GetString(2)))
                                    {
                                        // Only the first row for a key is stored; later duplicates
                                        // are skipped by the ContainsKey test above, which keeps
                                        // Add from throwing ArgumentException.
                                        retorno.Add(rd.GetString(1) + rd.GetString(2), rd.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    // The inner catch rethrows unchanged, so any read error, such
                                    // as GetString on a NULL column, ends the loop and lands in
                                    // the outer catch. That catch then returns the entries added
                                    // so far.
                                    throw;
                                }
                            }
                        }
                    }

                    // PAIS uses column 0 as both key and value, so the result acts as the set of
                    // distinct values in that column.
                    if (opc.Equals("PAIS"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    if (!retorno.ContainsKey(rd.GetString(0)))
                                    {
                                        retorno.Add(rd.GetString(0), rd.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    // MOVIMENTO keys concatenate columns 2 to 7 in order, and the value is column
                    // 0.
                    if (opc.Equals("MOVIMENTO"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    // Example: columns 2 to 7 holding "10", "20", "A", "B", "C",
                                    // "99" give the key "1020ABC99".
                                    string lista = rd.GetString(2) + rd.GetString(3) + rd.GetString(4) + rd.GetString(5)
                                                        + rd.GetString(6) + rd.GetString(7);
                                    if (!retorno.ContainsKey(lista))
                                    {
                                        retorno.Add(lista, rd.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    // CAMBIO keys are column 2 followed by column 3, and the value is column 0.
                    if (opc.Equals("CAMBIO"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    string lista = rd.GetString(2) + rd.GetString(3);
                                    if (!retorno.ContainsKey(lista))
                                    {
                                        retorno.Add(lista, rd.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }


                    // PREVIDENCIA keys concatenate columns 2 through 8, one column more than
                    // MOVIMENTO, and the value is column 0.
                    if (opc.Equals("PREVIDENCIA"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    string lista = rd.GetString(2) + rd.GetString(3) + rd.GetString(4) + rd.GetString(5) + rd.GetString(6) + rd.GetString(7) + rd.GetString(8);
                                    if (!retorno.ContainsKey(lista))
                                    {
                                        retorno.Add(lista, rd.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    FechaConexaoMysql(conn);
                }
                // The SQL Server branch builds the same keys from the same columns but reads the
                // value in column 0 with GetInt32. That column must therefore be an int; any other
                // type throws InvalidCastException into the outer catch. For example, 42 is stored
                // as "42".
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;

                    SqlDataReader rd = cmd.ExecuteReader();

                    if (opc.Equals("DECLARADO"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    if (!retorno.ContainsKey(rd.GetString(1) + rd.GetString(2)))
                                    {
                                        retorno.Add(rd.GetString(1) + rd.GetString(2), rd.GetInt32(0).ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    if (opc.Equals("PAIS"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    // PAIS reads column 0 as text here too, so unlike the other
                                    // options it does not require an int column on SQL Server.
                                    if (!retorno.ContainsKey(rd.GetString(0)))
                                    {
                                        retorno.Add(rd.GetString(0), rd.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    if (opc.Equals("MOVIMENTO"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    string lista = rd.GetString(2) + rd.GetString(3) + rd.GetString(4) + rd.GetString(5)
                                                        + rd.GetString(6) + rd.GetString(7);
                                    if (!retorno.ContainsKey(lista))
                                    {
                                        retorno.Add(lista, rd.GetInt32(0).ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    if (opc.Equals("CAMBIO"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {

                                try
                                {
                                    string lista = rd.GetString(2) + rd.GetString(3);
                                    if (!retorno.ContainsKey(lista))
                                    {
                                        retorno.Add(lista, rd.GetInt32(0).ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    if (opc.Equals("PREVIDENCIA"))
                    {
                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {
                                try
                                {
                                    string lista = rd.GetString(2) + rd.GetString(3) + rd.GetString(4) + rd.GetString(5) + rd.GetString(6) + rd.GetString(7) + rd.GetString(8);
                                    if (!retorno.ContainsKey(lista))
                                    {
                                        retorno.Add(lista, rd.GetInt32(0).ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    FechaConexaoSqlServer(conn);
                }
                // Reached after the chosen branch finishes. For an unrecognised banco the empty
                // dictionary is returned.
                return retorno;
            }
            catch (Exception ex)
            {
                // Shows the failure with the driver's message and returns the partly filled
                // dictionary, so a failure midway yields only the rows stored before it.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQuery." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return retorno;
            }
        }

        /// <summary>
        /// Método que executa sql de Declarado que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_declarado> executeReaderDeclarado(string commandSql)
        {
            // Unlike executeReader, this method has no try/catch, so any database or conversion
            // error propagates straight to the caller.
            Dictionary<string, dto_declarado> retorno = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Rows are keyed by column 4 followed by column 5, the values later stored
                        // as Tpni and Numni. The first row per key wins, and its DTO copies
                        // columns 0 to 14 in order.
                        string lista = rd.GetString(4) + rd.GetString(5);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Id = rd.GetString(0);
                            declarado.Codigo = rd.GetString(1);
                            declarado.Id_declarante = rd.GetString(2);
                            declarado.Nome_declrante = rd.GetString(3);
                            declarado.Tpni = rd.GetString(4);
                            declarado.Numni = rd.GetString(5);
                            // Columns 6, 7, 8 and 10 to 14 may be NULL and become "". The others
                            // are read with GetString, which throws on a NULL, so the query must
                            // supply values in columns 0 to 5 and 9.
                            declarado.Tpdeclarado = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            declarado.Numnif = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            declarado.Paisnif = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            declarado.Nome = rd.GetString(9);
                            declarado.Dtnasc = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            declarado.Endereco = rd.IsDBNull(11) ? "" : rd.GetString(11);
                            declarado.Paisend = rd.IsDBNull(12) ? "" : rd.GetString(12);
                            declarado.Paisres = rd.IsDBNull(13) ? "" : rd.GetString(13);
                            declarado.Paisnac = rd.IsDBNull(14) ? "" : rd.GetString(14);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                // Closes the connection once all rows have been read; nothing is returned early
                // from inside the loop.
                FechaConexaoMysql(conn);
            }
            // The SQL Server branch differs only in reading column 0 with GetInt32, so the id
            // column there must be an int.
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(4) + rd.GetString(5);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Id = rd.GetInt32(0).ToString();
                            declarado.Codigo = rd.GetString(1);
                            declarado.Id_declarante = rd.GetString(2);
                            declarado.Nome_declrante = rd.GetString(3);
                            declarado.Tpni = rd.GetString(4);
                            declarado.Numni = rd.GetString(5);
                            declarado.Tpdeclarado = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            declarado.Numnif = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            declarado.Paisnif = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            declarado.Nome = rd.GetString(9);
                            declarado.Dtnasc = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            declarado.Endereco = rd.IsDBNull(11) ? "" : rd.GetString(11);
                            declarado.Paisend = rd.IsDBNull(12) ? "" : rd.GetString(12);
                            declarado.Paisres = rd.IsDBNull(13) ? "" : rd.GetString(13);
                            declarado.Paisnac = rd.IsDBNull(14) ? "" : rd.GetString(14);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            // With banco matching neither engine no query runs and an empty dictionary is
            // returned.
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Declarado que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_declarado> executeReaderDeclaradoSemMascara(string commandSql)
        {
            // Same mapping as executeReaderDeclarado, except that column 5 has commas, dots,
            // hyphens, slashes and spaces removed, both in the key and in Numni. Numbers that
            // differ only in that formatting collapse into one entry.
            Dictionary<string, dto_declarado> retorno = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Example: column 4 "X" and column 5 "12.345/6-7" give the key "X1234567".
                        // A later row with "X" and "1234567" is then a duplicate and is skipped.
                        string lista = rd.GetString(4) + rd.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Id = rd.GetString(0);
                            declarado.Codigo = rd.GetString(1);
                            declarado.Id_declarante = rd.GetString(2);
                            declarado.Nome_declrante = rd.GetString(3);
                            declarado.Tpni = rd.GetString(4);
                            declarado.Numni = rd.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            // In this MySQL branch columns 6 to 14 are read with GetString without
                            // NULL checks, so a NULL in any of them throws. The SQL Server branch
                            // below maps those NULLs to "".
                            declarado.Tpdeclarado = rd.GetString(6);
                            declarado.Numnif = rd.GetString(7);
                            declarado.Paisnif = rd.GetString(8);
                            declarado.Nome = rd.GetString(9);
                            declarado.Dtnasc = rd.GetString(10);
                            declarado.Endereco = rd.GetString(11);
                            declarado.Paisend = rd.GetString(12);
                            declarado.Paisres = rd.GetString(13);
                            declarado.Paisnac = rd.GetString(14);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Same stripping as the MySQL branch, so both engines produce identical
                        // keys for identical data.
                        string lista = rd.GetString(4) + rd.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Id = rd.GetInt32(0).ToString();
                            declarado.Codigo = rd.GetString(1);
                            declarado.Id_declarante = rd.GetString(2);
                            declarado.Nome_declrante = rd.GetString(3);
                            declarado.Tpni = rd.GetString(4);
                            declarado.Numni = rd.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            declarado.Tpdeclarado = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            declarado.Numnif = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            declarado.Paisnif = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            declarado.Nome = rd.GetString(9);
                            declarado.Dtnasc = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            declarado.Endereco = rd.IsDBNull(11) ? "" : rd.GetString(11);
                            declarado.Paisend = rd.IsDBNull(12) ? "" : rd.GetString(12);
                            declarado.Paisres = rd.IsDBNull(13) ? "" : rd.GetString(13);
                            declarado.Paisnac = rd.IsDBNull(14) ? "" : rd.GetString(14);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Declarado que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_declarado> executeReaderDeclaradoNUMNI(string commandSql)
        {
            // Collects the distinct values of column 0 as keys, each mapped to a DTO whose only
            // filled property is Numni. Other properties keep whatever defaults dto_declarado
            // gives them.
            Dictionary<string, dto_declarado> retorno = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Only column 0 is read, so the query may return a single column. The key
                        // and Numni are the same text, without stripping.
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Numni = rd.GetString(0);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Numni = rd.GetString(0);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Declarado que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_declarado> executeReaderDeclaradoID(string commandSql)
        {
            // Maps column 0 to a DTO carrying just Id and Endereco, which comes from column 1. The
            // first row per id wins.
            Dictionary<string, dto_declarado> retorno = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Id = rd.GetString(0);
                            declarado.Endereco = rd.GetString(1);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // SQL Server reads the id as an int and uses its text form as the key, so
                        // 7 becomes "7" and column 0 must be an int.
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_declarado declarado = new dto_declarado();
                            declarado.Id = rd.GetInt32(0).ToString();
                            declarado.Endereco = rd.GetString(1);

                            retorno.Add(lista, declarado);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Proprietario que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_proprietario> executeReaderProprietario(string commandSql)
        {
            // Keyed by column 0 alone, so each distinct id gives one dto_proprietario filled from
            // columns 0 to 15. Every column is read with GetString, or GetInt32 for the SQL Server
            // id, so none may be NULL.
            Dictionary<string, dto_proprietario> retorno = new Dictionary<string, dto_proprietario>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_proprietario proprietario = new dto_proprietario();
                            proprietario.Id = rd.GetString(0);
                            proprietario.Codigo = rd.GetString(1);
                            proprietario.Id_declarado = rd.GetString(2);
                            proprietario.Nome_declarado = rd.GetString(3);
                            proprietario.Tpni = rd.GetString(4);
                            proprietario.Numni = rd.GetString(5);
                            proprietario.Numnif = rd.GetString(6);
                            proprietario.Paisnif = rd.GetString(7);
                            proprietario.Nome = rd.GetString(8);
                            proprietario.Dtnasc = rd.GetString(9);
                            proprietario.Endereco = rd.GetString(10);
                            proprietario.Paisend = rd.GetString(11);
                            proprietario.Paisres = rd.GetString(12);
                            proprietario.Paisnac = rd.GetString(13);
                            // Reportavel and Id_declarante come from the last two columns, 14 and
                            // 15, so the query's column order must match this list exactly.
                            proprietario.Reportavel = rd.GetString(14);
                            proprietario.Id_declarante = rd.GetString(15);

                            retorno.Add(lista, proprietario);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // The SQL Server key is the int id's text, consistent with the Id property
                        // set just below.
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_proprietario proprietario = new dto_proprietario();
                            proprietario.Id = rd.GetInt32(0).ToString();
                            proprietario.Codigo = rd.GetString(1);
                            proprietario.Id_declarado = rd.GetString(2);
                            proprietario.Nome_declarado = rd.GetString(3);
                            proprietario.Tpni = rd.GetString(4);
                            proprietario.Numni = rd.GetString(5);
                            proprietario.Numnif = rd.GetString(6);
                            proprietario.Paisnif = rd.GetString(7);
                            proprietario.Nome = rd.GetString(8);
                            proprietario.Dtnasc = rd.GetString(9);
                            proprietario.Endereco = rd.GetString(10);
                            proprietario.Paisend = rd.GetString(11);
                            proprietario.Paisres = rd.GetString(12);
                            proprietario.Paisnac = rd.GetString(13);
                            proprietario.Reportavel = rd.GetString(14);
                            proprietario.Id_declarante = rd.GetString(15);

                            retorno.Add(lista, proprietario);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Movimento que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_movimento> executeReaderMovimento(string commandSql)
        {
            // Builds dto_movimento objects keyed by columns 2, 4, 12, 13, 14 and 15 concatenated.
            // Column 36 is never read, and columns 5 to 10 and 37 to 39 may be NULL.
            Dictionary<string, dto_movimento> retorno = new Dictionary<string, dto_movimento>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                // The try/finally makes the MySQL path close the reader and then the connection
                // even when a read or cast throws. The exception still reaches the caller.
                try
                {
                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Example: column 2 "5", column 4 "ab", and columns 12 to 15 "1", "2",
                        // "3", "4" give the key "5ab1234". Rows repeating that combination are
                        // skipped.
                        string lista = rd.GetString(2) + rd.GetString(4) + rd.GetString(12) + rd.GetString(13) + rd.GetString(14) + rd.GetString(15);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_movimento movimento = new dto_movimento();
                            movimento.Id = rd.GetString(0);
                            movimento.Codigo = rd.GetString(1);
                            movimento.Id_declarado = rd.GetString(2);
                            movimento.Nome_declarado = rd.GetString(3);
                            movimento.Anomes = rd.GetString(4);
                            movimento.Numprocjud = rd.IsDBNull(5) ? "" : rd.GetString(5);
                            movimento.Numvara = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            movimento.Numsecao = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            movimento.Numsubsecao = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            movimento.Dtconcessao = rd.IsDBNull(9) ? "" : rd.GetString(9);
                            movimento.Dtcassacao = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            // Columns 11 to 27 are read with GetString in this branch, so any NULL
                            // among them throws and aborts the whole read.
                            movimento.Reportavel = rd.GetString(11);
                            movimento.Tipoconta = rd.GetString(12);
                            movimento.Subtipoconta = rd.GetString(13);
                            movimento.Tiponumconta = rd.GetString(14);
                            movimento.Numeroconta = rd.GetString(15);
                            movimento.Tiporeldecla = rd.GetString(16);
                            movimento.Idint = rd.GetString(17);
                            movimento.Nomeint = rd.GetString(18);
                            movimento.Giinint = rd.GetString(19);
                            movimento.Tpniint = rd.GetString(20);
                            movimento.Numniint = rd.GetString(21);
                            movimento.Numtitular = rd.GetString(22);
                            movimento.Dtencerramento = rd.GetString(23);
                            movimento.Idpat = rd.GetString(24);
                            movimento.Nomepat = rd.GetString(25);
                            movimento.Giinpat = rd.GetString(26);
                            movimento.Cnpjpat = rd.GetString(27);
                            // MySQL totals in columns 28 to 33 are read as double. A NULL or
                            // non-floating column throws here.
                            movimento.Totalcredito = rd.GetDouble(28);
                            movimento.Totaldebito = rd.GetDouble(29);
                            movimento.Totalcreditom = rd.GetDouble(30);
                            movimento.Totaldebitom = rd.GetDouble(31);
                            movimento.Valorultdia = rd.GetDouble(32);
                            movimento.Totalpagacum = rd.GetDouble(33);
                            movimento.Id_declarante = rd.GetString(34);
                            movimento.GeradoXML = rd.GetString(35);
                            // Column 36 is skipped. Xml, TpPagAcum and Moeda map NULL to "".
                            movimento.Xml = rd.IsDBNull(37) ? "" : rd.GetString(37);
                            movimento.TpPagAcum = rd.IsDBNull(38) ? "" : rd.GetString(38);
                            movimento.Moeda = rd.IsDBNull(39) ? "" : rd.GetString(39);

                            retorno.Add(lista, movimento);
                        }
                    }
                }
                }
                finally
                {
                    // Closing the reader before the connection ends the result set first.
                    rd.Close();
                    FechaConexaoMysql(conn);
                }
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // The SQL Server key uses the same six columns as the MySQL branch, so
                        // both engines group rows the same way.
                        string lista = rd.GetString(2) + rd.GetString(4) + rd.GetString(12) + rd.GetString(13) + rd.GetString(14) + rd.GetString(15);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_movimento movimento = new dto_movimento();
                            // The id must be an int on SQL Server, while the MySQL branch reads it
                            // as text.
                            movimento.Id = rd.GetInt32(0).ToString();
                            movimento.Codigo = rd.GetString(1);
                            movimento.Id_declarado = rd.GetString(2);
                            movimento.Nome_declarado = rd.GetString(3);
                            movimento.Anomes = rd.GetString(4);
                            movimento.Numprocjud = rd.IsDBNull(5) ? "" : rd.GetString(5);
                            movimento.Numvara = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            movimento.Numsecao = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            movimento.Numsubsecao = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            movimento.Dtconcessao = rd.IsDBNull(9) ? "" : rd.GetString(9);
                            movimento.Dtcassacao = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            movimento.Reportavel = rd.GetString(11);
                            movimento.Tipoconta = rd.GetString(12);
                            movimento.Subtipoconta = rd.GetString(13);
                            movimento.Tiponumconta = rd.GetString(14);
                            movimento.Numeroconta = rd.GetString(15);
                            movimento.Tiporeldecla = rd.GetString(16);
                            // GetValue(...).ToString() accepts any column type, and a NULL gives
                            // "" because DBNull.ToString returns an empty string. Idint and Idpat
                            // therefore tolerate NULL only on SQL Server.
                            movimento.Idint = rd.GetValue(17).ToString();
                            movimento.Nomeint = rd.GetString(18);
                            movimento.Giinint = rd.GetString(19);
                            movimento.Tpniint = rd.GetString(20);
                            movimento.Numniint = rd.GetString(21);
                            movimento.Numtitular = rd.GetString(22);
                            movimento.Dtencerramento = rd.GetString(23);
                            movimento.Idpat = rd.GetValue(24).ToString();
                            movimento.Nomepat = rd.GetString(25);
                            movimento.Giinpat = rd.GetString(26);
                            movimento.Cnpjpat = rd.GetString(27);
                            movimento.Totalcredito = Convert.ToDouble(rd.GetDecimal(28));
                            movimento.Totaldebito = Convert.ToDouble(rd.GetDecimal(29));
                            movimento.Totalcreditom = Convert.ToDouble(rd.GetDecimal(30));
                            movimento.Totaldebitom = Convert.ToDouble(rd.GetDecimal(31));
                            movimento.Valorultdia = Convert.ToDouble(rd.GetDecimal(32));
                            movimento.Totalpagacum = Convert.ToDouble(rd.GetDecimal(33));
                            movimento.Id_declarante = rd.GetString(34);
                            movimento.GeradoXML = rd.GetString(35);
                            movimento.Xml = rd.IsDBNull(37) ? "" : rd.GetString(37);
                            movimento.TpPagAcum = rd.IsDBNull(38) ? "" : rd.GetString(38);
                            movimento.Moeda = rd.IsDBNull(39) ? "" : rd.GetString(39);

                            retorno.Add(lista, movimento);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }
        /// <summary>
        /// Método que executa sql de PagAcumulado que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_pagacumulado> executeReaderMovimentoPagAcumulado(string commandSql)
        {
            // Keyed by column 0. Each dto_pagacumulado takes columns 0 to 5 as text; on SQL Server
            // the id is an int.
            Dictionary<string, dto_pagacumulado> retorno = new Dictionary<string, dto_pagacumulado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // With the id as key, duplicates occur only if the query returns the same
                        // id twice, in which case the first row is kept.
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_pagacumulado pagamentoacumulado = new dto_pagacumulado();
                            pagamentoacumulado.Id = rd.GetString(0);
                            pagamentoacumulado.Codigo = rd.GetString(1);
                            pagamentoacumulado.Id_movimento = rd.GetString(2);
                            pagamentoacumulado.Anomes = rd.GetString(3);
                            pagamentoacumulado.Tipo = rd.GetString(4);
                            pagamentoacumulado.Id_declarante = rd.GetString(5);

                            retorno.Add(lista, pagamentoacumulado);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_pagacumulado pagamentoacumulado = new dto_pagacumulado();
                            pagamentoacumulado.Id = rd.GetInt32(0).ToString();
                            pagamentoacumulado.Codigo = rd.GetString(1);
                            pagamentoacumulado.Id_movimento = rd.GetString(2);
                            pagamentoacumulado.Anomes = rd.GetString(3);
                            pagamentoacumulado.Tipo = rd.GetString(4);
                            pagamentoacumulado.Id_declarante = rd.GetString(5);

                            retorno.Add(lista, pagamentoacumulado);
                        }
                    }
                }

                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Cambio que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_cambio> executeReaderCambio(string commandSql)
        {
            // Keyed by column 0. The DTO copies columns 0 to 15 and 17, skipping column 16;
            // columns 5 to 10 and 17 may be NULL.
            Dictionary<string, dto_cambio> retorno = new Dictionary<string, dto_cambio>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_cambio cambio = new dto_cambio();
                            cambio.Id = rd.GetString(0);
                            cambio.Codigo = rd.GetString(1);
                            cambio.Id_declarado = rd.GetString(2);
                            cambio.Nome_declarado = rd.GetString(3);
                            cambio.Anomes = rd.GetString(4);
                            cambio.Numprocjud = rd.IsDBNull(5) ? "" : rd.GetString(5);
                            cambio.Numvara = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            cambio.Numsecao = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            cambio.Numsubsecao = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            cambio.Dtconcessao = rd.IsDBNull(9) ? "" : rd.GetString(9);
                            cambio.Dtcassacao = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            // MySQL reads the three totals in columns 11 to 13 as double. The SQL
                            // Server branch reads them as decimal and converts.
                            cambio.Totalcompra = rd.GetDouble(11);
                            cambio.Totalvenda = rd.GetDouble(12);
                            cambio.Totaltransf = rd.GetDouble(13);

                            cambio.Id_declarante = rd.GetString(14);
                            cambio.GeradoXML = rd.GetString(15);
                            // Column 16 is skipped, and Xml maps NULL to "".
                            cambio.Xml = rd.IsDBNull(17) ? "" : rd.GetString(17);

                            retorno.Add(lista, cambio);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_cambio cambio = new dto_cambio();
                            cambio.Id = rd.GetInt32(0).ToString();
                            cambio.Codigo = rd.GetString(1);
                            cambio.Id_declarado = rd.GetString(2);
                            cambio.Nome_declarado = rd.GetString(3);
                            cambio.Anomes = rd.GetString(4);
                            cambio.Numprocjud = rd.IsDBNull(5) ? "" : rd.GetString(5);
                            cambio.Numvara = rd.IsDBNull(6) ? "" : rd.GetString(6);
                            cambio.Numsecao = rd.IsDBNull(7) ? "" : rd.GetString(7);
                            cambio.Numsubsecao = rd.IsDBNull(8) ? "" : rd.GetString(8);
                            cambio.Dtconcessao = rd.IsDBNull(9) ? "" : rd.GetString(9);
                            cambio.Dtcassacao = rd.IsDBNull(10) ? "" : rd.GetString(10);
                            cambio.Totalcompra = Convert.ToDouble(rd.GetDecimal(11));
                            cambio.Totalvenda = Convert.ToDouble(rd.GetDecimal(12));
                            cambio.Totaltransf = Convert.ToDouble(rd.GetDecimal(13));

                            cambio.Id_declarante = rd.GetString(14);
                            // In the SQL Server branch GeradoXML also turns NULL into "", while
                            // the MySQL branch reads it with GetString and throws on NULL.
                            cambio.GeradoXML = rd.IsDBNull(15) ? "" : rd.GetString(15);
                            cambio.Xml = rd.IsDBNull(17) ? "" : rd.GetString(17);

                            retorno.Add(lista, cambio);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Previdencia que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_previdencia> executeReaderPrevidencia(string commandSql)
        {
            // Keyed by columns 2, 4, 5, 6, 7, 8 and 14 concatenated, so rows that differ only in
            // other columns collapse into the first one.
            Dictionary<string, dto_previdencia> retorno = new Dictionary<string, dto_previdencia>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Column 14 is also stored as OpcTributacao. It is the last key part,
                        // after the plan type in column 8.
                        string lista = rd.GetString(2) + rd.GetString(4) + rd.GetString(5) + rd.GetString(6) + rd.GetString(7) + rd.GetString(8) + rd.GetString(14);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_previdencia movimento = new dto_previdencia();
                            movimento.Id = rd.GetString(0);
                            movimento.Codigo = rd.GetString(1);
                            movimento.Id_declarado = rd.GetString(2);
                            movimento.Nome_declarado = rd.GetString(3);
                            movimento.Anomes = rd.GetString(4);
                            movimento.Num_proposta = rd.GetString(5);
                            movimento.Num_processo = rd.GetString(6);
                            movimento.Tipo_produto = rd.GetString(7);
                            movimento.Tipo_plano = rd.GetString(8);
                            // The four balances in columns 9 to 12 are double on MySQL and decimal
                            // converted to double on SQL Server.
                            movimento.Sdiniprin = rd.GetDouble(9);
                            movimento.Sdiniren = rd.GetDouble(10);
                            movimento.Sdfimprin = rd.GetDouble(11);
                            movimento.Sdfimren = rd.GetDouble(12);
                            movimento.Id_declarante = rd.GetString(13);
                            movimento.OpcTributacao = rd.GetString(14);

                            movimento.GeradoXML = rd.GetString(15);
                            // Column 16 is not read. Xml and columns 18 to 20 map NULL to "", so
                            // older rows without those values still load.
                            movimento.Xml = rd.IsDBNull(17) ? "" : rd.GetString(17);

                            movimento.Planofechado = rd.IsDBNull(18) ? "" : rd.GetString(18);
                            movimento.Cnpjplano = rd.IsDBNull(19) ? "" : rd.GetString(19);
                            movimento.Tpplanofechado = rd.IsDBNull(20) ? "" : rd.GetString(20);

                            retorno.Add(lista, movimento);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Same seven key columns as the MySQL branch, so both engines give
                        // identical keys.
                        string lista = rd.GetString(2) + rd.GetString(4) + rd.GetString(5) + rd.GetString(6) + rd.GetString(7) + rd.GetString(8) + rd.GetString(14);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_previdencia movimento = new dto_previdencia();
                            movimento.Id = rd.GetInt32(0).ToString();
                            movimento.Codigo = rd.GetString(1);
                            movimento.Id_declarado = rd.GetString(2);
                            movimento.Nome_declarado = rd.GetString(3);
                            movimento.Anomes = rd.GetString(4);
                            movimento.Num_proposta = rd.GetString(5);
                            movimento.Num_processo = rd.GetString(6);
                            movimento.Tipo_produto = rd.GetString(7);
                            movimento.Tipo_plano = rd.GetString(8);
                            movimento.Sdiniprin = Convert.ToDouble(rd.GetDecimal(9));
                            movimento.Sdiniren = Convert.ToDouble(rd.GetDecimal(10));
                            movimento.Sdfimprin = Convert.ToDouble(rd.GetDecimal(11));
                            movimento.Sdfimren = Convert.ToDouble(rd.GetDecimal(12));
                            movimento.Id_declarante = rd.GetString(13);
                            movimento.OpcTributacao = rd.GetString(14);

                            movimento.GeradoXML = rd.GetString(15);
                            movimento.Xml = rd.IsDBNull(17) ? "" : rd.GetString(17);

                            movimento.Planofechado = rd.IsDBNull(18) ? "" : rd.GetString(18);
                            movimento.Cnpjplano = rd.IsDBNull(19) ? "" : rd.GetString(19);
                            movimento.Tpplanofechado = rd.IsDBNull(20) ? "" : rd.GetString(20);

                            retorno.Add(lista, movimento);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Previdencia, Aplicacao que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_aplicacao> executeReaderPrevidenciaAplicacao(string commandSql)
        {
            // Keyed by column 0. Codigo and Id_previdencia are set to "" rather than read, so the
            // result carries only the id, the four amounts in columns 1 to 4 and the text in
            // column 5.
            Dictionary<string, dto_aplicacao> retorno = new Dictionary<string, dto_aplicacao>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_aplicacao aplicacao = new dto_aplicacao();
                            aplicacao.Id = rd.GetString(0);
                            aplicacao.Codigo = "";
                            aplicacao.Id_previdencia = "";
                            aplicacao.Valtotcontri = rd.GetDouble(1);
                            aplicacao.Valtotmanu = rd.GetDouble(2);
                            aplicacao.Valpartpf = rd.GetDouble(3);
                            aplicacao.Valpartpj = rd.GetDouble(4);
                            aplicacao.Cnpjpart = rd.GetString(5);

                            retorno.Add(lista, aplicacao);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // On SQL Server the id must be an int, and the amounts decimals converted
                        // to double.
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_aplicacao aplicacao = new dto_aplicacao();
                            aplicacao.Id = rd.GetInt32(0).ToString();
                            aplicacao.Codigo = "";
                            aplicacao.Id_previdencia = "";
                            aplicacao.Valtotcontri = Convert.ToDouble(rd.GetDecimal(1));
                            aplicacao.Valtotmanu = Convert.ToDouble(rd.GetDecimal(2));
                            aplicacao.Valpartpf = Convert.ToDouble(rd.GetDecimal(3));
                            aplicacao.Valpartpj = Convert.ToDouble(rd.GetDecimal(4));
                            aplicacao.Cnpjpart = rd.GetString(5);

                            retorno.Add(lista, aplicacao);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Previdencia, Resgate que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_resgate> executeReaderPrevidenciaResgate(string commandSql)
        {
            // Same shape as executeReaderPrevidenciaAplicacao: id in column 0, Codigo and
            // Id_previdencia blank, and five numeric columns 1 to 5. These are double on MySQL and
            // decimal on SQL Server.
            Dictionary<string, dto_resgate> retorno = new Dictionary<string, dto_resgate>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_resgate resgate = new dto_resgate();
                            resgate.Id = rd.GetString(0);
                            resgate.Codigo = "";
                            resgate.Id_previdencia = "";
                            resgate.Valaliqirrf = rd.GetDouble(1);
                            // Anoscaren is numeric here too, so column 2 must hold a number on
                            // both engines.
                            resgate.Anoscaren = rd.GetDouble(2);
                            resgate.Valprincipal = rd.GetDouble(3);
                            resgate.Valredimento = rd.GetDouble(4);
                            resgate.Valirrf = rd.GetDouble(5);

                            retorno.Add(lista, resgate);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_resgate resgate = new dto_resgate();
                            resgate.Id = rd.GetInt32(0).ToString();
                            resgate.Codigo = "";
                            resgate.Id_previdencia = "";
                            resgate.Valaliqirrf = Convert.ToDouble(rd.GetDecimal(1));
                            resgate.Anoscaren = Convert.ToDouble(rd.GetDecimal(2));
                            resgate.Valprincipal = Convert.ToDouble(rd.GetDecimal(3));
                            resgate.Valredimento = Convert.ToDouble(rd.GetDecimal(4));
                            resgate.Valirrf = Convert.ToDouble(rd.GetDecimal(5));

                            retorno.Add(lista, resgate);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Beneficio que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_beneficio> executeReaderPrevidenciaBeneficio(string commandSql)
        {
            // Keyed by column 0. Columns 1 to 3 and 9 are text, columns 4 to 8 are amounts, and
            // Codigo and Id_previdencia are left as "".
            Dictionary<string, dto_beneficio> retorno = new Dictionary<string, dto_beneficio>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_beneficio beneficio = new dto_beneficio();
                            beneficio.Id = rd.GetString(0);
                            beneficio.Codigo = "";
                            beneficio.Id_previdencia = "";
                            beneficio.Cpf = rd.GetString(1);
                            beneficio.Codrec = rd.GetString(2);
                            beneficio.Prazo = rd.GetString(3);
                            beneficio.Valmensalini = rd.GetDouble(4);
                            beneficio.Valbruto = rd.GetDouble(5);
                            beneficio.Valliqui = rd.GetDouble(6);
                            beneficio.Valiirf = rd.GetDouble(7);
                            beneficio.Aliqirrf = rd.GetDouble(8);
                            beneficio.Mesparc = rd.GetString(9);

                            retorno.Add(lista, beneficio);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // The SQL Server id must be an int. The five amounts are decimals
                        // converted to double.
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_beneficio beneficio = new dto_beneficio();
                            beneficio.Id = rd.GetInt32(0).ToString();
                            beneficio.Codigo = "";
                            beneficio.Id_previdencia = "";
                            beneficio.Cpf = rd.GetString(1);
                            beneficio.Codrec = rd.GetString(2);
                            beneficio.Prazo = rd.GetString(3);
                            beneficio.Valmensalini = Convert.ToDouble(rd.GetDecimal(4));
                            beneficio.Valbruto = Convert.ToDouble(rd.GetDecimal(5));
                            beneficio.Valliqui = Convert.ToDouble(rd.GetDecimal(6));
                            beneficio.Valiirf = Convert.ToDouble(rd.GetDecimal(7));
                            beneficio.Aliqirrf = Convert.ToDouble(rd.GetDecimal(8));
                            beneficio.Mesparc = rd.GetString(9);

                            retorno.Add(lista, beneficio);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Portabilidade que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_portabilidade> executeReaderPrevidenciaPortabilidade(string commandSql)
        {
            // Keyed by column 0. Indicativo, Cnpj and Cnpb come from columns 1 to 3 as text, and
            // Valor comes from column 4.
            Dictionary<string, dto_portabilidade> retorno = new Dictionary<string, dto_portabilidade>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(0);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_portabilidade portabilidade = new dto_portabilidade();
                            portabilidade.Id = rd.GetString(0);
                            portabilidade.Codigo = "";
                            portabilidade.Id_previdencia = "";
                            portabilidade.Indicativo = rd.GetString(1);
                            portabilidade.Cnpj = rd.GetString(2);
                            portabilidade.Cnpb = rd.GetString(3);
                            portabilidade.Valor = rd.GetDouble(4);

                            retorno.Add(lista, portabilidade);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetInt32(0).ToString();
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_portabilidade portabilidade = new dto_portabilidade();
                            portabilidade.Id = rd.GetInt32(0).ToString();
                            portabilidade.Codigo = "";
                            portabilidade.Id_previdencia = "";
                            portabilidade.Indicativo = rd.GetString(1);
                            portabilidade.Cnpj = rd.GetString(2);
                            portabilidade.Cnpb = rd.GetString(3);
                            portabilidade.Valor = Convert.ToDouble(rd.GetDecimal(4));

                            retorno.Add(lista, portabilidade);
                        }
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Intermediario que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_intermediario> executeReaderIntermediario(string commandSql)
        {
            // Keyed by column 5 followed by column 6 exactly as read, while Numni stores column 6
            // with commas, dots, hyphens, slashes and spaces removed. Two rows whose column 6
            // differs only in punctuation therefore get separate keys but equal Numni values.
            Dictionary<string, dto_intermediario> retorno = new Dictionary<string, dto_intermediario>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(5) + rd.GetString(6);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_intermediario intermediario = new dto_intermediario();
                            intermediario.Id = rd.GetString(0);
                            intermediario.Codigo = rd.GetString(1);
                            intermediario.Id_declarante = rd.GetString(2);
                            intermediario.Nome_declrante = rd.GetString(3);

                            intermediario.Giin = rd.GetString(4);
                            intermediario.Tpni = rd.GetString(5);
                            // Example: column 6 "1.2/3-4 5" is stored as "12345". Only these five
                            // characters are removed; letters and other symbols stay.
                            intermediario.Numni = rd.GetString(6).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            intermediario.Nome = rd.GetString(7);
                            intermediario.Endereco = rd.GetString(8);
                            intermediario.Municipio = rd.GetString(9);
                            intermediario.Uf = rd.GetString(10);
                            intermediario.Pais = rd.GetString(11);
                            intermediario.Paisres = rd.GetString(12);

                            retorno.Add(lista, intermediario);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(5) + rd.GetString(6);
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_intermediario intermediario = new dto_intermediario();
                            intermediario.Id = rd.GetInt32(0).ToString();
                            intermediario.Codigo = rd.GetString(1);
                            intermediario.Id_declarante = rd.GetString(2);
                            intermediario.Nome_declrante = rd.GetString(3);

                            intermediario.Giin = rd.GetString(4);
                            intermediario.Tpni = rd.GetString(5);
                            intermediario.Numni = rd.GetString(6).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            intermediario.Nome = rd.GetString(7);
                            intermediario.Endereco = rd.GetString(8);
                            intermediario.Municipio = rd.GetString(9);
                            intermediario.Uf = rd.GetString(10);
                            intermediario.Pais = rd.GetString(11);
                            intermediario.Paisres = rd.GetString(12);

                            retorno.Add(lista, intermediario);
                        }
                    }
                }

                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql de Patrocinado que retorna registros
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>dicionário com resultado da consulta</returns>
        public Dictionary<string, dto_patrocinado> executeReaderPatrocinado(string commandSql)
        {
            // Keyed by column 4 with commas, dots, hyphens, slashes and spaces removed, the same
            // text stored in Cnpj. Rows whose column 4 differs only in that punctuation collapse
            // into the first row.
            Dictionary<string, dto_patrocinado> retorno = new Dictionary<string, dto_patrocinado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                MySqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Example: "1.2/3-4 5" and "12345" both produce the key "12345", so the
                        // second row is skipped.
                        string lista = rd.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_patrocinado patrocinado = new dto_patrocinado();
                            patrocinado.Id = rd.GetString(0);
                            patrocinado.Codigo = rd.GetString(1);
                            patrocinado.Id_declarante = rd.GetString(2);
                            patrocinado.Nome_declrante = rd.GetString(3);

                            patrocinado.Cnpj = rd.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            patrocinado.Giin = rd.GetString(5);
                            patrocinado.Nome = rd.GetString(6);
                            patrocinado.Endereco = rd.GetString(7);
                            patrocinado.Municipio = rd.GetString(8);
                            patrocinado.Uf = rd.GetString(9);
                            patrocinado.Pais = rd.GetString(10);
                            patrocinado.Paisres = rd.GetString(11);
                            patrocinado.Cep = rd.GetString(12);
                            patrocinado.Categoria = rd.GetString(13);
                            patrocinado.Numnif = rd.GetString(14);
                            patrocinado.Paisnif = rd.GetString(15);
                            patrocinado.Tiponif = rd.GetString(16);

                            retorno.Add(lista, patrocinado);
                        }
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        string lista = rd.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!retorno.ContainsKey(lista))
                        {
                            dto_patrocinado patrocinado = new dto_patrocinado();
                            patrocinado.Id = rd.GetInt32(0).ToString();
                            patrocinado.Codigo = rd.GetString(1);
                            patrocinado.Id_declarante = rd.GetString(2);
                            patrocinado.Nome_declrante = rd.GetString(3);

                            patrocinado.Cnpj = rd.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            patrocinado.Giin = rd.GetString(5);
                            patrocinado.Nome = rd.GetString(6);
                            patrocinado.Endereco = rd.GetString(7);
                            patrocinado.Municipio = rd.GetString(8);
                            patrocinado.Uf = rd.GetString(9);
                            patrocinado.Pais = rd.GetString(10);
                            patrocinado.Paisres = rd.GetString(11);
                            patrocinado.Cep = rd.GetString(12);
                            patrocinado.Categoria = rd.GetString(13);
                            patrocinado.Numnif = rd.GetString(14);
                            patrocinado.Paisnif = rd.GetString(15);
                            patrocinado.Tiponif = rd.GetString(16);

                            retorno.Add(lista, patrocinado);
                        }
                    }
                }

                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Método que executa sql enquanto durar o objeto de conexão que seja passado
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <param name="connAux">objeto de conexao</param>
        /// <returns>datatable com resultado da consulta</returns>
        public DataTable executeQueryNoCloseConn(string commandSql, MySqlConnection connAux)
        {
            // Only the MySQL branch uses connAux: it opens the connection if it is closed and
            // leaves it open afterwards, for the caller to reuse and close. The SQL Server branch
            // opens and closes its own connection.
            DataTable dt = new DataTable();
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = connAux;
                    // Only the Closed state triggers Open. A connection in any other state is used
                    // as it is.
                    if (conn.State == ConnectionState.Closed) conn.Open();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                }
                if (banco.Equals("SQL SERVER"))
                {
                    // Here AbriConexaoSqlServer already returns an open connection, so the state
                    // test that follows does not call Open again.
                    SqlConnection conn = AbriConexaoSqlServer();
                    if (conn.State == ConnectionState.Closed) conn.Open();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn);
                }

                return dt;
            }
            catch (Exception ex)
            {
                // Errors are shown with the block name and the table is returned, possibly empty.
                // The caller's MySQL connection is left in whatever state the failure left it.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryNoCloseConn." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dt;
            }
        }

        /// <summary>
        /// Método que executa sql que retorna registros, precisa passar o objeto de conexão aberta
        /// </summary>
        /// <param name="commandSql">Sql que será executado</param>
        /// <returns>datatable com resultado da consulta</returns>
        public DataTable executeQuery(string commandSql, MySqlConnection conn)
        {
            // The MySQL branch expects conn to be open already, since it does not open it, and
            // closes it through FechaConexaoMysql when done. The caller must reopen it before
            // further use. The SQL Server branch ignores conn and works on its own connection.
            DataTable dt = new DataTable();
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoMysql(conn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // A new connection is opened for this statement, then closed after Fill.
                    SqlConnection conn2 = AbriConexaoSqlServer();
                    SqlCommand cmd = new SqlCommand(commandSql, conn2);
                    Cursor.Current = Cursors.Default;
                    cmd.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn2);
                }
                
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQuery." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dt;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text. It returns "" when there are no rows,
        /// when banco matches neither engine, or on any error; errors also show a message without
        /// the driver's text.
        /// </summary>
        public string executeQueryComStringRetorno(string commandSql)
        {
            try
            {
                string retorno = "";
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    // No CommandTimeout is set, so the provider's default applies: 30 seconds for
                    // SqlCommand.
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        // Indexing [0][0] uses ToString, so a NULL becomes "" and numbers follow
                        // the current culture's formatting.
                        retorno = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        retorno = "";
                    }
                    FechaConexaoMysql(conn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        retorno = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        retorno = "";
                    }
                    FechaConexaoSqlServer(conn);
                }
                return retorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryComStringRetorno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }

        }

        /// <summary>
        /// Joins the first qtdcampos columns of the first row, each preceded by "|". For example,
        /// qtdcampos 3 and a row "a","b","c" give "|a|b|c", while qtdcampos 0 gives "". Asking for
        /// more columns than the row has throws IndexOutOfRangeException, which the catch turns
        /// into a message and "".
        /// </summary>
        public string executeQueryComStringRetorno(string commandSql, int qtdcampos)
        {
            string retorno = "";
            try
            {

                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    // 86400 seconds gives the MySQL command a 24-hour limit. The SQL Server
                    // command keeps the provider's default of 30 seconds.
                    cmd.CommandTimeout = 86400;
                    cmd.ExecuteNonQuery();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < qtdcampos; i++)
                        {
                            // Each pass appends a separator and one column value, so the result
                            // always starts with "|" when rows exist and qtdcampos is positive.
                            retorno = retorno + "|" + dt.Rows[0][i].ToString();
                        }
                    }
                    else
                    {
                        retorno = "";
                    }
                    FechaConexaoMysql(conn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    cmd.ExecuteNonQuery();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < qtdcampos; i++)
                        {
                            retorno = retorno + "|" + dt.Rows[0][i].ToString();
                        }
                    }
                    else
                    {
                        retorno = "";
                    }
                    FechaConexaoSqlServer(conn);
                }
                return retorno;
            }
            catch (Exception ex)
            {
                // Unlike the one-argument overload, the message includes the driver's text. The
                // caller still receives "" and cannot tell a failure from an empty result.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryComStringRetorno." + Environment.NewLine + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }

        }

        /// <summary>
        /// Runs a statement and returns ExecuteNonQuery's count of affected rows. It returns -1
        /// when banco matches neither engine or on any error, which is swallowed without a message.
        /// SqlCommand.ExecuteNonQuery also returns -1 for statements other than INSERT, UPDATE and
        /// DELETE, which looks the same as a failure here.
        /// </summary>
        public int executeCommand(string commandSql)
        {
            int retorno = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    // The connection is opened by AbriConexaoMySql and closed right after, so
                    // every call costs one connection open and close.
                    retorno = cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoMysql(conn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    retorno = cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn);
                }


                return retorno;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// On MySQL the caller's connection must already be open, because ExecuteNonQuery needs an
        /// open connection, and it stays open afterwards. The SQL Server branch opens and closes
        /// its own. Errors are swallowed and give -1.
        /// </summary>
        public int executeCommandNoCloseConn(string commandSql, MySqlConnection connAUX)
        {
            int retorno = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = connAUX;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    retorno = cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    retorno = cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn);
                }

                return retorno;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// The MySQL branch runs on the caller's open connection and closes it afterwards, while
        /// SQL Server uses its own connection. Errors, including a closed connection passed in,
        /// give -1.
        /// </summary>
        public int executeCommand(string commandSql, MySqlConnection conn)
        {
            int retorno = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    retorno = cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoMysql(conn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn2 = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn2);
                    retorno = cmd.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn2);
                }
                
                return retorno;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Runs an insert and returns the identity value it generated. It returns -1 when banco
        /// matches neither engine or on any error, which is swallowed without a message.
        /// </summary>
        public long executeCommand_RETID(string commandSql, string tabela)
        {
            long retorno = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection conn = AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                    retorno = cmd.ExecuteNonQuery();
                    // The affected-row count stored just before is replaced by LastInsertedId, the
                    // auto-increment value generated by this command's insert.
                    retorno = cmd.LastInsertedId;
                    Cursor.Current = Cursors.Default;
                    FechaConexaoMysql(conn);
                }

                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection conn = AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand cmd = new SqlCommand(commandSql, conn);
                    // SELECT SCOPE_IDENTITY() is appended on a new line, so ExecuteScalar returns
                    // the identity created within the same batch. The insert itself returns no
                    // rows, so the first value read is the identity.
                    cmd.CommandText = commandSql + Environment.NewLine + "Select Scope_Identity()";
                    string ret = Convert.ToString(cmd.ExecuteScalar());
                    // If nothing with an identity was inserted, SCOPE_IDENTITY() is NULL,
                    // Convert.ToString gives "", and Convert.ToInt32("") throws FormatException,
                    // which the catch turns into -1. A value above int.MaxValue throws
                    // OverflowException the same way.
                    retorno = Convert.ToInt32(ret);

                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(conn);
                }
                return retorno;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Reads config.txt from the executable's folder, decrypts it with Crypt and takes the
        /// fifth ';' field as the engine name. It is called only by the constructor.
        /// </summary>
        private void setaBanco()
        {
            crypt = new Crypt();
            // Field initializers run before the constructor body, so banco is "" here on
            // construction and the file is read every time an instance is created.
            if (banco.Equals(""))
            {
                string caminho = Path.GetDirectoryName(Application.ExecutablePath) + "\\config.txt";
                // A missing or unreadable file throws here, and nothing in this method catches it.
                string ret = File.ReadAllText(caminho);
                ret = crypt.Decrypt(ret);
                // An empty decrypted text leaves banco as "", which makes the query methods skip
                // both engine branches. A text with fewer than five fields throws
                // IndexOutOfRangeException on the next line.
                if (ret != "")
                {
                    string[] dados = ret.Split(';');
                    // The fifth field must be exactly "MYSQL" or "SQL SERVER" for the query
                    // methods to run. Surrounding spaces or different letter case are not trimmed
                    // away.
                    banco = dados[4];
                }
            }
        }
        /// <summary>
        /// Reads every row and overwrites retorno each time, so the result is column 0 of the last
        /// row, or "" when there are no rows. MySQL reads that column as text; SQL Server requires
        /// an int column.
        /// </summary>
        public string executeQueryReaderComStringRetorno(string commandSql)
        {
            string retorno = "";
            if (banco.Equals("MYSQL"))
            {
                MySqlConnection conn = AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand cmd = new MySqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader rd = cmd.ExecuteReader();

                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        retorno = rd.GetString(0);
                    }
                }
                FechaConexaoMysql(conn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection conn = AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand cmd = new SqlCommand(commandSql, conn);
                Cursor.Current = Cursors.Default;
                cmd.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;

                SqlDataReader rd = cmd.ExecuteReader();


                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // The int is converted to plain digits, so 15 becomes "15", giving the
                        // same text form a numeric id has when read as a string.
                        retorno = rd.GetInt32(0).ToString();
                    }
                }
                FechaConexaoSqlServer(conn);
            }
            return retorno;
        }

        /// <summary>
        /// Opens a temporary MySQL connection just to read the server version string, then closes
        /// it. Unlike the Abri methods, a failure to open throws to the caller instead of ending
        /// the process.
        /// </summary>
        public string versionMySql()
        {
            string retorno = "";
            MySqlConnection conn = ConectaBancoMySql();
            conn.Open();
            // ServerVersion is available only while the connection is open, so it is read before
            // Close.
            retorno = conn.ServerVersion;
            conn.Close();

            return retorno;
        }
    }
}
