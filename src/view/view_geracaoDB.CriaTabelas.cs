/*
 * Brings the configured database up to the table layout the rest of the program reads and writes,
 * in one long pass that does nothing unless VerificaDataBase returns true. For each table,
 * ExisteTabela decides the path. A table that is not there is created with a MySQL or a SQL Server
 * statement, chosen by the banco field. A table that is there is patched by adding absent columns
 * and indexes or by widening a code column. Four code-list tables are filled from pipe-separated
 * text files beside the executable right after they are created. All steps share the command and
 * retorno members and drive lblProcesso and progressBar. Failures are appended to mensagem rather
 * than stopping the pass, so every later table is still visited.
 */
namespace efinanceira.view
{
    public partial class view_geracaoDB:System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its effects land in the database, on the label
        /// and progress bar, and in mensagem. The table blocks run in a fixed order and the method
        /// never returns early, so a failure in one block still leaves the later blocks to run.
        /// Each block first checks whether its table, column or index exists and acts only on what
        /// is absent. The exceptions are a few statements that run on every visit to an existing
        /// table: the fechamento column drops, the usuario senha redefinition and the configuracoes
        /// schema drop.
        /// </summary>
        public void CriaTabelas()
        {
            // When the check is not true, no USE runs, no table is touched, the label and bar keep
            // their old state and mensagem gets nothing from this method.
            if (VerificaDataBase() == true)
            {
                // Seleciona o Banco de Dados.
                if (banco.Equals("SQL SERVER"))
                {
                    // USE makes schema the connection's current database, so the unqualified names
                    // used afterwards resolve there. These include the INSERTs, SHOW KEYS, the SQL
                    // Server DDL and OBJECT_ID. The MySQL CREATE and ALTER statements further down
                    // name the efinanceira database explicitly instead. command is a member rather
                    // than a local, and each step overwrites it with its next statement.
                    command = "USE " + schema;
                    // The result of USE is the first value of retorno, which the later checks read
                    // when their step had nothing to run.
                    retorno = conn.executeCommand(command);
                }
                // banco is compared with exact, case-sensitive strings. The same USE text serves
                // both engines, which is why the two branches match. A value that is neither "SQL
                // SERVER" nor "MYSQL" matches no branch anywhere, so no DDL or ALTER runs in any
                // block below.
                if (banco.Equals("MYSQL"))
                {
                    command = "USE " + schema;
                    retorno = conn.executeCommand(command);
                }
                // uf is one of four code-list tables, with municipio, pais and moeda, that receive
                // rows straight after creation. An existing uf table is never reloaded or emptied;
                // on MySQL it is only given its two indexes. Re-running the method therefore never
                // duplicates the code rows.
                if (!ExisteTabela("uf"))
                {
                    if (banco.Equals("MYSQL"))
                    {
                        // Both columns are two characters and NOT NULL, and the table has no
                        // primary key or unique constraint. Duplicate codes coming from the file
                        // are all kept. The MySQL statement sets no engine or character set, so
                        // the server defaults apply.
                        command = "CREATE TABLE `efinanceira`.`uf` (`codigo` varchar(2) NOT NULL," +
                                                    "`descricao` varchar(2) NOT NULL);";
                        // On MySQL, retorno takes whatever executeCommand returns. Throughout this
                        // method a value of -1 or less is treated as failure and anything else as
                        // success.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // The SQL Server table has the same two columns and sizes as the MySQL
                        // one. It is created in the current database set by the earlier USE.
                        command = "CREATE TABLE uf (codigo varchar(2) NOT NULL," +
                                                    "descricao varchar(2) NOT NULL);";
                        
                        conn.executeCommand(command);
                        // On SQL Server the result of executeCommand is not kept and retorno is
                        // set to 1. The check below therefore takes the success branch on that
                        // engine, and the file load always follows the CREATE.
                        retorno = 1;
                    }
                    // The label is set after the CREATE has already run. Refresh repaints it
                    // immediately, since the loop below keeps the UI thread busy and nothing here
                    // pumps window messages between steps.
                    this.lblProcesso.Text = "Criando tabela de UF...";
                    this.lblProcesso.Refresh();

                    // A failed CREATE skips the whole load, so no INSERT is sent to a table that
                    // was not made. The appended line names the table, so the user can tell which
                    // step failed from mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de UF." + System.Environment.NewLine;
                    else
                    {
                        // The code-list files are found in a tabelas_codigos folder beside the
                        // executable, not relative to the working directory, so starting the
                        // program from another folder still finds them. A missing file makes the
                        // StreamReader constructor throw, and nothing in this method catches that.
                        string dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                        string caminho = dir + @"\tabelas_codigos\UF.txt";

                        // On .NET Framework, Encoding.Default is the machine's ANSI code page. The
                        // text files must be saved in that code page for accented descriptions to
                        // be read correctly.
                        System.IO.StreamReader objReader = new System.IO.StreamReader(caminho, System.Text.Encoding.Default);
                        string sLine = "";
                        // The lines are gathered into an ArrayList first, so the total is known
                        // before any insert and can become the progress bar's Maximum.
                        System.Collections.ArrayList arrText = new System.Collections.ArrayList();
                        // sLine starts as an empty string only so that the loop body runs at least
                        // once. ReadLine returns null at end of file, which ends the loop, and
                        // that final null is never added to the list.
                        while (sLine != null)
                        {
                            sLine = objReader.ReadLine();
                            if (sLine != null)
                                arrText.Add(sLine);
                        }
                        // The reader is closed before the inserts begin, so the file is not held
                        // open during the slow database loop.
                        objReader.Close();
                        this.progressBar.Minimum = 0;
                        this.progressBar.Value = 0;
                        // Maximum counts every line, blank ones included, while the bar advances
                        // only on non-empty lines. For example, a file of 28 lines with one blank
                        // line leaves the bar at 27 of 28 when the load ends. An empty file gives
                        // Maximum 0, and the loop never runs.
                        this.progressBar.Maximum = arrText.Count;
                        this.progressBar.Refresh();
                        // cont counts the rows sent to the database and drives progressBar.Value.
                        // It grows at most once per list entry, so it never exceeds Maximum and
                        // setting Value never goes out of range.
                        int cont = 0;
                        foreach (string sOutput in arrText)
                        {
                            // Only exactly empty lines are skipped. A line holding just spaces is
                            // not empty by this test, so it goes on to Split and to the insert.
                            if (!sOutput.Equals(""))
                            {
                                // Each line is expected as code|description. Splitting
                                // "12|Example" gives "12" and "Example". Only the first two fields
                                // are used, so extra fields are ignored. A line with no '|' yields
                                // a one-element array, and reading valor[1] then throws
                                // IndexOutOfRangeException, which ends the method partway through
                                // the load.
                                string[] valor = sOutput.Split('|');
                                cont++;
                                // The values are pasted between single quotes in the SQL text, so
                                // every single quote inside them is replaced with a space. For
                                // example, "A'B" is stored as "A B". The table name is unqualified
                                // and resolves through the earlier USE on both engines. Values
                                // longer than the column sizes are not trimmed here.
                                string inserir = "Insert into uf (codigo,descricao) Values ('" + valor[0].Replace("'", " ") + "','" + valor[1].Replace("'", " ") + "')";
                                // The insert's result is not checked, so a rejected row adds
                                // nothing to mensagem and the loop goes on with the next line.
                                conn.executeCommand(inserir);
                                // Value is set right after each row and the bar repainted, which
                                // gives the only visible progress while the loop holds the UI
                                // thread.
                                this.progressBar.Value = cont;
                                this.progressBar.Refresh();
                            }
                        }// fim do foreach
                    }

                }
                else
                {
                    // An existing uf table is patched only on MySQL. Each index is looked up by
                    // name and created when SHOW KEYS reports nothing. No index is added on SQL
                    // Server in this branch.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "SHOW KEYS FROM uf WHERE Key_name='chave1';";
                        // The code takes an empty string back from executeQueryComStringRetorno to
                        // mean that SHOW KEYS found no key named chave1 on uf.
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 indexes codigo and chave2 indexes descricao. Neither is
                            // UNIQUE, so duplicate codes stay allowed. The index names only need
                            // to be unique within their own table, which is why chave1 and chave2
                            // recur on other tables.
                            command = "CREATE INDEX chave1 ON uf (codigo);";
                            retorno = conn.executeCommand(command);
                        }
                        // retorno is shared by every step. When chave1 already existed, no command
                        // ran here, and this test reads the value left by the last statement that
                        // set retorno.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela UF (CHAVE1)." + System.Environment.NewLine;
                        
                        // r is reused for the second lookup. The chave2 check works the same way,
                        // keyed on its own index name.
                        command = "SHOW KEYS FROM uf WHERE Key_name='chave2';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            command = "CREATE INDEX chave2 ON uf (descricao);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // This check sits outside the MySQL branch. On SQL Server it reads whatever
                    // retorno holds from earlier steps, since that branch sends nothing for uf.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela UF (CHAVE2)." + System.Environment.NewLine;

                }

                // municipio is created and loaded the same way as uf, but from municipios.txt. Its
                // code takes up to 7 characters and its description up to 150.
                if (!ExisteTabela("municipio"))
                {
                    if (banco.Equals("MYSQL"))
                    {
                        // Same layout on MySQL: two NOT NULL columns and no primary key. The
                        // loader does not trim file values to these sizes.
                        command = "CREATE TABLE `efinanceira`.`municipio` (`codigo` varchar(7) NOT NULL," +
                                                    "`descricao` varchar(150) NOT NULL);";
                            // On MySQL, retorno takes the CREATE result, and the check below uses
                            // it to decide whether the file is loaded.
                            retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form of the same two-column table.
                        command = "CREATE TABLE municipio (codigo varchar(7) NOT NULL," +
                                                    "descricao varchar(150) NOT NULL);";

                        conn.executeCommand(command);
                        // On SQL Server retorno is set to 1 rather than taken from the call, so
                        // the load below always runs after this CREATE.
                        retorno = 1;
                    }
                        // The label is updated after the CREATE, the same order as for uf.
                        this.lblProcesso.Text = "Criando tabela de Município...";
                        this.lblProcesso.Refresh();

                    // A failed CREATE on MySQL skips the municipio load and records one line in
                    // mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Município." + System.Environment.NewLine;
                    else
                    {
                        // Same folder beside the executable, with municipios.txt as the file.
                        string dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                        string caminho = dir + @"\tabelas_codigos\municipios.txt";

                        // Read with the ANSI code page, as for uf.
                        System.IO.StreamReader objReader = new System.IO.StreamReader(caminho, System.Text.Encoding.Default);
                        string sLine = "";
                        // All lines are collected before inserting, so the bar's Maximum can be
                        // set from the total.
                        System.Collections.ArrayList arrText = new System.Collections.ArrayList();
                        while (sLine != null)
                        {
                            sLine = objReader.ReadLine();
                            if (sLine != null)
                                arrText.Add(sLine);
                        }
                        // The file is closed before the inserts.
                        objReader.Close();
                        // cont restarts at zero for this table. Minimum, Value and Maximum are set
                        // again below, so nothing from the uf load carries over to the bar.
                        int cont = 0;
                        this.progressBar.Minimum = 0;
                        this.progressBar.Value = 0;
                        // Maximum again counts blank lines as well, so the bar may stop short of
                        // full when the file has any.
                        this.progressBar.Maximum = arrText.Count;
                        this.progressBar.Refresh();

                        // Each non-empty line is split at '|' and sent as one INSERT. A line
                        // without '|' throws at valor[1].
                        foreach (string sOutput in arrText)
                        {
                            if (!sOutput.Equals(""))
                            {
                                string[] valor = sOutput.Split('|');
                                // The statement is built inline here, and cont is incremented
                                // after the insert rather than before. Neither change affects the
                                // outcome, since the insert's result is not used.
                                conn.executeCommand("Insert into municipio (codigo,descricao) Values ('" + valor[0].Replace("'", " ") + "','" + valor[1].Replace("'", " ") + "')");
                                cont++;
                                // The bar moves one step per inserted line and is repainted right
                                // away.
                                this.progressBar.Value = cont;
                                this.progressBar.Refresh();
                            }
                        }
                    }

                }
                else
                {
                    // Index patching for an existing municipio table is done on MySQL only, as for
                    // uf.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "SHOW KEYS FROM municipio WHERE Key_name='chave1';";
                        // An empty result means no key named chave1 exists on municipio.
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 on codigo supports lookups by code. It is not unique, so
                            // duplicates from earlier loads are kept.
                            command = "CREATE INDEX chave1 ON municipio (codigo);";
                            retorno = conn.executeCommand(command);
                        }
                        // If chave1 already existed, this reads the retorno left by an earlier
                        // step.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Municipio (CHAVE1)." + System.Environment.NewLine;

                        // Same check for chave2.
                        command = "SHOW KEYS FROM municipio WHERE Key_name='chave2';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave2 indexes descricao, the column a lookup by name would use.
                            command = "CREATE INDEX chave2 ON municipio (descricao);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // This check is outside the MySQL branch, so on SQL Server it sees an earlier
                    // step's retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Municipio (CHAVE2)." + System.Environment.NewLine;
                    
                }
                // pais follows the municipio pattern exactly, loaded from pais.txt. Its codigo is
                // sized to 7 characters, even though the pais columns in the other tables hold 2
                // or 3.
                if (!ExisteTabela("pais"))
                {
                    if (banco.Equals("MYSQL"))
                    {
                        // Two NOT NULL text columns, no key.
                        command = "CREATE TABLE `efinanceira`.`pais` (`codigo` varchar(7) NOT NULL," +
                                                    "`descricao` varchar(150) NOT NULL);";
                        // The CREATE result on MySQL decides whether the file is loaded.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same sizes.
                        command = "CREATE TABLE pais (codigo varchar(7) NOT NULL," +
                                                    "descricao varchar(150) NOT NULL);";

                        conn.executeCommand(command);
                        // retorno is forced to 1 here, so the load follows on SQL Server.
                        retorno = 1;
                    }
                    // The label is set after the CREATE.
                    this.lblProcesso.Text = "Criando tabela de País...";
                    this.lblProcesso.Refresh();

                    // A failed CREATE leaves the table empty and records a line in mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de País." + System.Environment.NewLine;
                    else
                    {
                        string dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                        // The countries file sits beside the other code lists.
                        string caminho = dir + @"\tabelas_codigos\pais.txt";

                        // Decoded with the ANSI code page, as the other lists are.
                        System.IO.StreamReader objReader = new System.IO.StreamReader(caminho, System.Text.Encoding.Default);
                        string sLine = "";
                        System.Collections.ArrayList arrText = new System.Collections.ArrayList();
                        while (sLine != null)
                        {
                            sLine = objReader.ReadLine();
                            if (sLine != null)
                                arrText.Add(sLine);
                        }
                        // The file is released before any insert.
                        objReader.Close();
                        int cont = 0;
                        this.progressBar.Minimum = 0;
                        this.progressBar.Value = 0;
                        // Maximum is the line count, blanks included.
                        this.progressBar.Maximum = arrText.Count;
                        this.progressBar.Refresh();

                        foreach (string sOutput in arrText)
                        {
                            // Only exactly empty lines are skipped.
                            if (!sOutput.Equals(""))
                            {
                                string[] valor = sOutput.Split('|');
                                // Quotes are replaced by spaces before the values are inlined.
                                // Over-long values are passed on untrimmed.
                                conn.executeCommand("Insert into pais (codigo,descricao) Values ('" + valor[0].Replace("'", " ") + "','" + valor[1].Replace("'", " ") + "')");
                                cont++;
                                // The bar advances per inserted row.
                                this.progressBar.Value = cont;
                                this.progressBar.Refresh();
                            }
                        }
                    }

                }
                else
                {
                    // An existing pais table gets its two indexes on MySQL only.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "SHOW KEYS FROM pais WHERE Key_name='chave1';";
                        // An empty answer from SHOW KEYS means chave1 is not there.
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // Non-unique index on codigo.
                            command = "CREATE INDEX chave1 ON pais (codigo);";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when chave1 already existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Pais (CHAVE1)." + System.Environment.NewLine;

                        // Same lookup for chave2.
                        command = "SHOW KEYS FROM pais WHERE Key_name='chave2';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // Non-unique index on descricao.
                            command = "CREATE INDEX chave2 ON pais (descricao);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Pais (CHAVE2)." + System.Environment.NewLine;
                    
                }


                // declarante has an auto-increment id as primary key. codigo, cnpj and giin are
                // the only required text columns, and everything else is nullable. Unlike the
                // code-list tables, the label here is set before the CREATE, and no rows are
                // loaded.
                if (!ExisteTabela("declarante"))
                {
                    this.lblProcesso.Text = "Criando tabela de Declarante...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // The MySQL table uses the InnoDB engine and utf8 as its default character
                        // set. The column order here is the one the ALTER chain for older tables
                        // reproduces with its AFTER clauses.
                        command = "CREATE TABLE `efinanceira`.`declarante` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                        "`codigo` varchar(9) NOT NULL,`cnpj` varchar(18) NOT NULL," +
                                                        "`giin` varchar(19) NOT NULL,`nome` varchar(100) NULL," +
                                                        "`endereco` varchar(200) NULL,`municipio` varchar(7) NULL," +
                                                        "`uf` varchar(2) NULL,`pais` varchar(2) NULL," +
                                                        "`paisres` varchar(2) NULL,`cep` varchar(10) NULL," +
                                                        "`idxml` varchar(100) NULL,`categoria` varchar(8) NULL," +
                                                        "`numnif` varchar(25) NULL, `paisnif` varchar(2) NULL," +
                                                        "`tpnif` varchar(30) NULL,`indcrs` varchar(100) NULL," +
                                                        "`indfatca` varchar(100) NULL, `tpentidad` varchar(100) NULL," +
                                                        "`tpendereco` varchar(100) NULL," +
                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";
                        // retorno holds the MySQL CREATE result for the check after the SQL Server
                        // branch.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // IDENTITY with no arguments numbers from 1 in steps of 1. The columns and
                        // sizes match the MySQL statement one for one.
                        command = "CREATE TABLE declarante (id int NOT NULL IDENTITY," +
                                                        "codigo varchar(9) NOT NULL,cnpj varchar(18) NOT NULL," +
                                                        "giin varchar(19) NOT NULL,nome varchar(100) NULL," +
                                                        "endereco varchar(200) NULL,municipio varchar(7) NULL," +
                                                        "uf varchar(2) NULL,pais varchar(2) NULL,paisres varchar(2) NULL," +
                                                        "cep varchar(10) NULL,idxml varchar(100) NULL,categoria varchar(8) NULL," +
                                                        "numnif varchar(25) NULL, paisnif varchar(2) NULL, " +
                                                        "tpnif varchar(30) NULL, indcrs varchar(100) NULL, indfatca varchar(100) NULL, " +
                                                        "tpentidad varchar(100) NULL, tpendereco varchar(100) NULL, " +
                                                        "PRIMARY KEY ([id]))";
                        conn.executeCommand(command);
                        // retorno is forced to 1 on SQL Server, so the check below reports only a
                        // MySQL failure.
                        retorno = 1;
                    }
                    

                    // One line is appended to mensagem for a failed create; nothing is retried.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Declarante." + System.Environment.NewLine;
                }
                else
                {
                    // An existing declarante table is brought forward column by column. On MySQL
                    // each column is looked up in information_schema and added only when the count
                    // is exactly "0". Each addition is placed AFTER the column added just before
                    // it, so the chain must keep this order: cep after paisres, idxml after cep,
                    // categoria after idxml, and so on.
                    if (banco.Equals("MYSQL"))
                    {
                        // count(*) always returns one row, so r holds a number as text. "0" means
                        // the column is absent and "1" means it exists.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'cep'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // paisres has to exist for AFTER to work. The new column is nullable,
                            // so existing rows get NULL.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `cep` VARCHAR(10) NULL AFTER `paisres`";
                            retorno = conn.executeCommand(command);
                        }
                        // If cep already existed, no ALTER ran, and this reads an earlier retorno.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Declarante (campo CEP)." + System.Environment.NewLine;
                        
                        // idxml is placed after cep, which the previous step guarantees exists.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'idxml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Nullable varchar(100); existing rows get NULL.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `idxml` VARCHAR(100) NULL AFTER `cep`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Declarante (campo IDXML)." + System.Environment.NewLine;
                        
                        // categoria goes after idxml.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'categoria'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Up to 8 characters, nullable.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `categoria` VARCHAR(8) NULL AFTER `idxml`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Declarante (campo CATEGORIA)." + System.Environment.NewLine;
                        
                        // numnif goes after categoria.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'numnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Up to 25 characters, the same size as in a freshly created table.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `numnif` VARCHAR(25) NULL AFTER `categoria`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Declarante (campo NUMNIF)." + System.Environment.NewLine;
                       
                        // paisnif goes after numnif.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'paisnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Two characters, matching the other pais columns in this table.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `paisnif` VARCHAR(2) NULL AFTER `numnif`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Declarante (campo PAISNIF)." + System.Environment.NewLine;
                        
                        // tpnif goes after paisnif. From here to the end of the MySQL chain, no
                        // check follows the individual additions.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'tpnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Up to 30 characters, nullable.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `tpnif` VARCHAR(30) NULL AFTER `paisnif`";
                            retorno = conn.executeCommand(command);
                        }
                        
                        // indcrs goes after tpnif.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'indcrs'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // The four remaining columns are all nullable varchar(100), chained in
                            // the same order as in CREATE.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `indcrs` varchar(100) NULL AFTER `tpnif`";
                            retorno = conn.executeCommand(command);
                        }
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'indfatca'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // indfatca is placed after indcrs.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `indfatca` varchar(100) NULL AFTER `indcrs`";
                            retorno = conn.executeCommand(command);
                        }
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'tpentidad'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpentidad is placed after indfatca.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `tpentidad` varchar(100) NULL AFTER `indfatca`";
                            retorno = conn.executeCommand(command);
                        }
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'tpendereco'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpendereco is the last column in the chain, placed after tpentidad.
                            command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `tpendereco` varchar(100) NULL AFTER `tpentidad`";
                            retorno = conn.executeCommand(command);
                        }
                        
                    }
                    // On SQL Server only the four newest columns are added. Each statement carries
                    // its own IF NOT EXISTS test against syscolumns, so no separate query is
                    // needed and it can run on every visit. T-SQL has no AFTER clause, so each
                    // column is appended at the end of the table.
                    if (banco.Equals("SQL SERVER"))
                    {
                        // OBJECT_ID('declarante') resolves in the current database chosen by the
                        // earlier USE. The retorno from each statement is overwritten by the next
                        // one.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarante') AND name = 'indcrs' ) ALTER TABLE declarante ADD indcrs varchar(100) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarante') AND name = 'indfatca' ) ALTER TABLE declarante ADD indfatca varchar(100) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarante') AND name = 'tpentidad' ) ALTER TABLE declarante ADD tpentidad varchar(100) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarante') AND name = 'tpendereco' ) ALTER TABLE declarante ADD tpendereco varchar(100) NULL";
                        retorno = conn.executeCommand(command);
                    }
                        // This single check follows both branches and sees only the last retorno
                        // that was set, which is tpendereco's ALTER on SQL Server or the last
                        // MySQL statement that ran. Results of earlier statements in the chain are
                        // not examined.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Declarante (campo TIPONIF)." + System.Environment.NewLine;
                        
                }
                // abertura requires codigo, id_declarante, nome_declarante, semestre, ano, cpf,
                // nome and cpfR. The two further groups of contact fields, suffixed R and info,
                // are otherwise optional.
                if (!ExisteTabela("abertura"))
                {
                    this.lblProcesso.Text = "Criando tabela de Abertura...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // The MySQL table is InnoDB with utf8, and the column order matches the
                        // MySQL ALTER chain for older tables.
                        command = "CREATE TABLE `efinanceira`.`abertura` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                    "`codigo` varchar(9) NOT NULL,`id_declarante` varchar(9) NOT NULL," +
                                                    "`nome_declarante` varchar(100) NOT NULL,`semestre` varchar(1) NOT NULL," +
                                                    "`ano` varchar(4) NOT NULL,`cpf` varchar(14) NOT NULL," +
                                                    "`nome` varchar(100) NOT NULL,`setor` varchar(90) NULL," +
                                                    "`ddd` varchar(3) NULL,`telefone` varchar(10) NULL," +
                                                    "`ramal` varchar(4) NULL,`logradouro` varchar(100) NULL," +
                                                    "`numero` varchar(20) NULL,`complemento` varchar(20) NULL," +
                                                    "`bairro` varchar(100) NULL,`cep` varchar(9) NULL," +
                                                    "`municipio` varchar(100) NULL,`uf` varchar(2) NULL,`cpfR` varchar(14) NOT NULL," +
                                                    "`setorR` varchar(90) NULL,`dddR` varchar(3) NULL,`telefoneR` varchar(10) NULL," +
                                                    "`ramalR` varchar(4) NULL,`cpfinfo` varchar(14) NULL,`nomeinfo` varchar(100) NULL," +
                                                    "`setorinfo` varchar(100) NULL,`dddinfo` varchar(3) NULL,`telefoneinfo` varchar(20) NULL," +
                                                    "`logradouroinfo` varchar(200) NULL,`numeroinfo` varchar(50) NULL,`bairroinfo` varchar(150) NULL," +
                                                    "`cepinfo` varchar(10) NULL,`municipioinfo` varchar(150) NULL,`ufinfo` varchar(2) NULL," +
                                                    "`emailinfo` varchar(150) NULL,`previdencia` varchar(1) NULL,`tipoprev` varchar(250) NULL," +
                                                    "`idxml` varchar(100) NULL,`cnpj` varchar(18) NULL," +
                                                    "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";
                        // The CREATE result is kept for the error check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with bracketed names. The columns and sizes match the
                        // MySQL statement.
                        command = "CREATE TABLE abertura([id] int NOT NULL IDENTITY," +
                                                    "[codigo] varchar(9) NOT NULL,[id_declarante] varchar(9) NOT NULL," +
                                                    "[nome_declarante] varchar(100) NOT NULL,[semestre] varchar(1) NOT NULL," +
                                                    "[ano] varchar(4) NOT NULL,[cpf] varchar(14) NOT NULL," +
                                                    "[nome] varchar(100) NOT NULL,[setor] varchar(90) NULL," +
                                                    "[ddd] varchar(3) NULL,[telefone] varchar(10) NULL," +
                                                    "[ramal] varchar(4) NULL,[logradouro] varchar(100) NULL," +
                                                    "[numero] varchar(20) NULL,[complemento] varchar(20) NULL," +
                                                    "[bairro] varchar(100) NULL,[cep] varchar(9) NULL,[municipio] varchar(100) NULL," +
                                                    "[uf] varchar(2) NULL,[cpfR] varchar(14) NOT NULL,[setorR] varchar(90) NULL," +
                                                    "[dddR] varchar(3) NULL,[telefoneR] varchar(10) NULL," +
                                                    "[ramalR] varchar(4) NULL,[cpfinfo] varchar(14) NULL," +
                                                    "[nomeinfo] varchar(100) NULL,[setorinfo] varchar(100) NULL," +
                                                    "[dddinfo] varchar(3) NULL,[telefoneinfo] varchar(20) NULL," +
                                                    "[logradouroinfo] varchar(200) NULL,[numeroinfo] varchar(50) NULL," +
                                                    "[bairroinfo] varchar(150) NULL,[cepinfo] varchar(10) NULL," +
                                                    "[municipioinfo] varchar(150) NULL,[ufinfo] varchar(2) NULL," +
                                                    "[emailinfo] varchar(150) NULL,[previdencia] varchar(1) NULL," +
                                                    "[tipoprev] varchar(250) NULL, [idxml] varchar(100) NULL,[cnpj] varchar(18) NULL, " +
                                                    "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1, so only a MySQL failure is reported below.
                        retorno = 1;
                        
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Abertura." + System.Environment.NewLine;
                    
                }
                else
                {
                    // The MySQL chain adds the info group and the later columns in declaration
                    // order, starting after ramalr. MySQL column names are case-insensitive, so
                    // ramalr matches the ramalR column. SQL Server tables get no additions in this
                    // block.
                    if(banco.Equals("MYSQL"))
                    {
                        // r is set to an empty string here and then replaced by each count query.
                        string r = "";
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'cpfinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // cpfinfo is placed after ramalr; each later column is placed after
                            // the one added before it.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `cpfinfo` VARCHAR(14) NULL AFTER `ramalr`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'nomeinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // nomeinfo follows cpfinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `nomeinfo` VARCHAR(100) NULL AFTER `cpfinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'setorinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // setorinfo follows nomeinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `setorinfo` VARCHAR(100) NULL AFTER `nomeinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'dddinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // dddinfo follows setorinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `dddinfo` VARCHAR(3) NULL AFTER `setorinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'telefoneinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // telefoneinfo follows dddinfo and holds up to 20 characters, double
                            // the size of telefone.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `telefoneinfo` VARCHAR(20) NULL AFTER `dddinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'logradouroinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // logradouroinfo follows telefoneinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `logradouroinfo` VARCHAR(200) NULL AFTER `telefoneinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'numeroinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // numeroinfo follows logradouroinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `numeroinfo` VARCHAR(50) NULL AFTER `logradouroinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'bairroinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // bairroinfo follows numeroinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `bairroinfo` VARCHAR(150) NULL AFTER `numeroinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'cepinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // cepinfo follows bairroinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `cepinfo` VARCHAR(10) NULL AFTER `bairroinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'municipioinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // municipioinfo follows cepinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `municipioinfo` VARCHAR(150) NULL AFTER `cepinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'ufinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // ufinfo follows municipioinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `ufinfo` VARCHAR(2) NULL AFTER `municipioinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'emailinfo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // emailinfo follows ufinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `emailinfo` VARCHAR(150) NULL AFTER `ufinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'previdencia'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // previdencia is one character, placed after emailinfo.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `previdencia` VARCHAR(1) NULL AFTER `emailinfo`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'tipoprev'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tipoprev follows previdencia and holds up to 250 characters.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `tipoprev` VARCHAR(250) NULL AFTER `previdencia`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'idxml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // idxml follows tipoprev.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `idxml` VARCHAR(100) NULL AFTER `tipoprev`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'abertura' and column_name = 'cnpj'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // cnpj is the last column, after idxml, and holds up to 18 characters.
                            command = "ALTER TABLE `efinanceira`.`abertura` ADD COLUMN `cnpj` VARCHAR(18) NULL AFTER `idxml`";
                            retorno = conn.executeCommand(command);
                        }

                    }
                    // One check for the whole block, outside the MySQL branch. It reads the last
                    // retorno that was set, which on SQL Server comes from an earlier table.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Abertura." + System.Environment.NewLine;
                    
                }
                // patrocinado_fechamento has no else branch, so an existing table is never altered
                // here. Its cnpj column holds up to 14 characters, while declarante, patrocinado
                // and abertura use 18.
                if (!ExisteTabela("patrocinado_fechamento"))
                {
                    this.lblProcesso.Text = "Criando tabela de Patrocinado Fechamento...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // id_fechamento is a required int, while the other text columns besides
                        // cnpj and giin are nullable.
                        command = "CREATE TABLE `efinanceira`.`patrocinado_fechamento` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_fechamento` int(11) NOT NULL,"+
                                                                                       "`cnpj` varchar(14) NOT NULL, `giin` varchar(19)  NOT NULL,"+
                                                                                       "`contasreport` varchar(10)  NULL, `patencerrado` varchar(10) NULL,"+
                                                                                       "`giinencerrado` varchar(10) NULL, PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept on MySQL for the check below.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns and sizes.
                        command = "CREATE TABLE patrocinado_fechamento([id] int NOT NULL IDENTITY,"+
                    	                                            " [id_fechamento] int NOT NULL, [cnpj] varchar(14)  NOT NULL,"+
                                                                    " [giin] varchar(19)  NOT NULL, [contasreport] varchar(10) NULL,"+
                                                                    " [patencerrado] varchar(10)  NULL, [giinencerrado] varchar(10) NULL,"+ 
                                                                    " PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                     
                        
                        // Forced to 1, so only MySQL failures appear in mensagem.
                        retorno = 1;
                    }
                        // One line is appended for a failed create.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Patrocinado Fechamento." + System.Environment.NewLine;
                        
                }
                // fechamento is created with required codigo, id_declarante, nome_declarante,
                // semestre, ano and situacao. An existing table is both extended and trimmed
                // below.
                if (!ExisteTabela("fechamento"))
                {
                    this.lblProcesso.Text = "Criando tabela de Fechamento...";
                    this.lblProcesso.Refresh();

                    if (banco.Equals("MYSQL"))
                    {
                        // The fresh MySQL table already lacks the columns the else branch drops,
                        // so only older tables go through that drop.
                        command = "CREATE TABLE `efinanceira`.`fechamento` (`id` int(11) NOT NULL AUTO_INCREMENT, " +
                                                                        "`codigo` varchar(9) NOT NULL, `id_declarante` varchar(9) NOT NULL, " +
                                                                        "`nome_declarante` varchar(100) NOT NULL, `semestre` varchar(1) NOT NULL, `ano` varchar(4) NOT NULL, " +
                                                                        "`situacao` varchar(1) NOT NULL, `idxml` varchar(100) NULL, `reportarcrs` varchar(10)  NULL, " +
                                                                        "`reportarfatca` varchar(10) NULL, PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                        
                        
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns as the MySQL statement.
                        command = " CREATE TABLE fechamento ([id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                                   ", [id_declarante] varchar(9) NOT NULL, [nome_declarante] varchar(100) NOT NULL" +
                                                                   ", [semestre] varchar(1) NOT NULL, [ano] varchar(4) NOT NULL," +
                                                                   "[situacao] varchar(1) NOT NULL, [idxml] varchar(100) NULL, " +
                                                                   "[reportarcrs] varchar(10) NULL, [reportarfatca] varchar(10) NULL, " +
                                                                    "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                     
                        // retorno is forced to 1 on SQL Server.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Fechamento." + System.Environment.NewLine;
                   
                }
                else
                {
                    // On MySQL, reportarcrs is placed AFTER contreport, a column dropped a few
                    // statements later. The two additions therefore have to run before the drop.
                    if(banco.Equals("MYSQL"))
                    {
                        // r is set to empty here and replaced by each count query.
                        string r = "";
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'fechamento' and column_name = 'reportarcrs'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // reportarcrs holds up to 10 characters, the same as in a fresh table.
                            command = "ALTER TABLE `efinanceira`.`fechamento` ADD COLUMN `reportarcrs` varchar(10) NULL AFTER `contreport`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'fechamento' and column_name = 'reportarfatca'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // reportarfatca is placed after reportarcrs.
                            command = "ALTER TABLE `efinanceira`.`fechamento` ADD COLUMN `reportarfatca` varchar(10) NULL AFTER `reportarcrs`";
                            retorno = conn.executeCommand(command);
                        }
                        // nova versão do layout eliminando algumas colunas não mais necessárias...

                        string sql = @"
                                ALTER TABLE `efinanceira`.`fechamento` 
                                DROP COLUMN `reportavel`, DROP COLUMN `mes1`, DROP COLUMN `mes2`, 
                                DROP COLUMN `mes3`, DROP COLUMN `mes4`, DROP COLUMN `mes5`, 
                                DROP COLUMN `mes6`, DROP COLUMN `anual`, DROP COLUMN `mes1pp`, 
                                DROP COLUMN `mes2pp`, DROP COLUMN `mes3pp`, DROP COLUMN `mes4pp`, 
                                DROP COLUMN `mes5pp`, DROP COLUMN `mes6pp`, 
                                DROP COLUMN `mes13pp`, DROP COLUMN `contreport`;";

                        // MySQL applies all the drops as one statement and rejects it as a whole
                        // if any listed column is absent, so it runs only while contreport is
                        // still there. Its result is the retorno the check below reads.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'fechamento' and column_name = 'contreport'";
                        if (!conn.executeQueryComStringRetorno(command).Equals("0"))
                            retorno = conn.executeCommand(sql);


                    }
                    // SQL Server adds the two columns through IF NOT EXISTS tests, appended at the
                    // end of the table.
                    if (banco.Equals("SQL SERVER"))
                    {
                        // Idempotent on its own: the ALTER runs only when syscolumns has no
                        // reportarcrs for fechamento.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('fechamento') AND name = 'reportarcrs' ) ALTER TABLE fechamento ADD reportarcrs varchar(10) NULL";
                        retorno = conn.executeCommand(command);

                        // Same test for reportarfatca.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('fechamento') AND name = 'reportarfatca' ) ALTER TABLE fechamento ADD reportarfatca varchar(10) NULL";
                        retorno = conn.executeCommand(command);


                        // nova versão do layout eliminando algumas colunas não mais necessárias...
                        string sql = @"
                                ALTER TABLE fechamento
                                DROP COLUMN reportavel, mes1, mes2, mes3, mes4, mes5, 
                                mes6, anual, mes1pp, mes2pp, mes3pp, mes4pp, mes5pp, 
                                mes6pp, mes13pp, contreport;";

                        // T-SQL accepts one DROP COLUMN with a comma-separated list. Like the
                        // MySQL form, it is sent on every visit, and its result is the last value
                        // retorno receives before the check.
                        retorno = conn.executeCommand(sql);

                    }
                    // One line in mensagem covers the whole alteration, based on the last
                    // statement's result.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Fechamento." + System.Environment.NewLine;
                }
                // patrocinado requires codigo, id_declarante, nome_declarante, cnpj and giin. The
                // address and identification fields are optional.
                if (!ExisteTabela("patrocinado"))
                {
                    this.lblProcesso.Text = "Criando tabela de Patrocinado...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // Column order matters for the MySQL chain below, which rebuilds the same
                        // sequence from cep onward.
                        command = "CREATE TABLE `efinanceira`.`patrocinado` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                                        "`codigo` varchar(9) NOT NULL,`id_declarante` varchar(9) NOT NULL," +
                                                                        "`nome_declarante` varchar(100) NOT NULL,`cnpj` varchar(18) NOT NULL," +
                                                                        "`giin` varchar(19) NOT NULL,`nome` varchar(100) NULL," +
                                                                        "`endereco` varchar(200) NULL,`municipio` varchar(100) NULL,"+
                                                                        "`uf` varchar(2) NULL,`pais` varchar(2) NULL,"+
                                                                        "`paisres` varchar(2) NULL,`cep` varchar(10) NULL,"+
                                                                        "`categoria` varchar(8) NULL,`numnif` varchar(25) NULL, "+
                                                                        "`paisnif` varchar(2) NULL, `tiponif` varchar(30) NULL,"+
                                                                        "`reportarcrs` varchar(100) NULL," +
                                                                        "`reportarfatca` varchar(100) NULL, `tiponome` varchar(100) NULL," +
                                                                        "`tipoendereco` varchar(100) NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with matching columns.
                        command = "CREATE TABLE patrocinado ([id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL," +
                                                        "[id_declarante] varchar(9) NOT NULL,[nome_declarante] varchar(100) NOT NULL," +
                                                        "[cnpj] varchar(18) NOT NULL,[giin] varchar(19) NOT NULL,[nome] varchar(100) NULL, " +
                                                        "[endereco] varchar(200) NULL,[municipio] varchar(100) NULL, [uf] varchar(2) NULL, " +
                                                        "[pais] varchar(2) NULL, [paisres] varchar(2) NULL, [cep] varchar(10) NULL, "+
                                                        "[categoria] varchar(8) NULL,[numnif] varchar(25) NULL, "+ 
                                                        "[paisnif] varchar(2) NULL, [tiponif] varchar(30) NULL, [reportarcrs] varchar(100) NULL, "+
                                                        "[reportarfatca] varchar(100) NULL, [tiponome] varchar(100) NULL, "+
                                                        "[tipoendereco] varchar(100) NULL, "+
                                                        "PRIMARY KEY([id]))";
                        conn.executeCommand(command);
                     

                        // Forced to 1, so SQL Server failures are not reported here.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Patrocinado." + System.Environment.NewLine;
                      
                }
                else
                {
                    // The MySQL chain for an existing patrocinado table adds columns from cep
                    // onward, each placed after the one before it.
                    if(banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'cep'";
                        // "0" means the column is absent.
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // cep is placed after paisres.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `cep` VARCHAR(10) NULL AFTER `paisres`";
                            retorno = conn.executeCommand(command);
                        }
                        // If cep existed, no ALTER ran, and this check reads an earlier retorno.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Patrocinado." + System.Environment.NewLine;
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'categoria'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // categoria is placed after cep.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `categoria` VARCHAR(8) NULL AFTER `cep`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Patrocinado (campo CATEGORIA)." + System.Environment.NewLine;
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'numnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // numnif is placed after categoria.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `numnif` VARCHAR(25) NULL AFTER `categoria`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Patrocinado (campo NUMNIF)." + System.Environment.NewLine;
                       
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'paisnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // paisnif is placed after numnif.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `paisnif` VARCHAR(2) NULL AFTER `numnif`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Patrocinado (campo PAISNIF)." + System.Environment.NewLine;
                      
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'tiponif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tiponif is placed after paisnif. From here to the end of the chain
                            // no per-column check follows.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `tiponif` VARCHAR(30) NULL AFTER `paisnif`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'reportarcrs'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // reportarcrs is placed after tiponif, nullable and up to 100
                            // characters.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `reportarcrs` varchar(100) NULL AFTER `tiponif`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'reportarfatca'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // reportarfatca follows reportarcrs.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `reportarfatca` varchar(100) NULL AFTER `reportarcrs`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'tiponome'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tiponome follows reportarfatca.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `tiponome` varchar(100) NULL AFTER `reportarfatca`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'patrocinado' and column_name = 'tipoendereco'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tipoendereco follows tiponome and is the last column in the chain.
                            command = "ALTER TABLE `efinanceira`.`patrocinado` ADD COLUMN `tipoendereco` varchar(100) NULL AFTER `tiponome`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // SQL Server adds only the last four columns, each guarded by its own IF NOT
                    // EXISTS and appended at the table's end.
                    if (banco.Equals("SQL SERVER"))
                    {

                        // Each statement's result replaces the previous one in retorno.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('patrocinado') AND name = 'reportarcrs' ) ALTER TABLE patrocinado ADD reportarcrs varchar(100) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('patrocinado') AND name = 'reportarfatca' ) ALTER TABLE patrocinado ADD reportarfatca varchar(100) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('patrocinado') AND name = 'tiponome' ) ALTER TABLE patrocinado ADD tiponome varchar(100) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('patrocinado') AND name = 'tipoendereco' ) ALTER TABLE patrocinado ADD tipoendereco varchar(100) NULL";
                        retorno = conn.executeCommand(command);
                        
                        // Here the check is inside the SQL Server branch and reads only the
                        // tipoendereco statement's result. The MySQL additions from tiponif onward
                        // are not checked.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Patrocinado (campo TIPONIF)." + System.Environment.NewLine;
                        
                    }
                }
                // On both engines the CREATE TABLE and the two CREATE INDEX statements are joined
                // with newlines and sent as a single command. On MySQL, one retorno covers all
                // three. The else branch covers tables that exist without these indexes.
                if (!ExisteTabela("intermediario"))
                {
                    this.lblProcesso.Text = "Criando tabela de Intermediario...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // chave1 indexes id_declarante and chave2 indexes id_declarante, tpni and
                        // numni, in that order. A lookup that filters on id_declarante alone can
                        // use either index.
                        command = "CREATE TABLE `efinanceira`.`intermediario` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                    "`codigo` varchar(9) NOT NULL,`id_declarante` varchar(9) NOT NULL," +
                                                    "`nome_declarante` varchar(100) NOT NULL,`giin` varchar(19) NOT NULL," +
                                                    "`tpni` varchar(2) NOT NULL,`numni` varchar(25) NOT NULL,`nome` varchar(100) NULL," +
                                                    "`endereco` varchar(200) NULL,`municipio` varchar(100) NULL,`uf` varchar(2) NULL," +
                                                    "`pais` varchar(2) NULL,`paisres` varchar(2) NULL," +
                                                    "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;" +System.Environment.NewLine+
                                                    "CREATE INDEX chave1 ON intermediario (id_declarante);"+ System.Environment.NewLine +
                                                    "CREATE INDEX chave2 ON intermediario (id_declarante,tpni,numni);";
                        // One result for the whole batch on MySQL.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // Same batch form on SQL Server, with bracketed column names.
                        command = "CREATE TABLE intermediario([id] int NOT NULL IDENTITY," +
                                                    "[codigo] varchar(9) NOT NULL,[id_declarante] varchar(9) NOT NULL," +
                                                    "[nome_declarante] varchar(100) NOT NULL,[giin] varchar(19) NOT NULL," +
                                                    "[tpni] varchar(2) NOT NULL,[numni] varchar(25) NOT NULL,[nome] varchar(100) NULL, " +
                                                    "[endereco] varchar(200) NULL,[municipio] varchar(100) NULL, [uf] varchar(2) NULL, [pais] varchar(2) NULL, " +
                                                    "[paisres] varchar(2) NULL, PRIMARY KEY([id]));  " +System.Environment.NewLine+
                                                    "CREATE INDEX chave1 ON intermediario(id_declarante);" + System.Environment.NewLine +
                                                    "CREATE INDEX chave2 ON intermediario(id_declarante, tpni, numni);";

                        conn.executeCommand(command);
                        // Forced to 1 on SQL Server.
                        retorno = 1;
                    }
                    // A failed batch adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Intermediario." + System.Environment.NewLine;
                    
                }
                else
                {
                    // An existing intermediario gets its indexes on MySQL only. An empty SHOW KEYS
                    // result triggers the CREATE INDEX.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "SHOW KEYS FROM  intermediario WHERE Key_name='chave1';";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // Same definition as the chave1 created with a new table.
                            command = "CREATE INDEX chave1 ON intermediario (id_declarante);";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when chave1 was already there.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Intermediario (CHAVE1)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  intermediario WHERE Key_name='chave2';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // Same column order as in the fresh-table batch.
                            command = "CREATE INDEX chave2 ON intermediario (id_declarante,tpni,numni);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Intermediario (CHAVE2)." + System.Environment.NewLine;

                }
                // declarado is created together with two indexes in one batch: chave1 on tpni and
                // numni, and chave2 on id_declarante. On an existing table, MySQL gets index
                // checks and column additions, and SQL Server gets column additions only.
                if (!ExisteTabela("declarado"))
                {
                    this.lblProcesso.Text = "Criando tabela de Declarado...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // numnif holds up to 100 characters here, and tpnome up to 7.
                        command = "CREATE TABLE `efinanceira`.`declarado` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL," +
                                                                        "`id_declarante` varchar(9) NOT NULL,`nome_declarante` varchar(100) NOT NULL," +
                                                                        "`tpni` varchar(2) NOT NULL,`numni` varchar(25) NOT NULL,`tpdecla` varchar(8)  NULL," +
                                                                        "`numnif` varchar(100)  NULL,`paisnif` varchar(2)  NULL,`nome` varchar(100) NULL,`dtnasc` varchar(10) NULL," +
                                                                        "`endereco` varchar(200) NULL,`paisend` varchar(2) NULL,`paisres` varchar(2) NULL,`paisnac` varchar(2) NULL," +
                                                                        "`tppartsoc` varchar(8) NULL, `tpnif` varchar(30) NULL, `motivonotin` varchar(200) NULL, `inddecpropcrs` varchar(6) NULL, `tpnome` varchar(7) NULL, PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;" + System.Environment.NewLine+
                                                                        "CREATE INDEX chave1 ON declarado (tpni,numni);" + System.Environment.NewLine +
                                                                        "CREATE INDEX chave2 ON declarado (id_declarante);";

                        // One result covers the table and both indexes on MySQL.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server batch with the same table and indexes.
                        command = " CREATE TABLE declarado ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                    ",[id_declarante] varchar(9) NOT NULL,[nome_declarante] varchar(100) NOT NULL" +
                                                    ",[tpni] varchar(2) NOT NULL,[numni] varchar(25) NOT NULL," +
                                                    "[tpdecla] varchar(8)  NULL, [numnif] varchar(100)  NULL, [paisnif] varchar(2)  NULL," +
                                                    "[nome] varchar(100) NULL, [dtnasc] varchar(10) NULL, [endereco] varchar(200) NULL," +
                                                    "[paisend] varchar(2) NULL,[paisres] varchar(2) NULL, [paisnac] varchar(2) NULL," +
                                                    "[tppartsoc] varchar(8) NULL, " +
                                                    "[tpnif] varchar(30) NULL, [motivonotin] varchar(200) NULL, [inddecpropcrs] varchar(6) NULL, [tpnome] varchar(7) NULL," +
                                                    "PRIMARY KEY([id]));  " + System.Environment.NewLine+
                                                    "CREATE INDEX chave1 ON declarado(tpni, numni);" + System.Environment.NewLine +
                                                    "CREATE INDEX chave2 ON declarado(id_declarante);";

                        conn.executeCommand(command);
                        // Forced to 1 on SQL Server.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Declarado." + System.Environment.NewLine;
                    
                }
                else
                {
                    // MySQL creates each index when SHOW KEYS reports nothing, then extends the
                    // table from tppartsoc onward.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "SHOW KEYS FROM  declarado WHERE Key_name='chave1';";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 covers tpni and then numni, matching the fresh-table
                            // definition.
                            command = "CREATE INDEX chave1 ON declarado (tpni,numni);";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when chave1 existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Declarado (CHAVE1)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  declarado WHERE Key_name='chave2';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave2 covers id_declarante.
                            command = "CREATE INDEX chave2 ON declarado (id_declarante);";
                            retorno = conn.executeCommand(command);
                        }
                        // The column chain starts after paisnac, and every later column is placed
                        // after the one before it.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarado' and column_name = 'tppartsoc'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tppartsoc holds up to 8 characters, nullable.
                            command = "ALTER TABLE `efinanceira`.`declarado` ADD COLUMN `tppartsoc` varchar(8) NULL AFTER `paisnac`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarado' and column_name = 'tpnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpnif follows tppartsoc.
                            command = "ALTER TABLE `efinanceira`.`declarado` ADD COLUMN `tpnif` varchar(30) NULL AFTER `tppartsoc`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarado' and column_name = 'motivonotin'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // motivonotin follows tpnif and holds up to 200 characters.
                            command = "ALTER TABLE `efinanceira`.`declarado` ADD COLUMN `motivonotin` varchar(200) NULL AFTER `tpnif`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarado' and column_name = 'inddecpropcrs'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // inddecpropcrs follows motivonotin and holds up to 6 characters.
                            command = "ALTER TABLE `efinanceira`.`declarado` ADD COLUMN `inddecpropcrs` varchar(6) NULL AFTER `motivonotin`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarado' and column_name = 'tpnome'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpnome follows inddecpropcrs and holds up to 7 characters.
                            command = "ALTER TABLE `efinanceira`.`declarado` ADD COLUMN `tpnome` varchar(7) NULL AFTER `inddecpropcrs`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // SQL Server appends the same five columns, each guarded by IF NOT EXISTS.
                    if (banco.Equals("SQL SERVER"))
                    {

                        // Each statement's result overwrites retorno.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarado') AND name = 'tppartsoc' ) ALTER TABLE declarado ADD tppartsoc varchar(8) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarado') AND name = 'tpnif' ) ALTER TABLE declarado ADD tpnif varchar(30) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarado') AND name = 'motivonotin' ) ALTER TABLE declarado ADD motivonotin varchar(200) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarado') AND name = 'inddecpropcrs' ) ALTER TABLE declarado ADD inddecpropcrs varchar(6) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('declarado') AND name = 'tpnome' ) ALTER TABLE declarado ADD tpnome varchar(7) NULL";
                        retorno = conn.executeCommand(command);
                    }
                    // One check for the block. It reads the last retorno that was set: tpnome's
                    // statement on SQL Server, or the last MySQL statement that ran.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Declarado (CHAVE2)." + System.Environment.NewLine;

                }
                // proprietario refers to a declarado through id_declarado and nome_declarado and
                // also carries a required id_declarante. The MySQL error check sits inside its own
                // branch, and nothing is added to mensagem for the SQL Server create.
                if (!ExisteTabela("proprietario"))
                {
                    this.lblProcesso.Text = "Criando tabela de Proprietario...";
                    this.lblProcesso.Refresh();

                    if (banco.Equals("MYSQL"))
                    {
                        // inddecpropcrs holds up to 8 characters here, while declarado uses 6 for
                        // the same name.
                        command = "CREATE TABLE `efinanceira`.`proprietario` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL," +
                                                                            "`id_declarado` varchar(9) NOT NULL,`nome_declarado` varchar(100) NOT NULL," +
                                                                            "`tpni` varchar(2) NOT NULL,`numni` varchar(25) NOT NULL,`numnif` varchar(100)  NULL," +
                                                                            "`paisnif` varchar(2)  NULL,`nome` varchar(100) NULL,`dtnasc` varchar(10) NULL," +
                                                                            "`endereco` varchar(200) NULL,`paisend` varchar(2) NULL,`paisres` varchar(2) NULL," +
                                                                            "`paisnac` varchar(2) NULL,`reporta` varchar(2) NULL," +
                                                                            "`id_declarante` varchar(9) NOT NULL,`tpprop` varchar(8) NULL,`motivo` varchar(200) NULL," +
                                                                            "`tpnome` varchar(7) NULL, `inddecpropcrs` varchar(8) NULL," +
                                                                            "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        retorno = conn.executeCommand(command);
                        // This check runs right after the MySQL CREATE.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Proprietario." + System.Environment.NewLine;
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with matching columns.
                        command = " CREATE TABLE proprietario ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                    ",[id_declarado] varchar(9) NOT NULL,[nome_declarado] varchar(100) NOT NULL" +
                                                    ",[tpni] varchar(2) NOT NULL,[numni] varchar(25) NOT NULL," +
                                                    "[numnif] varchar(100)  NULL, [paisnif] varchar(2)  NULL, [nome] varchar(100) NULL," +
                                                    "[dtnasc] varchar(10) NULL, [endereco] varchar(200) NULL, [paisend] varchar(2) NULL, " +
                                                    "[paisres] varchar(2) NULL, [paisnac] varchar(2) NULL, [reporta] varchar(2) NULL, " +
                                                    "[id_declarante] varchar(9) NOT NULL,[tpprop] varchar(8) NULL, [motivo] varchar(200) NULL, " +
                                                    "[tpnome] varchar(7) NULL, [inddecpropcrs] varchar(8) NULL, " +
                                                    "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // retorno is set to 1, but no check follows on this path.
                        retorno = 1;
                        
                    }
                    
                }
                else
                {
                    // The MySQL chain for an existing proprietario starts after id_declarante,
                    // with each column placed after the previous one. No error checks follow on
                    // either engine.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'proprietario' and column_name = 'tpprop'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpprop holds up to 8 characters.
                            command = "ALTER TABLE `efinanceira`.`proprietario` ADD COLUMN `tpprop` varchar(8) NULL AFTER `id_declarante`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'proprietario' and column_name = 'motivo'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // motivo follows tpprop and holds up to 200 characters.
                            command = "ALTER TABLE `efinanceira`.`proprietario` ADD COLUMN `motivo` varchar(200) NULL AFTER `tpprop`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'proprietario' and column_name = 'tpnome'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpnome follows motivo.
                            command = "ALTER TABLE `efinanceira`.`proprietario` ADD COLUMN `tpnome` varchar(7) NULL AFTER `motivo`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'proprietario' and column_name = 'inddecpropcrs'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // inddecpropcrs follows tpnome.
                            command = "ALTER TABLE `efinanceira`.`proprietario` ADD COLUMN `inddecpropcrs` varchar(8) NULL AFTER `tpnome`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // SQL Server appends the same four columns through IF NOT EXISTS tests.
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('proprietario') AND name = 'tpprop' ) ALTER TABLE proprietario ADD tpprop varchar(8) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('proprietario') AND name = 'motivo' ) ALTER TABLE proprietario ADD motivo varchar(200) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('proprietario') AND name = 'tpnome' ) ALTER TABLE proprietario ADD tpnome varchar(7) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('proprietario') AND name = 'inddecpropcrs' ) ALTER TABLE proprietario ADD inddecpropcrs varchar(8) NULL";
                        retorno = conn.executeCommand(command);
                    }
                }
                // movimento is created in one batch with three indexes. On an existing table,
                // MySQL gets column additions, index checks and a codigo widening, and SQL Server
                // gets seven column additions and the same widening.
                if (!ExisteTabela("movimento"))
                {
                    this.lblProcesso.Text = "Criando tabela de Movimento...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // codigo holds up to 15 characters. The money columns are numeric(19,2):
                        // two decimal places and up to 17 digits before the point. xml is
                        // LONGTEXT. chave1 spans id_declarado, anomes and the four account
                        // columns, chave2 covers id_declarante, and chave3 covers id_declarante
                        // and anomes.
                        command = "CREATE TABLE `efinanceira`.`movimento` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                                        "`codigo` varchar(15) NOT NULL,`id_declarado` varchar(9) NOT NULL," +
                                                                        "`nome_declarado` varchar(100) NOT NULL,`anomes` varchar(7) NOT NULL," +
                                                                        "`numprocjud` varchar(21) NULL,`numvara` varchar(2) NULL, `numsecao` varchar(2) NULL," +
                                                                        "`numsubsecao` varchar(40) NULL,`dtconcessao` varchar(10) NULL,`dtcassacao` varchar(10) NULL," +
                                                                        "`reportavel` varchar(2) NOT NULL,`tipoconta` varchar(1) NOT NULL," +
                                                                        "`subtipoconta` varchar(3) NOT NULL,`tiponumconta` varchar(10) NOT NULL," +
                                                                        "`numeroconta` varchar(50) NOT NULL,`tiporeldecla` varchar(2) NOT NULL," +
                                                                        "`idint` int(11) NULL, `nomeint` varchar(100) NULL, `giinint` varchar(19) NULL, `tpniint` varchar(19) NULL, " +
                                                                        "`numniint` varchar(25) NULL, `numtitular` varchar(2) NOT NULL,`dtencerramento` varchar(10) NULL, " +
                                                                        "`idpat` int(11) NULL, `nomepat` varchar(100) NULL, `giinpat` varchar(19) NULL, `cnpjpat` varchar(18) NULL, "+
                                                                        "`totalcredito` numeric(19,2)  NULL,`totaldebito` numeric(19,2)  NULL," +
                                                                        "`totalcreditom` numeric(19,2)  NULL,`totaldebitom` numeric(19,2)  NULL,`valorultdia` numeric(19,2)  NULL," +
                                                                        "`totalpagacum` numeric(19,2)  NULL,`id_declarante` varchar(9) NOT NULL,`geradoXML` varchar(3) NULL, " +
                                                                        "`idevento` varchar(100) NULL, `xml` LONGTEXT NULL, " +
                                                                        "`tppagacum` varchar(150) NULL, `moeda` varchar(3) NULL," +
                                                                        "`retificado` varchar(1) NULL, `dtabertura` varchar(10) NULL, `forma` varchar(30) NULL, " +
                                                                        "`celular` varchar(50) NULL, `macadress` varchar(50) NULL, `inatividade` varchar(30) NULL, `ndocumentada` varchar(30) NULL, " +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;"+ System.Environment.NewLine+
                                                                        "CREATE INDEX chave1 ON movimento (id_declarado,anomes,tipoconta,subtipoconta,tiponumconta,numeroconta);" + System.Environment.NewLine +
                                                                        "CREATE INDEX chave2 ON movimento (id_declarante);" + System.Environment.NewLine +
                                                                        "CREATE INDEX chave3 ON movimento (id_declarante,anomes);";
                        // One result covers the table and the three indexes on MySQL.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // On SQL Server, idint and idpat are varchar(9), while the MySQL table
                        // declares them int(11). xml is VARCHAR(max). The indexes match the MySQL
                        // ones.
                        command = "CREATE TABLE movimento ( [id] int NOT NULL IDENTITY,[codigo] varchar(15) NOT NULL" +
                                                            ",[id_declarado] varchar(9) NOT NULL,[nome_declarado] varchar(100) NOT NULL" +
                                                            ",[anomes] varchar(7) NOT NULL,[numprocjud] varchar(21) NULL, [numvara] varchar(2) NULL, [numsecao] varchar(2) NULL," +
                                                            " [numsubsecao] varchar(40) NULL, [dtconcessao] varchar(10) NULL, [dtcassacao] varchar(10) NULL, " +
                                                            "[reportavel] varchar(2) NOT NULL,[tipoconta] varchar(1) NOT NULL" +
                                                            ",[subtipoconta] varchar(3) NOT NULL,[tiponumconta] varchar(10) NOT NULL," +
                                                            "[numeroconta] varchar(50) NOT NULL,[tiporeldecla] varchar(2) NOT NULL, " +
                                                            "[idint] varchar(9) NULL, [nomeint] varchar(100) NULL, [giinint] varchar(19) NULL, [tpniint] varchar(19) NULL, [numniint] varchar(25) NULL, [numtitular] varchar(2) NOT NULL," +
                                                            "[dtencerramento] varchar(10) NULL, [idpat] varchar(9) NULL, [nomepat] varchar(100) NULL, [giinpat] varchar(19) NULL, [cnpjpat] varchar(18) NULL, " +
                                                            "[totalcredito] numeric(19,2)  NULL, " +
                                                            "[totaldebito] numeric(19,2)  NULL,[totalcreditom] numeric(19,2)  NULL,[totaldebitom] numeric(19,2)  NULL," +
                                                            "[valorultdia] numeric(19,2)  NULL,[totalpagacum] numeric(19,2)  NULL," +
                                                            "[id_declarante] varchar(9) NOT NULL,[geradoXML] varchar(3) NULL, [idevento] varchar(100) NULL, [xml] VARCHAR(max) NULL, " +
                                                            "[tppagacum] varchar(150) NULL, [moeda] varchar(3) NULL, [retificado] varchar(1) NULL, " +
                                                            "[dtabertura] varchar(10) NULL, [forma] varchar(30) NULL, [celular] varchar(50) NULL, [macadress] varchar(50) NULL, " +
                                                            "[inatividade] varchar(30) NULL, [ndocumentada] varchar(30) NULL, " +
                                                            "PRIMARY KEY([id])); " + System.Environment.NewLine +
                                                            "CREATE INDEX chave1 ON movimento(id_declarado, anomes, tipoconta, subtipoconta, tiponumconta, numeroconta);" + System.Environment.NewLine +
                                                            "CREATE INDEX chave2 ON movimento(id_declarante); " + System.Environment.NewLine +
                                                            "CREATE INDEX chave3 ON movimento(id_declarante, anomes);";
                        conn.executeCommand(command);
                        // Forced to 1 on SQL Server.
                        retorno = 1;

                    }
                    // A failed batch adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Movimento." + System.Environment.NewLine;
                
                }
                else
                {
                    // The MySQL chain starts with geradoXML after id_declarante. Each later column
                    // is placed after the one before it, ending with ndocumentada.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'geradoXML'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // geradoXML holds up to 3 characters.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `geradoXML` varchar(3) NULL AFTER `id_declarante`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column already existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Movimento (Campo geradoXML)." + System.Environment.NewLine;
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'idevento'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // idevento follows geradoXML.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `idevento` varchar(100) NULL AFTER `geradoXML`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Movimento (Campo idEvento)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'xml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // xml follows idevento as LONGTEXT, the same type used on a fresh
                            // MySQL table.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `xml` LONGTEXT NULL AFTER `idevento`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Movimento (Campo xml)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'tppagacum'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tppagacum follows xml and holds up to 150 characters.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `tppagacum` varchar(150) NULL AFTER `xml`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'moeda'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // moeda follows tppagacum and holds a three-character code.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `moeda` varchar(3) NULL AFTER `tppagacum`";
                            retorno = conn.executeCommand(command);
                        }
                        // Only moeda's ALTER, or an earlier value, reaches this check. tppagacum's
                        // own result has already been overwritten.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Movimento (Campo tppagacum)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'retificado'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // retificado follows moeda.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `retificado` varchar(1) NULL AFTER `moeda`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Movimento (Campo retificado)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'dtabertura'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // dtabertura follows retificado and holds ten characters.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `dtabertura` varchar(10) NULL AFTER `retificado`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'forma'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // forma follows dtabertura.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `forma` varchar(30) NULL AFTER `dtabertura`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'celular'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // celular follows forma.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `celular` varchar(50) NULL AFTER `forma`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'macadress'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // macadress follows celular.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `macadress` varchar(50) NULL AFTER `celular`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'inatividade'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // inatividade follows macadress.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `inatividade` varchar(30) NULL AFTER `macadress`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'movimento' and column_name = 'ndocumentada'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // ndocumentada follows inatividade and ends the column chain.
                            command = "ALTER TABLE `efinanceira`.`movimento` ADD COLUMN `ndocumentada` varchar(30) NULL AFTER `inatividade`";
                            retorno = conn.executeCommand(command);
                        }

                        // The index checks come after the columns, and each uses an empty SHOW
                        // KEYS result as its trigger.
                        command = "SHOW KEYS FROM  movimento WHERE Key_name='chave1';";
                            r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // Same six-column order as in the fresh-table batch, starting with
                            // id_declarado and anomes.
                            command = "CREATE INDEX chave1 ON movimento (id_declarado,anomes,tipoconta,subtipoconta,tiponumconta,numeroconta);";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Movimento (CHAVE1)." + System.Environment.NewLine;
                        command = "SHOW KEYS FROM movimento WHERE Key_name='chave2';";
                            r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave2 covers id_declarante alone.
                            command = "CREATE INDEX chave2 ON movimento (id_declarante);";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Movimento (CHAVE2)." + System.Environment.NewLine;
                        command = "SHOW KEYS FROM movimento WHERE Key_name='chave3';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave3 covers id_declarante and anomes.
                            command = "CREATE INDEX chave3 ON movimento (id_declarante,anomes);";
                            retorno = conn.executeCommand(command);
                        }        
                    }
                    // Outside the MySQL branch and ahead of the SQL Server additions, so on SQL
                    // Server this check reads retorno from an earlier table.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Movimento (CHAVE3)." + System.Environment.NewLine;

                    // Only these seven columns are checked on SQL Server, each in its own block
                    // with an IF NOT EXISTS test, and each is appended at the end of the table.
                    // Their results are not followed by any error check.
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'retificado' ) ALTER TABLE movimento ADD retificado varchar(1) NULL";
                        // retificado is a single character.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'dtabertura' ) ALTER TABLE movimento ADD dtabertura varchar(10) NULL";
                        // dtabertura holds ten characters.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'forma' ) ALTER TABLE movimento ADD forma varchar(30) NULL";
                        // forma holds up to 30 characters.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'celular' ) ALTER TABLE movimento ADD celular varchar(50) NULL";
                        // celular holds up to 50 characters.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'macadress' ) ALTER TABLE movimento ADD macadress varchar(50) NULL";
                        // macadress holds up to 50 characters.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'inatividade' ) ALTER TABLE movimento ADD inatividade varchar(30) NULL";
                        // inatividade holds up to 30 characters.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('movimento') AND name = 'ndocumentada' ) ALTER TABLE movimento ADD ndocumentada varchar(30) NULL";
                        // ndocumentada holds up to 30 characters.
                        retorno = conn.executeCommand(command);
                    }
                    // Widens codigo to 15 characters on MySQL. coalesce turns a NULL length into
                    // 0, and TryParse leaves tam at 0 when the text is not a number, such as an
                    // empty result when the column is not found. Only lengths from 1 to 14 lead to
                    // MODIFY. For example, varchar(9) returns "9", tam becomes 9 and the column is
                    // widened, while a column already at 15 is left alone.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select coalesce(CHARACTER_MAXIMUM_LENGTH,0) from information_schema.columns where table_schema='efinanceira' and table_name='movimento' and column_name='codigo'";
                        string r = conn.executeQueryComStringRetorno(command);
                        int tam = 0;
                        int.TryParse(r, out tam);
                        if (tam > 0 && tam < 15)
                        {
                            command = "ALTER TABLE `efinanceira`.`movimento` MODIFY COLUMN `codigo` varchar(15) NOT NULL";
                            // The MODIFY result is not stored, so a failure here adds nothing to
                            // mensagem.
                            conn.executeCommand(command);
                        }
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // sys.columns.max_length is in bytes, which for varchar equals the
                        // declared length, so varchar(9) gives 9 and the ALTER runs. The test and
                        // the change are one statement, so it can be sent on every visit. Its
                        // result is not checked.
                        command = "IF EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('movimento') AND name = 'codigo' AND max_length < 15 ) ALTER TABLE movimento ALTER COLUMN [codigo] varchar(15) NOT NULL";
                        conn.executeCommand(command);
                    }
                }
                // pagacumulado has no else branch, so an existing table is never altered. Every
                // column except tipo is required.
                if (!ExisteTabela("pagacumulado"))
                {
                    this.lblProcesso.Text = "Criando tabela de Pagamento Acumulado...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // id_movimento and id_declarante are stored as varchar(9), matching the
                        // width used for the other id_ text columns.
                        command = "CREATE TABLE `efinanceira`.`pagacumulado` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                    "`codigo` varchar(9) NOT NULL,`id_movimento` varchar(9) NOT NULL," +
                                                    "`anomes` varchar(7) NOT NULL,`tipo` varchar(10) NULL," +
                                                    "`id_declarante` varchar(9) NOT NULL,"+
                                                    "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with matching columns.
                        command = "CREATE TABLE pagacumulado ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                    ",[id_movimento] varchar(9) NOT NULL,[anomes] varchar(7) NOT NULL" +
                                                    ",[tipo] varchar(10) NULL, [id_declarante] varchar(9) NOT NULL," +
                                                    "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1 on SQL Server.
                        retorno = 1;

                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Pagamento Acumulado." + System.Environment.NewLine;
                   
                }
                // paisreportavel has no else branch. Its pais column holds up to 3 characters,
                // where the country columns in declarante and the other tables hold 2.
                if (!ExisteTabela("paisreportavel"))
                {
                    this.lblProcesso.Text = "Criando tabela de Pais Reportavel...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // All columns but pais are required.
                        command = "CREATE TABLE `efinanceira`.`paisreportavel` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                    "`codigo` varchar(9) NOT NULL,`id_movimento` varchar(9) NOT NULL," +
                                                    "`anomes` varchar(7) NOT NULL,`pais` varchar(3) NULL," +
                                                    "`id_declarante` varchar(9) NOT NULL,"+
                                                    "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with matching columns.
                        command = "CREATE TABLE paisreportavel ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                    ",[id_movimento] varchar(9) NOT NULL,[anomes] varchar(7) NOT NULL" +
                                                    ",[pais] varchar(3) NULL, [id_declarante] varchar(9) NOT NULL," +
                                                    "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;

                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Pais Reportavel." + System.Environment.NewLine;
                }
                // cambio shares movimento's leading and judicial columns, has three totals and is
                // created in one batch with chave1 on id_declarado and anomes. An existing table
                // gets column, index and codigo-width checks on MySQL and only the widening on SQL
                // Server.
                if (!ExisteTabela("cambio"))
                {
                    this.lblProcesso.Text = "Criando tabela de Cambio...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // codigo holds up to 15 characters and the totals are numeric(19,2).
                        command = "CREATE TABLE `efinanceira`.`cambio` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(15) NOT NULL," +
                                                                        "`id_declarado` varchar(9) NOT NULL,`nome_declarado` varchar(100) NOT NULL," +
                                                                        "`anomes` varchar(7) NOT NULL,`numprocjud` varchar(21) NULL,`numvara` varchar(2) NULL, `numsecao` varchar(2) NULL," +
                                                                        "`numsubsecao` varchar(40) NULL,`dtconcessao` varchar(10) NULL,`dtcassacao` varchar(10) NULL," +
                                                                        "`totalcompra` numeric(19,2)  NULL,`totalvenda` numeric(19,2)  NULL,`totaltransf` numeric(19,2)  NULL," +
                                                                        "`id_declarante` varchar(9) NOT NULL,`geradoXML` varchar(3) NULL, `idevento` varchar(100) NULL, `xml` LONGTEXT NULL, " +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;"+ System.Environment.NewLine +
                                                                        "CREATE INDEX chave1 ON cambio (id_declarado,anomes);";
                        // One result covers the table and index on MySQL.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server batch; xml is VARCHAR(max).
                        command = "CREATE TABLE cambio ( [id] int NOT NULL IDENTITY,[codigo] varchar(15) NOT NULL" +
                                                            ",[id_declarado] varchar(9) NOT NULL,[nome_declarado] varchar(100) NOT NULL" +
                                                            ",[anomes] varchar(7) NOT NULL,[numprocjud] varchar(21) NULL, [numvara] varchar(2) NULL, [numsecao] varchar(2) NULL, " +
                                                            "[numsubsecao] varchar(40) NULL,[dtconcessao] varchar(10) NULL, [dtcassacao] varchar(10) NULL, [totalcompra] numeric(19,2)  NULL," +
                                                            "[totalvenda] numeric(19,2)  NULL, [totaltransf] numeric(19,2)  NULL, [id_declarante] varchar(9) NOT NULL," +
                                                            "[geradoXML] varchar(3) NULL, [idevento] varchar(100) NULL, [xml] VARCHAR(max) NULL, " +
                                                            "PRIMARY KEY([id])); "+ System.Environment.NewLine +
                                                            "CREATE INDEX chave1 ON cambio(id_declarado, anomes);";
                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;

                    }
                        // A failed batch adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Cambio." + System.Environment.NewLine;
                }
                else
                {
                    // The MySQL chain for cambio adds geradoXML, idevento and xml in that order
                    // after id_declarante.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'cambio' and column_name = 'geradoXML'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // geradoXML is placed after id_declarante.
                            command = "ALTER TABLE `efinanceira`.`cambio` ADD COLUMN `geradoXML` varchar(3) NULL AFTER `id_declarante`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Câmbio (Campo geradoXML)." + System.Environment.NewLine;
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'cambio' and column_name = 'idevento'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // idevento follows geradoXML.
                            command = "ALTER TABLE `efinanceira`.`cambio` ADD COLUMN `idevento` varchar(100) NULL AFTER `geradoXML`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Câmbio (Campo idEvento)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'cambio' and column_name = 'xml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // xml follows idevento as LONGTEXT.
                            command = "ALTER TABLE `efinanceira`.`cambio` ADD COLUMN `xml` LONGTEXT NULL AFTER `idevento`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Câmbio (Campo idEvento)." + System.Environment.NewLine;

                        // The index check uses an empty SHOW KEYS result as its trigger.
                        command = "SHOW KEYS FROM  cambio WHERE Key_name='chave1';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // Same definition as in the fresh-table batch.
                            command = "CREATE INDEX chave1 ON cambio (id_declarado,anomes);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Cambio (CHAVE1)." + System.Environment.NewLine;

                    // Same widening rule as for movimento: only a codigo length from 1 to 14 leads
                    // to MODIFY, and a parse failure leaves tam at 0.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select coalesce(CHARACTER_MAXIMUM_LENGTH,0) from information_schema.columns where table_schema='efinanceira' and table_name='cambio' and column_name='codigo'";
                        string r = conn.executeQueryComStringRetorno(command);
                        int tam = 0;
                        int.TryParse(r, out tam);
                        if (tam > 0 && tam < 15)
                        {
                            command = "ALTER TABLE `efinanceira`.`cambio` MODIFY COLUMN `codigo` varchar(15) NOT NULL";
                            // The result is not stored or checked.
                            conn.executeCommand(command);
                        }
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // Runs only when the current max_length is below 15. The result is not
                        // checked.
                        command = "IF EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('cambio') AND name = 'codigo' AND max_length < 15 ) ALTER TABLE cambio ALTER COLUMN [codigo] varchar(15) NOT NULL";
                        conn.executeCommand(command);
                    }
                }
                // controle keeps one id_declarante with a set of nullable integer columns named
                // after other tables. An existing table gets two added columns on MySQL only.
                if (!ExisteTabela("controle"))
                {
                    this.lblProcesso.Text = "Criando tabela de Controle...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // On MySQL, int(18) sets only a display width; the columns still hold
                        // ordinary INT values.
                        command = "CREATE TABLE `efinanceira`.`controle` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarante` varchar(9) NOT NULL," +
                                                                        "`declarante` int(18)NULL,`abertura` int(18) NULL,`fechamento` int(18) NULL," +
                                                                        "`patrocinado` int(18) NULL,`intermediario` int(18) NULL,`movimento` int(18) NULL," +
                                                                        "`exclusao` int(18) NULL,`exclusaotot` int(18) NULL, `movimentoanual` int(18) NULL, `previdencia` int(18) NULL, PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server uses plain int for the same columns.
                        command = "CREATE TABLE controle ( [id] int NOT NULL IDENTITY,[id_declarante] varchar(9) NOT NULL" +
                                                            ",[declarante] int NULL, [abertura] int NULL,[fechamento] int NULL,[patrocinado] int NULL,[intermediario] int NULL,[movimento] int NULL," +
                                                            "[exclusao] int NULL, [exclusaotot] int NULL, [movimentoanual] int NULL, [previdencia] int NULL," +
                                                            "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Controle." + System.Environment.NewLine;
                
                }
                else
                {
                    // MySQL adds movimentoanual after exclusaotot, then previdencia after
                    // movimentoanual.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'controle' and column_name = 'movimentoanual'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Nullable, so existing rows get NULL.
                            command = "ALTER TABLE `efinanceira`.`controle` ADD COLUMN `movimentoanual` int(18) NULL AFTER `exclusaotot`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Controle (Campo movimentoanual)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'controle' and column_name = 'previdencia'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // previdencia is placed after movimentoanual.
                            command = "ALTER TABLE `efinanceira`.`controle` ADD COLUMN `previdencia` int(18) NULL AFTER `movimentoanual`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Controle (Campo previdencia)." + System.Environment.NewLine;
                }
                // lote has no else branch. Its anomes holds up to 6 characters, where the other
                // tables use 7, and quantidade is a required int.
                if (!ExisteTabela("lote"))
                {
                    this.lblProcesso.Text = "Criando tabela de Lotes...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // Three required data columns plus the auto-increment key.
                        command = "CREATE TABLE `efinanceira`.`lote` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarante` varchar(9) NOT NULL," +
                                                                        "`anomes` varchar(6) NOT NULL,`quantidade` int NOT NULL,PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with matching columns.
                        command = "CREATE TABLE lote( [id] int NOT NULL IDENTITY,[id_declarante] varchar(9) NOT NULL" +
                                                            ",[anomes] varchar(6) NOT NULL,[quantidade] int NOT NULL, PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Lotes." + System.Environment.NewLine;
                   
                }
                // In a fresh protocolo table every column is NOT NULL, so any insert must supply
                // all fourteen values. An existing table gets two added columns on MySQL only.
                if (!ExisteTabela("protocolo"))
                {
                    this.lblProcesso.Text = "Criando tabela de Protocolos...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // ocordesc and localizacaoErroAviso are LONGTEXT on MySQL, and ambiente is
                        // required here.
                        command = "CREATE TABLE `efinanceira`.`protocolo` (`id` int(11) NOT NULL AUTO_INCREMENT, " +
                                                                        "`id_declarante` varchar(9) NOT NULL, " +
                                                                        "`ideve` varchar(100) NOT NULL, " +
                                                                        "`cnpj` varchar(50) NOT NULL, " +
                                                                        "`dhproc` varchar(200) NOT NULL, " +
                                                                        "`tpeve` varchar(50) NOT NULL, " +
                                                                        "`hash` varchar(200) NOT NULL, " +
                                                                        "`numrec` varchar(200) NOT NULL, " +
                                                                        "`cdret` varchar(10) NOT NULL, " +
                                                                        "`descret` varchar(200) NOT NULL, " +
                                                                        "`ocortp` varchar(50) NOT NULL, " +
                                                                        "`ocorcod` varchar(50) NOT NULL, " +
                                                                        "`ocordesc` LONGTEXT NOT NULL, " +
                                                                        "`localizacaoErroAviso` LONGTEXT NOT NULL, " +
                                                                        "`ambiente` varchar(50) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server uses VARCHAR(max) for the two long text columns.
                        command = "CREATE TABLE protocolo( [id] int NOT NULL IDENTITY, " +
                                                                        "[id_declarante] varchar(9) NOT NULL, " +
                                                                        "[ideve] varchar(100) NOT NULL, " +
                                                                        "[cnpj] varchar(50) NOT NULL, " +
                                                                        "[dhproc] varchar(200) NOT NULL, " +
                                                                        "[tpeve] varchar(50) NOT NULL, " +
                                                                        "[hash] varchar(200) NOT NULL, " +
                                                                        "[numrec] varchar(200) NOT NULL, " +
                                                                        "[cdret] varchar(10) NOT NULL, " +
                                                                        "[descret] varchar(200) NOT NULL, " +
                                                                        "[ocortp] varchar(50) NOT NULL, " +
                                                                        "[ocorcod] varchar(50) NOT NULL, " +
                                                                        "[ocordesc] VARCHAR(max) NOT NULL, " +
                                                                        "[localizacaoErroAviso] VARCHAR(max) NOT NULL, " +
                                                                        "[ambiente] varchar(50) NOT NULL," +
                                                                        "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Lotes." + System.Environment.NewLine;

                }
                else
                {
                    // On MySQL, localizacaoErroAviso is added after ocordesc as LONGTEXT NOT NULL.
                    // ambiente is then added after it as nullable, although a fresh table declares
                    // ambiente NOT NULL.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'protocolo' and column_name = 'localizacaoErroAviso'";
                        // "0" means localizacaoErroAviso is absent.
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            command = "ALTER TABLE `efinanceira`.`protocolo` ADD COLUMN `localizacaoErroAviso` LONGTEXT NOT NULL AFTER `ocordesc`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Protocolo (Campo localizacaoErroAviso)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'protocolo' and column_name = 'ambiente'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // ambiente follows localizacaoErroAviso.
                            command = "ALTER TABLE `efinanceira`.`protocolo` ADD COLUMN `ambiente` varchar(50) NULL AFTER `localizacaoErroAviso`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Protocolo (Campo ambiente)." + System.Environment.NewLine;
                }
                // previdencia is created in one batch with three indexes. An existing table gets
                // columns, indexes and a codigo widening on MySQL, and four columns plus the
                // widening on SQL Server.
                if (!ExisteTabela("previdencia"))
                {
                    this.lblProcesso.Text = "Criando tabela de Previdencia...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // codigo holds up to 15 characters and the four balances are
                        // numeric(19,2). chave1 spans id_declarado, anomes and five plan columns,
                        // chave2 covers id_declarante, anomes and geradoXML, and chave3 covers
                        // id_declarante, anomes and id_declarado.
                        command = "CREATE TABLE `efinanceira`.`previdencia` (`id` int(11) NOT NULL AUTO_INCREMENT," +
                                                    "`codigo` varchar(15) NOT NULL,`id_declarado` varchar(9) NOT NULL," +
                                                    "`nome_declarado` varchar(100) NOT NULL,`anomes` varchar(7) NOT NULL," +
                                                    "`num_proposta` varchar(200) NOT NULL,`num_processo` varchar(200) NOT NULL," +
                                                    "`tp_produto` varchar(200) NOT NULL,`tp_plano` varchar(200) NOT NULL," +
                                                    "`sdini_valpri` numeric(19,2)  NULL,`sdini_valren` numeric(19,2)  NULL," +
                                                    "`sdfim_valpri` numeric(19,2)  NULL,`sdfim_valren` numeric(19,2)  NULL," +
                                                    "`id_declarante` varchar(9) NOT NULL,`opc_tributacao` varchar(200) NOT NULL," +
                                                    "`geradoXML` varchar(3) NULL, `idevento` varchar(100) NULL, `xml` LONGTEXT NULL, " +
                                                    "`plano_fechado` varchar(10) NULL, " +
                                                    "`cnpj_plano` varchar(18) NULL, "+
                                                    "`tpplano_fechado` varchar(40) NULL, "+
                                                    "`retificado` varchar(1) NULL, "+
                                                    "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;" + System.Environment.NewLine +
                                                    "CREATE INDEX chave1 ON previdencia (id_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,opc_tributacao);"+ System.Environment.NewLine +
                                                    "CREATE INDEX chave2 ON previdencia (id_declarante,anomes,geradoXML);" + System.Environment.NewLine +
                                                    "CREATE INDEX chave3 ON previdencia (id_declarante,anomes,id_declarado);";
                        // One result covers the table and the three indexes.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server batch with the same columns and indexes; xml is VARCHAR(max).
                        command = "CREATE TABLE previdencia( [id] int NOT NULL IDENTITY,[codigo] varchar(15) NOT NULL" +
                                                            ",[id_declarado] varchar(9) NOT NULL,[nome_declarado] varchar(100) NOT NULL" +
                                                            ",[anomes] varchar(7) NOT NULL,[num_proposta] varchar(200) NOT NULL" +
                                                            ",[num_processo] varchar(200) NOT NULL,[tp_produto] varchar(200) NOT NULL" +
                                                            ",[tp_plano] varchar(200) NOT NULL, [sdini_valpri] numeric(19, 2)  NULL, " +
                                                            "[sdini_valren] numeric(19,2)  NULL, [sdfim_valpri] numeric(19,2)  NULL, [sdfim_valren] numeric(19,2)  NULL," +
                                                            "[id_declarante] varchar(9) NOT NULL,[opc_tributacao] varchar(200) NOT NULL," +
                                                            "[geradoXML] varchar(3) NULL, [idevento] varchar(100) NULL, [xml] VARCHAR(max) NULL, " +
                                                            "[plano_fechado] varchar(10) NULL,[cnpj_plano] varchar(18) NULL,"+
                                                            "[tpplano_fechado] varchar(40) NULL,[retificado] varchar(1) NULL,"+
                                                            "PRIMARY KEY([id])); " + System.Environment.NewLine +
                                                            "CREATE INDEX chave1 ON previdencia(id_declarado, anomes, num_proposta, num_processo, tp_produto, tp_plano, opc_tributacao);" + System.Environment.NewLine +
                                                            "CREATE INDEX chave2 ON previdencia(id_declarante, anomes, geradoXML);" + System.Environment.NewLine +
                                                            "CREATE INDEX chave3 ON previdencia(id_declarante, anomes, id_declarado);";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed batch adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Previdencia." + System.Environment.NewLine;
                
                }
                else
                {
                    // The MySQL chain adds geradoXML after opc_tributacao, then idevento, xml and
                    // retificado. The plan columns come after the indexes.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'geradoXML'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // geradoXML holds up to 3 characters.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `geradoXML` varchar(3) NULL AFTER `opc_tributacao`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo geradoXML)." + System.Environment.NewLine;
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'idevento'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // idevento follows geradoXML.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `idevento` varchar(100) NULL AFTER `geradoXML`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo idEvento)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'xml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // xml follows idevento as LONGTEXT.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `xml` LONGTEXT NULL AFTER `idevento`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo idEvento)." + System.Environment.NewLine;
                        
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'retificado'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // retificado follows xml. This ALTER declares it with up to 100
                            // characters, while a fresh table gives it 1.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `retificado` varchar(100) NULL AFTER `xml`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo idEvento)." + System.Environment.NewLine;

                        // The index checks sit between the two groups of column additions, and
                        // each creates its index when SHOW KEYS returns nothing.
                        command = "SHOW KEYS FROM  previdencia WHERE Key_name='chave1';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 uses the same seven columns, in the same order, as the
                            // fresh-table batch.
                            command = "CREATE INDEX chave1 ON previdencia (id_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,opc_tributacao);";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Previdencia (CHAVE1)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  previdencia WHERE Key_name='chave2';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave2 covers id_declarante, anomes and geradoXML, which the earlier
                            // step ensures exists.
                            command = "CREATE INDEX chave2 ON previdencia (id_declarante,anomes,geradoXML);";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Previdencia (CHAVE2)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  previdencia WHERE Key_name='chave3';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave3 covers id_declarante, anomes and id_declarado.
                            command = "CREATE INDEX chave3 ON previdencia (id_declarante,anomes,id_declarado);";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Previdencia (CHAVE3)." + System.Environment.NewLine;

                        // plano_fechado is also placed AFTER xml, so it lands ahead of a
                        // retificado added above. The resulting order is xml, plano_fechado,
                        // cnpj_plano, tpplano_fechado, retificado.
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'plano_fechado'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Up to 10 characters, nullable.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `plano_fechado` varchar(10) NULL AFTER `xml`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo plano_fechado)." + System.Environment.NewLine;
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'cnpj_plano'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // cnpj_plano follows plano_fechado and holds up to 18 characters.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `cnpj_plano` varchar(18) NULL AFTER `plano_fechado`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo cnpj_plano)." + System.Environment.NewLine;
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'previdencia' and column_name = 'tpplano_fechado'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpplano_fechado follows cnpj_plano and holds up to 40 characters.
                            command = "ALTER TABLE `efinanceira`.`previdencia` ADD COLUMN `tpplano_fechado` varchar(40) NULL AFTER `cnpj_plano`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Previdência (Campo tpplano_fechado)." + System.Environment.NewLine;

                    }
                    // SQL Server appends the three plan columns and retificado through IF NOT
                    // EXISTS tests. Their results are not followed by a check.
                    if (banco.Equals("SQL SERVER"))
                    {

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('previdencia') AND name = 'plano_fechado' ) ALTER TABLE previdencia ADD plano_fechado VARCHAR(10) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('previdencia') AND name = 'cnpj_plano' ) ALTER TABLE previdencia ADD cnpj_plano VARCHAR(18) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('previdencia') AND name = 'tpplano_fechado' ) ALTER TABLE previdencia ADD tpplano_fechado VARCHAR(40) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('previdencia') AND name = 'retificado' ) ALTER TABLE previdencia ADD retificado VARCHAR(1) NULL";
                        // retificado here is one character, as on a fresh table.
                        retorno = conn.executeCommand(command);
                    }
                    // Same codigo widening rule as for movimento and cambio.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select coalesce(CHARACTER_MAXIMUM_LENGTH,0) from information_schema.columns where table_schema='efinanceira' and table_name='previdencia' and column_name='codigo'";
                        string r = conn.executeQueryComStringRetorno(command);
                        int tam = 0;
                        int.TryParse(r, out tam);
                        if (tam > 0 && tam < 15)
                        {
                            command = "ALTER TABLE `efinanceira`.`previdencia` MODIFY COLUMN `codigo` varchar(15) NOT NULL";
                            // The result is not stored or checked.
                            conn.executeCommand(command);
                        }
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // Runs only when max_length is below 15; the result is not checked.
                        command = "IF EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('previdencia') AND name = 'codigo' AND max_length < 15 ) ALTER TABLE previdencia ALTER COLUMN [codigo] varchar(15) NOT NULL";
                        conn.executeCommand(command);
                    }
                }
                // aplicacao holds contribution values per previdencia row, referenced by
                // id_previdencia. An existing table gets two columns and an index on MySQL only.
                if (!ExisteTabela("aplicacao"))
                {
                    this.lblProcesso.Text = "Criando tabela de Aplicações...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // The four values are numeric(19,2), and cnpjpart, anomes and
                        // id_declarante are required.
                        command = "CREATE TABLE `efinanceira`.`aplicacao` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL," +
                                                                        "`id_previdencia` varchar(9) NOT NULL,`valtotcontri` numeric(19,2)  NULL," +
                                                                        "`valtotmanu` numeric(19,2)  NULL,`valpartpf` numeric(19,2)  NULL,`valpartpj` numeric(19,2)  NULL," +
                                                                        "`cnpjpart` varchar(25) NOT NULL, `anomes` varchar(7) NOT NULL, `id_declarante` varchar(9) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE aplicacao ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                            ",[id_previdencia] varchar(9) NOT NULL,[valtotcontri] numeric(19, 2)  NULL, [valtotmanu] numeric(19,2)  NULL, [valpartpf] numeric(19,2)  NULL, [valpartpj] numeric(19,2)  NULL, [cnpjpart] varchar(25) NOT NULL, [anomes] varchar(7) NOT NULL, [id_declarante] varchar(9) NOT NULL," +
                                                            "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Aplicações." + System.Environment.NewLine;
                   
                }
                else
                {
                    // MySQL adds anomes after cnpjpart and id_declarante after anomes, both NOT
                    // NULL. Existing rows receive MySQL's implicit default for a NOT NULL varchar,
                    // the empty string.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'aplicacao' and column_name = 'anomes'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // anomes holds up to 7 characters.
                            command = "ALTER TABLE `efinanceira`.`aplicacao` ADD COLUMN `anomes` varchar(7) NOT NULL AFTER `cnpjpart`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Aplicação (Campo anomes)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'aplicacao' and column_name = 'id_declarante'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // id_declarante follows anomes.
                            command = "ALTER TABLE `efinanceira`.`aplicacao` ADD COLUMN `id_declarante` varchar(9) NOT NULL AFTER `anomes`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Aplicação (Campo id_declarantes)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  aplicacao WHERE Key_name='chave1';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 indexes id_previdencia, the column that ties these rows to
                            // previdencia.
                            command = "CREATE INDEX chave1 ON aplicacao (id_previdencia);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Aplicação (CHAVE1)." + System.Environment.NewLine;
                }
                // resgate follows the aplicacao pattern, keyed by id_previdencia, with five
                // numeric(19,2) values.
                if (!ExisteTabela("resgate"))
                {
                    this.lblProcesso.Text = "Criando tabela de Resgate...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // anoscaren is also numeric(19,2), so it can hold fractional values.
                        command = "CREATE TABLE `efinanceira`.`resgate` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL," +
                                                                        "`id_previdencia` varchar(9) NOT NULL,`valaliqirrf` numeric(19,2)  NULL," +
                                                                        "`anoscaren` numeric(19,2)  NULL,`valprincipal` numeric(19,2)  NULL," +
                                                                        "`valrendimento` numeric(19,2)  NULL,`valirrf` numeric(19,2)  NULL, `anomes` varchar(7) NOT NULL," +
                                                                        "`id_declarante` varchar(9) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE resgate( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                            ",[id_previdencia] varchar(9) NOT NULL,[valaliqirrf] numeric(19, 2)  NULL, [anoscaren] numeric(19,2)  NULL, [valprincipal] numeric(19,2)  NULL, [valrendimento] numeric(19,2)  NULL, [valirrf] numeric(19,2)  NULL, [anomes] varchar(7) NOT NULL, [id_declarante] varchar(9) NOT NULL," +
                                                            "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Resgate." + System.Environment.NewLine;
                   
                }
                else
                {
                    // MySQL adds anomes after valirrf and id_declarante after anomes, both NOT
                    // NULL, so existing rows get the empty string.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'resgate' and column_name = 'anomes'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // anomes is placed after valirrf.
                            command = "ALTER TABLE `efinanceira`.`resgate` ADD COLUMN `anomes` varchar(7) NOT NULL AFTER `valirrf`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Resgate (Campo anomes)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'resgate' and column_name = 'id_declarante'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // id_declarante follows anomes.
                            command = "ALTER TABLE `efinanceira`.`resgate` ADD COLUMN `id_declarante` varchar(9) NOT NULL AFTER `anomes`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads the last retorno that was set in this chain or before it.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Aplicação (Campo id_declarantes)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  resgate WHERE Key_name='chave1';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 indexes id_previdencia.
                            command = "CREATE INDEX chave1 ON resgate (id_previdencia);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Resgate (CHAVE1)." + System.Environment.NewLine;
                }
                // beneficio follows the same pattern, keyed by id_previdencia, with five
                // numeric(19,2) values and a few text fields.
                if (!ExisteTabela("beneficio"))
                {
                    this.lblProcesso.Text = "Criando tabela de Beneficio...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // mesparc holds up to 10 characters, and anomes and id_declarante are
                        // required.
                        command = "CREATE TABLE `efinanceira`.`beneficio` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL," +
                                                                        "`id_previdencia` varchar(9) NOT NULL,`cpf` varchar(25)  NULL,`codrec` varchar(200)  NULL," +
                                                                        "`prazo` varchar(25)  NULL,`valmensalini` numeric(19,2)  NULL,`valbruto` numeric(19,2)  NULL," +
                                                                        "`valliqui` numeric(19,2)  NULL,`valiirf` numeric(19,2)  NULL,`aliqirrf` numeric(19,2)  NULL," +
                                                                        "`mesparc` varchar(10)  NULL, `anomes` varchar(7) NOT NULL," +
                                                                        "`id_declarante` varchar(9) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = " CREATE TABLE beneficio ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                            ",[id_previdencia] varchar(9) NOT NULL,[cpf] varchar(25)  NULL, [codrec] varchar(200)  NULL, "+
                                                            "[prazo] varchar(25)  NULL, [valmensalini] numeric(19,2)  NULL, [valbruto] numeric(19,2)  NULL, "+
                                                            "[valliqui] numeric(19,2)  NULL, [valiirf] numeric(19,2)  NULL, [aliqirrf] numeric(19,2)  NULL, " +
                                                            "[mesparc] varchar(10)  NULL, [anomes] varchar(7) NOT NULL, [id_declarante] varchar(9) NOT NULL," +
                                                            "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Beneficio." + System.Environment.NewLine;
                     
                }
                else
                {
                    // MySQL adds anomes after mesparc and id_declarante after anomes, both NOT
                    // NULL.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'beneficio' and column_name = 'anomes'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Existing rows get the empty string for this new NOT NULL column.
                            command = "ALTER TABLE `efinanceira`.`beneficio` ADD COLUMN `anomes` varchar(7) NOT NULL AFTER `mesparc`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Beneficio (Campo anomes)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'beneficio' and column_name = 'id_declarante'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // id_declarante follows anomes.
                            command = "ALTER TABLE `efinanceira`.`beneficio` ADD COLUMN `id_declarante` varchar(9) NOT NULL AFTER `anomes`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Beneficio (Campo id_declarantes)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  beneficio WHERE Key_name='chave1';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 indexes id_previdencia.
                            command = "CREATE INDEX chave1 ON beneficio (id_previdencia);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Beneficio (CHAVE1)." + System.Environment.NewLine;
                }
                // portabilidade follows the same pattern. indicativo, cnpj and cnpb are required
                // text, and valor is a nullable numeric(19,2).
                if (!ExisteTabela("portabilidade"))
                {
                    this.lblProcesso.Text = "Criando tabela de Portabilidade...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // anomes and id_declarante are required on a fresh table.
                        command = "CREATE TABLE `efinanceira`.`portabilidade` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL," +
                                                                        "`id_previdencia` varchar(9) NOT NULL,`indicativo` varchar(200) NOT NULL," +
                                                                        "`cnpj` varchar(25) NOT NULL, `cnpb` varchar(20) NOT NULL," +
                                                                        "`valor` numeric(19,2)  NULL, `anomes` varchar(7) NOT NULL, `id_declarante` varchar(9) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE portabilidade ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                            ",[id_previdencia] varchar(9) NOT NULL,[indicativo] varchar(200) NOT NULL," +
                                                            "[cnpj] varchar(25) NOT NULL, [cnpb] varchar(20) NOT NULL," +
                                                            "[valor] numeric(19, 2)  NULL, [anomes] varchar(7) NOT NULL, [id_declarante] varchar(9) NOT NULL," +
                                                            "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Portabilidade." + System.Environment.NewLine;
                
                }
                else
                {
                    // MySQL adds anomes after valor and id_declarante after anomes, both NOT NULL.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'portabilidade' and column_name = 'anomes'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // Existing rows get the empty string for this column.
                            command = "ALTER TABLE `efinanceira`.`portabilidade` ADD COLUMN `anomes` varchar(7) NOT NULL AFTER `valor`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Portabilidade (Campo anomes)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'portabilidade' and column_name = 'id_declarante'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // id_declarante follows anomes.
                            command = "ALTER TABLE `efinanceira`.`portabilidade` ADD COLUMN `id_declarante` varchar(9) NOT NULL AFTER `anomes`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Portabilidade (Campo id_declarantes)." + System.Environment.NewLine;

                        command = "SHOW KEYS FROM  portabilidade WHERE Key_name='chave1';";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals(""))
                        {
                            // chave1 indexes id_previdencia.
                            command = "CREATE INDEX chave1 ON portabilidade (id_previdencia);";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // Outside the MySQL branch, so on SQL Server this reads an earlier retorno.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar o Index na tabela Portabilidade (CHAVE1)." + System.Environment.NewLine;
                }
                // The table and column names here are used exactly as written. The existence check
                // uses the lowercase spelling, the same one the MySQL statement creates. There is
                // no else branch, so an existing table is never altered.
                if (!ExisteTabela("yxbsxfkvy0b+jbbrloq5pq=="))
                {
                    // The label shows the mixed-case spelling, the form the SQL Server statement
                    // uses.
                    this.lblProcesso.Text = "Criando tabela YXbsXfkvy0B+jBBrloq5PQ==...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // On MySQL every name is in lowercase inside backticks. The first column
                        // is an auto-increment int primary key, and the other five are LONGTEXT,
                        // two of them required.
                        command = "CREATE TABLE `efinanceira`.`yxbsxfkvy0b+jbbrloq5pq==` (`vnriqzu9fgw5bijxjvreea==` int(11) NOT NULL AUTO_INCREMENT,`eihx7zil//dpqwc7bx2trq==` longtext NOT NULL," +
                                                                "`yxbsxfkvy0b+jbbrloq5pq==` longtext NOT NULL,`mi/e99hlkq+veyu9gbqvwg==` longtext  NULL,`2pa7tbaby6d9unlkok7paw==` longtext  NULL,`n5kwd3zedv0ku3hgtkr5kq==` longtext  NULL," +
                                                                "PRIMARY KEY (`vnriqzu9fgw5bijxjvreea==`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // On SQL Server the table name is quoted with double quotes and the
                        // columns with brackets. Unlike the MySQL form, no primary key is
                        // declared.
                        command = "CREATE TABLE \"YXbsXfkvy0B+jBBrloq5PQ==\" ( [vNriQZU9fGw5bIjXjvREEA==] int NOT NULL IDENTITY" +
                                                            ",[EiHX7Zil//dpQWC7bX2TrQ==] varchar(max) NOT NULL, [YXbsXfkvy0B+jBBrloq5PQ==] varchar(max) NOT NULL, [mI/e99hlKq+VEyu9GBqVWg==] varchar(max)  NULL, [2pa7tBAbY6d9unLkok7Paw==] varchar(max)  NULL, [N5Kwd3ZeDV0KU3hGTkr5KQ==] varchar(max)  NULL" +
                                                            ");";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de YXbsXfkvy0B+jBBrloq5PQ==." + System.Environment.NewLine;
                }
                // usuario requires codigo, nome_usuario, senha, dtini, dtfim and dtvenc.
                // senha_ant1 to senha_ant3 are three more nullable columns of the same
                // 200-character size as senha.
                if (!ExisteTabela("usuario"))
                {
                    this.lblProcesso.Text = "Criando tabela de Usuário...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // renova is numeric(2,0), a whole number of at most two digits. The flags
                        // admin, troca and ad are single characters.
                        command = "CREATE TABLE `efinanceira`.`usuario` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL,`nome_usuario` varchar(100) NOT NULL," +
                                                                        "`senha` varchar(200) NOT NULL,`dtini` varchar(10) NOT NULL,`dtfim` varchar(10)  NOT NULL,`admin` varchar(1)  NULL," +
                                                                        "`renova` numeric(2,0)  NULL,`troca` varchar(1) NULL,`dtvenc` varchar(10)  NOT NULL,`ad` varchar(1) NULL, `senha_ant1` varchar(200)  NULL," +
                                                                        "`senha_ant2` varchar(200)  NULL, `senha_ant3` varchar(200)  NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE usuario ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL" +
                                                            ",[nome_usuario] varchar(100) NOT NULL,[senha] varchar(200) NOT NULL,[dtini] varchar(10) NOT NULL,[dtfim] varchar(10)  NOT NULL,[admin] varchar(1)  NULL, "+
                                                            "[renova] numeric(2,0)  NULL, [troca] varchar(1) NULL, [dtvenc] varchar(10)  NOT NULL,[ad] varchar(1) NULL, [senha_ant1] varchar(200)  NULL,"+
                                                            "[senha_ant2] varchar(200)  NULL, [senha_ant3] varchar(200)  NULL," +
                                                            "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Usuário." + System.Environment.NewLine;
                    
                }
                else
                {
                    // On MySQL, senha is re-declared and the missing columns are chained after
                    // dtvenc. SQL Server gets the same four columns through IF NOT EXISTS tests.
                    if (banco.Equals("MYSQL"))
                    {
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'usuario' and column_name = 'senha'";
                        string r = conn.executeQueryComStringRetorno(command);
                        // Here "1" rather than "0" is the trigger. The CHANGE runs whenever senha
                        // exists, redefining it as varchar(200) NOT NULL, which widens a shorter
                        // older column and leaves one already defined that way as it is.
                        if (r.Equals("1"))
                        {
                            command = "ALTER TABLE `efinanceira`.`usuario` CHANGE COLUMN `senha` `senha` varchar(200) NOT NULL";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'usuario' and column_name = 'ad'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // ad is one character, placed after dtvenc.
                            command = "ALTER TABLE `efinanceira`.`usuario` ADD COLUMN `ad` varchar(1) NULL AFTER `dtvenc`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads the last retorno, possibly from the senha CHANGE, when ad already
                        // existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Usuário (Campo AD)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'usuario' and column_name = 'senha_ant1'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // senha_ant1 follows ad.
                            command = "ALTER TABLE `efinanceira`.`usuario` ADD COLUMN `senha_ant1` varchar(200) NULL AFTER `ad`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Usuário (Campo Senha_Ant1)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'usuario' and column_name = 'senha_ant2'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // senha_ant2 follows senha_ant1.
                            command = "ALTER TABLE `efinanceira`.`usuario` ADD COLUMN `senha_ant2` varchar(200) NULL AFTER `senha_ant1`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Usuário (Campo Senha_Ant2)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'usuario' and column_name = 'senha_ant3'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // senha_ant3 follows senha_ant2.
                            command = "ALTER TABLE `efinanceira`.`usuario` ADD COLUMN `senha_ant3` varchar(200) NULL AFTER `senha_ant2`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Usuário (Campo Senha_Ant3)." + System.Environment.NewLine;
                    }
                    // Each SQL Server statement is guarded by IF NOT EXISTS and appended at the
                    // table's end. No check follows on this path.
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('usuario') AND name = 'ad' ) ALTER TABLE usuario ADD ad VARCHAR(1) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('usuario') AND name = 'senha_ant1' ) ALTER TABLE usuario ADD senha_ant1 VARCHAR(200) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('usuario') AND name = 'senha_ant2' ) ALTER TABLE usuario ADD senha_ant2 VARCHAR(200) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE id = OBJECT_ID('usuario') AND name = 'senha_ant3' ) ALTER TABLE usuario ADD senha_ant3 VARCHAR(200) NULL";
                        retorno = conn.executeCommand(command);
                    }
                }
                // permissao stores one row per id_usuario with a single-character flag for each
                // node column, plus lgpd. An existing table gets node9 to node16 and lgpd on
                // MySQL, and only lgpd on SQL Server.
                if (!ExisteTabela("permissao"))
                {
                    this.lblProcesso.Text = "Criando tabela de Permissão...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // The node columns follow a numbered hierarchy, node7 going one level
                        // deeper than the others, and every flag is nullable.
                        command = "CREATE TABLE `efinanceira`.`permissao` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_usuario` int(11) NOT NULL,`node0` varchar(1) NULL," +
                                                                        "`node1` varchar(1) NULL,`node1_1` varchar(1) NULL,`node1_2` varchar(1) NULL,`node1_3` varchar(1) NULL,`node1_4` varchar(1) NULL," +
                                                                        "`node2` varchar(1) NULL,`node2_1` varchar(1) NULL,`node2_2` varchar(1) NULL,`node2_3` varchar(1) NULL,`node2_4` varchar(1) NULL," +
                                                                        "`node3` varchar(1) NULL,`node3_1` varchar(1) NULL,`node3_2` varchar(1) NULL,`node3_3` varchar(1) NULL,`node3_4` varchar(1) NULL," +
                                                                        "`node4` varchar(1) NULL,`node4_1` varchar(1) NULL,`node4_2` varchar(1) NULL,`node4_3` varchar(1) NULL,`node4_4` varchar(1) NULL," +
                                                                        "`node5` varchar(1) NULL,`node5_1` varchar(1) NULL,`node5_2` varchar(1) NULL,`node5_3` varchar(1) NULL,`node5_4` varchar(1) NULL," +
                                                                        "`node6` varchar(1) NULL,`node6_1` varchar(1) NULL,`node6_2` varchar(1) NULL,`node6_3` varchar(1) NULL,`node6_4` varchar(1) NULL," +
                                                                        "`node7` varchar(1) NULL,`node7_1` varchar(1) NULL,`node7_1_1` varchar(1) NULL,`node7_1_2` varchar(1) NULL,`node7_1_3` varchar(1) NULL," +
                                                                        "`node7_1_4` varchar(1) NULL,`node7_2` varchar(1) NULL,`node7_2_1` varchar(1) NULL,`node7_2_2` varchar(1) NULL,`node7_2_3` varchar(1) NULL," +
                                                                        "`node7_2_4` varchar(1) NULL,`node7_3` varchar(1) NULL,`node7_3_1` varchar(1) NULL,`node7_3_2` varchar(1) NULL,`node7_3_3` varchar(1) NULL,`node7_3_4` varchar(1) NULL," +
                                                                        "`node8` varchar(1) NULL,`node8_1` varchar(1) NULL,`node8_2` varchar(1) NULL,`node8_3` varchar(1) NULL,`node8_4` varchar(1) NULL," +
                                                                        "`node9` varchar(1) NULL, `node10` varchar(1) NULL, `node11` varchar(1) NULL,`node12` varchar(1) NULL,`node13` varchar(1) NULL,`node14` varchar(1) NULL," +
                                                                        "`node15` varchar(1) NULL,`node16` varchar(1) NULL,`lgpd` varchar(1) NULL,"+
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same column list.
                        command = "CREATE TABLE permissao ( [id] int NOT NULL IDENTITY,[id_usuario] int NOT NULL, [node0] varchar(1) NULL," +
                                                                        "[node1] varchar(1) NULL, [node1_1] varchar(1) NULL, [node1_2] varchar(1) NULL, [node1_3] varchar(1) NULL, [node1_4] varchar(1) NULL," +
                                                                        "[node2] varchar(1) NULL, [node2_1] varchar(1) NULL, [node2_2] varchar(1) NULL, [node2_3] varchar(1) NULL, [node2_4] varchar(1) NULL," +
                                                                        "[node3] varchar(1) NULL, [node3_1] varchar(1) NULL, [node3_2] varchar(1) NULL, [node3_3] varchar(1) NULL, [node3_4] varchar(1) NULL," +
                                                                        "[node4] varchar(1) NULL, [node4_1] varchar(1) NULL, [node4_2] varchar(1) NULL, [node4_3] varchar(1) NULL, [node4_4] varchar(1) NULL," +
                                                                        "[node5] varchar(1) NULL, [node5_1] varchar(1) NULL, [node5_2] varchar(1) NULL, [node5_3] varchar(1) NULL, [node5_4] varchar(1) NULL," +
                                                                        "[node6] varchar(1) NULL, [node6_1] varchar(1) NULL, [node6_2] varchar(1) NULL, [node6_3] varchar(1) NULL, [node6_4] varchar(1) NULL," +
                                                                        "[node7] varchar(1) NULL, [node7_1] varchar(1) NULL, [node7_1_1] varchar(1) NULL, [node7_1_2] varchar(1) NULL, [node7_1_3] varchar(1) NULL," +
                                                                        "[node7_1_4] varchar(1) NULL, [node7_2] varchar(1) NULL, [node7_2_1] varchar(1) NULL, [node7_2_2] varchar(1) NULL, [node7_2_3] varchar(1) NULL," +
                                                                        "[node7_2_4] varchar(1) NULL, [node7_3] varchar(1) NULL, [node7_3_1] varchar(1) NULL, [node7_3_2] varchar(1) NULL, [node7_3_3] varchar(1) NULL, [node7_3_4] varchar(1) NULL, " +
                                                                        "[node8] varchar(1) NULL, [node8_1] varchar(1) NULL, [node8_2] varchar(1) NULL, [node8_3] varchar(1) NULL, [node8_4] varchar(1) NULL," +
                                                                        "[node9] varchar(1) NULL, [node10] varchar(1) NULL, [node11] varchar(1) NULL, [node12] varchar(1) NULL, [node13] varchar(1) NULL, [node14] varchar(1) NULL," +
                                                                        "[node15] varchar(1) NULL, [node16] varchar(1) NULL, [lgpd] varchar(1) NULL,"+
                                                                        "PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Permissão." + System.Environment.NewLine;
                      
                }
                else
                {
                    // The MySQL chain starts with node9 after node8_4, and each later column is
                    // placed after the one before it.
                    if (banco.Equals("MYSQL"))
                    {
                        

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node9'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node8_4 has to exist for this AFTER to work.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node9` varchar(1) NULL AFTER `node8_4`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when node9 existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node9)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node10'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node10 follows node9.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node10` varchar(1) NULL AFTER `node9`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node10)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node11'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node11 follows node10.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node11` varchar(1) NULL AFTER `node10`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node11)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node12'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node12 follows node11.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node12` varchar(1) NULL AFTER `node11`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node12)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node13'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node13 follows node12.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node13` varchar(1) NULL AFTER `node12`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node13)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node14'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node14 follows node13.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node14` varchar(1) NULL AFTER `node13`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node14)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node15'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node15 follows node14.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node15` varchar(1) NULL AFTER `node14`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões (Campo node15)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'node16'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // node16 follows node15. No per-column check follows from here on.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `node16` varchar(1) NULL AFTER `node15`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'permissao' and column_name = 'lgpd'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // lgpd follows node16.
                            command = "ALTER TABLE `efinanceira`.`permissao` ADD COLUMN `lgpd` varchar(1) NULL AFTER `node16`";
                            retorno = conn.executeCommand(command);
                        }

                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // On SQL Server only lgpd is checked; the other node columns are assumed
                        // to exist there.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('permissao') AND name = 'lgpd' ) ALTER TABLE permissao ADD lgpd VARCHAR(1) NULL";
                        retorno = conn.executeCommand(command);
                    }
                    // One check for both engines, reading the last retorno that was set.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Permissões." + System.Environment.NewLine;
                }
                // rastro has no else branch. Each row records a user id and name, a timestamp, a
                // module, an operation, the record text and an int id_declarante, all required.
                if (!ExisteTabela("rastro"))
                {
                    this.lblProcesso.Text = "Criando tabela de Rastro...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // data_hora is DATETIME on MySQL, and registro is LONGTEXT.
                        command = "CREATE TABLE `efinanceira`.`rastro` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_user` int(11) NOT NULL,`nome_user` varchar(100) NOT NULL," +
                                                                        "`data_hora` DATETIME NOT NULL,`modulo` varchar(100) NOT NULL,`operacao` varchar(100)  NOT NULL," +
                                                                        "`registro` LONGTEXT NOT NULL,`id_declarante` int(11) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // On SQL Server data_hora is DATETIME2(0), which stores whole seconds, and
                        // registro is VARCHAR(max).
                        command = "CREATE TABLE rastro ( [id] int NOT NULL IDENTITY,[id_user] int NOT NULL, [nome_user] varchar(100) NOT NULL," +
                                                                        "[data_hora] DATETIME2(0) NOT NULL,[modulo] varchar(100) NOT NULL,[operacao] varchar(100)  NOT NULL," +
                                                                        "[registro] VARCHAR(max) NOT NULL,[id_declarante] int NOT NULL, PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Rastro." + System.Environment.NewLine;
                }
                // loteDeclarado has no id column and no primary key, so identical rows can
                // coexist. There is no else branch.
                if (!ExisteTabela("loteDeclarado"))
                {
                    this.lblProcesso.Text = "Criando tabela de loteDeclarado...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // The MySQL statement still sets AUTO_INCREMENT=0 although no column is
                        // auto-increment. All six columns are required.
                        command = "CREATE TABLE `efinanceira`.`loteDeclarado` (`id_declarante` varchar(9) NOT NULL," +
                                                                        "`id_declarado` varchar(9) NOT NULL,`lote_count` varchar(10) NOT NULL," +
                                                                        "`lote_identify` varchar(250)  NOT NULL,`anomes` varchar(7) NOT NULL," +
                                                                        "`tipo` varchar(150) NOT NULL" +
                                                                        ") ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form, likewise with no key.
                        command = "CREATE TABLE loteDeclarado ( [id_declarante] varchar(9) NOT NULL," +
                                                                        "[id_declarado] varchar(9) NOT NULL,[lote_count] varchar(10) NOT NULL," +
                                                                        "[lote_identify] varchar(250) NOT NULL,[anomes] varchar(7) NOT NULL," +
                                                                        "[tipo] varchar(150) NOT NULL" +
                                                                         ");";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de loteDeclarado." + System.Environment.NewLine;
                }
                // layouts stores, per codigo and nome, one small integer per field name. An
                // existing table gets added columns on both engines.
                if (!ExisteTabela("layouts"))
                {
                    this.lblProcesso.Text = "Criando tabela de Layouts...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // On MySQL every field column is int(3), where the 3 is only a display
                        // width. The column order matters to the AFTER chain below, which starts
                        // after valorpp.
                        command = "CREATE TABLE `efinanceira`.`layouts` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL,`nome` varchar(250) NOT NULL,`cnpjdeclad` int(3)  NULL," +
                                                                        "`tpnid` int(3)  NULL,`numnid` int(3)  NULL,`tpdeclad` int(3)  NULL,`numnifd` int(3)  NULL,`paisnifd` int(3)  NULL,`nomed` int(3)  NULL,`dtnascd` int(3)  NULL,`ended` int(3)  NULL," +
                                                                        "`paised` int(3)  NULL,`paisrd` int(3)  NULL,`paisnd` int(3)  NULL,`tpnim` int(3)  NULL,`numnim` int(3)  NULL,`anomesm` int(3)  NULL,`paisrm` int(3)  NULL,`tpcontam` int(3)  NULL," +
                                                                        "`tpsubcontam` int(3)  NULL,`numcontam` int(3)  NULL,`relacaom` int(3)  NULL,`numtitm` int(3)  NULL,`dtfecham` int(3)  NULL,`tpniim` int(3)  NULL,`numniim` int(3)  NULL,`cnpjpartm` int(3)  NULL," +
                                                                        "`totcredm` int(3)  NULL,`totdebm` int(3)  NULL,`totcredmm` int(3)  NULL,`totdebmm` int(3)  NULL,`valvultm` int(3)  NULL,`totpagm` int(3)  NULL, `tpnic` int(3)  NULL, `numnic` int(3)  NULL," +
                                                                        "`anomesc` int(3)  NULL,`totcompc` int(3)  NULL, `totvendac` int(3)  NULL, `tottransfc` int(3)  NULL, `tpnip` int(3)  NULL, `numnip` int(3)  NULL, `anomesp` int(3)  NULL, `numpropp` int(3)  NULL," +
                                                                        "`numprocep` int(3)  NULL, `tpprodp` int(3)  NULL,`opctribp` int(3)  NULL,`tpplanop` int(3)  NULL,`sdiniprip` int(3)  NULL,`sdinirenp` int(3)  NULL," +
                                                                        "`sdfimprip` int(3)  NULL,`sdfimrenp` int(3)  NULL,`valtotcontrpa` int(3)  NULL,`valtotmanupa` int(3)  NULL,`valpartpfpa` int(3)  NULL,`valpartpjpa` int(3)  NULL, `cnpjpartpa` int(3)  NULL," +
                                                                        "`valaliqirrfpr` int(3)  NULL,`anoscpr` int(3)  NULL,`valresgpripr` int(3)  NULL,`valresgrendpr` int(3)  NULL,`valirrfpr` int(3)  NULL,`cpfcpb` int(3)  NULL,`codrecpb` int(3)  NULL,`prazopb` int(3)  NULL," +
                                                                        "`valmesinipb` int(3)  NULL,`valbrutopb` int(3)  NULL,`valirrfpb` int(3)  NULL,`aliqirrfpb` int(3)  NULL, `indicpp` int(3)  NULL,`cnpjpp` int(3)  NULL,`cnpbpp` int(3)  NULL,`valorpp` int(3)  NULL,"+
                                                                        "`tpnumconta` int(3)  NULL, `valliquib` int(3)  NULL, `mespagb` int(3)  NULL,`tppagacum` int(3)  NULL,`plfechado` int(3)  NULL,"+
                                                                        "`cnpjplano` int(3)  NULL,`tpplanofechado` int(3)  NULL, "+
                                                                        "`tppartsoc` int(3) NULL,`tpnome` int(3) NULL,`tpnif` int(3) NULL,`inddecpropcrs` int(3) NULL,`motivonotin` int(3) NULL," +
                                                                        "`dtabertura` int(3) NULL, `forma` int(3) NULL, `celular` int(3) NULL, `macadress` int(3) NULL, `inativa` int(3) NULL, `ndocumentada` int(3) NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server declares the same columns as plain int.
                        command = "CREATE TABLE layouts ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL,[nome] varchar(250) NOT NULL,[cnpjdeclad] int NULL," +
                                                        "[tpnid] int NULL,[numnid] int NULL,[tpdeclad] int NULL,[numnifd] int NULL,[paisnifd] int NULL,[nomed] int NULL,[dtnascd] int NULL,[ended] int NULL,[paised] int NULL," +
                                                        "[paisrd] int NULL,[paisnd] int NULL,[tpnim] int NULL,[numnim] int NULL,[anomesm] int NULL,[paisrm] int NULL,[tpcontam] int NULL,[tpsubcontam] int NULL,[numcontam] int NULL," +
                                                        "[relacaom] int NULL,[numtitm] int NULL,[dtfecham] int NULL,[tpniim] int NULL,[numniim] int NULL,[cnpjpartm] int NULL,[totcredm] int NULL,[totdebm] int NULL,[totcredmm] int NULL,[totdebmm] int NULL," +
                                                        "[valvultm] int NULL,[totpagm] int NULL,[tpnic] int NULL,[numnic] int NULL,[anomesc] int NULL,[totcompc] int NULL,[totvendac] int NULL,[tottransfc] int NULL,[tpnip] int NULL," +
                                                        "[numnip] int NULL,[anomesp] int NULL,[numpropp] int NULL,[numprocep] int NULL,[tpprodp] int NULL,[opctribp] int NULL,[tpplanop] int NULL,[sdiniprip] int NULL," +
                                                        "[sdinirenp] int NULL,[sdfimprip] int NULL,[sdfimrenp] int NULL,[valtotcontrpa] int NULL,[valtotmanupa] int NULL,[valpartpfpa] int NULL,[valpartpjpa] int NULL,[cnpjpartpa] int NULL,[valaliqirrfpr] int NULL,[anoscpr] int NULL," +
                                                        "[valresgpripr] int NULL,[valresgrendpr] int NULL,[valirrfpr] int NULL,[cpfcpb] int NULL,[codrecpb] int NULL,[prazopb] int NULL,[valmesinipb] int NULL,[valbrutopb] int NULL,[valirrfpb] int NULL,[aliqirrfpb] int NULL, " +
                                                        "[indicpp] int NULL,[cnpjpp] int NULL,[cnpbpp] int NULL,[valorpp] int NULL,[tpnumconta] int NULL,[valliquib] int NULL,[mespagb] int NULL,[tppagacum] int NULL, [plfechado] int NULL," +
                                                        "[cnpjplano] int NULL,[tpplanofechado] int NULL, [tppartsoc] int NULL, [tpnome] int NULL, [tpnif] int NULL, [inddecpropcrs] int NULL, [motivonotin] int NULL, " +
                                                        "[dtabertura] int NULL, [forma] int NULL, [celular] int NULL, [macadress] int NULL, [inativa] int NULL, [ndocumentada] int NULL, PRIMARY KEY([id]) );";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de layouts." + System.Environment.NewLine;
                    
                }
                else
                {
                    // The MySQL chain adds every column from tpnumconta onward, each placed after
                    // the one before it, ending with ndocumentada.
                    if (banco.Equals("MYSQL"))
                    {
                        // r is set to empty here and replaced by each count query.
                        string r = "";
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'tpnumconta'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpnumconta is placed after valorpp.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `tpnumconta` int(3) NULL AFTER `valorpp`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Layouts (Campo tpnumconta)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'valliquib'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // valliquib follows tpnumconta.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `valliquib` int(3) NULL AFTER `tpnumconta`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Layouts (Campo valliquib)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'mespagb'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // mespagb follows valliquib.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `mespagb` int(3) NULL AFTER `valliquib`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Layouts (Campo mespagb)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'tppagacum'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tppagacum follows mespagb. No per-column check follows from here on.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `tppagacum` int(3) NULL AFTER `mespagb`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'plfechado'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // plfechado follows tppagacum.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `plfechado` int(3) NULL AFTER `tppagacum`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'cnpjplano'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // cnpjplano follows plfechado.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `cnpjplano` int(3) NULL AFTER `plfechado`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'tpplanofechado'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpplanofechado follows cnpjplano.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `tpplanofechado` int(3) NULL AFTER `cnpjplano`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'tppartsoc'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tppartsoc follows tpplanofechado.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `tppartsoc` int(3) NULL AFTER `tpplanofechado`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'tpnome'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpnome follows tppartsoc.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `tpnome` int(3) NULL AFTER `tppartsoc`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'tpnif'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tpnif follows tpnome.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `tpnif` int(3) NULL AFTER `tpnome`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'inddecpropcrs'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // inddecpropcrs follows tpnif.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `inddecpropcrs` int(3) NULL AFTER `tpnif`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'motivonotin'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // motivonotin follows inddecpropcrs.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `motivonotin` int(3) NULL AFTER `inddecpropcrs`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'dtabertura'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // dtabertura follows motivonotin.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `dtabertura` int(3) NULL AFTER `motivonotin`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'forma'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // forma follows dtabertura.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `forma` int(3) NULL AFTER `dtabertura`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'celular'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // celular follows forma.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `celular` int(3) NULL AFTER `forma`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'macadress'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // macadress follows celular.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `macadress` int(3) NULL AFTER `celular`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'inativa'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // inativa follows macadress.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `inativa` int(3) NULL AFTER `macadress`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'layouts' and column_name = 'ndocumentada'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // ndocumentada follows inativa and ends the chain.
                            command = "ALTER TABLE `efinanceira`.`layouts` ADD COLUMN `ndocumentada` int(3) NULL AFTER `inativa`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // SQL Server checks the columns from plfechado onward, each guarded by IF NOT
                    // EXISTS and appended at the end. tpnumconta, valliquib, mespagb and tppagacum
                    // are not among them.
                    if (banco.Equals("SQL SERVER"))
                    {
                        // Each statement's result overwrites retorno, so only the last one reaches
                        // the check.
                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'plfechado' ) ALTER TABLE layouts ADD plfechado int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'cnpjplano' ) ALTER TABLE layouts ADD cnpjplano int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'tpplanofechado' ) ALTER TABLE layouts ADD tpplanofechado int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'tppartsoc' ) ALTER TABLE layouts ADD tppartsoc int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'tpnome' ) ALTER TABLE layouts ADD tpnome int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'tpnif' ) ALTER TABLE layouts ADD tpnif int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'inddecpropcrs' ) ALTER TABLE layouts ADD inddecpropcrs int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'motivonotin' ) ALTER TABLE layouts ADD motivonotin int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'dtabertura' ) ALTER TABLE layouts ADD dtabertura int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'forma' ) ALTER TABLE layouts ADD forma int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'celular' ) ALTER TABLE layouts ADD celular int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'macadress' ) ALTER TABLE layouts ADD macadress int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'inativa' ) ALTER TABLE layouts ADD inativa int NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('layouts') AND name = 'ndocumentada' ) ALTER TABLE layouts ADD ndocumentada int NULL";
                        retorno = conn.executeCommand(command);
                    }
                    // One check for both engines, reading the last retorno that was set.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Layouts (Campo tppagacum)." + System.Environment.NewLine; 
                }
                // configuracoes stores per-declarante settings, including paths, id-generation
                // fields and database connection fields. An existing table gets added columns on
                // both engines and loses a column named schema on MySQL.
                if (!ExisteTabela("configuracoes"))
                {
                    this.lblProcesso.Text = "Criando tabela de Configuracoes...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // certificado, logs and tpgeraid are required, and the rest are nullable.
                        command = "CREATE TABLE `efinanceira`.`configuracoes` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarante` int(11) NOT NULL,`certificado` varchar(20) NOT NULL," +
                                                                        "`logs` varchar(250) NOT NULL,`tpgeraid` varchar(20) NOT NULL,`idseq` varchar(18) NULL,"+
                                                                        "`idmisto` varchar(150) NULL, `pathcert` varchar(250) NULL, `passcert` varchar(200) NULL, `localretxml` varchar(200) NULL, "+
                                                                        "`localgeraxml` varchar(200) NULL, `tipo_db` varchar(100) NULL, `schema_db` varchar(100) NULL, `servidor_db` varchar(250) NULL, "+
                                                                        "`usuario` varchar(150) NULL, `senha` varchar(200) NULL, `servidor_app` varchar(250) NULL, `lgpd` varchar(1) NULL, `pathimport` varchar(250) NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE configuracoes ( [id] int NOT NULL IDENTITY,[id_declarante] int NOT NULL, [certificado] varchar(20) NOT NULL," +
                                                                        "[logs] varchar(250) NOT NULL,[tpgeraid] varchar(20) NOT NULL,[idseq] varchar(18) NULL, "+
                                                                        "[idmisto] varchar(150) NULL, [pathcert] varchar(250) NULL, [passcert] varchar(200) NULL, [localretxml] varchar(200) NULL, "+
                                                                        "[localgeraxml] varchar(200) NULL, [tipo_db] varchar(100) NULL,[schema_db] varchar(100) NULL,"+ 
                                                                        "[servidor_db] varchar(250) NULL, [usuario] varchar(150) NULL, [senha] varchar(200) NULL, [servidor_app] varchar(250) NULL, "+
                                                                        "[lgpd] varchar(1) NULL, [pathimport] varchar(250) NULL, PRIMARY KEY([id]));";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Configuracoes." + System.Environment.NewLine;
                    
                }
                else
                {
                    // The MySQL chain starts with pathcert after idmisto and continues in
                    // declaration order. schema_db itself is not added in this chain, and
                    // servidor_db is placed after it.
                    if (banco.Equals("MYSQL"))
                    {
                        

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'pathcert'";
                        string r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // pathcert holds up to 250 characters.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `pathcert` varchar(250) NULL AFTER `idmisto`";
                            retorno = conn.executeCommand(command);
                        }
                        // Reads a stale retorno when the column existed.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Configuracoes (Campo pathcert)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'passcert'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // passcert follows pathcert.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `passcert` varchar(200) NULL AFTER `pathcert`";
                            retorno = conn.executeCommand(command);
                        }
                        else
                        {
                            // An encrypted password does not fit the former varchar(30).
                            command = "ALTER TABLE `efinanceira`.`configuracoes` MODIFY COLUMN `passcert` varchar(200) NULL";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Configuracoes (Campo passcert)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'localretxml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // localretxml follows passcert.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `localretxml` varchar(200) NULL AFTER `passcert`";
                            retorno = conn.executeCommand(command);
                        }
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Configuracoes (Campo localretxml)." + System.Environment.NewLine;

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'localgeraxml'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // localgeraxml follows localretxml. No per-column check follows from
                            // here on.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `localgeraxml` varchar(200) NULL AFTER `localretxml`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'tipo_db'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // tipo_db follows localgeraxml.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `tipo_db` varchar(100) NULL AFTER `localgeraxml`";
                            retorno = conn.executeCommand(command);
                        }

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'servidor_db'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // servidor_db is placed AFTER schema_db, so schema_db has to be there
                            // for this ALTER to succeed.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `servidor_db` varchar(250) NULL AFTER `schema_db`";
                            retorno = conn.executeCommand(command);
                        }

                        

                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'usuario'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // usuario follows servidor_db.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `usuario` varchar(150) NULL AFTER `servidor_db`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'senha'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // senha follows usuario.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `senha` varchar(200) NULL AFTER `usuario`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'servidor_app'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // servidor_app follows senha.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `servidor_app` varchar(250) NULL AFTER `senha`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'lgpd'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // lgpd follows servidor_app.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `lgpd` varchar(1) NULL AFTER `servidor_app`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'pathimport'";
                        r = conn.executeQueryComStringRetorno(command);
                        if (r.Equals("0"))
                        {
                            // pathimport follows lgpd.
                            command = "ALTER TABLE `efinanceira`.`configuracoes` ADD COLUMN `pathimport` varchar(250) NULL AFTER `lgpd`";
                            retorno = conn.executeCommand(command);
                        }
                        command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'configuracoes' and column_name = 'schema'";
                        r = conn.executeQueryComStringRetorno(command);
                        // Here "1" is the trigger. A column named schema is dropped when present,
                        // so the drop runs at most once per table.
                        if (r.Equals("1"))
                        {
                            command = "ALTER TABLE `efinanceira`.`configuracoes` DROP COLUMN `schema`";
                            retorno = conn.executeCommand(command);
                        }
                    }
                    // SQL Server adds only lgpd and pathimport, through IF NOT EXISTS tests.
                    if (banco.Equals("SQL SERVER"))
                    {
                        command = "ALTER TABLE configuracoes ALTER COLUMN passcert varchar(200) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('configuracoes') AND name = 'lgpd' ) ALTER TABLE configuracoes ADD lgpd VARCHAR(1) NULL";
                        retorno = conn.executeCommand(command);

                        command = "IF NOT EXISTS ( SELECT  * FROM syscolumns WHERE   id = OBJECT_ID('configuracoes') AND name = 'pathimport' ) ALTER TABLE configuracoes ADD pathimport VARCHAR(250) NULL";
                        retorno = conn.executeCommand(command);
                    }
                    // One check for both engines, reading the last retorno that was set.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao alterar a tabela de Configuracoes (Campo localgeraxml)." + System.Environment.NewLine;
                }
                // banco has no else branch. On MySQL bicBanco is nullable, while the SQL Server
                // form declares it NOT NULL.
                if (!ExisteTabela("banco"))
                {
                    this.lblProcesso.Text = "Criando tabela de Banco...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // nomeBanco, paisOrigem and id_declarante are required.
                        command = "CREATE TABLE `efinanceira`.`banco` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL,`nomeBanco` varchar(200) NOT NULL,`paisOrigem` varchar(3) NOT NULL," +
                                                                        "`bicBanco` varchar(100)  NULL,`id_declarante` int(11) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form, where every column is required.
                        command = "CREATE TABLE banco ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL,[nomeBanco] varchar(200) NOT NULL,[paisOrigem] varchar(3) NOT NULL," +
                                                                        "[bicBanco] varchar(100) NOT NULL,[id_declarante] int NOT NULL, PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Banco." + System.Environment.NewLine;
                }
                // titular has no else branch. nif is nullable on MySQL and NOT NULL on SQL Server.
                if (!ExisteTabela("titular"))
                {
                    this.lblProcesso.Text = "Criando tabela de Ttitular...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // cpfcnpj holds up to 18 characters.
                        command = "CREATE TABLE `efinanceira`.`titular` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL,`nome` varchar(200) NOT NULL,`cpfcnpj` varchar(18) NOT NULL, " +
                                                                        "`nif` varchar(50)  NULL, `id_declarante` int(11) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form, where every column is required.
                        command = "CREATE TABLE titular ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL,[nome] varchar(200) NOT NULL,[cpfcnpj] varchar(18) NOT NULL, "+
                                                        "[nif] varchar(50) NOT NULL, [id_declarante] int NOT NULL, PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                        // A failed create adds one line to mensagem.
                        if (retorno <= -1)
                            this.mensagem = this.mensagem + " - Erro ao criar a tabela de Titular." + System.Environment.NewLine;
                }
                // beneficiario mirrors titular, with cpf in place of cpfcnpj. nif is again
                // nullable only on MySQL.
                if (!ExisteTabela("beneficiario"))
                {
                    this.lblProcesso.Text = "Criando tabela de Beneficiario...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // cpf holds up to 18 characters.
                        command = "CREATE TABLE `efinanceira`.`beneficiario` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL,`nome` varchar(200) NOT NULL,`cpf` varchar(18) NOT NULL, " +
                                                                        "`nif` varchar(50)  NULL, `id_declarante` int(11) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form, where every column is required.
                        command = "CREATE TABLE beneficiario ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL,[nome] varchar(200) NOT NULL,[cpf] varchar(18) NOT NULL, " +
                                                        "[nif] varchar(50) NOT NULL, [id_declarante] int NOT NULL, PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Beneficiario." + System.Environment.NewLine;
                }
                // contaexterior has no else branch. id_declarado and id_banco are ints here, and
                // the names are copied alongside them into nome_declarado and nome_banco.
                if (!ExisteTabela("contaexterior"))
                {
                    this.lblProcesso.Text = "Criando tabela de Conta Exterior...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // valor is numeric(19,2) and moeda a three-character code.
                        command = "CREATE TABLE `efinanceira`.`contaexterior` (`id` int(11) NOT NULL AUTO_INCREMENT,`codigo` varchar(9) NOT NULL, `id_declarante` int(11) NOT NULL, "+
                                                                        "`id_declarado` int(11) NOT NULL, `nome_declarado` varchar(150) NOT NULL, `id_banco` int(11) NOT NULL, `nome_banco` varchar(150) NOT NULL, `tipoconta` varchar(3) NULL, "+
                                                                        "`numeroconta` varchar(100) NULL, `valor` numeric(19,2) NULL, `moeda` varchar(3) NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE contaexterior ( [id] int NOT NULL IDENTITY,[codigo] varchar(9) NOT NULL,[id_declarante] int NOT NULL,"+
                                                        "[id_declarado] int NOT NULL, [nome_declarado] varchar(150) NOT NULL, [id_banco] int NOT NULL, [nome_banco] varchar(150) NOT NULL,"+
                                                        "[tipoconta] varchar(3)  NULL,[numeroconta] varchar(100)  NULL,[valor] numeric(19,2) NULL, [moeda] varchar(3)  NULL," +
                                                        "PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Conta Exterior." + System.Environment.NewLine;
                }
                // moeda is the fourth code-list table. It is created with a three-character code
                // and loaded from moedas.txt by the same read, split and insert steps as uf. An
                // existing table is left as it is.
                if (!ExisteTabela("moeda"))
                {
                    if (banco.Equals("MYSQL"))
                    {
                        // Two NOT NULL columns, no key, and the server's default engine and
                        // character set.
                        command = "CREATE TABLE `efinanceira`.`moeda` (`codigo` varchar(3) NOT NULL," +
                                                    "`descricao` varchar(100) NOT NULL);";
                        // The CREATE result decides whether the file is loaded.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same two columns.
                        command = "CREATE TABLE moeda (codigo varchar(3) NOT NULL," +
                                                    "descricao varchar(100) NOT NULL);";

                        conn.executeCommand(command);
                        // Forced to 1, so the load always follows on SQL Server.
                        retorno = 1;
                    }
                    // The label is set after the CREATE, as for the other code lists.
                    this.lblProcesso.Text = "Criando tabela de Moeda...";
                    this.lblProcesso.Refresh();

                    // A failed create skips the load and adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Moeda." + System.Environment.NewLine;
                    else
                    {
                        string dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                        // The currencies file is read from the same folder beside the executable.
                        string caminho = dir + @"\tabelas_codigos\moedas.txt";

                        // Decoded with the ANSI code page.
                        System.IO.StreamReader objReader = new System.IO.StreamReader(caminho, System.Text.Encoding.Default);
                        string sLine = "";
                        System.Collections.ArrayList arrText = new System.Collections.ArrayList();
                        while (sLine != null)
                        {
                            sLine = objReader.ReadLine();
                            if (sLine != null)
                                arrText.Add(sLine);
                        }
                        // Closed before the inserts.
                        objReader.Close();
                        int cont = 0;
                        this.progressBar.Minimum = 0;
                        this.progressBar.Value = 0;
                        // Maximum counts blank lines too, so the bar may stop short of full.
                        this.progressBar.Maximum = arrText.Count;
                        this.progressBar.Refresh();

                        foreach (string sOutput in arrText)
                        {
                            // Only exactly empty lines are skipped.
                            if (!sOutput.Equals(""))
                            {
                                // Each line must contain a '|'; one without it throws at valor[1].
                                string[] valor = sOutput.Split('|');
                                // Quotes become spaces before the values are inlined. The result
                                // is not checked.
                                conn.executeCommand("Insert into moeda (codigo,descricao) Values ('" + valor[0].Replace("'", " ") + "','" + valor[1].Replace("'", " ") + "')");
                                cont++;
                                // One step per inserted row.
                                this.progressBar.Value = cont;
                                this.progressBar.Refresh();
                            }
                        }
                    }
                }
                // titularrerct has no else branch. Each row links an id_contaexterior to an
                // id_titular and copies the titular's name, all required.
                if (!ExisteTabela("titularrerct"))
                {
                    this.lblProcesso.Text = "Criando tabela de Conta Titular RERCT...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // All four data columns are required ints or text.
                        command = "CREATE TABLE `efinanceira`.`titularrerct` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarante` int(11) NOT NULL, `id_contaexterior` int(11) NOT NULL, "+
                                                                        "`id_titular` int(11) NOT NULL, `nome_titular` varchar(150) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    } 
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE titularrerct ( [id] int NOT NULL IDENTITY,[id_declarante] int NOT NULL, [id_contaexterior] int NOT NULL, "+
                                                        "[id_titular] int NOT NULL, [nome_titular] varchar(150) NOT NULL,PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Titular RERCT." + System.Environment.NewLine;
                }
                // beneficiariorerct mirrors titularrerct, with id_beneficiario and
                // nome_beneficiario.
                if (!ExisteTabela("beneficiariorerct"))
                {
                    this.lblProcesso.Text = "Criando tabela de Conta Beneficiario RERCT...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // All data columns are required.
                        command = "CREATE TABLE `efinanceira`.`beneficiariorerct` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarante` int(11) NOT NULL, `id_contaexterior` int(11) NOT NULL, " +
                                                                        "`id_beneficiario` int(11) NOT NULL, `nome_beneficiario` varchar(150) NOT NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE beneficiariorerct ( [id] int NOT NULL IDENTITY,[id_declarante] int NOT NULL, [id_contaexterior] int NOT NULL, " +
                                                        "[id_beneficiario] int NOT NULL, [nome_beneficiario] varchar(150) NOT NULL,PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Beneficiario RERCT." + System.Environment.NewLine;
                }
                // nif holds any number of rows per id_declarado, each with a number and a country.
                // tpnif and motivonotinreasonb are optional.
                if (!ExisteTabela("nif"))
                {
                    this.lblProcesso.Text = "Criando tabela de NIF...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // numeronif holds up to 25 characters and paisnif 2.
                        command = "CREATE TABLE `efinanceira`.`nif` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarado` varchar(9) NOT NULL,`numeronif` varchar(25) NOT NULL, `paisnif` varchar(2) NOT NULL," +
                                                                        "`tpnif` varchar(30)  NULL,`motivonotinreasonb` varchar(200)  NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE nif ( [id] int NOT NULL IDENTITY,[id_declarado] varchar(9) NOT NULL,[numeronif] varchar(25) NOT NULL, " +
                                                        "[paisnif] varchar(2) NOT NULL, [tpnif] varchar(30) NULL,[motivonotinreasonb] varchar(200) NULL,PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de NIF." + System.Environment.NewLine;
                }
                // paisresid holds any number of two-character country codes per id_declarado.
                // There is no else branch.
                if (!ExisteTabela("paisresid"))
                {
                    this.lblProcesso.Text = "Criando tabela de Pais de Residencia...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // pais is nullable.
                        command = "CREATE TABLE `efinanceira`.`paisresid` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarado` varchar(9) NOT NULL, `pais` varchar(2) NULL,"+
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";
                                                                

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE paisresid ( [id] int NOT NULL IDENTITY,[id_declarado] varchar(9) NOT NULL, [pais] varchar(2) NULL,"+
                                                        "PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Pais de Residencia." + System.Environment.NewLine;
                }
                // paisnacionalidade has the same shape as paisresid, one row per id_declarado and
                // country.
                if (!ExisteTabela("paisnacionalidade"))
                {
                    this.lblProcesso.Text = "Criando tabela de Pais de Nacionalidade...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // pais is nullable.
                        command = "CREATE TABLE `efinanceira`.`paisnacionalidade` (`id` int(11) NOT NULL AUTO_INCREMENT,`id_declarado` varchar(9) NOT NULL, `pais` varchar(2) NULL," +
                                                                        "PRIMARY KEY (`id`)) ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server form with the same columns.
                        command = "CREATE TABLE paisnacionalidade ( [id] int NOT NULL IDENTITY,[id_declarado] varchar(9) NOT NULL, [pais] varchar(2) NULL," +
                                                        "PRIMARY KEY([id]));";


                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem, worded the same as for paisresid.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Pais de Residencia." + System.Environment.NewLine;
                }
                // Criação da tabela CONFIG_S3 (configurações do Bucket S3)
                if (!ExisteTabela("CONFIG_S3"))
                {
                    // CONFIG_S3 is created only when absent and never altered. The UNIQUE
                    // constraint on ID_DECLARANTE allows at most one row per declarante, so
                    // writing a second row for the same declarante is rejected by the database.
                    this.lblProcesso.Text = "Criando tabela de Configuração do Bucket S3...";
                    this.lblProcesso.Refresh();
                    if (banco.Equals("MYSQL"))
                    {
                        // This is the only MySQL table here with utf8mb4, and the only one with
                        // named constraints. ACCESS_KEY and SECRET_KEY are binary columns of up to
                        // 1024 bytes, and the two ROLE_ARN columns hold up to 2048 characters.
                        // DTINCLUSAO defaults to the current timestamp, so an insert may leave it
                        // out.
                        command = "CREATE TABLE `efinanceira`.`CONFIG_S3` (" +
                                    "`ID` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`ID_DECLARANTE` int(11) NOT NULL," +
                                    "`ACCESS_KEY` varbinary(1024) NULL," +
                                    "`SECRET_KEY` varbinary(1024) NULL," +
                                    "`ROLE_ARN_CYRERIX` varchar(2048) NULL," +
                                    "`ROLE_ARN_CLIENTE` varchar(2048) NULL," +
                                    "`REGION` varchar(50) NULL," +
                                    "`BUCKET_NAME` varchar(255) NULL," +
                                    "`PREFIXO_DOWNLOAD` varchar(255) NULL," +
                                    "`PREFIXO_UPLOAD` varchar(255) NULL," +
                                    "`PASTA_LOCAL` varchar(500) NULL," +
                                    "`DTINCLUSAO` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP," +
                                    "`DTALTERACAO` datetime NULL," +
                                    "PRIMARY KEY (`ID`)," +
                                    "UNIQUE KEY `UK_CONFIG_S3_DECLARANTE` (`ID_DECLARANTE`)" +
                                    ") ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8mb4;";

                        // The CREATE result is kept for the check.
                        retorno = conn.executeCommand(command);
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        // SQL Server names its default, primary key and unique constraints
                        // explicitly. GETDATE() fills DTINCLUSAO when an insert leaves it out.
                        command = "CREATE TABLE CONFIG_S3 (" +
                                    "[ID] int NOT NULL IDENTITY," +
                                    "[ID_DECLARANTE] int NOT NULL," +
                                    "[ACCESS_KEY] varbinary(1024) NULL," +
                                    "[SECRET_KEY] varbinary(1024) NULL," +
                                    "[ROLE_ARN_CYRERIX] varchar(2048) NULL," +
                                    "[ROLE_ARN_CLIENTE] varchar(2048) NULL," +
                                    "[REGION] varchar(50) NULL," +
                                    "[BUCKET_NAME] varchar(255) NULL," +
                                    "[PREFIXO_DOWNLOAD] varchar(255) NULL," +
                                    "[PREFIXO_UPLOAD] varchar(255) NULL," +
                                    "[PASTA_LOCAL] varchar(500) NULL," +
                                    "[DTINCLUSAO] datetime NOT NULL CONSTRAINT DF_CONFIG_S3_DTINCLUSAO DEFAULT (GETDATE())," +
                                    "[DTALTERACAO] datetime NULL," +
                                    "CONSTRAINT PK_CONFIG_S3 PRIMARY KEY ([ID])," +
                                    "CONSTRAINT UK_CONFIG_S3_DECLARANTE UNIQUE ([ID_DECLARANTE])" +
                                    ");";

                        conn.executeCommand(command);
                        // Forced to 1.
                        retorno = 1;
                    }
                    // A failed create adds one line to mensagem. This is the last step, after
                    // which mensagem holds every failure line collected during the pass.
                    if (retorno <= -1)
                        this.mensagem = this.mensagem + " - Erro ao criar a tabela de Configuração do Bucket S3." + System.Environment.NewLine;
                }
            }
        }
    }
}
