/*
 * Prepares the MySQL schema that the program stores its data in. It can confirm or create the
 * efinanceira database, and it creates each table it cannot find. The uf, municipio and pais
 * reference tables are filled from pipe-separated text files in a tabelas_codigos folder beside
 * the executable. CriaTabelas goes through the tables in a fixed order and asks ExisteTabela about
 * each one first, so repeated calls only fill gaps; for an existing declarante table it instead
 * adds a cep column when information_schema shows none. All SQL goes through one Conexao instance,
 * and the command text, last status and error text live in shared fields that each step overwrites
 * or appends to.
 */
using MySql.Data.MySqlClient; //MySql
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace efinanceira.classe
{
    /// <summary>
    /// Every method reuses the command, retorno and dtAUX fields. Two calls running at once on the
    /// same instance would overwrite each other's values, so each instance should serve one caller
    /// at a time.
    /// </summary>
    public class geracaoDB
    {

        private Conexao conn = new Conexao();
        /// <summary>
        /// Holds the SQL text of the statement being run and is overwritten before each one, so
        /// after a call it holds only the last statement built.
        /// </summary>
        private string command = "";
        /// <summary>
        /// Gets one line for each failed CREATE TABLE, each starting with " - " and ending with
        /// Environment.NewLine. Nothing clears it, so errors from several CriaTabelas calls
        /// accumulate.
        /// </summary>
        private string mensagem = "";

        /// <summary>
        /// Chooses the dialect. VerificaDataBase acts only on "MYSQL", and ExisteTabela builds its
        /// lookup for "MYSQL" or "SQLITE". The CREATE and ALTER statements in CriaTabelas use MySQL
        /// syntax whatever this holds.
        /// </summary>
        public string banco = "MYSQL";
        /// <summary>
        /// Status from the most recent conn.executeCommand. Every check here treats a value above
        /// -1 as success, so the starting value of -1 reads as failure until a command runs.
        /// </summary>
        int retorno = -1;
        /// <summary>
        /// Receives the Show DataBases result in VerificaDataBase, one row per database with the
        /// name in the first column.
        /// </summary>
        DataTable dtAUX = new DataTable();
        string appPath = Application.StartupPath;

        /// <summary>
        /// Returns true when a database named efinanceira is listed, or when it was missing and the
        /// CREATE DATABASE returned a success status. If banco is not "MYSQL", or if Show DataBases
        /// returns no rows, nothing is created and the result is false.
        /// </summary>
        private Boolean VerificaDataBase()
        {
            Boolean existe = false;

            if (banco.Equals("MYSQL"))
            {
                command = "Show DataBases";
                dtAUX = conn.executeQuery(command);

                if (dtAUX.Rows.Count > 0)
                {
                    // Checks every row without stopping at a match. The comparison is exact and
                    // case-sensitive against "efinanceira", so a row reading "EFinanceira" would
                    // not set existe.
                    for (int x = 0; x < dtAUX.Rows.Count; x++)
                    {
                        if (dtAUX.Rows[x][0].ToString().Equals("efinanceira"))
                        {
                            existe = true;
                        }
                    }

                    if (!existe)
                    {
                        // IF NOT EXISTS makes the statement succeed instead of raising an error if
                        // the database is already present by the time it runs.
                        command = "CREATE DATABASE IF NOT EXISTS `efinanceira`;";
                        retorno = conn.executeCommand(command);

                        // Example: a returned status of 0 or 1 counts as created and the method
                        // returns true, while -1 leaves existe false.
                        if (!(retorno > -1))
                        {
                            existe = false;
                        }
                        else
                        {
                            existe = true;
                        }
                    }
                }
            }

            return existe;
        }

        /// <summary>
        /// Creates each of the fourteen tables that ExisteTabela does not report, always in the
        /// same order. A failed CREATE adds a line to mensagem and the method moves on to the next
        /// table. The method returns nothing, so failures are recorded only in mensagem. An
        /// exception while reading a reference file leaves the method, and any tables later in the
        /// order are not created on that call. The CREATE statements name the efinanceira schema
        /// explicitly, but ExisteTabela and the reference inserts work on the connection's current
        /// database. The checks therefore match the created tables only when that database is
        /// efinanceira.
        /// </summary>
        public void CriaTabelas()
        {
            if (!ExisteTabela("uf"))
            {
                // The uf, municipio and pais tables have no primary key and no engine or charset
                // clause, so server defaults apply and duplicate codes are accepted.
                command = "CREATE TABLE `efinanceira`.`uf` (" +
                               "`codigo` varchar(2) NOT NULL," +
                               "`descricao` varchar(2) NOT NULL);";


                retorno = conn.executeCommand(command);
                // Rows are loaded only right after a successful CREATE. If the table already
                // existed, this block is skipped, so a later call does not insert the rows a
                // second time.
                if (!(retorno > -1))
                {
                    mensagem += " - Erro ao criar a tabela de UF."+ Environment.NewLine;
                }
                else
                {
                    //Carrega os dados da UF
                    string caminhoArquivoTxtUf = Path.GetDirectoryName(Application.ExecutablePath) + @"\tabelas_codigos\UF.txt";
                    // Encoding.Default, the platform's default encoding, decodes the file. The
                    // whole file is read into lista and closed before any insert runs. A missing
                    // tabelas_codigos\UF.txt makes this constructor throw, which leaves the new
                    // table empty.
                    StreamReader arquivo = new StreamReader(caminhoArquivoTxtUf, Encoding.Default);
                    string linha = "";
                    ArrayList lista = new ArrayList();
                    // Starting linha at "" lets the loop begin. ReadLine returns null at end of
                    // file, which both skips the Add and ends the loop.
                    while (linha != null)
                    {
                        linha = arquivo.ReadLine();
                        if (linha != null)
                            lista.Add(linha);
                    }
                    arquivo.Close();

                    string[] Dados;
                    foreach (string s in lista)
                    {
                        // Empty lines are skipped. A line holding only spaces is not empty and
                        // still goes through Split.
                        if (!s.Equals(""))
                        {
                            // Each line has the form code|name. For example, "AB|CD" gives
                            // Dados[0] = "AB" and Dados[1] = "CD". Text after a second '|' is
                            // ignored. A non-empty line with no '|' gives a one-element array, and
                            // reading Dados[1] then throws IndexOutOfRangeException.
                            Dados = s.Split('|');
                            // The table is named without the efinanceira prefix, so the row goes
                            // to the connection's current database. MySqlHelper.EscapeString
                            // escapes quotes and backslashes in both values. The returned status
                            // is not examined, and loading continues with the next line whatever
                            // it returns.
                            conn.executeCommand("Insert into uf (codigo,descricao) Values ('" + MySqlHelper.EscapeString(Dados[0]) + "','" + MySqlHelper.EscapeString(Dados[1]) + "')");
                        }
                    }
                }
            }

            // Uses the same create-then-load steps as uf, here for seven-character codes and names
            // of up to 150 characters read from municipios.txt.
            if (!ExisteTabela("municipio"))
            {
                command = "CREATE TABLE `efinanceira`.`municipio` (" +
                               "`codigo` varchar(7) NOT NULL," +
                               "`descricao` varchar(150) NOT NULL);";


                retorno = conn.executeCommand(command);
                if (!(retorno > -1))
                {
                    mensagem += " - Erro ao criar a tabela de Município." + Environment.NewLine;
                }
                else
                {
                    //Carrega os dados da Cidade
                    string caminhoArquivoTxtUf = Path.GetDirectoryName(Application.ExecutablePath) + @"\tabelas_codigos\municipios.txt";
                    // This file is read whole and closed before inserting, just like UF.txt, and a
                    // missing file throws here.
                    StreamReader arquivo = new StreamReader(caminhoArquivoTxtUf, Encoding.Default);
                    string linha = "";
                    ArrayList lista = new ArrayList();
                    while (linha != null)
                    {
                        linha = arquivo.ReadLine();
                        if (linha != null)
                            lista.Add(linha);
                    }
                    arquivo.Close();

                    string[] Dados;
                    foreach (string s in lista)
                    {
                        if (!s.Equals(""))
                        {
                            Dados = s.Split('|');
                            // Apostrophes in the name become spaces before escaping, so a name
                            // "X'Y" is stored as "X Y". The code column is only escaped and keeps
                            // any apostrophe.
                            conn.executeCommand("Insert into municipio (codigo,descricao) Values ('" + MySqlHelper.EscapeString(Dados[0]) + "','" + MySqlHelper.EscapeString(Dados[1].Replace("'", " ")) + "')");
                        }
                    }
                }
            }

                // Uses the same steps again with pais.txt, including the apostrophe-to-space
                // change on names.
                if (!ExisteTabela("pais"))
                {
                    command = "CREATE TABLE `efinanceira`.`pais` (" +
                                   "`codigo` varchar(7) NOT NULL," +
                                   "`descricao` varchar(150) NOT NULL);";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de País." + Environment.NewLine;
                    }
                    else
                    {
                        //Carrega os dados do País
                        string caminhoArquivoTxtUf = Path.GetDirectoryName(Application.ExecutablePath) + @"\tabelas_codigos\pais.txt";
                        // If pais.txt is missing, this throws and none of the tables after pais in
                        // the order are created on this call.
                        StreamReader arquivo = new StreamReader(caminhoArquivoTxtUf, Encoding.Default);
                        string linha = "";
                        ArrayList lista = new ArrayList();
                        while (linha != null)
                        {
                            linha = arquivo.ReadLine();
                            if (linha != null)
                                lista.Add(linha);
                        }
                        arquivo.Close();

                        string[] Dados;
                        foreach (string s in lista)
                        {
                            if (!s.Equals(""))
                            {
                                Dados = s.Split('|');
                                conn.executeCommand("Insert into pais (codigo,descricao) Values ('" + MySqlHelper.EscapeString(Dados[0]) + "','" + MySqlHelper.EscapeString(Dados[1].Replace("'", " ")) + "')");
                            }
                        }
                    }
                }


                // The table is created without a cep column. The else branch adds that column only
                // when the table already existed, so a declarante table created here gets cep on a
                // later CriaTabelas call.
                if (!ExisteTabela("declarante"))
                {
                    command = "CREATE TABLE `efinanceira`.`declarante` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`cnpj` varchar(18) NOT NULL," +
                                    "`giin` varchar(19) NOT NULL," +
                                    "`nome` varchar(100) NULL," +
                                    "`endereco` varchar(200) NULL," +
                                    "`municipio` varchar(7) NULL," +
                                    "`uf` varchar(2) NULL," +
                                    "`pais` varchar(2) NULL," +
                                    "`paisres` varchar(2) NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Declarante." + Environment.NewLine;
                    }
                } else
                {
                    //verificar se existe campo de CEP - se nao existir cria
                    command = "select count(*) from information_schema.columns where table_schema = 'efinanceira' and table_name = 'declarante' and column_name = 'cep'";
                    // information_schema.columns has one row per matching column, so the count
                    // comes back as the string "0" when cep is missing and "1" when it is present.
                    string conta = conn.executeQueryComStringRetorno(command);
                    if (conta.Equals("0")) {
                        // AFTER paisres places cep right after the last column of the CREATE
                        // above. The status stored in retorno is not checked and nothing is added
                        // to mensagem for this step.
                        command = "ALTER TABLE `efinanceira`.`declarante` ADD COLUMN `cep` VARCHAR(10) NULL AFTER `paisres`";
                        retorno = conn.executeCommand(command);
                    }
                }


                // The columns ending in R hold a second set of the cpf, setor, ddd, telefone and
                // ramal fields. Of these, only cpfR is NOT NULL.
                if (!ExisteTabela("abertura"))
                {
                    command = "CREATE TABLE `efinanceira`.`abertura` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "`nome_declarante` varchar(100) NOT NULL," +
                                    "`semestre` varchar(1) NOT NULL," +
                                    "`ano` varchar(4) NOT NULL," +
                                    "`cpf` varchar(14) NOT NULL," +
                                    "`nome` varchar(100) NOT NULL," +
                                    "`setor` varchar(90) NULL," +
                                    "`ddd` varchar(3) NULL," +
                                    "`telefone` varchar(10) NULL," +
                                    "`ramal` varchar(4) NULL," +
                                    "`logradouro` varchar(100) NULL," +
                                    "`numero` varchar(20) NULL," +
                                    "`complemento` varchar(20) NULL," +
                                    "`bairro` varchar(100) NULL," +
                                    "`cep` varchar(9) NULL," +
                                    "`municipio` varchar(100) NULL," +
                                    "`uf` varchar(2) NULL," +
                                    "`cpfR` varchar(14) NOT NULL," +
                                    "`setorR` varchar(90) NULL," +
                                    "`dddR` varchar(3) NULL," +
                                    "`telefoneR` varchar(10) NULL," +
                                    "`ramalR` varchar(4) NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";

                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Abertura." + Environment.NewLine;
                    }
                } else { }

                // mes1 to mes6 are six NOT NULL integers. In MySQL, int(9) sets only a display
                // width, so each column keeps the full int range, not nine digits.
                if (!ExisteTabela("fechamento"))
                {
                    command = "CREATE TABLE `efinanceira`.`fechamento` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "`nome_declarante` varchar(100) NOT NULL," +
                                    "`semestre` varchar(1) NOT NULL," +
                                    "`ano` varchar(4) NOT NULL," +
                                    "`situacao` varchar(1) NOT NULL," +
                                    "`reportavel` varchar(2) NOT NULL," +
                                    "`mes1` int(9) NOT NULL," +
                                    "`mes2` int(9) NOT NULL," +
                                    "`mes3` int(9) NOT NULL," +
                                    "`mes4` int(9) NOT NULL," +
                                    "`mes5` int(9) NOT NULL," +
                                    "`mes6` int(9) NOT NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Fechamento." + Environment.NewLine;
                    }
                }

                // Has the same shape as declarante plus id_declarante and nome_declarante. Its
                // municipio column allows 100 characters, where declarante's allows 7.
                if (!ExisteTabela("patrocinado"))
                {
                    command = "CREATE TABLE `efinanceira`.`patrocinado` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "`nome_declarante` varchar(100) NOT NULL," +
                                    "`cnpj` varchar(18) NOT NULL," +
                                    "`giin` varchar(19) NOT NULL," +
                                    "`nome` varchar(100) NULL," +
                                    "`endereco` varchar(200) NULL," +
                                    "`municipio` varchar(100) NULL," +
                                    "`uf` varchar(2) NULL," +
                                    "`pais` varchar(2) NULL," +
                                    "`paisres` varchar(2) NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Patrocinado." + Environment.NewLine;
                    }
                }

                // Besides giin, this table requires tpni and numni, a pair that declarado and
                // proprietario also require.
                if (!ExisteTabela("intermediario"))
                {
                    command = "CREATE TABLE `efinanceira`.`intermediario` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "`nome_declarante` varchar(100) NOT NULL," +
                                    "`giin` varchar(19) NOT NULL," +
                                    "`tpni` varchar(2) NOT NULL," +
                                    "`numni` varchar(25) NOT NULL," +
                                    "`nome` varchar(100) NULL," +
                                    "`endereco` varchar(200) NULL," +
                                    "`municipio` varchar(100) NULL," +
                                    "`uf` varchar(2) NULL," +
                                    "`pais` varchar(2) NULL," +
                                    "`paisres` varchar(2) NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Intermediario." + Environment.NewLine;
                    }
                }

                // tpdecla, numnif and paisnif are nullable, while tpni and numni are required.
                if (!ExisteTabela("declarado"))
                {
                    command = "CREATE TABLE `efinanceira`.`declarado` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "`nome_declarante` varchar(100) NOT NULL," +
                                    "`tpni` varchar(2) NOT NULL," +
                                    "`numni` varchar(25) NOT NULL," +
                                    "`tpdecla` varchar(8)  NULL," +
                                    "`numnif` varchar(100)  NULL," +
                                    "`paisnif` varchar(2)  NULL," +
                                    "`nome` varchar(100) NULL," +
                                    "`dtnasc` varchar(10) NULL," +
                                    "`endereco` varchar(200) NULL," +
                                    "`paisend` varchar(2) NULL," +
                                    "`paisres` varchar(2) NULL," +
                                    "`paisnac` varchar(2) NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Declarado." + Environment.NewLine;
                    }
                }

                // Stores id_declarado and nome_declarado next to id_declarante. These ids are
                // varchar(9) while each table's own id is int(11), and no foreign keys are
                // declared, so the database does not enforce any link between rows.
                if (!ExisteTabela("proprietario"))
                {
                    command = "CREATE TABLE `efinanceira`.`proprietario` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarado` varchar(9) NOT NULL," +
                                    "`nome_declarado` varchar(100) NOT NULL," +
                                    "`tpni` varchar(2) NOT NULL," +
                                    "`numni` varchar(25) NOT NULL," +
                                    "`numnif` varchar(100)  NULL," +
                                    "`paisnif` varchar(2)  NULL," +
                                    "`nome` varchar(100) NULL," +
                                    "`dtnasc` varchar(10) NULL," +
                                    "`endereco` varchar(200) NULL," +
                                    "`paisend` varchar(2) NULL," +
                                    "`paisres` varchar(2) NULL," +
                                    "`paisnac` varchar(2) NULL," +
                                    "`reporta` varchar(2) NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Proprietario." + Environment.NewLine;
                    }
                }

                // Each numeric(19,2) column keeps 17 digits before the decimal point and 2 after,
                // so the largest value it can hold is 99999999999999999.99.
                if (!ExisteTabela("movimento"))
                {
                    command = "CREATE TABLE `efinanceira`.`movimento` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarado` varchar(9) NOT NULL," +
                                    "`nome_declarado` varchar(100) NOT NULL," +
                                    "`anomes` varchar(7) NOT NULL," +
                                    "`numprocjud` varchar(21) NULL," +
                                    "`numvara` varchar(2) NULL," +
                                    "`numsecao` varchar(2) NULL," +
                                    "`numsubsecao` varchar(40) NULL," +
                                    "`dtconcessao` varchar(10) NULL," +
                                    "`dtcassacao` varchar(10) NULL," +
                                    "`reportavel` varchar(2) NOT NULL," +
                                    "`tipoconta` varchar(1) NOT NULL," +
                                    "`subtipoconta` varchar(3) NOT NULL," +
                                    "`tiponumconta` varchar(10) NOT NULL," +
                                    "`numeroconta` varchar(50) NOT NULL," +
                                    "`tiporeldecla` varchar(2) NOT NULL," +
                                    "`idint` int(11) NULL," +
                                    "`nomeint` varchar(100) NULL," +
                                    "`giinint` varchar(19) NULL," +
                                    "`tpniint` varchar(19) NULL," +
                                    "`numniint` varchar(25) NULL," +
                                    "`numtitular` varchar(2) NOT NULL," +
                                    "`dtencerramento` varchar(10) NULL," +
                                    "`idpat` int(11) NULL," +
                                    "`nomepat` varchar(100) NULL," +
                                    "`giinpat` varchar(19) NULL," +
                                    "`cnpjpat` varchar(18) NULL," +
                                    "`totalcredito` numeric(19,2)  NULL," +
                                    "`totaldebito` numeric(19,2)  NULL," +
                                    "`totalcreditom` numeric(19,2)  NULL," +
                                    "`totaldebitom` numeric(19,2)  NULL," +
                                    "`valorultdia` numeric(19,2)  NULL," +
                                    "`totalpagacum` numeric(19,2)  NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    // If this CREATE fails, the error line is added to mensagem and the method
                    // still goes on to pagacumulado, cambio and controle.
                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Movimento." + Environment.NewLine;
                    }
                }

                // Holds id_movimento as varchar(9), beside anomes and an optional tipo of up to 10
                // characters.
                if (!ExisteTabela("pagacumulado"))
                {
                    command = "CREATE TABLE `efinanceira`.`pagacumulado` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_movimento` varchar(9) NOT NULL," +
                                    "`anomes` varchar(7) NOT NULL," +
                                    "`tipo` varchar(10) NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Pagamento Acumulado." + Environment.NewLine;
                    }
                }

                // Shares the columns numprocjud to dtcassacao with movimento. In place of account
                // data it keeps three numeric(19,2) totals.
                if (!ExisteTabela("cambio"))
                {
                    command = "CREATE TABLE `efinanceira`.`cambio` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`codigo` varchar(9) NOT NULL," +
                                    "`id_declarado` varchar(9) NOT NULL," +
                                    "`nome_declarado` varchar(100) NOT NULL," +
                                    "`anomes` varchar(7) NOT NULL," +
                                    "`numprocjud` varchar(21) NULL," +
                                    "`numvara` varchar(2) NULL," +
                                    "`numsecao` varchar(2) NULL," +
                                    "`numsubsecao` varchar(40) NULL," +
                                    "`dtconcessao` varchar(10) NULL," +
                                    "`dtcassacao` varchar(10) NULL," +
                                    "`totalcompra` numeric(19,2)  NULL," +
                                    "`totalvenda` numeric(19,2)  NULL," +
                                    "`totaltransf` numeric(19,2)  NULL," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Cambio." + Environment.NewLine;
                    }
                }

                // Has one nullable int(18) column named after each of several tables above, plus
                // exclusao and exclusaotot, keyed by id_declarante.
                if (!ExisteTabela("controle"))
                {
                    command = "CREATE TABLE `efinanceira`.`controle` (" +
                                    "`id` int(11) NOT NULL AUTO_INCREMENT," +
                                    "`id_declarante` varchar(9) NOT NULL," +
                                    "`declarante` int(18)NULL," +
                                    "`abertura` int(18) NULL," +
                                    "`fechamento` int(18) NULL," +
                                    "`patrocinado` int(18) NULL," +
                                    "`intermediario` int(18) NULL," +
                                    "`movimento` int(18) NULL," +
                                    "`exclusao` int(18) NULL," +
                                    "`exclusaotot` int(18) NULL," +
                                    "PRIMARY KEY (`id`)) " +
                                    "ENGINE=InnoDB AUTO_INCREMENT=0 DEFAULT CHARSET=utf8;";


                    retorno = conn.executeCommand(command);
                    if (!(retorno > -1))
                    {
                        mensagem += " - Erro ao criar a tabela de Controle." + Environment.NewLine;
                    }
                }


        }

        /// <summary>
        /// Returns true when the lookup query gives back a non-empty string. In MySQL mode it uses
        /// SHOW TABLES LIKE, which looks in the connection's current database and treats % and _ as
        /// wildcards. None of the names CriaTabelas passes contain either character, so each one
        /// matches only itself.
        /// </summary>
        Boolean ExisteTabela(string tabela)
        {
            // This local retorno hides the field of the same name, so this method leaves the
            // field's status untouched.
            Boolean retorno = false;
            string sql = "";
            String retorno2 = "";

            if (banco.Equals("MYSQL")) { sql = "show tables like '" + tabela + "'"; }
            // For any banco value other than "MYSQL" or "SQLITE", sql stays empty and that empty
            // text is what gets passed to the query.
            if (banco.Equals("SQLITE")) { sql = "SELECT name FROM sqlite_master WHERE type='table' AND name='" + tabela + "'"; }
            retorno2 = conn.executeQueryComStringRetorno(sql);

            // Any non-empty result, such as the table name the lookup returns, counts as the table
            // being present.
            if (retorno2.Equals(""))
            {
                retorno = false;
            }
            else
            {
                retorno = true;
            }
            return retorno;
        }
    }
}
