/*
 * Wraps all database access for the tool in one class that runs against either MySQL or SQL
 * Server. The choice is made once, at construction, from the fifth field of a decrypted config
 * file and kept in banco. Each query method compares banco with the exact strings "MYSQL" and "SQL
 * SERVER" and gets a fresh connection from AbriConexaoMySql or AbriConexaoSqlServer, which build
 * their connection strings from the first four fields that funcoes.VerificaArqConfig returns. The
 * method then runs the SQL, usually with no timeout, and closes the connection before returning.
 * Reader methods turn result rows into dictionaries of DTOs or strings, keyed either by an id or
 * by concatenated columns, and keep only the first row seen for each key. Failures are handled in
 * one of three ways depending on the method: the process ends, a message box is shown and partial
 * results are returned, or the exception goes up to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using efinanceira.dto;
using MySql.Data.MySqlClient;

namespace efinanceira.classe
{
    /// <summary>
    /// One instance decides its database kind in the constructor and then reuses banco on every
    /// call. The two connection fields hold whichever connection ConectaBancoMySql or
    /// ConectaBancoSqlServer built last, so they never point to a connection that is reliably open.
    /// </summary>
    public class Conexao
    {
        /// <summary>
        /// Overwritten by every ConectaBancoMySql call. The open and query methods work through
        /// their own local variables of the same name, so this field only mirrors the most recently
        /// built MySQL connection.
        /// </summary>
        private MySqlConnection mysqlConn;
        /// <summary>
        /// Overwritten by every ConectaBancoSqlServer call. Like mysqlConn, it is a record of the
        /// last connection built, not a shared connection that queries reuse.
        /// </summary>
        private SqlConnection sqlConn;
        /// <summary>
        /// Reassigned to a template at the start of each Conecta method and then filled in by
        /// placeholder replacement. Between calls it holds the last connection string built,
        /// including the password.
        /// </summary>
        string connectionString = "";
        /// <summary>
        /// These four fields are cleared at the start of every Conecta call and then filled from
        /// fields 0 to 3 of the config text. No value can carry over from an earlier call, even if
        /// the config read fails.
        /// </summary>
        private string _servidor = "";
        private string _nomebanco = "";
        private string _usuario = "";
        private string _senha = "";
        /// <summary>
        /// Semicolon-separated text returned by funcoes.VerificaArqConfig. When it comes back
        /// empty, both Conecta methods end the whole process instead of building a connection
        /// string.
        /// </summary>
        string dadosarqconfig = "";
        /// <summary>
        /// Holds "MYSQL", "SQL SERVER" or, if the decrypted config was empty, "". Every method
        /// compares it case-sensitively with those two literals. Any other value means no branch
        /// runs, and each method returns its empty default (an empty table, an empty dictionary, ""
        /// or -1). It is public, so a caller can change it after construction.
        /// </summary>
        public string banco = "";
        /// <summary>
        /// Created in setaBanco and used only there, to decrypt config.txt before field 4 is picked
        /// out.
        /// </summary>
        Crypt crypt;
        /// <summary>
        /// A new funcoes is created on every Conecta call, and only its VerificaArqConfig result is
        /// used.
        /// </summary>
        funcoes funn;

        /// <summary>
        /// Runs setaBanco right away, so creating a Conexao reads and decrypts config.txt. If that
        /// file is missing, File.ReadAllText throws and the constructor fails.
        /// </summary>
        public Conexao()
        {
            setaBanco();
        }

        /// <summary>
        /// Builds an unopened MySqlConnection from the config fields. The caller must call Open, as
        /// AbriConexaoMySql and versionMySql do. AllowLoadLocalInfile=true allows LOAD DATA LOCAL
        /// INFILE statements on connections built here.
        /// </summary>
        public MySqlConnection ConectaBancoMySql()
        {
            // The words servidor, nomebanco, usuario and senha are placeholders that the Replace
            // calls below swap for the config values.
            connectionString = "Server=servidor;Database=nomebanco;Uid=usuario;Pwd=senha;AllowLoadLocalInfile=true";
            _servidor = "";
            _nomebanco = "";
            _usuario = "";
            _senha = "";
            // A fresh funcoes is created on each call, so the config text is fetched again every
            // time a connection is built. Any change to it takes effect on the next query.
            funn = new funcoes();
            dadosarqconfig = funn.VerificaArqConfig();
            // An empty config result is treated as fatal. There is no fallback server.
            if (dadosarqconfig != "")
            {
                // Fields are split on ';' by position. For example, the text "h;d;u;x;MYSQL" gives
                // server "h", database "d", user "u" and password "x"; any later fields are
                // ignored here. Text with fewer than four fields throws IndexOutOfRangeException,
                // which this method does not catch.
                string[] dados = dadosarqconfig.Split(';');
                _servidor = dados[0];
                _nomebanco = dados[1];
                _usuario = dados[2];
                _senha = dados[3];
            }
            else
            {
                // Process.Kill terminates the application at once, with no message and without
                // running pending finally blocks. The code after the if/else is not reached in
                // practice when the config is empty.
                Process.GetCurrentProcess().Kill();
            }
            // The replacements run in the order server, database, user, password. With fields
            // "h;d;u;x" the result is "Server=h;Database=d;Uid=u;Pwd=x;AllowLoadLocalInfile=true".
            connectionString = connectionString.Replace("servidor", _servidor);
            connectionString = connectionString.Replace("nomebanco", _nomebanco);
            connectionString = connectionString.Replace("usuario", _usuario);
            connectionString = connectionString.Replace("senha", _senha);
            // The wait cursor only wraps object construction. No network work happens until Open
            // is called.
            Cursor.Current = Cursors.WaitCursor;
            mysqlConn = new MySqlConnection(connectionString);
            Cursor.Current = Cursors.Default;
            // The connection is returned closed, and it is also stored in the mysqlConn field.
            return mysqlConn;
        }

        /// <summary>
        /// Same steps as ConectaBancoMySql, for SqlClient. The template also sets Packet Size=32767
        /// bytes for the network packets of this connection. SqlClient accepts Uid and Pwd as
        /// synonyms for the user and password keywords.
        /// </summary>
        public SqlConnection ConectaBancoSqlServer()
        {
            connectionString = "Server=servidor;Database=nomebanco;Uid=usuario;Pwd=senha;Packet Size=32767";
            _servidor = "";
            _nomebanco = "";
            _usuario = "";
            _senha = "";
            funn = new funcoes();
            // The config is fetched again here instead of being shared with the MySQL path, so
            // each connection picks up the current contents.
            dadosarqconfig = funn.VerificaArqConfig();
            if (dadosarqconfig != "")
            {
                // The same positional layout as the MySQL path: fields 0 to 3 are server,
                // database, user and password. Fewer than four fields throws
                // IndexOutOfRangeException.
                string[] dados = dadosarqconfig.Split(';');
                _servidor = dados[0];
                _nomebanco = dados[1];
                _usuario = dados[2];
                _senha = dados[3];
            }
            else
            {
                // An empty config ends the process here as well, so neither database kind can run
                // without it.
                Process.GetCurrentProcess().Kill();
            }
            // With fields "h;d;u;x" this yields "Server=h;Database=d;Uid=u;Pwd=x;Packet
            // Size=32767".
            connectionString = connectionString.Replace("servidor", _servidor);
            connectionString = connectionString.Replace("nomebanco", _nomebanco);
            connectionString = connectionString.Replace("usuario", _usuario);
            connectionString = connectionString.Replace("senha", _senha);
            Cursor.Current = Cursors.WaitCursor;
            sqlConn = new SqlConnection(connectionString);
            Cursor.Current = Cursors.Default;
            // The connection is returned unopened. AbriConexaoSqlServer opens it.
            return sqlConn;
        }

        /// <summary>
        /// Builds and opens a MySQL connection, then returns it open. Every MySQL query method that
        /// does not take a caller's connection starts here. Any Open failure is treated as fatal: a
        /// message is shown, then the process is killed, so callers never see a closed connection
        /// from this method.
        /// </summary>
        public MySqlConnection AbriConexaoMySql()
        {
            // This local shadows the mysqlConn field, so the returned object is the one
            // ConectaBancoMySql just built. A config failure inside that call happens before the
            // try, so it is not turned into a message box here.
            var mysqlConn = this.ConectaBancoMySql();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Open contacts the server. Bad credentials, an unreachable host or a missing
                // database all throw here and go to the catch.
                mysqlConn.Open();
                Cursor.Current = Cursors.Default;
                return mysqlConn;
            }
            catch (Exception ex)
            {
                // The dialog shows the driver's exception text below a fixed heading. Once the
                // user dismisses it, the process is terminated.
                MessageBox.Show("Falha ao abrir a conexão com o Banco de Dados." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Process.GetCurrentProcess().Kill();
            }
            // Only reached if Kill returns before the process has actually ended. In that case it
            // hands back the unopened connection.
            return mysqlConn;
        }

        /// <summary>
        /// SQL Server counterpart of AbriConexaoMySql. It returns an open SqlConnection, or it
        /// shows the error and kills the process.
        /// </summary>
        public SqlConnection AbriConexaoSqlServer()
        {
            // Config problems raised by ConectaBancoSqlServer happen outside the try, so they are
            // not caught here.
            var sqlServerConn = this.ConectaBancoSqlServer();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // All connection errors, such as login failure or an unreachable server, land in
                // the catch below.
                sqlServerConn.Open();
                Cursor.Current = Cursors.Default;
                return sqlServerConn;
            }
            catch (Exception ex)
            {
                // Same fatal path as the MySQL version: the message goes first, then the process
                // ends.
                MessageBox.Show("Falha ao abrir a conexão com o Banco de Dados." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Process.GetCurrentProcess().Kill();
            }
            // Reached only if the process survives Kill. It returns the connection that failed to
            // open.
            return sqlServerConn;
        }

        /// <summary>
        /// Closes a SqlConnection and reports any failure in a dialog instead of rethrowing, so the
        /// calling query method always goes on to return its result. ADO.NET pooling stays at its
        /// default here, so Close hands the physical connection back to the pool, and the next
        /// AbriConexaoSqlServer with the same string can reuse it.
        /// </summary>
        public void FechaConexaoSqlServer(SqlConnection conexao)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A null conexao raises NullReferenceException, which the catch turns into the
                // same error dialog.
                conexao.Close();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception)
            {
                // The exception detail is not shown, unlike the open-failure message.
                MessageBox.Show("Falha ao fechar a conexão com o Banco de Dados.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// MySQL counterpart of FechaConexaoSqlServer. Close failures, including a null connection,
        /// produce a dialog and are not rethrown.
        /// </summary>
        public void FechaConexaoMysql(MySqlConnection conexao)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Closing the connection also ends any data reader still open on it. The
                // reader-based methods rely on this, because they never close their readers
                // explicitly.
                conexao.Close();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception)
            {
                MessageBox.Show("Falha ao fechar a conexão com o Banco de Dados.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs a SQL statement on a new connection and returns its first result set as a
        /// DataTable. The connection is opened through AbriConexao* and closed again before
        /// returning. If banco matches neither engine, the table comes back empty. On any error a
        /// dialog appears and the table is returned as filled so far.
        /// </summary>
        public DataTable executeQuery(string commandSql)
        {
            DataTable dt = new DataTable();
            MySqlConnection mysqlConn = null;
            SqlConnection sqlserverConn = null;
            try
            {
                // The two engine checks are separate ifs, not else-if. Because banco can equal
                // only one literal, at most one branch runs.
                if (banco.Equals("MYSQL"))
                {
                    // Any connection failure ends the process inside AbriConexaoMySql, so the code
                    // below only runs with an open connection.
                    mysqlConn = this.AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    Cursor.Current = Cursors.Default;
                    // A CommandTimeout of 0 means no time limit in both drivers, so a long report
                    // query can keep the UI waiting indefinitely instead of timing out.
                    mysqlCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlDataAdapter mysqlDataAdapter = new MySqlDataAdapter(mysqlCommand);
                    // Fill loads every row and column of the first result set into dt. Because the
                    // connection is already open, Fill leaves it open, and the next line closes
                    // it.
                    mysqlDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    // The close happens only after a successful fill. When an exception jumps to
                    // the catch, this line is skipped.
                    FechaConexaoMysql(mysqlConn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    // The SQL Server branch follows exactly the same sequence with SqlClient
                    // types.
                    sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    Cursor.Current = Cursors.Default;
                    // Again, 0 disables the command timeout.
                    sqlserverCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    SqlDataAdapter sqlserverDataAdapter = new SqlDataAdapter(sqlserverCommand);
                    // Column types in dt follow the SqlClient mapping, so numeric columns arrive
                    // as decimal or int rather than strings.
                    sqlserverDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(sqlserverConn);
                }
                // When no branch ran, this returns the empty table created at the top.
                return dt;
            }
            catch (Exception ex)
            {
                if (mysqlConn != null)
                {
                    FechaConexaoMysql(mysqlConn);
                }
                if (sqlserverConn != null)
                {
                    FechaConexaoSqlServer(sqlserverConn);
                }
                // The caller cannot tell an error from an empty result except by the dialog the
                // user saw.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQuery." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dt;
            }
        }

        /// <summary>
        /// Runs a query and builds a string-to-string lookup whose key layout depends on opc. Key
        /// columns are joined with no separator. The value is the row id from column 0, or column 2
        /// for the _IDXML options. If a key repeats, the first row wins. An unrecognised opc
        /// executes the query but reads no rows, so the dictionary is returned empty. Any failure
        /// shows a dialog and returns what was collected before it.
        /// </summary>
        public Dictionary<string, string> executeReader(string commandSql, string opc)
        {
            Dictionary<string, string> dt = new Dictionary<string, string>();
            MySqlConnection mysqlConn = null;
            SqlConnection sqlserverConn = null;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    // Opens a new MySQL connection. If it cannot open, the process ends.
                    mysqlConn = this.AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    Cursor.Current = Cursors.Default;
                    // No time limit on the query.
                    mysqlCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    // The reader stays open until FechaConexaoMysql closes the connection, which
                    // also closes the reader.
                    MySqlDataReader dr = mysqlCommand.ExecuteReader();
                    // DECLARADO: the key is column 1 followed by column 2, and the value is column
                    // 0. For example, a row ("5", "1", "123") gives key "1123" with value "5".
                    if (opc.Equals("DECLARADO"))
                    {
                        // The HasRows check only skips the loop early. Read would return false
                        // straight away on an empty result anyway.
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // ContainsKey keeps the first row for each key and ignores the
                                    // rest, so Add never throws on duplicates.
                                    if (!dt.ContainsKey(dr.GetString(1) + dr.GetString(2)))
                                    {
                                        dt.Add(dr.GetString(1) + dr.GetString(2), dr.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    // The catch rethrows unchanged, for example a GetString on a
                                    // NULL key column. The outer catch then shows the dialog and
                                    // returns the dictionary as built so far.
                                    throw;
                                }
                            }
                        }
                    }
                    // PAIS: column 0 is both key and value, so the result works as a set of
                    // distinct values from that column.
                    if (opc.Equals("PAIS"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // A second row with the same column 0 value is skipped, not
                                    // counted.
                                    if (!dt.ContainsKey(dr.GetString(0)))
                                    {
                                        dt.Add(dr.GetString(0), dr.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    // MOVIMENTO: the key joins columns 2 through 7 in order, and the value is
                    // column 0. The query must place exactly these six columns at those positions.
                    if (opc.Equals("MOVIMENTO"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // Every part of the key is read with GetString, so a NULL in
                                    // any of columns 2 to 7 throws and ends the load through the
                                    // outer catch.
                                    string chave = dr.GetString(2) + dr.GetString(3) + dr.GetString(4) + dr.GetString(5) + dr.GetString(6) + dr.GetString(7);
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    // MOVIMENTO_IDXML: the key is column 3 with commas, dots, spaces, hyphens and
                    // slashes removed, and the value is column 2. For example, "12.345/67-8 9"
                    // becomes key "123456789".
                    if (opc.Equals("MOVIMENTO_IDXML"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    string chave = dr.GetString(3);
                                    // Stripping the punctuation lets a formatted number and its
                                    // bare digits map to the same key, so they can be looked up
                                    // either way once the caller strips its own input.
                                    chave = chave.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "");
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(2));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    // CAMBIO: the key is column 2 followed by column 3, and the value is column 0.
                    if (opc.Equals("CAMBIO"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    string chave = dr.GetString(2) + dr.GetString(3);
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    // PREVIDENCIA: the key joins the seven columns 2 through 8, and the value is
                    // column 0.
                    if (opc.Equals("PREVIDENCIA"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // A query with fewer than nine columns fails here on the first
                                    // row with an index error, and the result comes back empty
                                    // after the dialog.
                                    string chave = dr.GetString(2) + dr.GetString(3) + dr.GetString(4) + dr.GetString(5) + dr.GetString(6) + dr.GetString(7) + dr.GetString(8);
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(0));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    // PREVIDENCIA_IDXML uses the same rules as MOVIMENTO_IDXML: column 3 stripped
                    // of , . space - / is the key, and column 2 is the value.
                    if (opc.Equals("PREVIDENCIA_IDXML"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    string chave = dr.GetString(3);
                                    chave = chave.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "");
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(2));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    // Closing the connection also closes the reader. This line is skipped if any
                    // row threw.
                    FechaConexaoMysql(mysqlConn);
                }
                // The SQL Server branch keeps the same key layouts. The difference is that column
                // 0 values are read with GetInt32, so for the DECLARADO, MOVIMENTO, CAMBIO and
                // PREVIDENCIA options the id column must be a 32-bit int in SQL Server. A string
                // id would make GetInt32 throw.
                if (banco.Equals("SQL SERVER"))
                {
                    sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    Cursor.Current = Cursors.Default;
                    sqlserverCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    SqlDataReader dr = sqlserverCommand.ExecuteReader();
                    if (opc.Equals("DECLARADO"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    if (!dt.ContainsKey(dr.GetString(1) + dr.GetString(2)))
                                    {
                                        // The id is converted to its decimal text, so an id of 42
                                        // is stored as "42". That matches the string form the
                                        // MySQL branch reads.
                                        dt.Add(dr.GetString(1) + dr.GetString(2), dr.GetInt32(0).ToString());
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
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // PAIS still uses GetString on SQL Server, so column 0 must be
                                    // a character column there.
                                    if (!dt.ContainsKey(dr.GetString(0)))
                                    {
                                        dt.Add(dr.GetString(0), dr.GetString(0));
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
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    string chave = dr.GetString(2) + dr.GetString(3) + dr.GetString(4) + dr.GetString(5) + dr.GetString(6) + dr.GetString(7);
                                    if (!dt.ContainsKey(chave))
                                    {
                                        // Same int-to-text conversion of the id as in DECLARADO.
                                        dt.Add(chave, dr.GetInt32(0).ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    if (opc.Equals("MOVIMENTO_IDXML"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // The _IDXML options read columns 2 and 3 as strings on both
                                    // engines. No int conversion happens here.
                                    string chave = dr.GetString(3);
                                    chave = chave.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "");
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(2));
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
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    string chave = dr.GetString(2) + dr.GetString(3);
                                    if (!dt.ContainsKey(chave))
                                    {
                                        // The CAMBIO value is the int id from column 0, stored as
                                        // text.
                                        dt.Add(chave, dr.GetInt32(0).ToString());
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
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // The seven key columns are concatenated with no delimiter,
                                    // exactly as in the MySQL branch, so keys built by either
                                    // engine match.
                                    string chave = dr.GetString(2) + dr.GetString(3) + dr.GetString(4) + dr.GetString(5) + dr.GetString(6) + dr.GetString(7) + dr.GetString(8);
                                    if (!dt.ContainsKey(chave))
                                    {
                                        // The value is the text form of the int id.
                                        dt.Add(chave, dr.GetInt32(0).ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    if (opc.Equals("PREVIDENCIA_IDXML"))
                    {
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    string chave = dr.GetString(3);
                                    // The same five characters are removed as in the MySQL branch.
                                    chave = chave.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "");
                                    if (!dt.ContainsKey(chave))
                                    {
                                        dt.Add(chave, dr.GetString(2));
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    // Closes the SQL Server connection and, with it, the reader.
                    FechaConexaoSqlServer(sqlserverConn);
                }
                // Returns the dictionary, which is empty when banco matches neither engine or the
                // opc is unknown.
                return dt;
            }
            catch (Exception ex)
            {
                if (mysqlConn != null)
                {
                    FechaConexaoMysql(mysqlConn);
                }
                if (sqlserverConn != null)
                {
                    FechaConexaoSqlServer(sqlserverConn);
                }
                // Errors from either engine end here. The user sees the driver's message, and the
                // caller gets the rows gathered before the failure.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQuery." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dt;
            }
        }

        /// <summary>
        /// Loads declared persons into dto_declarado objects keyed by column 4 followed by column
        /// 5. The query must return at least 20 columns in a fixed order. There is no try/catch, so
        /// a NULL in a required column, a type mismatch or a connection error during reading
        /// propagates to the caller. When that happens the connection-closing line is skipped.
        /// </summary>
        public Dictionary<string, dto_declarado> executeReaderDeclarado(string commandSql)
        {
            Dictionary<string, dto_declarado> dt = new Dictionary<string, dto_declarado>();
            
            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                // The reader streams rows, and the DTOs are built one by one as it advances.
                MySqlDataReader dr = mysqlCommand.ExecuteReader();                
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // For example, column 4 "1" and column 5 "123.456" give key "1123.456".
                        // The number is kept exactly as stored, including punctuation. Compare
                        // executeReaderDeclaradoSemMascara, which strips it.
                        string chave = dr.GetString(4) + dr.GetString(5);
                        // A later row with the same type-and-number key is dropped, so the first
                        // row returned by the query decides the DTO.
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            // On MySQL the id is read as a string, so the id column must be
                            // convertible by GetString.
                            ddlp.Id = dr.GetString(0);
                            // Columns 1 to 14 are read with plain GetString on this branch, so
                            // each must be non-NULL on every row.
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Tpni = dr.GetString(4);
                            ddlp.Numni = dr.GetString(5);
                            ddlp.Tpdeclarado = dr.GetString(6);
                            ddlp.Numnif = dr.GetString(7);
                            ddlp.Paisnif = dr.GetString(8);
                            ddlp.Nome = dr.GetString(9);
                            ddlp.Dtnasc = dr.GetString(10);
                            ddlp.Endereco = dr.GetString(11);
                            ddlp.Paisend = dr.GetString(12);
                            ddlp.Paisres = dr.GetString(13);
                            ddlp.Paisnac = dr.GetString(14);
                            // Columns 15 to 19 are optional. A NULL becomes "" instead of
                            // throwing.
                            ddlp.Tppartsoc = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Tpnif = dr.IsDBNull(16) ? "" : dr.GetString(16);
                            ddlp.Motivonotin = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Inddecpropcrs = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Tpnome = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            // The DTO is added under the key computed above, and Tpni and Numni
                            // repeat the key's two parts.
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                }
                finally
                {
                    // Closing the connection here also releases the reader.
                    FechaConexaoMysql(mysqlConn);
                }
            }
            // The SQL Server branch builds the same DTOs but reads the id with GetInt32 and allows
            // NULL in more columns.
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();                
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The key is built the same way as on MySQL, so lookups work the same for
                        // both engines.
                        string chave = dr.GetString(4) + dr.GetString(5);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            // The id column must be an int in SQL Server. It is stored as its
                            // decimal text.
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Tpni = dr.GetString(4);
                            ddlp.Numni = dr.GetString(5);
                            // Unlike MySQL, columns 6 to 8 and 10 to 14 may be NULL here and
                            // become "". Columns 1 to 5 and column 9 are still required.
                            ddlp.Tpdeclarado = dr.IsDBNull(6) ? "" : dr.GetString(6);
                            ddlp.Numnif = dr.IsDBNull(7) ? "" : dr.GetString(7);
                            ddlp.Paisnif = dr.IsDBNull(8) ? "" : dr.GetString(8);
                            ddlp.Nome = dr.GetString(9);
                            ddlp.Dtnasc = dr.IsDBNull(10) ? "" : dr.GetString(10);
                            ddlp.Endereco = dr.IsDBNull(11) ? "" : dr.GetString(11);
                            ddlp.Paisend = dr.IsDBNull(12) ? "" : dr.GetString(12);
                            ddlp.Paisres = dr.IsDBNull(13) ? "" : dr.GetString(13);
                            ddlp.Paisnac = dr.IsDBNull(14) ? "" : dr.GetString(14);
                            ddlp.Tppartsoc = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Tpnif = dr.IsDBNull(16) ? "" : dr.GetString(16);


                            ddlp.Motivonotin = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Inddecpropcrs = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Tpnome = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            // The first row for a given key is kept, and later rows with that key
                            // are ignored.
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // The connection closes only when every row was read without an exception.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Same load as executeReaderDeclarado, except that column 5 is stripped of commas, dots,
        /// hyphens, slashes and spaces, both in the key and in the stored Numni. For example,
        /// column 4 "1" and column 5 "123.456-78" give key "112345678" and Numni "12345678". Rows
        /// whose numbers differ only in punctuation share a key, so only the first of them is kept.
        /// </summary>
        public Dictionary<string, dto_declarado> executeReaderDeclaradoSemMascara(string commandSql)
        {
            Dictionary<string, dto_declarado> dt = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Only column 5 is stripped. Column 4 is joined to it unchanged.
                        string chave = dr.GetString(4) + dr.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Tpni = dr.GetString(4);
                            // Numni is stripped in the same way as the key, so the DTO's number
                            // always equals the key minus its Tpni prefix.
                            ddlp.Numni = dr.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            // As in executeReaderDeclarado on MySQL, columns 6 to 14 must be
                            // non-NULL here.
                            ddlp.Tpdeclarado = dr.GetString(6);
                            ddlp.Numnif = dr.GetString(7);
                            ddlp.Paisnif = dr.GetString(8);
                            ddlp.Nome = dr.GetString(9);
                            ddlp.Dtnasc = dr.GetString(10);
                            ddlp.Endereco = dr.GetString(11);
                            ddlp.Paisend = dr.GetString(12);
                            ddlp.Paisres = dr.GetString(13);
                            ddlp.Paisnac = dr.GetString(14);
                            ddlp.Tppartsoc = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Tpnif = dr.IsDBNull(16) ? "" : dr.GetString(16);
                            ddlp.Motivonotin = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Inddecpropcrs = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Tpnome = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the connection and its reader.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Same stripped key on SQL Server, so both engines produce identical keys
                        // for the same data.
                        string chave = dr.GetString(4) + dr.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            // The id is read as an int, as in the other SQL Server loaders.
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Tpni = dr.GetString(4);
                            // The same five characters are removed from the stored number as from
                            // the key.
                            ddlp.Numni = dr.GetString(5).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            // Columns 6 to 8 and 10 to 14 allow NULL on SQL Server and become "".
                            ddlp.Tpdeclarado = dr.IsDBNull(6) ? "" : dr.GetString(6);
                            ddlp.Numnif = dr.IsDBNull(7) ? "" : dr.GetString(7);
                            ddlp.Paisnif = dr.IsDBNull(8) ? "" : dr.GetString(8);
                            ddlp.Nome = dr.GetString(9);
                            ddlp.Dtnasc = dr.IsDBNull(10) ? "" : dr.GetString(10);
                            ddlp.Endereco = dr.IsDBNull(11) ? "" : dr.GetString(11);
                            ddlp.Paisend = dr.IsDBNull(12) ? "" : dr.GetString(12);
                            ddlp.Paisres = dr.IsDBNull(13) ? "" : dr.GetString(13);
                            ddlp.Paisnac = dr.IsDBNull(14) ? "" : dr.GetString(14);
                            ddlp.Tppartsoc = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Tpnif = dr.IsDBNull(16) ? "" : dr.GetString(16);


                            ddlp.Motivonotin = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Inddecpropcrs = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Tpnome = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection after the last row.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }


        /// <summary>
        /// Builds a set of distinct values from column 0, each wrapped in a dto_declarado with only
        /// Numni filled in. The key is the value exactly as stored, with no stripping, and every
        /// other DTO field keeps its default. It suits queries that select just one number column.
        /// </summary>
        public Dictionary<string, dto_declarado> executeReaderDeclaradoNUMNI(string commandSql)
        {
            Dictionary<string, dto_declarado> dt = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // A NULL in column 0 throws, and the exception is not caught in this
                        // method.
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            // Only Numni is assigned. Callers must not expect names, addresses or
                            // ids on these objects.
                            ddlp.Numni = dr.GetString(0);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // The connection closes after the loop, once every distinct value has been added.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The SQL Server branch reads column 0 as a string too, so the column must
                        // be character-typed on both engines.
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            ddlp.Numni = dr.GetString(0);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads an id-to-address lookup. Column 0 is the key and the Id, column 1 goes into
        /// Endereco, and no other DTO field is set. A repeated id keeps its first address.
        /// </summary>
        public Dictionary<string, dto_declarado> executeReaderDeclaradoID(string commandSql)
        {
            Dictionary<string, dto_declarado> dt = new Dictionary<string, dto_declarado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // On MySQL the id is taken as a string.
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            ddlp.Id = dr.GetString(0);
                            // Column 1 must be non-NULL on every row, because GetString is used
                            // without an IsDBNull check.
                            ddlp.Endereco = dr.GetString(1);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // On SQL Server the id must be an int column, and its decimal text becomes
                        // the key. An id of 7 gives key "7" on either engine.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_declarado ddlp = new dto_declarado();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            // Column 1 must be non-NULL here as well.
                            ddlp.Endereco = dr.GetString(1);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads owners into dto_proprietario objects keyed by the id in column 0. The query must
        /// supply 20 columns in fixed order. Columns 0 to 15 must be non-NULL on both engines; only
        /// columns 16 to 19 may be NULL and become "". Exceptions are not caught here.
        /// </summary>
        public Dictionary<string, dto_proprietario> executeReaderProprietario(string commandSql)
        {
            Dictionary<string, dto_proprietario> dt = new Dictionary<string, dto_proprietario>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Because the key is the row id, duplicates only occur if the query
                        // returns the same id twice, for example through a join.
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_proprietario ddlp = new dto_proprietario();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Tpni = dr.GetString(4);
                            // Numni is stored as returned, with no punctuation removed.
                            ddlp.Numni = dr.GetString(5);
                            ddlp.Numnif = dr.GetString(6);
                            ddlp.Paisnif = dr.GetString(7);
                            ddlp.Nome = dr.GetString(8);
                            ddlp.Dtnasc = dr.GetString(9);
                            ddlp.Endereco = dr.GetString(10);
                            ddlp.Paisend = dr.GetString(11);
                            ddlp.Paisres = dr.GetString(12);
                            ddlp.Paisnac = dr.GetString(13);
                            ddlp.Reportavel = dr.GetString(14);
                            ddlp.Id_declarante = dr.GetString(15);
                            // These four optional columns turn NULL into "".
                            ddlp.Tpprop = dr.IsDBNull(16) ? "" : dr.GetString(16);
                            ddlp.Motivo = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Tpnome = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Inddecpropcrs = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Closes the connection and its reader.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The id must be an int column in SQL Server. Its decimal text is the key.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_proprietario ddlp = new dto_proprietario();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Tpni = dr.GetString(4);
                            // Unlike the declared-person loader, this SQL Server branch does not
                            // relax NULL handling for columns 6 to 15.
                            ddlp.Numni = dr.GetString(5);
                            ddlp.Numnif = dr.GetString(6);
                            ddlp.Paisnif = dr.GetString(7);
                            ddlp.Nome = dr.GetString(8);
                            ddlp.Dtnasc = dr.GetString(9);
                            ddlp.Endereco = dr.GetString(10);
                            ddlp.Paisend = dr.GetString(11);
                            ddlp.Paisres = dr.GetString(12);
                            ddlp.Paisnac = dr.GetString(13);
                            ddlp.Reportavel = dr.GetString(14);
                            ddlp.Id_declarante = dr.GetString(15);
                            // Only columns 16 to 19 tolerate NULL on this engine.
                            ddlp.Tpprop = dr.IsDBNull(16) ? "" : dr.GetString(16);
                            ddlp.Motivo = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Tpnome = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Inddecpropcrs = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection after all rows are read.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads account movements into dto_movimento objects. Each key is formed from column 2,
        /// column 4 and columns 12 to 15 joined in that order, which are the declared id, the
        /// year-month and the four account columns. The query must return at least 47 columns at
        /// fixed positions. Columns 36 and 40 are never read. A NULL in a required column throws,
        /// and nothing here catches it.
        /// </summary>
        public Dictionary<string, dto_movimento> executeReaderMovimento(string commandSql)
        {
            Dictionary<string, dto_movimento> dt = new Dictionary<string, dto_movimento>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // For example, declared "10", year-month "202301", and "1", "2", "3",
                        // "4567" in columns 12 to 15 give key "102023011234567". A second movement
                        // with the same values is dropped.
                        string chave = dr.GetString(2) + dr.GetString(4) + dr.GetString(12) + dr.GetString(13) + dr.GetString(14) + dr.GetString(15);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_movimento ddlp = new dto_movimento();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Anomes = dr.GetString(4);
                            // Columns 5 to 10 are optional and become "" when NULL.
                            ddlp.Numprocjud = dr.IsDBNull(5) ? "" : dr.GetString(5);
                            ddlp.Numvara = dr.IsDBNull(6) ? "" : dr.GetString(6);
                            ddlp.Numsecao = dr.IsDBNull(7) ? "" : dr.GetString(7);
                            ddlp.Numsubsecao = dr.IsDBNull(8) ? "" : dr.GetString(8);
                            ddlp.Dtconcessao = dr.IsDBNull(9) ? "" : dr.GetString(9);
                            ddlp.Dtcassacao = dr.IsDBNull(10) ? "" : dr.GetString(10);
                            // Columns 11 to 35 (except the optional ones) are read without NULL
                            // checks, so every row must fill them.
                            ddlp.Reportavel = dr.GetString(11);
                            ddlp.Tipoconta = dr.GetString(12);
                            ddlp.Subtipoconta = dr.GetString(13);
                            ddlp.Tiponumconta = dr.GetString(14);
                            ddlp.Numeroconta = dr.GetString(15);
                            ddlp.Tiporeldecla = dr.GetString(16);
                            ddlp.Idint = dr.GetString(17);
                            ddlp.Nomeint = dr.GetString(18);
                            ddlp.Giinint = dr.GetString(19);
                            ddlp.Tpniint = dr.GetString(20);
                            ddlp.Numniint = dr.GetString(21);
                            ddlp.Numtitular = dr.GetString(22);
                            ddlp.Dtencerramento = dr.GetString(23);
                            ddlp.Idpat = dr.GetString(24);
                            ddlp.Nomepat = dr.GetString(25);
                            ddlp.Giinpat = dr.GetString(26);
                            ddlp.Cnpjpat = dr.GetString(27);
                            // On MySQL the six totals are read directly with GetDouble.
                            ddlp.Totalcredito = dr.GetDouble(28);
                            ddlp.Totaldebito = dr.GetDouble(29);
                            ddlp.Totalcreditom = dr.GetDouble(30);
                            ddlp.Totaldebitom = dr.GetDouble(31);
                            ddlp.Valorultdia = dr.GetDouble(32);
                            ddlp.Totalpagacum = dr.GetDouble(33);
                            ddlp.Id_declarante = dr.GetString(34);
                            ddlp.GeradoXML = dr.GetString(35);
                            // Column 36 is skipped, and column 37 onwards is read with NULL turned
                            // into "". Column 40 is skipped as well.
                            ddlp.Xml = dr.IsDBNull(37) ? "" : dr.GetString(37);
                            ddlp.TpPagAcum = dr.IsDBNull(38) ? "" : dr.GetString(38);
                            ddlp.Moeda = dr.IsDBNull(39) ? "" : dr.GetString(39);
                            ddlp.DataAbertura = dr.IsDBNull(41) ? "" : dr.GetString(41);
                            ddlp.FormaAbertura = dr.IsDBNull(42) ? "" : dr.GetString(42);
                            ddlp.Celular = dr.IsDBNull(43) ? "" : dr.GetString(43);
                            ddlp.Macadress = dr.IsDBNull(44) ? "" : dr.GetString(44);
                            ddlp.Inatividade = dr.IsDBNull(45) ? "" : dr.GetString(45);
                            ddlp.NaoDocumentada = dr.IsDBNull(46) ? "" : dr.GetString(46);
                            // Keys built from the same six columns on both engines let callers
                            // match movements between databases.
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Closes the connection and its reader.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Same six-column key as the MySQL branch.
                        string chave = dr.GetString(2) + dr.GetString(4) + dr.GetString(12) + dr.GetString(13) + dr.GetString(14) + dr.GetString(15);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_movimento ddlp = new dto_movimento();
                            // The id is an int on SQL Server and is stored as its decimal text.
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Anomes = dr.GetString(4);
                            ddlp.Numprocjud = dr.IsDBNull(5) ? "" : dr.GetString(5);
                            ddlp.Numvara = dr.IsDBNull(6) ? "" : dr.GetString(6);
                            ddlp.Numsecao = dr.IsDBNull(7) ? "" : dr.GetString(7);
                            ddlp.Numsubsecao = dr.IsDBNull(8) ? "" : dr.GetString(8);
                            ddlp.Dtconcessao = dr.IsDBNull(9) ? "" : dr.GetString(9);
                            ddlp.Dtcassacao = dr.IsDBNull(10) ? "" : dr.GetString(10);
                            ddlp.Reportavel = dr.GetString(11);
                            ddlp.Tipoconta = dr.GetString(12);
                            ddlp.Subtipoconta = dr.GetString(13);
                            ddlp.Tiponumconta = dr.GetString(14);
                            ddlp.Numeroconta = dr.GetString(15);
                            ddlp.Tiporeldecla = dr.GetString(16);
                            // GetValue(...).ToString() accepts any column type here. A NULL
                            // becomes "", because DBNull.ToString returns an empty string.
                            ddlp.Idint = dr.GetValue(17).ToString();
                            ddlp.Nomeint = dr.GetString(18);
                            ddlp.Giinint = dr.GetString(19);
                            ddlp.Tpniint = dr.GetString(20);
                            ddlp.Numniint = dr.GetString(21);
                            ddlp.Numtitular = dr.GetString(22);
                            ddlp.Dtencerramento = dr.GetString(23);
                            // Same tolerant read for this column on SQL Server only. The MySQL
                            // branch requires a non-NULL string.
                            ddlp.Idpat = dr.GetValue(24).ToString();
                            ddlp.Nomepat = dr.GetString(25);
                            ddlp.Giinpat = dr.GetString(26);
                            ddlp.Cnpjpat = dr.GetString(27);
                            // SQL Server returns these totals as decimal. They are converted to
                            // double to fit the DTO fields the MySQL branch fills with GetDouble,
                            // and a NULL total still throws.
                            ddlp.Totalcredito = Convert.ToDouble(dr.GetDecimal(28));
                            ddlp.Totaldebito = Convert.ToDouble(dr.GetDecimal(29));
                            ddlp.Totalcreditom = Convert.ToDouble(dr.GetDecimal(30));
                            ddlp.Totaldebitom = Convert.ToDouble(dr.GetDecimal(31));
                            ddlp.Valorultdia = Convert.ToDouble(dr.GetDecimal(32));
                            ddlp.Totalpagacum = Convert.ToDouble(dr.GetDecimal(33));
                            ddlp.Id_declarante = dr.GetString(34);
                            ddlp.GeradoXML = dr.GetString(35);
                            // As on MySQL, columns 36 and 40 are not read and 37 onwards may be
                            // NULL.
                            ddlp.Xml = dr.IsDBNull(37) ? "" : dr.GetString(37);
                            ddlp.TpPagAcum = dr.IsDBNull(38) ? "" : dr.GetString(38);
                            ddlp.Moeda = dr.IsDBNull(39) ? "" : dr.GetString(39);
                            ddlp.DataAbertura = dr.IsDBNull(41) ? "" : dr.GetString(41);
                            ddlp.FormaAbertura = dr.IsDBNull(42) ? "" : dr.GetString(42);
                            ddlp.Celular = dr.IsDBNull(43) ? "" : dr.GetString(43);
                            ddlp.Macadress = dr.IsDBNull(44) ? "" : dr.GetString(44);
                            ddlp.Inatividade = dr.IsDBNull(45) ? "" : dr.GetString(45);
                            ddlp.NaoDocumentada = dr.IsDBNull(46) ? "" : dr.GetString(46);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Closes the SQL Server connection once all rows are loaded.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads accumulated-payment rows keyed by the id in column 0, reading six required columns
        /// into dto_pagacumulado. All six are read without NULL checks, so any NULL throws to the
        /// caller.
        /// </summary>
        public Dictionary<string, dto_pagacumulado> executeReaderMovimentoPagAcumulado(string commandSql)
        {
            Dictionary<string, dto_pagacumulado> dt = new Dictionary<string, dto_pagacumulado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_pagacumulado ddlp = new dto_pagacumulado();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            // Id_movimento is kept as the string from column 2, which links the
                            // row to a movement by id.
                            ddlp.Id_movimento = dr.GetString(2);
                            ddlp.Anomes = dr.GetString(3);
                            ddlp.Tipo = dr.GetString(4);
                            ddlp.Id_declarante = dr.GetString(5);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // On SQL Server the id must be an int, while columns 2 to 5 are still read
                        // as strings.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_pagacumulado ddlp = new dto_pagacumulado();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_movimento = dr.GetString(2);
                            ddlp.Anomes = dr.GetString(3);
                            ddlp.Tipo = dr.GetString(4);
                            ddlp.Id_declarante = dr.GetString(5);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads exchange records into dto_cambio keyed by the id in column 0. The query must
        /// return at least 18 columns, and column 16 is never read. Columns 5 to 10 and 17 may be
        /// NULL on both engines. Column 15 may be NULL only on SQL Server.
        /// </summary>
        public Dictionary<string, dto_cambio> executeReaderCambio(string commandSql)
        {
            Dictionary<string, dto_cambio> dt = new Dictionary<string, dto_cambio>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Keyed by id here, even though executeReader's CAMBIO option keys the
                        // same kind of data by columns 2 and 3.
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_cambio ddlp = new dto_cambio();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Anomes = dr.GetString(4);
                            ddlp.Numprocjud = dr.IsDBNull(5) ? "" : dr.GetString(5);
                            ddlp.Numvara = dr.IsDBNull(6) ? "" : dr.GetString(6);
                            ddlp.Numsecao = dr.IsDBNull(7) ? "" : dr.GetString(7);
                            ddlp.Numsubsecao = dr.IsDBNull(8) ? "" : dr.GetString(8);
                            ddlp.Dtconcessao = dr.IsDBNull(9) ? "" : dr.GetString(9);
                            ddlp.Dtcassacao = dr.IsDBNull(10) ? "" : dr.GetString(10);
                            // On MySQL the three totals are read with GetDouble.
                            ddlp.Totalcompra = dr.GetDouble(11);
                            ddlp.Totalvenda = dr.GetDouble(12);
                            ddlp.Totaltransf = dr.GetDouble(13);
                            ddlp.Id_declarante = dr.GetString(14);
                            // On MySQL column 15 must be non-NULL, because GetString is called
                            // directly.
                            ddlp.GeradoXML = dr.GetString(15);
                            // Column 17 is read and column 16 is skipped.
                            ddlp.Xml = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection and reader.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The id is read as an int and used as text for the key.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_cambio ddlp = new dto_cambio();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Anomes = dr.GetString(4);
                            ddlp.Numprocjud = dr.IsDBNull(5) ? "" : dr.GetString(5);
                            ddlp.Numvara = dr.IsDBNull(6) ? "" : dr.GetString(6);
                            ddlp.Numsecao = dr.IsDBNull(7) ? "" : dr.GetString(7);
                            ddlp.Numsubsecao = dr.IsDBNull(8) ? "" : dr.GetString(8);
                            ddlp.Dtconcessao = dr.IsDBNull(9) ? "" : dr.GetString(9);
                            ddlp.Dtcassacao = dr.IsDBNull(10) ? "" : dr.GetString(10);
                            // The decimal totals are converted to double to match the DTO fields
                            // filled on MySQL.
                            ddlp.Totalcompra = Convert.ToDouble(dr.GetDecimal(11));
                            ddlp.Totalvenda = Convert.ToDouble(dr.GetDecimal(12));
                            ddlp.Totaltransf = Convert.ToDouble(dr.GetDecimal(13));
                            ddlp.Id_declarante = dr.GetString(14);
                            // On this engine a NULL in column 15 becomes "" instead of throwing.
                            ddlp.GeradoXML = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Xml = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads pension records into dto_previdencia. The key joins column 2, columns 4 to 8 and
        /// column 14 in that order. Twenty-one column positions are expected, and column 16 is not
        /// read. Only columns 17 to 20 tolerate NULL.
        /// </summary>
        public Dictionary<string, dto_previdencia> executeReaderPrevidencia(string commandSql)
        {
            Dictionary<string, dto_previdencia> dt = new Dictionary<string, dto_previdencia>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // For example, "10", "202301", "P1", "PR", "A" and "B" in columns 2 and 4
                        // to 8, plus "X" in column 14, give key "10202301P1PRABX". A later row
                        // with the same values is skipped.
                        string chave = dr.GetString(2) + dr.GetString(4) + dr.GetString(5) + dr.GetString(6) + dr.GetString(7) + dr.GetString(8) + dr.GetString(14);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_previdencia ddlp = new dto_previdencia();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Anomes = dr.GetString(4);
                            ddlp.Num_proposta = dr.GetString(5);
                            ddlp.Num_processo = dr.GetString(6);
                            ddlp.Tipo_produto = dr.GetString(7);
                            ddlp.Tipo_plano = dr.GetString(8);
                            // The four balances are read with GetDouble on MySQL.
                            ddlp.Sdiniprin = dr.GetDouble(9);
                            ddlp.Sdiniren = dr.GetDouble(10);
                            ddlp.Sdfimprin = dr.GetDouble(11);
                            ddlp.Sdfimren = dr.GetDouble(12);
                            ddlp.Id_declarante = dr.GetString(13);
                            // Column 14 supplies both the last part of the key and OpcTributacao.
                            ddlp.OpcTributacao = dr.GetString(14);
                            ddlp.GeradoXML = dr.GetString(15);
                            ddlp.Xml = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            // Columns 17 to 20 are optional. Columns 0 to 15 must be non-NULL.
                            ddlp.Planofechado = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Cnpjplano = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            ddlp.Tpplanofechado = dr.IsDBNull(20) ? "" : dr.GetString(20);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The key is built identically on SQL Server, so keys agree across
                        // engines.
                        string chave = dr.GetString(2) + dr.GetString(4) + dr.GetString(5) + dr.GetString(6) + dr.GetString(7) + dr.GetString(8) + dr.GetString(14);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_previdencia ddlp = new dto_previdencia();
                            // The id column must be an int here.
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarado = dr.GetString(2);
                            ddlp.Nome_declarado = dr.GetString(3);
                            ddlp.Anomes = dr.GetString(4);
                            ddlp.Num_proposta = dr.GetString(5);
                            ddlp.Num_processo = dr.GetString(6);
                            ddlp.Tipo_produto = dr.GetString(7);
                            ddlp.Tipo_plano = dr.GetString(8);
                            // The decimal balances are converted to double.
                            ddlp.Sdiniprin = Convert.ToDouble(dr.GetDecimal(9));
                            ddlp.Sdiniren = Convert.ToDouble(dr.GetDecimal(10));
                            ddlp.Sdfimprin = Convert.ToDouble(dr.GetDecimal(11));
                            ddlp.Sdfimren = Convert.ToDouble(dr.GetDecimal(12));
                            ddlp.Id_declarante = dr.GetString(13);
                            ddlp.OpcTributacao = dr.GetString(14);
                            // Unlike the exchange loader, column 15 is required on SQL Server here
                            // too.
                            ddlp.GeradoXML = dr.GetString(15);
                            ddlp.Xml = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Planofechado = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Cnpjplano = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            ddlp.Tpplanofechado = dr.IsDBNull(20) ? "" : dr.GetString(20);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads contribution rows into dto_aplicacao keyed by the id in column 0. Codigo and
        /// Id_previdencia are always set to "" instead of being read, so the query only needs the
        /// id, four amounts and a CNPJ column. None of those six columns may be NULL.
        /// </summary>
        public Dictionary<string, dto_aplicacao> executeReaderPrevidenciaAplicacao(string commandSql)
        {
            Dictionary<string, dto_aplicacao> dt = new Dictionary<string, dto_aplicacao>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_aplicacao ddlp = new dto_aplicacao();
                            ddlp.Id = dr.GetString(0);
                            // These two fields are left blank on every row. A caller that needs
                            // the pension link must get it from elsewhere.
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            // Columns 1 to 4 are read as double on MySQL.
                            ddlp.Valtotcontri = dr.GetDouble(1);
                            ddlp.Valtotmanu = dr.GetDouble(2);
                            ddlp.Valpartpf = dr.GetDouble(3);
                            ddlp.Valpartpj = dr.GetDouble(4);
                            ddlp.Cnpjpart = dr.GetString(5);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The id is an int on SQL Server.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_aplicacao ddlp = new dto_aplicacao();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            // The decimal amounts are converted to double.
                            ddlp.Valtotcontri = Convert.ToDouble(dr.GetDecimal(1));
                            ddlp.Valtotmanu = Convert.ToDouble(dr.GetDecimal(2));
                            ddlp.Valpartpf = Convert.ToDouble(dr.GetDecimal(3));
                            ddlp.Valpartpj = Convert.ToDouble(dr.GetDecimal(4));
                            ddlp.Cnpjpart = dr.GetString(5);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads redemption rows into dto_resgate keyed by the id in column 0. Like the
        /// contribution loader, it blanks Codigo and Id_previdencia and reads five numeric columns
        /// after the id, and none of the six may be NULL.
        /// </summary>
        public Dictionary<string, dto_resgate> executeReaderPrevidenciaResgate(string commandSql)
        {
            Dictionary<string, dto_resgate> dt = new Dictionary<string, dto_resgate>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_resgate ddlp = new dto_resgate();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            ddlp.Valaliqirrf = dr.GetDouble(1);
                            // Anoscaren is read as a double, like the money columns.
                            ddlp.Anoscaren = dr.GetDouble(2);
                            ddlp.Valprincipal = dr.GetDouble(3);
                            ddlp.Valredimento = dr.GetDouble(4);
                            ddlp.Valirrf = dr.GetDouble(5);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The id must be an int on SQL Server.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_resgate ddlp = new dto_resgate();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            // All five numeric columns are read as decimal and converted to
                            // double, including Anoscaren.
                            ddlp.Valaliqirrf = Convert.ToDouble(dr.GetDecimal(1));
                            ddlp.Anoscaren = Convert.ToDouble(dr.GetDecimal(2));
                            ddlp.Valprincipal = Convert.ToDouble(dr.GetDecimal(3));
                            ddlp.Valredimento = Convert.ToDouble(dr.GetDecimal(4));
                            ddlp.Valirrf = Convert.ToDouble(dr.GetDecimal(5));
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads benefit rows into dto_beneficio keyed by the id in column 0. Codigo and
        /// Id_previdencia are blanked, and columns 1 to 9 are read as strings and doubles with no
        /// NULL checks.
        /// </summary>
        public Dictionary<string, dto_beneficio> executeReaderPrevidenciaBeneficio(string commandSql)
        {
            Dictionary<string, dto_beneficio> dt = new Dictionary<string, dto_beneficio>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_beneficio ddlp = new dto_beneficio();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            // Columns 1 to 3 are strings, columns 4 to 8 are amounts and rates,
                            // and column 9 is a string again.
                            ddlp.Cpf = dr.GetString(1);
                            ddlp.Codrec = dr.GetString(2);
                            ddlp.Prazo = dr.GetString(3);
                            ddlp.Valmensalini = dr.GetDouble(4);
                            ddlp.Valbruto = dr.GetDouble(5);
                            ddlp.Valliqui = dr.GetDouble(6);
                            ddlp.Valiirf = dr.GetDouble(7);
                            ddlp.Aliqirrf = dr.GetDouble(8);
                            ddlp.Mesparc = dr.GetString(9);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The id must be an int here.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_beneficio ddlp = new dto_beneficio();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            ddlp.Cpf = dr.GetString(1);
                            ddlp.Codrec = dr.GetString(2);
                            ddlp.Prazo = dr.GetString(3);
                            // The five numeric columns are read as decimal and converted to
                            // double.
                            ddlp.Valmensalini = Convert.ToDouble(dr.GetDecimal(4));
                            ddlp.Valbruto = Convert.ToDouble(dr.GetDecimal(5));
                            ddlp.Valliqui = Convert.ToDouble(dr.GetDecimal(6));
                            ddlp.Valiirf = Convert.ToDouble(dr.GetDecimal(7));
                            ddlp.Aliqirrf = Convert.ToDouble(dr.GetDecimal(8));
                            ddlp.Mesparc = dr.GetString(9);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads portability rows into dto_portabilidade keyed by the id in column 0. Codigo and
        /// Id_previdencia are blanked. Columns 1 to 3 are strings and column 4 is the amount, all
        /// of them required.
        /// </summary>
        public Dictionary<string, dto_portabilidade> executeReaderPrevidenciaPortabilidade(string commandSql)
        {
            Dictionary<string, dto_portabilidade> dt = new Dictionary<string, dto_portabilidade>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string chave = dr.GetString(0);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_portabilidade ddlp = new dto_portabilidade();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            ddlp.Indicativo = dr.GetString(1);
                            ddlp.Cnpj = dr.GetString(2);
                            ddlp.Cnpb = dr.GetString(3);
                            // The amount is read as double on MySQL.
                            ddlp.Valor = dr.GetDouble(4);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The id must be an int on SQL Server.
                        string chave = dr.GetInt32(0).ToString();
                        if (!dt.ContainsKey(chave))
                        {
                            dto_portabilidade ddlp = new dto_portabilidade();
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = "";
                            ddlp.Id_previdencia = "";
                            ddlp.Indicativo = dr.GetString(1);
                            ddlp.Cnpj = dr.GetString(2);
                            ddlp.Cnpb = dr.GetString(3);
                            // The amount is read as decimal and converted to double.
                            ddlp.Valor = Convert.ToDouble(dr.GetDecimal(4));
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads intermediaries into dto_intermediario keyed by column 5 followed by column 6.
        /// Thirteen required string columns are read. Exceptions propagate to the caller.
        /// </summary>
        public Dictionary<string, dto_intermediario> executeReaderIntermediario(string commandSql)
        {
            Dictionary<string, dto_intermediario> dt = new Dictionary<string, dto_intermediario>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The key uses column 6 exactly as stored, while the Numni saved in the
                        // DTO has punctuation removed. With "2" and "12.345/6" the key is
                        // "212.345/6" but Numni is "123456", so lookups must use the stored form.
                        string chave = dr.GetString(5) + dr.GetString(6);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_intermediario ddlp = new dto_intermediario();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Giin = dr.GetString(4);
                            ddlp.Tpni = dr.GetString(5);
                            // Removes commas, dots, hyphens, slashes and spaces from the stored
                            // number only.
                            ddlp.Numni = dr.GetString(6).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            ddlp.Nome = dr.GetString(7);
                            ddlp.Endereco = dr.GetString(8);
                            ddlp.Municipio = dr.GetString(9);
                            ddlp.Uf = dr.GetString(10);
                            ddlp.Pais = dr.GetString(11);
                            ddlp.Paisres = dr.GetString(12);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Same unstripped key as the MySQL branch.
                        string chave = dr.GetString(5) + dr.GetString(6);
                        if (!dt.ContainsKey(chave))
                        {
                            dto_intermediario ddlp = new dto_intermediario();
                            // The id must be an int on SQL Server.
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Giin = dr.GetString(4);
                            ddlp.Tpni = dr.GetString(5);
                            // The stored number is stripped here as well.
                            ddlp.Numni = dr.GetString(6).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            ddlp.Nome = dr.GetString(7);
                            ddlp.Endereco = dr.GetString(8);
                            ddlp.Municipio = dr.GetString(9);
                            ddlp.Uf = dr.GetString(10);
                            ddlp.Pais = dr.GetString(11);
                            ddlp.Paisres = dr.GetString(12);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Loads sponsors into dto_patrocinado keyed by the CNPJ in column 4 with punctuation
        /// removed. Columns 0 to 16 are required, and columns 17 to 20 turn NULL into "". Rows
        /// whose CNPJ differs only in formatting collapse into one entry, and the first of them is
        /// kept.
        /// </summary>
        public Dictionary<string, dto_patrocinado> executeReaderPatrocinado(string commandSql)
        {
            Dictionary<string, dto_patrocinado> dt = new Dictionary<string, dto_patrocinado>();

            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // For example, "12.345/6-7" becomes key "1234567". The same stripping is
                        // applied to the stored Cnpj, so the key and the field match.
                        string chave = dr.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!dt.ContainsKey(chave))
                        {
                            dto_patrocinado ddlp = new dto_patrocinado();
                            ddlp.Id = dr.GetString(0);
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Cnpj = dr.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            ddlp.Giin = dr.GetString(5);
                            ddlp.Nome = dr.GetString(6);
                            ddlp.Endereco = dr.GetString(7);
                            ddlp.Municipio = dr.GetString(8);
                            ddlp.Uf = dr.GetString(9);
                            ddlp.Pais = dr.GetString(10);
                            ddlp.Paisres = dr.GetString(11);
                            ddlp.Cep = dr.IsDBNull(12) ? "" : dr.GetString(12);
                            ddlp.Categoria = dr.IsDBNull(13) ? "" : dr.GetString(13);
                            ddlp.Numnif = dr.IsDBNull(14) ? "" : dr.GetString(14);
                            ddlp.Paisnif = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Tiponif = dr.IsDBNull(16) ? "" : dr.GetString(16);
                            // Columns 12 to 20 are the optional ones.
                            ddlp.Reportarcrs = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Reportarfatca = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Tiponome = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            ddlp.Tipoendereco = dr.IsDBNull(20) ? "" : dr.GetString(20);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the MySQL connection.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The key is stripped the same way on SQL Server.
                        string chave = dr.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!dt.ContainsKey(chave))
                        {
                            dto_patrocinado ddlp = new dto_patrocinado();
                            // The id must be an int here.
                            ddlp.Id = dr.GetInt32(0).ToString();
                            ddlp.Codigo = dr.GetString(1);
                            ddlp.Id_declarante = dr.GetString(2);
                            ddlp.Nome_declrante = dr.GetString(3);
                            ddlp.Cnpj = dr.GetString(4).Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            ddlp.Giin = dr.GetString(5);
                            ddlp.Nome = dr.GetString(6);
                            ddlp.Endereco = dr.GetString(7);
                            ddlp.Municipio = dr.GetString(8);
                            ddlp.Uf = dr.GetString(9);
                            ddlp.Pais = dr.GetString(10);
                            ddlp.Paisres = dr.GetString(11);
                            ddlp.Cep = dr.IsDBNull(12) ? "" : dr.GetString(12);
                            ddlp.Categoria = dr.IsDBNull(13) ? "" : dr.GetString(13);
                            ddlp.Numnif = dr.IsDBNull(14) ? "" : dr.GetString(14);
                            ddlp.Paisnif = dr.IsDBNull(15) ? "" : dr.GetString(15);
                            ddlp.Tiponif = dr.IsDBNull(16) ? "" : dr.GetString(16);
                            // The same columns may be NULL on this engine.
                            ddlp.Reportarcrs = dr.IsDBNull(17) ? "" : dr.GetString(17);
                            ddlp.Reportarfatca = dr.IsDBNull(18) ? "" : dr.GetString(18);
                            ddlp.Tiponome = dr.IsDBNull(19) ? "" : dr.GetString(19);
                            ddlp.Tipoendereco = dr.IsDBNull(20) ? "" : dr.GetString(20);
                            dt.Add(chave, ddlp);
                        }
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return dt;
        }

        /// <summary>
        /// Runs a query and returns its first result set. On MySQL it uses the caller's connAux and
        /// leaves it open afterwards, so several statements can share one connection and the caller
        /// stays responsible for closing it. connAux is used only by the MySQL branch. Errors show
        /// a dialog naming this method and return the table as filled so far.
        /// </summary>
        public DataTable executeQueryNoCloseConn(string commandSql, MySqlConnection connAux)
        {
            DataTable dt = new DataTable();
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection mysqlConn = connAux;
                    // A closed connection is opened here. An open one is used as it is.
                    if (mysqlConn.State == ConnectionState.Closed)
                    {
                        mysqlConn.Open();
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    Cursor.Current = Cursors.Default;
                    // No time limit on the command.
                    mysqlCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlDataAdapter mysqlDataAdapter = new MySqlDataAdapter(mysqlCommand);
                    // Fill leaves the already-open connection open, which is what lets the caller
                    // run more statements on it.
                    mysqlDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                }
                // This branch takes its connection from AbriConexaoSqlServer instead of the
                // connAux parameter.
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    try
                    {
                        if (sqlserverConn.State == ConnectionState.Closed)
                        {
                            sqlserverConn.Open();
                        }
                        Cursor.Current = Cursors.WaitCursor;
                        SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                        Cursor.Current = Cursors.Default;
                        sqlserverCommand.CommandTimeout = 0;
                        Cursor.Current = Cursors.WaitCursor;
                        SqlDataAdapter sqlserverDataAdapter = new SqlDataAdapter(sqlserverCommand);
                        // The result table is filled with SqlClient types.
                        sqlserverDataAdapter.Fill(dt);
                        Cursor.Current = Cursors.Default;
                    }
                    finally
                    {
                        FechaConexaoSqlServer(sqlserverConn);
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // The dialog names this method so the user can tell it apart from executeQuery
                // failures.
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryNoCloseConn." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dt;
            }
        }

        /// <summary>
        /// Runs a query on a MySQL connection supplied by the caller and closes that connection
        /// afterwards. The connection must already be open, because nothing here opens it, and it
        /// cannot be reused without reopening. Errors are swallowed without a dialog, and the table
        /// as filled so far is returned.
        /// </summary>
        public DataTable executeQuery(string commandSql, MySqlConnection conn)
        {
            DataTable dt = new DataTable();
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, conn);
                    Cursor.Current = Cursors.Default;
                    mysqlCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    // The command runs on the caller's connection exactly as passed.
                    mysqlCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlDataAdapter mysqlDataAdapter = new MySqlDataAdapter(mysqlCommand);
                    mysqlDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    // Closes the caller's connection. Any later use of conn needs Open first.
                    FechaConexaoMysql(conn);
                }
                // The conn parameter is not used on SQL Server. A new connection is opened and
                // closed inside this branch.
                if (banco.Equals("SQL SERVER"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    Cursor.Current = Cursors.Default;
                    sqlserverCommand.CommandTimeout = 0;
                    Cursor.Current = Cursors.WaitCursor;
                    sqlserverCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    Cursor.Current = Cursors.WaitCursor;
                    SqlDataAdapter sqlserverDataAdapter = new SqlDataAdapter(sqlserverCommand);
                    sqlserverDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(sqlserverConn);
                }
                return dt;
            }
            catch (Exception)
            {
                // No dialog and no rethrow. An empty table can mean no rows or a failure.
                return dt;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as a string, or "" when there are no rows,
        /// banco matches neither engine, or anything fails. This method does not set
        /// CommandTimeout, so each driver's default timeout applies. A failure shows a dialog
        /// without the exception text.
        /// </summary>
        public String executeQueryComStringRetorno(string commandSql)
        {
            try
            {
                string strRetorno = "";
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection mysqlConn = this.AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    // The connection comes from AbriConexaoMySql, so an open failure ends the
                    // process before this point.
                    MySqlDataAdapter mysqlDataAdapter = new MySqlDataAdapter(mysqlCommand);
                    DataTable dt = new DataTable();
                    mysqlDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        // A NULL cell converts to "", because DBNull.ToString returns an empty
                        // string. A NULL result and no rows therefore look the same to the caller.
                        strRetorno = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        strRetorno = "";
                    }
                    FechaConexaoMysql(mysqlConn);
                }
                // The SQL Server branch follows the same path and returns the first cell's string
                // form whatever its type. An int 42 becomes "42".
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    SqlDataAdapter sqlserverDataAdapter = new SqlDataAdapter(sqlserverCommand);
                    DataTable dt = new DataTable();
                    sqlserverDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        strRetorno = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        strRetorno = "";
                    }
                    // Releases the SQL Server connection before returning.
                    FechaConexaoSqlServer(sqlserverConn);
                }
                return strRetorno;
            }
            catch (Exception)
            {
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryComStringRetorno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returns "" after the dialog, so callers must treat "" as either no value or an
                // error.
                return "";
            }
        }

        /// <summary>
        /// Returns the first qtdcampos columns of the first row, each preceded by "|". A row (7,
        /// "A") with qtdcampos 2 gives "|7|A", and qtdcampos 0 gives "". If qtdcampos exceeds the
        /// column count, the indexer throws and the catch returns "".
        /// </summary>
        public String executeQueryComStringRetorno(string commandSql, int qtdcampos)
        {
            string strRetorno = "";
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection mysqlConn = this.AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    // The MySQL command may run for up to 86400 seconds, which is 24 hours. The
                    // SQL Server branch below sets no timeout and uses the driver default.
                    mysqlCommand.CommandTimeout = 86400;
                    MySqlDataAdapter mysqlDataAdapter = new MySqlDataAdapter(mysqlCommand);
                    DataTable dt = new DataTable();
                    mysqlDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        // The values are concatenated in column order. NULL cells contribute an
                        // empty segment, so (7, NULL) with qtdcampos 2 gives "|7|".
                        for (int i = 0; i < qtdcampos; i++)
                        {
                            strRetorno += "|" + dt.Rows[0][i].ToString();
                        }
                    }
                    else
                    {
                        strRetorno = "";
                    }
                    // Releases the MySQL connection.
                    FechaConexaoMysql(mysqlConn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    SqlDataAdapter sqlserverDataAdapter = new SqlDataAdapter(sqlserverCommand);
                    DataTable dt = new DataTable();
                    sqlserverDataAdapter.Fill(dt);
                    Cursor.Current = Cursors.Default;
                    if (dt.Rows.Count > 0)
                    {
                        // Same concatenation rule on SQL Server. Callers split on '|' and skip the
                        // empty first element.
                        for (int i = 0; i < qtdcampos; i++)
                        {
                            strRetorno += "|" + dt.Rows[0][i].ToString();
                        }
                    }
                    else
                    {
                        strRetorno = "";
                    }
                    // Releases the SQL Server connection.
                    FechaConexaoSqlServer(sqlserverConn);
                }
                return strRetorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryComStringRetorno." + Environment.NewLine + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unlike the one-argument overload, the dialog includes the exception message.
                return "";
            }
        }

        /// <summary>
        /// Runs a non-query statement on a new connection and returns the affected row count from
        /// ExecuteNonQuery. Any exception, and a banco that matches neither engine, both give -1
        /// with no dialog. ADO.NET also reports -1 for statements without a row count, so -1 alone
        /// does not prove a failure.
        /// </summary>
        public int executeCommand(string commandSql)
        {
            int ret = -1;
            MySqlConnection mysqlConn = null;
            SqlConnection sqlserverConn = null;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    mysqlConn = this.AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    // The driver's default timeout applies, because CommandTimeout is not set
                    // here.
                    ret = mysqlCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    // Closes the connection only when the statement succeeded.
                    FechaConexaoMysql(mysqlConn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    // Returns the row count SQL Server reports for the statement.
                    ret = sqlserverCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(sqlserverConn);
                }
                return ret;
            }
            catch (Exception)
            {
                if (mysqlConn != null)
                {
                    FechaConexaoMysql(mysqlConn);
                }
                if (sqlserverConn != null)
                {
                    FechaConexaoSqlServer(sqlserverConn);
                }
                // The exception is discarded, and callers see only -1.
                return -1;
            }
        }

        /// <summary>
        /// executeQuery / executeCommand with the values as parameters: the SQL names them @nome and
        /// parametros holds name, value, name, value... (both engines).
        /// </summary>
        public DataTable executeQueryParametros(string commandSql, params object[] parametros)
        {
            DataTable dt = new DataTable();
            try
            {
                using (DbCommand cmd = ComandoParametros(commandSql, parametros))
                {
                    if (cmd != null)
                    {
                        // Filled by the engine's adapter with no time limit, as executeQuery does.
                        cmd.CommandTimeout = 0;
                        using (cmd.Connection)
                        using (DbDataAdapter adapter = cmd is MySqlCommand ? (DbDataAdapter)new MySqlDataAdapter((MySqlCommand)cmd) : new SqlDataAdapter((SqlCommand)cmd))
                            adapter.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Falha na execução do comando SQL." + Environment.NewLine + "Bloco - executeQueryParametros." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dt;
        }

        /// <summary>executeQueryComStringRetorno(sql, qtdcampos) with the values as parameters: "|c1|c2..." of the first row, "" when none.</summary>
        public string executeQueryComStringRetornoParametros(string commandSql, int qtdcampos, params object[] parametros)
        {
            DataTable dt = executeQueryParametros(commandSql, parametros);
            string strRetorno = "";
            for (int i = 0; dt.Rows.Count > 0 && i < qtdcampos; i++)
                strRetorno += "|" + dt.Rows[0][i].ToString();
            return strRetorno;
        }

        public int executeCommandParametros(string commandSql, params object[] parametros)
        {
            try
            {
                using (DbCommand cmd = ComandoParametros(commandSql, parametros))
                {
                    if (cmd == null)
                        return -1;
                    using (cmd.Connection)
                        return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private DbCommand ComandoParametros(string commandSql, object[] parametros)
        {
            DbConnection conexao = null;
            if (banco.Equals("MYSQL"))
                conexao = this.AbriConexaoMySql();
            if (banco.Equals("SQL SERVER"))
                conexao = this.AbriConexaoSqlServer();
            if (conexao == null)
                return null;
            DbCommand cmd = conexao.CreateCommand();
            cmd.CommandText = commandSql;
            for (int i = 0; i + 1 < parametros.Length; i += 2)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = parametros[i].ToString();
                p.Value = parametros[i + 1] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// Runs a non-query statement on the caller's MySQL connection without opening or closing
        /// it. connAUX must already be open, and it stays open for the next statement. Failures
        /// return -1 silently.
        /// </summary>
        public int executeCommandNoCloseConn(string commandSql, MySqlConnection connAUX)
        {
            int ret = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection mysqlConn = connAUX;
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    // If connAUX is closed, ExecuteNonQuery throws and the method returns -1.
                    ret = mysqlCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                }
                // The SQL Server branch does not use connAUX. It opens its own connection through
                // AbriConexaoSqlServer.
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                        ret = sqlserverCommand.ExecuteNonQuery();
                        Cursor.Current = Cursors.Default;
                    }
                    finally
                    {
                        FechaConexaoSqlServer(sqlserverConn);
                    }
                }
                return ret;
            }
            catch (Exception)
            {
                // Errors are swallowed, so the caller sees -1 and no message.
                return -1;
            }
        }

        /// <summary>
        /// Runs a non-query statement on the caller's MySQL connection and then closes it. The
        /// connection must already be open. Failures return -1 with no dialog.
        /// </summary>
        public int executeCommand(string commandSql, MySqlConnection conn)
        {
            int ret = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, conn);
                    // Returns the number of affected rows.
                    ret = mysqlCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    // Closes the caller's connection, so it cannot run another command without
                    // being reopened.
                    this.FechaConexaoMysql(conn);
                }
                // As in the other overloads, SQL Server ignores conn and uses its own connection.
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                    ret = sqlserverCommand.ExecuteNonQuery();
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(sqlserverConn);
                }
                return ret;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Runs an insert and returns the generated identity instead of the row count. MySQL takes
        /// it from the command itself. On SQL Server, SCOPE_IDENTITY is read in the same batch as
        /// the insert. Any failure, including an empty or non-numeric identity result,
        /// returns -1 silently.
        /// </summary>
        public long executeCommand_RETID(string commandSql, string tabela)
        {
            long ret = -1;
            try
            {
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnection mysqlConn = this.AbriConexaoMySql();
                    Cursor.Current = Cursors.WaitCursor;
                    MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                    ret = mysqlCommand.ExecuteNonQuery();
                    // LastInsertedId replaces the row count just stored in ret. It reports the
                    // auto-increment value generated by this command's insert.
                    ret = mysqlCommand.LastInsertedId;
                    Cursor.Current = Cursors.Default;
                    FechaConexaoMysql(mysqlConn);
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                    Cursor.Current = Cursors.WaitCursor;
                    SqlCommand sqlserverCommand = new SqlCommand(commandSql + Environment.NewLine + "SELECT SCOPE_IDENTITY()", sqlserverConn);
                    // The insert and the identity query run in one batch on this connection, so
                    // SCOPE_IDENTITY returns the value generated by this insert. NULL becomes "".
                    var id = Convert.ToString(sqlserverCommand.ExecuteScalar());
                    // An empty result, such as a NULL identity, makes
                    // Convert.ToInt32 throw FormatException. A value above the int range throws
                    // OverflowException. Both are caught and give -1.
                    ret = Convert.ToInt32(id);
                    Cursor.Current = Cursors.Default;
                    FechaConexaoSqlServer(sqlserverConn);
                }
                return ret;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Fills banco from config.txt in the executable's folder. The file is decrypted with
        /// Crypt.Decrypt, split on ';', and field 4 is taken. For example, decrypted text
        /// "h;d;u;x;SQL SERVER" sets banco to "SQL SERVER". A missing file, or decrypted text with
        /// fewer than five fields, throws out of the constructor.
        /// </summary>
        private void setaBanco()
        {
            crypt = new Crypt();
            // banco starts as "" and only the constructor calls this method, so the file is read
            // on every construction.
            if (banco.Equals(""))
            {
                // The folder of the running executable is used rather than the working directory,
                // so the config is found however the program is started.
                var AppCurrentPath = Path.GetDirectoryName(Application.ExecutablePath);
                var filename = @AppCurrentPath + @"\config.txt";
                var txtConfig = File.ReadAllText(@filename);
                // The decrypted text drives both the engine choice here and, through field
                // position, the layout the Conecta methods expect.
                txtConfig = crypt.Decrypt(txtConfig);
                // An empty decryption result leaves banco as "". Every query method then skips
                // both engines and returns its empty default.
                if (!string.IsNullOrEmpty(txtConfig))
                {
                    // The value must equal "MYSQL" or "SQL SERVER" exactly, including case and the
                    // space, because every method compares it with Equals.
                    banco = txtConfig.Split(';')[4];
                }
            }
        }

        /// <summary>
        /// Reads every row of the result and returns column 0 of the last one, or "" when there are
        /// no rows. On MySQL the column is read as a string. On SQL Server it must be an int,
        /// returned as decimal text. There is no try/catch, so errors reach the caller.
        /// </summary>
        public string executeQueryReaderComStringRetorno(string commandSql)
        {
            string strRetorno = "";
            if (banco.Equals("MYSQL"))
            {
                MySqlConnection mysqlConn = this.AbriConexaoMySql();
                Cursor.Current = Cursors.WaitCursor;
                MySqlCommand mysqlCommand = new MySqlCommand(commandSql, mysqlConn);
                Cursor.Current = Cursors.Default;
                mysqlCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                // No time limit on the command.
                MySqlDataReader dr = mysqlCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Each row overwrites the previous value, so with rows "a", "b" the result
                        // is "b".
                        strRetorno = dr.GetString(0);
                    }
                }
                // Releases the MySQL connection and its reader.
                FechaConexaoMysql(mysqlConn);
            }
            if (banco.Equals("SQL SERVER"))
            {
                SqlConnection sqlserverConn = this.AbriConexaoSqlServer();
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlserverCommand = new SqlCommand(commandSql, sqlserverConn);
                Cursor.Current = Cursors.Default;
                sqlserverCommand.CommandTimeout = 0;
                Cursor.Current = Cursors.WaitCursor;
                // No time limit on the SQL Server command either.
                SqlDataReader dr = sqlserverCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // GetInt32 throws if column 0 is not an int on SQL Server, which is a
                        // different type rule from the MySQL branch.
                        strRetorno = dr.GetInt32(0).ToString();
                    }
                }
                // Releases the SQL Server connection.
                FechaConexaoSqlServer(sqlserverConn);
            }
            return strRetorno;
        }

        /// <summary>
        /// Opens a MySQL connection only to read the server's version string, then closes it. It
        /// does not check banco, so it always contacts MySQL using the config fields. Unlike
        /// AbriConexaoMySql, an Open failure is not caught here and goes up to the caller.
        /// </summary>
        public string versionMySql()
        {
            string versao = "";
            MySqlConnection mysqlConn = ConectaBancoMySql();
            // The connection is opened directly, without the wait cursor or the kill-on-failure
            // handling of AbriConexaoMySql.
            mysqlConn.Open();
            // ServerVersion is the version string the MySQL server reports during the connection
            // handshake.
            versao = mysqlConn.ServerVersion;
            // Closed before returning, so this method does not keep a connection open.
            mysqlConn.Close();
            return versao;
        }
    }
}
