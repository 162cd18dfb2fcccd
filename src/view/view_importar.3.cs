/*
 * Imports semicolon-separated CSV files into the declaration tables, one record type per run,
 * chosen by the radio buttons. On load, LoadConfigs reads the configured import folder for
 * id_declaranteAUX and lists its .csv files in the tree view; each node click clears the checks on
 * the other nodes. btnImportar_Click builds the file path from the checked node and reads every
 * line. For each line it splits and escapes the tokens, checks the field count, blanks, code lists
 * and database lookups through conn, and inserts or updates the row only when every check passes.
 * Messages carrying line numbers are collected in one string and shown in txtSaida. In the
 * Previdência layout, header lines start blocks, and the detail lines after a header link to the
 * last inserted one.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySql.Data;
using System.Collections;
using System.IO;

namespace efinanceira.view
{
    public partial class view_importar : Form
    {

        /// <summary>
        /// Shared helper instance. The import branches use it to strip special characters from
        /// free-text fields before the blank checks and to validate CPF and CNPJ numbers. Through
        /// NewCod it also supplies the codigo value written by every INSERT and by the declarado
        /// UPDATE.
        /// </summary>
        classe.funcoes funn = new classe.funcoes();
        /// <summary>
        /// Database access shared by every branch. Each existence check calls
        /// executeQueryComStringRetorno and treats an empty string as no match. Writes go through
        /// executeCommand, except câmbio, which uses executeCommandParametros, and the previdência
        /// header, which uses executeCommand_RETID.
        /// </summary>
        classe.Conexao conn = new classe.Conexao();
        /// <summary>
        /// Import folder read by LoadConfigs from the configuration row. btnImportar_Click joins it
        /// with the text of the checked tree node to build the file path. It stays empty when no
        /// configuration row is found or its folder value is empty.
        /// </summary>
        public string pathImport = "";
        /// <summary>
        /// Id of the current declarante. LoadConfigs appends it unquoted to its query, so it must
        /// hold the id before the form's Load event runs. The Movimento, Câmbio and Previdência
        /// branches use it to find declarados and write it into each inserted row, instead of
        /// reading a declarante CNPJ from the file.
        /// </summary>
        public string id_declaranteAUX = ""; 

        /// <summary>
        /// Only builds the controls. The folder listing is filled later, in the Load handler.
        /// </summary>
        public view_importar()
        {
            InitializeComponent();
        }

        //escapa os campos antes de serem usados nas consultas
        private static string[] EscapeTokens(string[] tokens)
        {
            // Rewrites each element of the array it receives with MySqlHelper.EscapeString and
            // returns that same array, so callers pass the fresh result of Split. Escaping happens
            // after the split on ';', so each field is escaped on its own and the field count
            // checked afterwards is unchanged.
            for (int i = 0; i < tokens.Length; i++)
            {
                tokens[i] = MySql.Data.MySqlClient.MySqlHelper.EscapeString(tokens[i]);
            }
            return tokens;
        }


        /// <summary>
        /// Lets the user pick a CSV through a file dialog and copies its full path into txtArquivo.
        /// btnImportar_Click uses that path only when no tree node is checked. In the form layout,
        /// this button and txtArquivo are both hidden and disabled.
        /// </summary>
        private void btnBusca_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The filter only narrows what the dialog lists. A user can still type a name with
            // another extension, so the extension is checked again after the dialog closes.
            openFileDialog1.Filter = "CSV Files (*.csv)|*.csv";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.DefaultExt = "csv";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The comparison ignores case, so a name ending in .CSV passes. Any other
                // extension clears txtArquivo, so a path chosen earlier is not imported by
                // mistake.
                if (!string.Equals(Path.GetExtension(openFileDialog1.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtArquivo.Text = "";
                    return;
                }

                //Get the path of specified file
                txtArquivo.Text = openFileDialog1.FileName;
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the whole import synchronously on the UI thread. It first resolves the file, then
        /// runs the block of whichever radio button is checked. Each block reads all lines, then
        /// for each non-blank line splits on ';', escapes, checks the field count, validates every
        /// field, and writes the row only if nothing failed. Validation adds numbered messages to
        /// erros and sets temerro. The blocks are separate if statements, so with no radio button
        /// checked, only the closing message appears.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            // Fallback path from the hidden file picker. It is replaced below when a tree node is
            // checked.
            string path = txtArquivo.Text;

            // Only the first checked node is used; the loop stops there. The node text is a bare
            // file name listed by LoadConfigs, so the configured folder is put in front of it.
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {

                if (treeView.Nodes[i].Checked)
                {
                    // Joined with '/', which Windows file APIs accept alongside a backslash.
                    // Example: folder X and node a.csv give X/a.csv. With pathImport empty, the
                    // result is /a.csv.
                    path = pathImport + '/' + treeView.Nodes[i].Text;
                    break;
                }
            }

            // Shows the resolved path before any check runs, even when it is empty.
            MessageBox.Show(path);

            // Empty only when txtArquivo is empty and no node is checked. A checked node always
            // yields at least '/' plus its name.
            if (path.Equals(""))
            {
                MessageBox.Show("Por favor informe o arquivo a ser importado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // The import runs inside this click handler on the UI thread, so the window cannot
            // repaint until the chosen block finishes. The notice is shown before that work
            // starts.
            MessageBox.Show("As informações de validação serão exibidas assim que o processo de importação for finalizado." + Environment.NewLine +
                              "Dependendo a quantidade de registros a serem importados a aplicação pode" + Environment.NewLine +
                              "aparacer que está travada ou não respondendo, não feche ou encerre o processo, aguarde o término.",
                              "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);

            
            ////////////////////// DECLARANTE ////////////////////////////
            if (radioButton1.Checked)
            {
                // Declarante block: each row registers a new declarante with CNPJ, GIIN, name,
                // address, município code, UF, country and country of residence. It also creates a
                // folder named after the CNPJ digits. The output box is cleared first, so messages
                // from an earlier run do not stay on screen.
                txtSaida.Text = "";
                // Holds every message of this run. It is shown once, after the last row.
                string erros = "";
                // Row failure flag. Any failed check sets it, the insert runs only while it is
                // false, and it is reset at the end of each row.
                bool temerro = false;
                Int32 linhaatual = 0;

                // Reads the whole file into memory and closes the reader before any database work.
                // The file is therefore not held open during the validation queries and inserts.
                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                // The loop ends once ReadLine returns null at end of file. That null is never
                // added to the list.
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                // Rows are processed in file order, and each row is inserted before the next is
                // checked. A second row with the same CNPJ in the same file therefore fails the
                // CNPJ JÁ CADASTRADO check.
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        // Split keeps empty fields, so a;;b gives three tokens with an empty
                        // middle one. The blank checks below catch that empty token.
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // A row with fewer than 8 tokens is reported with the count found and
                        // skipped before any field is indexed, so tokens[7] below always exists.
                        // Tokens after the eighth are ignored.
                        if (tokens.Count() < 8)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 8 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        // Two copies of the first field. cnpj is cleaned to digits for validation.
                        // cnpjBuscar keeps the file's punctuation and is used in the lookup, the
                        // insert and the folder name.
                        string cnpj = tokens[0];
                        string cnpjBuscar = tokens[0];
                        string giin = tokens[1];
                        // Name and address pass through RemoveSpecialCharacters before the blank
                        // checks, so those checks see the value after that call, not the raw
                        // token.
                        string nome = funn.RemoveSpecialCharacters(tokens[2], true);
                        string endereco = funn.RemoveSpecialCharacters(tokens[3], true);
                        string codMunicipio = tokens[4];
                        string uf = tokens[5];
                        string pais = tokens[6];
                        string paisres = tokens[7];


                        // Counted only after the field-count check passes. Rows that failed it
                        // were already counted before continue.
                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        // Checked on the cleaned value: dots, dashes, slashes and commas are
                        // removed, then spaces are trimmed. For example, 12.345.678/0001-90
                        // becomes 12345678000190.
                        if (cnpj.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpj != "") && (!funn.VerificaCNPJ(cnpj)) || ((cnpj != "") && (Convert.ToDouble(cnpj) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        // Lookups use the raw token with '.' turned into ',', the same form the
                        // insert below stores. Example: 12.345.678/0001-90 is searched as
                        // 12,345,678/0001-90. All lookups and inserts of a CNPJ use this
                        // transformation, so changing it in one place alone would stop stored rows
                        // from matching.
                        string qryBuscaDeclarante = "select id from declarante where cnpj = '" + cnpjBuscar.Replace(".",",") + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarante));

                        // Any returned id means this CNPJ is already registered. The row gets an
                        // error and is not inserted.
                        if (!retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ JÁ CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (nome.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - NOME EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (endereco.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // A blank código also gets the INVÁLIDO message whenever the lookup below,
                        // run with an empty code, returns nothing.
                        if (codMunicipio.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - CÓDIGO DO MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Valid only if the municipio table has a row with this código. This block
                        // stores the code itself; the Patrocinado and Intermediário blocks store
                        // the description instead.
                        if ((conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codMunicipio + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        if (uf.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - UF EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // UF is matched against the descricao column of uf, not its codigo, so the
                        // file must carry the text stored there. The layout help shows SP.
                        if ((conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - UF INVÁLIDA" + Environment.NewLine;
                            temerro = true;
                        }
                        if (pais.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - PAÍS EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Country codes are checked against pais.codigo. The same lookup runs
                        // again below for the country of residence.
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - PAÍS INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (paisres.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisres + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        //INSERE DECLARANTE
                        if (temerro != true)
                        {

                            // Placeholders named p_xxx are swapped by plain string Replace, and
                            // each value is wrapped in single quotes. The values were already
                            // passed through EscapeString by EscapeTokens when the line was split.
                            string queryDeclarante = "INSERT into declarante (codigo,cnpj,giin,nome,endereco,municipio,uf,pais,paisres) " +
                                     "VALUES (p_codigo,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";

                            // NewCod receives the table name, and its result becomes the quoted
                            // codigo column.
                            queryDeclarante = queryDeclarante.Replace("p_codigo", "'" + funn.NewCod("declarante") + "'");
                            // Stored with '.' changed to ',', the same form the duplicate lookup
                            // above searches for.
                            queryDeclarante = queryDeclarante.Replace("p_cnpj", "'" + cnpjBuscar.Replace(".", ",") + "'");
                            queryDeclarante = queryDeclarante.Replace("p_giin", "'" + giin + "'");
                            queryDeclarante = queryDeclarante.Replace("p_nom", "'" + nome + "'");
                            queryDeclarante = queryDeclarante.Replace("p_end", "'" + endereco + "'");
                            queryDeclarante = queryDeclarante.Replace("p_muni", "'" + codMunicipio + "'");
                            queryDeclarante = queryDeclarante.Replace("p_uf", "'" + uf + "'");
                            queryDeclarante = queryDeclarante.Replace("p_pais", "'" + pais + "'");
                            queryDeclarante = queryDeclarante.Replace("p_presiden", "'" + paisres + "'");

                            // The result is used only to decide whether to create the folder.
                            int result = conn.executeCommand(queryDeclarante);

                            //CRIAR PASTA
                            if (result > 0)
                            {
                                // After a successful insert, a folder named after the CNPJ digits
                                // is created under the application's startup directory. Example:
                                // 12.345.678/0001-90 gives a folder 12345678000190. A folder that
                                // already exists is left as it is.
                                string path1 = Application.StartupPath;
                                string caminho = path1 + "\\" + cnpjBuscar.Replace(",", "").Replace("-", "").Replace("/", "").Replace(".", "");

                                if (!Directory.Exists(caminho))
                                {
                                    Directory.CreateDirectory(caminho);
                                }
                            }

                        }

                        // Reset for the next row. Without it, one failed row would block the
                        // insert of every row after it.
                        temerro = false;

                    }

                }

                // Written once after all rows. Refresh repaints the box at once, because the
                // handler is still running on the UI thread.
                txtSaida.Text = erros;
                txtSaida.Refresh();
            }
            //////////////////////////////////////////////////////////////////
            ////////////////////// ABERTURA ////////////////////////////
            if (radioButton2.Checked)
            {
                // Abertura block: one opening record per declarante, semestre and ano. Each record
                // carries the RMF contact (CPF, name, sector, phone, address) and the legal
                // representative's CPF, sector and phone. The declarante must already exist, and
                // its id and name are copied into the row.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // At least 21 tokens, matching fields 1 to 21 of the layout shown by
                        // pictureBox2. Shorter rows are reported and skipped.
                        if (tokens.Count() < 21)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 21 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        // Same split as the Declarante block. The *Buscar copies keep punctuation
                        // for lookups and storage, and the plain copies are cleaned for
                        // validation. cpfBuscar and cpfRBuscar, not cpf and cpfR, are what gets
                        // stored.
                        string cnpjBuscar = tokens[0];
                        string cnpjDeclarante = tokens[0];
                        string semestre = tokens[1];
                        string ano = tokens[2];
                        string cpf = tokens[3];
                        string cpfBuscar = tokens[3];
                        string nome = funn.RemoveSpecialCharacters(tokens[4], true);
                        string setor = funn.RemoveSpecialCharacters(tokens[5], true);
                        string ddd = tokens[6];
                        string telefone = tokens[7];
                        string ramal = tokens[8];
                        string logradouro = funn.RemoveSpecialCharacters(tokens[9], true);
                        string numero = tokens[10];
                        string complemento = funn.RemoveSpecialCharacters(tokens[11], true);
                        string bairro = funn.RemoveSpecialCharacters(tokens[12], true);
                        string cep = tokens[13];
                        string municipio = funn.RemoveSpecialCharacters(tokens[14], true);
                        string uf = tokens[15];

                        string cpfR = tokens[16];
                        string cpfRBuscar = tokens[16];
                        string setorR = tokens[17];
                        string dddR = tokens[18];
                        string telefoneR = tokens[19];
                        string ramalR = tokens[20];
                        // Filled only when the declarante is found. Otherwise they stay empty, and
                        // the period lookup below runs with an empty id.
                        string idDecl = "";
                        string nomeDecl = "";
                        // Receives the descricao column of the município found by código. That
                        // description, not the code, is stored in abertura.municipio.
                        string cod_munic_esp = "";

                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        cnpjDeclarante = cnpjDeclarante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        // Example: 123.456.789-09 becomes 12345678909 before VerificaCPF sees it.
                        cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        cpfR = cpfR.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                        if (cnpjDeclarante.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpjDeclarante != "") && (!funn.VerificaCNPJ(cnpjDeclarante)) || ((cnpjDeclarante != "") && (Convert.ToDouble(cnpjDeclarante) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        string qryBuscaDeclarante = "select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarante));

                        // Unlike the Declarante block, a declarante that is not registered is the
                        // error here.
                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            // Runs the same lookup again to read the id, then a second query for
                            // the name. Both use the same transformed CNPJ.
                            idDecl = (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));
                        }


                        if (semestre.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - SEMESTRE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Only the exact strings 1 and 2 pass. A blank semestre also fails this
                        // test, so it gets both the EM BRANCO and the INVÁLIDO message.
                        if (!semestre.Equals("1") && !semestre.Equals("2"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - SEMESTRE INVÁLIDO. INFORME 1 OU 2" + Environment.NewLine;
                            temerro = true;
                        }

                        // Ano is checked only for blank; any other text is accepted and stored.
                        if (ano.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - ANO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        //BUSCA SE PERÍODO JÁ FOI CADASTRADO
                        if (! (conn.executeQueryComStringRetorno("SELECT id from abertura WHERE id_declarante = '" + idDecl + "' and semestre = '" + semestre + "' and ano = '" + ano + "'")).Equals(""))
                        {
                            // An abertura row already exists for this declarante id, semestre and
                            // ano. Each row is inserted before the next is read, so a repeated
                            // period later in the same file also lands here.
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | PERÍODO DE ABERTURA JÁ CADASTRADO PARA ESTE DECLARANTE" + Environment.NewLine;
                            temerro = true;
                        }



                        if (cpf.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - CPF RMF EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cpf != "") && (!funn.VerificaCPF(cpf)) || ((cpf != "") && (Convert.ToDouble(cpf) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - CPF RMF INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (nome.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - NOME EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (setor.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - SETOR EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (ddd.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - DDD EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (telefone.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - TELEFONE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (logradouro.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - LOGRADOURO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (numero.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 11 - NÚMERO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (bairro.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 13 - BAIRRO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        // Dashes are removed only for this test, so a CEP made of just '-' counts
                        // as blank. The stored value keeps its dash.
                        if (cep.Replace("-", "").Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 14 - CEP EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (municipio.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 15 - CÓD. MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Here the município field went through RemoveSpecialCharacters before the
                        // lookup, unlike the Declarante block, which looks up the raw token.
                        if ((conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + municipio + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 15 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            // A second query for the same código, this time keeping its descricao
                            // for the insert.
                            cod_munic_esp = (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + municipio + "'"));
                        }

                        if (uf.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 16 - UF EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if ((conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 16 - UF INVÁLIDA" + Environment.NewLine;
                            temerro = true;
                        }


                        if (cpfR.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 17 - CPF REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cpfR != "") && (!funn.VerificaCPF(cpfR)) || ((cpfR != "") && (Convert.ToDouble(cpfR) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 17 - CPF REPRES. LEGAL INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (setorR.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 18 - SETOR REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (dddR.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 19 - DDD REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (telefoneR.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 20 - TELEFONE REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        //INSERE ABERTURA
                        if (temerro != true)
                        {

                            // Ramal, complemento and the representative's ramal have no checks and
                            // are stored as given, even when empty.
                            string queryAbertura = "INSERT into abertura (codigo,id_declarante,nome_declarante,semestre,ano,cpf,nome,setor,ddd,telefone,ramal,logradouro,numero,complemento,bairro,cep,municipio,uf,cpfR,setorR,dddR,telefoneR,ramalR) " +
                                     "VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_cpf,p_nom,p_set,p_dd,p_tel,p_ram,p_log,p_num,p_comp,p_bai,p_cep,p_muni,p_uf,p_REPcpf,p_REPset,p_REPdd,p_REPtel,p_REPram)";

                            queryAbertura = queryAbertura.Replace("p_codigo", "'" + funn.NewCod("abertura") + "'");
                            queryAbertura = queryAbertura.Replace("p_iddecl", "'" + idDecl + "'");
                            // Order matters with plain Replace. p_nomdecl must be replaced before
                            // p_nom; the other order would rewrite the start of p_nomdecl and
                            // leave the letters decl after the quoted name.
                            queryAbertura = queryAbertura.Replace("p_nomdecl", "'" + nomeDecl + "'");
                            queryAbertura = queryAbertura.Replace("p_sem", "'" + semestre + "'");
                            queryAbertura = queryAbertura.Replace("p_ano", "'" + ano + "'");
                            // Stores cpfBuscar, the raw token with '.' turned into ','. Example:
                            // 123.456.789-09 is stored as 123,456,789-09.
                            queryAbertura = queryAbertura.Replace("p_cpf", "'" + cpfBuscar.Replace(".", ",") + "'");
                            queryAbertura = queryAbertura.Replace("p_nom", "'" + nome + "'");
                            queryAbertura = queryAbertura.Replace("p_set", "'" + setor + "'");
                            queryAbertura = queryAbertura.Replace("p_dd", "'" + ddd + "'");
                            queryAbertura = queryAbertura.Replace("p_tel", "'" + telefone + "'");
                            queryAbertura = queryAbertura.Replace("p_ram", "'" + ramal + "'");
                            queryAbertura = queryAbertura.Replace("p_log", "'" + logradouro + "'");
                            queryAbertura = queryAbertura.Replace("p_num", "'" + numero + "'");
                            queryAbertura = queryAbertura.Replace("p_comp", "'" + complemento + "'");
                            queryAbertura = queryAbertura.Replace("p_bai", "'" + bairro + "'");
                            queryAbertura = queryAbertura.Replace("p_cep", "'" + cep + "'");
                            // Receives the município description found by the lookup, not the
                            // código from the file.
                            queryAbertura = queryAbertura.Replace("p_muni", "'" + cod_munic_esp + "'");
                            queryAbertura = queryAbertura.Replace("p_uf", "'" + uf + "'");
                            // The representative's CPF is stored in the same raw form with '.'
                            // turned into ','.
                            queryAbertura = queryAbertura.Replace("p_REPcpf", "'" + cpfRBuscar.Replace(".", ",") + "'");
                            queryAbertura = queryAbertura.Replace("p_REPset", "'" + setorR + "'");
                            queryAbertura = queryAbertura.Replace("p_REPdd", "'" + dddR + "'");
                            queryAbertura = queryAbertura.Replace("p_REPtel", "'" + telefoneR + "'");
                            queryAbertura = queryAbertura.Replace("p_REPram", "'" + ramalR + "'");


                            int result = conn.executeCommand(queryAbertura);

                        }

                        // Reset so a failure in this row does not block the next one.
                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();
            }
            //////////////////////////////////////////////////////////////////
            ////////////////////// FECHAMENTO ////////////////////////////
            if (radioButton3.Checked)
            {
                // Fechamento block: one closing record per declarante, semestre and ano. It
                // carries a situação especial code and a reportable-abroad country validated
                // against pais.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // At least 11 tokens; shorter rows are reported and skipped.
                        if (tokens.Count() < 11)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 11 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        string cnpjBuscar = tokens[0];
                        string cnpjDeclarante = tokens[0];
                        string semestre = tokens[1];
                        string ano = tokens[2];
                        string situacao = tokens[3];
                        string reportavel = tokens[4];
                        string mes1 = tokens[5];
                        string mes2 = tokens[6];
                        string mes3 = tokens[7];
                        string mes4 = tokens[8];
                        string mes5 = tokens[9];
                        string mes6 = tokens[10];

                        // Filled from the declarante table only when the CNPJ is found. They feed
                        // the duplicate-period check and the insert.
                        string idDecl = "";
                        string nomeDecl = "";

                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        cnpjDeclarante = cnpjDeclarante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        
                        if (cnpjDeclarante.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpjDeclarante != "") && (!funn.VerificaCNPJ(cnpjDeclarante)) || ((cnpjDeclarante != "") && (Convert.ToDouble(cnpjDeclarante) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        string qryBuscaDeclarante = "select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarante));

                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            idDecl = (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));
                        }



                        if (semestre.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - SEMESTRE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Only 1 and 2 pass. A blank value also gets the EM BRANCO message above.
                        if (!semestre.Equals("1") && !semestre.Equals("2"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - SEMESTRE INVÁLIDO. INFORME 1 OU 2" + Environment.NewLine;
                            temerro = true;
                        }


                        if (ano.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - ANO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        //BUSCA SE PERÍODO JÁ FOI CADASTRADO
                        if (!(conn.executeQueryComStringRetorno("SELECT id from fechamento WHERE id_declarante = '" + idDecl + "' and semestre = '" + semestre + "' and ano = '" + ano + "'")).Equals(""))
                        {
                            // Same duplicate-period rule as abertura, checked against the
                            // fechamento table.
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | PERÍODO DE FECHAMENTO JÁ CADASTRADO PARA ESTE DECLARANTE" + Environment.NewLine;
                            temerro = true;
                        }


                        if (situacao.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - SITUAÇÃO ESPECIAL EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Accepted situação codes are 0, 1, 2, 3 and 5. Code 4 and blank are
                        // rejected, and a blank value also gets the EM BRANCO message.
                        if (!situacao.Equals("0") && !situacao.Equals("1") && !situacao.Equals("2") && !situacao.Equals("3") && !situacao.Equals("5"))                         
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - SITUAÇÃO ESPECIAL INVÁLIDA" + Environment.NewLine;
                            temerro = true;
                        }


                        if (reportavel.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - REPORTAVEL NO EXTERIOR EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Reportável abroad must be a código of the pais table; the layout help
                        // shows US.
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + reportavel + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - REPORTAVEL NO EXTERIOR INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                       

                        //INSERE FECHAMENTO
                        if (temerro != true)
                        {

                            // Each value goes in as a quoted literal through Replace, like the
                            // other blocks.
                            string queryFechamento = "INSERT into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao) " +
                                     "VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_sit)";

                            queryFechamento = queryFechamento.Replace("p_codigo", "'" + funn.NewCod("fechamento") + "'");
                            queryFechamento = queryFechamento.Replace("p_iddecl", "'" + idDecl + "'");
                            queryFechamento = queryFechamento.Replace("p_nomdecl", "'" + nomeDecl + "'");
                            queryFechamento = queryFechamento.Replace("p_sem", "'" + semestre + "'");
                            queryFechamento = queryFechamento.Replace("p_ano", "'" + ano + "'");
                            queryFechamento = queryFechamento.Replace("p_sit", "'" + situacao + "'");
                            queryFechamento = queryFechamento.Replace("p_rep", "'" + reportavel + "'");
                            queryFechamento = queryFechamento.Replace("p_m1", "'" + mes1 + "'");
                            queryFechamento = queryFechamento.Replace("p_m2", "'" + mes2 + "'");
                            queryFechamento = queryFechamento.Replace("p_m3", "'" + mes3 + "'");
                            queryFechamento = queryFechamento.Replace("p_m4", "'" + mes4 + "'");
                            queryFechamento = queryFechamento.Replace("p_m5", "'" + mes5 + "'");
                            queryFechamento = queryFechamento.Replace("p_m6", "'" + mes6 + "'");

                            int result = conn.executeCommand(queryFechamento);

                        }

                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();
            }
            //////////////////////////////////////////////////////////////////
            ////////////////////// PATROCINADO ////////////////////////////
            if (radioButton4.Checked)
            {
                // Patrocinado block: registers a sponsored entity under an existing declarante,
                // with its own CNPJ, GIIN, name, address, município, UF and countries.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // At least 9 tokens: the declarante CNPJ, then the patrocinado's eight
                        // fields.
                        if (tokens.Count() < 9)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 9 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        // Two CNPJs per row. Each has a cleaned copy for validation
                        // (cnpjDeclarante, cnpj) and a raw copy for lookups and storage
                        // (cnpjDeclBuscar, cnpjBuscar).
                        string cnpjDeclarante = tokens[0];
                        string cnpjDeclBuscar = tokens[0];
                        string cnpj = tokens[1];
                        string cnpjBuscar = tokens[1];
                        string giin = tokens[2];
                        string nome = funn.RemoveSpecialCharacters(tokens[3], true);
                        string endereco = funn.RemoveSpecialCharacters(tokens[4], true);
                        string codMunicipio = tokens[5];
                        string uf = tokens[6];
                        string pais = tokens[7];
                        string paisres = tokens[8];

                        string idDecl = "";
                        string nomeDecl = "";
                        // Holds the município description once the lookup succeeds. That
                        // description is what gets stored.
                        string municDesc = "";

                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        cnpjDeclarante = cnpjDeclarante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        if (cnpjDeclarante.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpjDeclarante != "") && (!funn.VerificaCNPJ(cnpjDeclarante)) || ((cnpjDeclarante != "") && (Convert.ToDouble(cnpjDeclarante) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        string qryBuscaDeclarante = "select id from declarante where cnpj = '" + cnpjDeclBuscar.Replace(".", ",") + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarante));

                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            idDecl = (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjDeclBuscar.Replace(".", ",") + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjDeclBuscar.Replace(".", ",") + "'"));
                        }

                        
                        if (cnpj.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - CNPJ EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpj != "") && (!funn.VerificaCNPJ(cnpj)) || ((cnpj != "") && (Convert.ToDouble(cnpj) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - CNPJ INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        // A duplicate means the same CNPJ under the same declarante, so one CNPJ
                        // may be a patrocinado of several declarantes. If the declarante was not
                        // found, idDecl is empty and the search uses an empty id.
                        if (!(conn.executeQueryComStringRetorno("select id from patrocinado where cnpj = '" + cnpjBuscar.Replace(".", ",") + "' and id_declarante = '" + idDecl + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - CNPJ JÁ CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (nome.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - NOME EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (endereco.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if (codMunicipio.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - CÓD. MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codMunicipio + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                             // Second query for the same código, keeping the description for the
                             // insert.
                             municDesc = (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codMunicipio + "'"));
                        }

                        if (uf.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - UF EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - UF INVÁLIDA" + Environment.NewLine;
                            temerro = true;
                        }
                        if (pais.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - PAÍS EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - PAÍS INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        if (paisres.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisres + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        //INSERE Patrocinado
                        if (temerro != true)
                        {

                            // No placeholder here is contained in another one, so the order of the
                            // Replace calls below does not change the result.
                            string queryPatrocinador = "INSERT into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,endereco,municipio,uf,pais,paisres) " +
                                     "VALUES (p_codigo,p_iddec,p_decnom,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";

                            queryPatrocinador = queryPatrocinador.Replace("p_codigo", "'" + funn.NewCod("patrocinado") + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_iddec", "'" + idDecl + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_decnom", "'" + nomeDecl + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_cnpj", "'" + cnpjBuscar.Replace(".", ",") + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_giin", "'" + giin + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_nom", "'" + nome + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_end", "'" + endereco + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_muni", "'" + municDesc + "'");
                            // ToUpper is applied only to the stored values. The validation lookups
                            // above used UF and country codes as written in the file.
                            queryPatrocinador = queryPatrocinador.Replace("p_uf", "'" + uf.ToUpper() + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_pais", "'" + pais.ToUpper() + "'");
                            queryPatrocinador = queryPatrocinador.Replace("p_presiden", "'" + paisres.ToUpper() + "'");
                            
                            int result = conn.executeCommand(queryPatrocinador);

                        }

                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();
            }
            //////////////////////////////////////////////////////////////////
            /////////////////  INTERMEDIÁRIO /////////////////////////////////
            if (radioButton5.Checked)
            {
                // Intermediário block: registers an intermediary under an existing declarante. It
                // is identified by tipo NI and número NI, with GIIN, name, address, município, UF
                // and countries.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // At least 10 tokens; shorter rows are reported and skipped.
                        if (tokens.Count() < 10)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 10 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        // Only the declarante CNPJ gets a cleaned copy here. numeroNi is cleaned
                        // only inside the tipo-specific checks below.
                        string cnpjBuscar = tokens[0];
                        string cnpjDeclarante = tokens[0];
                        string giin = tokens[1];
                        string tipoNi = tokens[2];
                        string numeroNi = tokens[3];
                        string nome = funn.RemoveSpecialCharacters(tokens[4], true);
                        string endereco = funn.RemoveSpecialCharacters(tokens[5], true);
                        string codMunicipio = tokens[6];
                        string uf = tokens[7];
                        string pais = tokens[8];
                        string paisres = tokens[9];

                        string idDecl = "";
                        string nomeDecl = "";
                        string municDesc = "";

                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        cnpjDeclarante = cnpjDeclarante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        if (cnpjDeclarante.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpjDeclarante != "") && (!funn.VerificaCNPJ(cnpjDeclarante)) || ((cnpjDeclarante != "") && (Convert.ToDouble(cnpjDeclarante) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        string qryBuscaDeclarante = "select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarante));

                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            idDecl = (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));
                        }


                        if (tipoNi.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - TIPO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Accepted tipo NI codes are 1 to 7 and 99. Only 1 and 2 get a digit check
                        // below, as CPF and as CNPJ; other types take any non-blank number.
                        if (!tipoNi.Equals("1") && !tipoNi.Equals("2") && !tipoNi.Equals("3") && !tipoNi.Equals("4") && !tipoNi.Equals("5") && !tipoNi.Equals("6") && !tipoNi.Equals("7") && !tipoNi.Equals("99"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - TIPO NI INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (numeroNi.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        //VALIDAÇÃO TIPO NI E NÚMERO NI
                        if (tipoNi.Trim().Equals("1"))
                        {
                            // Validation uses a digits-only copy. numeroNi keeps its punctuation
                            // for the lookup and the insert.
                            string numni1 = numeroNi;
                            numni1 = numni1.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((numni1 != "") && (!funn.VerificaCPF(numni1)) || ((numni1 != "") && (Convert.ToDouble(numni1) == 0)))
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - CPF INVÁLIDO" + Environment.NewLine;
                                temerro = true;
                            }
                        }
                        if (tipoNi.Trim().Equals("2"))
                        {
                            string numni2 = numeroNi;
                            numni2 = numni2.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((numni2 != "") && (!funn.VerificaCNPJ(numni2)) || ((numni2 != "") && (Convert.ToDouble(numni2) == 0)))
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - CNPJ INVÁLIDO" + Environment.NewLine;
                                temerro = true;
                            }
                        }

                        // A duplicate means the same número NI under the same declarante, compared
                        // in the stored form with '.' turned into ','. The tipo NI is not part of
                        // this key.
                        string qryBuscaBD = "SELECT id from intermediario WHERE numni = '" + numeroNi.Replace(".", ",") + "' and id_declarante = '" + idDecl + "'";

                        string retornoBuscaBD = (conn.executeQueryComStringRetorno(qryBuscaBD));

                        if (!retornoBuscaBD.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - NÚMERO NI JÁ CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (nome.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - NOME EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (endereco.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (codMunicipio.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - CÓD. MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codMunicipio + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            // Keeps the description for the insert, as in the Patrocinado block.
                            municDesc = (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codMunicipio + "'"));
                        }

                        if (uf.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - UF EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - UF INVÁLIDA" + Environment.NewLine;
                            temerro = true;
                        }
                        if (pais.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - PAÍS EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - PAÍS INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        if (paisres.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisres + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        //INSERE INTERMEDIÁRIO
                        if (temerro != true)
                        {

                            // The p_tp and p_ni placeholders hold the tipo and the número NI.
                            // Neither text appears inside another placeholder of this template.
                            string queryIntermediario = "INSERT into intermediario (codigo,id_declarante,nome_declarante,giin,tpni,numni,nome,endereco,municipio,uf,pais,paisres) " +
                                     "VALUES (p_codigo,p_iddec,p_decnom,p_giin,p_tp,p_ni,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";

                            queryIntermediario = queryIntermediario.Replace("p_codigo", "'" + funn.NewCod("intermediario") + "'");
                            queryIntermediario = queryIntermediario.Replace("p_iddec", "'" + idDecl + "'");
                            queryIntermediario = queryIntermediario.Replace("p_decnom", "'" + nomeDecl + "'");
                            queryIntermediario = queryIntermediario.Replace("p_giin", "'" + giin + "'");
                            queryIntermediario = queryIntermediario.Replace("p_tp", "'" + tipoNi + "'");
                            // Stored in the same '.'-to-',' form the duplicate lookup searches
                            // for.
                            queryIntermediario = queryIntermediario.Replace("p_ni", "'" + numeroNi.Replace(".", ",") + "'");
                            queryIntermediario = queryIntermediario.Replace("p_nom", "'" + nome + "'");
                            queryIntermediario = queryIntermediario.Replace("p_end", "'" + endereco + "'");
                            queryIntermediario = queryIntermediario.Replace("p_muni", "'" + municDesc + "'");
                            queryIntermediario = queryIntermediario.Replace("p_uf", "'" + uf.ToUpper() + "'");
                            queryIntermediario = queryIntermediario.Replace("p_pais", "'" + pais.ToUpper() + "'");
                            queryIntermediario = queryIntermediario.Replace("p_presiden", "'" + paisres.ToUpper() + "'");

                            int result = conn.executeCommand(queryIntermediario);

                        }

                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();
            }
            //////////////////////////////////////////////////////////////////
            ////////////////////// DECLARADO ////////////////////////////
            if (radioButton6.Checked)
            {
                // Declarado block: registers a declared person or entity under an existing
                // declarante. When chkAtualizaDeclarado is checked, it instead updates the row
                // already stored for that número NI and declarante.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();

                // contaLinha numbers the field-count messages and linhaatual numbers the rest.
                // Both advance once per non-blank line, so they stay equal.
                Int32 contaLinha = 0;
                string linha = "";
                // Whether a declarado with this número NI already exists for the declarante. It
                // decides between insert and update. It is declared outside the loop, so every row
                // must set it.
                bool achoulinha = false;
                // Id of that existing row, used in the WHERE clause of the UPDATE.
                string idBuscaDeclarado = "";

                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        // Single quotes become spaces before the split and escaping, in this block
                        // only. A name containing an apostrophe is therefore stored with a space
                        // in its place.
                        linha = sOutput.Replace("'"," "); //remove '
                        contaLinha = contaLinha + 1;
                        string[] tokens = EscapeTokens(linha.Split(';')); //quebra linha

                        // A row with fewer than 12 tokens is reported and skipped. A row with more
                        // than 12 is reported further down, but still runs through every check.
                        if (tokens.Count() < 12)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + contaLinha.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 12 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }


                        string cnpjBuscar = tokens[0];
                        string cnpjDeclarante = tokens[0];
                        string tipoNi = tokens[1];
                        string ni = tokens[2];
                        string tipoDecla = tokens[3];
                        string niNif = tokens[4];
                        string paisNif = tokens[5];
                        string nome = funn.RemoveSpecialCharacters(tokens[6], true);
                        string dtNasc = tokens[7];
                        string endereco = funn.RemoveSpecialCharacters(tokens[8], true);

                        string paisend = tokens[9];
                        string paisresid = tokens[10];
                        string paisnac = tokens[11];

                        string idDecl = "";
                        string nomeDecl = "";

                        // Extra fields set temerro, so such a row is neither inserted nor updated.
                        if (tokens.Count() > 12)
                        {
                            erros = erros + "LINHA : " + contaLinha.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 12 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            temerro = true;
                        }


                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        cnpjDeclarante = cnpjDeclarante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        if (cnpjDeclarante.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((cnpjDeclarante != "") && (!funn.VerificaCNPJ(cnpjDeclarante)) || ((cnpjDeclarante != "") && (Convert.ToDouble(cnpjDeclarante) == 0)))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        string qryBuscaDeclarante = "select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarante));

                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            idDecl = (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjBuscar.Replace(".", ",") + "'"));
                        }


                        if (tipoNi.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - TIPO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                      
                        // Accepted tipo NI codes are 1 to 7 and 99. A blank value gets both this
                        // message and the EM BRANCO one.
                        if (!tipoNi.Equals("1") && !tipoNi.Equals("2") && !tipoNi.Equals("3") && !tipoNi.Equals("4") && !tipoNi.Equals("5") && !tipoNi.Equals("6") && !tipoNi.Equals("7") && !tipoNi.Equals("99"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - TIPO NI INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (ni.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        //VALIDAÇÃO TIPO NI E NÚMERO NI
                        if (tipoNi.Trim().Equals("1"))
                        {
                            string numni1 = ni;
                            numni1 = numni1.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((numni1 != "") && (!funn.VerificaCPF(numni1)) || ((numni1 != "") && (Convert.ToDouble(numni1) == 0)))
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - CPF INVÁLIDO" + Environment.NewLine;
                                temerro = true;
                            }
                        }
                        if (tipoNi.Trim().Equals("2"))
                        {
                            string numni2 = ni;
                            numni2 = numni2.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((numni2 != "") && (!funn.VerificaCNPJ(numni2)) || ((numni2 != "") && (Convert.ToDouble(numni2) == 0)))
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - CNPJ INVÁLIDO" + Environment.NewLine;
                                temerro = true;
                            }
                        }

                        // Looks up an existing declarado with the same stored-form número NI under
                        // the same declarante. The tipo NI is not part of this key.
                        string qryBuscaBD = "SELECT id from declarado WHERE numni = '" + ni.Replace(".", ",") + "' and id_declarante = '" + idDecl + "'";

                        string retornoBuscaBD = (conn.executeQueryComStringRetorno(qryBuscaBD));
                        // Kept for the UPDATE. It is empty when nothing was found.
                        idBuscaDeclarado = retornoBuscaBD;

                        // With the update option on, an existing row is not an error. achoulinha
                        // sends it to the UPDATE below.
                        if ((! retornoBuscaBD.Equals("")) && (chkAtualizaDeclarado.Checked))
                        {
                            achoulinha = true;
                        }

                        // Without the option, an existing row gets a message, but temerro is not
                        // set. achoulinha alone keeps the row from being inserted, and the update
                        // path needs the option, so nothing is written.
                        if (!retornoBuscaBD.Equals("") && (!chkAtualizaDeclarado.Checked))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - NÚMERO NI JÁ CADASTRADO" + Environment.NewLine;
                            achoulinha = true;
                        }


                        // A new número NI clears achoulinha. Otherwise it would keep the previous
                        // row's value, since it lives outside the loop.
                        if (retornoBuscaBD.Equals(""))
                        {
                            achoulinha = false;
                        }


                        // NIF fields are optional. The país NIF is required, and checked against
                        // pais, only when a NIF number is given.
                        if (!niNif.Equals("") && paisNif.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - PAÍS NIF BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (!niNif.Equals("") && (!paisNif.Equals("")) && (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisNif + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - PAÍS NIF INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        
                        if (nome.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - NOME EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        
                        // Birth date is optional. If nothing is left after removing slashes and
                        // spaces, as with '  /  /    ', the checks are skipped and the text is
                        // stored as written.
                        if (!dtNasc.Replace("/", "").Replace(" ", "").Equals(""))
                        {
                            DateTime result;
                            // Must match dd/MM/yyyy exactly, with two-digit day and month and
                            // four-digit year; a one-digit day fails. The null provider means the
                            // current culture supplies the date separator matched by '/'.
                            bool OutraVar = DateTime.TryParseExact(dtNasc, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out result);
                            if (!OutraVar)
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - DATA NASCIMENTO INVÁLIDA" + Environment.NewLine;
                                temerro = true;
                            }

                            // A date that parses but is earlier than dateMin gets the same message
                            // as one that does not parse.
                            DateTime dateMin = new DateTime(1900, 1, 1);

                            if (OutraVar && result < dateMin)
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - DATA NASCIMENTO INVÁLIDA" + Environment.NewLine;
                                temerro = true;
                            }
                        }


                        if (endereco.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (paisend.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - PAÍS ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisend + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - PAÍS ENDEREÇO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                       
                        if (paisresid.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 11 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisresid + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 11 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }
                        
                        
                        //INSERE DECLARADO
                        if (temerro != true && achoulinha != true)
                        {

                            // Inserted only for a new número NI (achoulinha false) when no check
                            // failed.
                            string queryDeclarante = "INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) " +
                                     "VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac)";

                            queryDeclarante = queryDeclarante.Replace("p_codigo", "'" + funn.NewCod("declarado") + "'");
                            queryDeclarante = queryDeclarante.Replace("p_iddec", "'" + idDecl + "'");
                            queryDeclarante = queryDeclarante.Replace("p_decnom", "'" + nomeDecl + "'");
                            queryDeclarante = queryDeclarante.Replace("p_tp", "'" + tipoNi + "'");
                            queryDeclarante = queryDeclarante.Replace("p_ni", "'" + ni.Replace(".", ",") + "'");
                            queryDeclarante = queryDeclarante.Replace("p_fatc", "'" + tipoDecla + "'");
                            queryDeclarante = queryDeclarante.Replace("p_numnif", "'" + niNif + "'");
                            queryDeclarante = queryDeclarante.Replace("p_paisnif", "'" + paisNif + "'");
                            queryDeclarante = queryDeclarante.Replace("p_nom", "'" + nome + "'");
                            queryDeclarante = queryDeclarante.Replace("p_nasc", "'" + dtNasc + "'");
                            queryDeclarante = queryDeclarante.Replace("p_end", "'" + endereco + "'");
                            queryDeclarante = queryDeclarante.Replace("p_paend", "'" + paisend.ToUpper() + "'");
                            queryDeclarante = queryDeclarante.Replace("p_pare", "'" + paisresid.ToUpper() + "'");
                            queryDeclarante = queryDeclarante.Replace("p_panac", "'" + paisnac.ToUpper() + "'");

                            int result = conn.executeCommand(queryDeclarante);

                        }
                        

                        //ATUALIZA DECLARADO
                        if (!temerro)
                        {
                            // Existing row, update option on, no failed check: every column is
                            // overwritten with the file's values.
                            if (achoulinha  && chkAtualizaDeclarado.Checked)
                            {
                                string queryDeclarado = "UPDATE declarado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom,tpni = p_tp, numni = p_ni, tpdecla = p_fatc, numnif = p_numnif, " +
                                                        "paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, endereco = p_end," +
                                                        "paisend = p_paend, paisres  = p_pare,  paisnac = p_panac " +
                                                        "WHERE id = p_id";

                                // p_id is replaced first and without quotes, with the id read from
                                // the lookup. No other placeholder contains the text p_id.
                                queryDeclarado = queryDeclarado.Replace("p_id", idBuscaDeclarado);
                                // The row also gets a fresh codigo from NewCod, so its codigo
                                // changes on every update.
                                queryDeclarado = queryDeclarado.Replace("p_codigo", "'" + funn.NewCod("declarado") + "'");
                                queryDeclarado = queryDeclarado.Replace("p_decid", "'" + idDecl + "'");
                                queryDeclarado = queryDeclarado.Replace("p_decnom", "'" + nomeDecl + "'");
                                queryDeclarado = queryDeclarado.Replace("p_tp", "'" + tipoNi + "'");
                                queryDeclarado = queryDeclarado.Replace("p_ni", "'" + ni.Replace(".", ",") + "'");
                                queryDeclarado = queryDeclarado.Replace("p_fatc", "'" + tipoDecla + "'");
                                queryDeclarado = queryDeclarado.Replace("p_numnif", "'" + niNif + "'");
                                queryDeclarado = queryDeclarado.Replace("p_paisnif", "'" + paisNif + "'");
                                queryDeclarado = queryDeclarado.Replace("p_nom", "'" + nome + "'");
                                queryDeclarado = queryDeclarado.Replace("p_nasc", "'" + dtNasc + "'");
                                queryDeclarado = queryDeclarado.Replace("p_end", "'" + endereco + "'");
                                queryDeclarado = queryDeclarado.Replace("p_paend", "'" + paisend.ToUpper() + "'");
                                queryDeclarado = queryDeclarado.Replace("p_pare", "'" + paisresid.ToUpper() + "'");
                                queryDeclarado = queryDeclarado.Replace("p_panac", "'" + paisnac.ToUpper() + "'");

                                int result = conn.executeCommand(queryDeclarado);
                            }
                        }

                        // Reset for the next row. achoulinha is reset separately by the lookup
                        // logic above.
                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();

            }

            //////////////////////////////////////////////////////////////////
            ////////////////////// PROPRIETARIO ////////////////////////////
            if (radioButton7.Checked)
            {
                // Proprietário block: registers an owner linked to a stored declarado, found by
                // that declarado's tipo NI and número NI. The declarante id comes from the
                // declarado row, not from the file.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra 

                        // At least 13 tokens; shorter rows are reported and skipped.
                        if (tokens.Count() < 13)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 13 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        // The first two fields identify the declarado. Fields 3 and 4 identify the
                        // proprietário itself.
                        string tipoNiDeclarado = tokens[0];
                        string niDeclarado = tokens[1];

                        string tipoNi = tokens[2];
                        string ni = tokens[3];
                        
                        string niNif = tokens[4];
                        string paisNif = tokens[5];

                        string reporta = tokens[6];

                        string nome = funn.RemoveSpecialCharacters(tokens[7], true);
                        string dtNasc = tokens[8];
                        string endereco = funn.RemoveSpecialCharacters(tokens[9], true);

                        string paisend = tokens[10];
                        string paisresid = tokens[11];
                        string paisnac = tokens[12];

                        string idDecl = "";
                        string nomeDecl = "";
                        // Receives the declarado's id_declarante, which is written to the
                        // id_declarante column of the new row.
                        string idDeclara = "";

                        linhaatual = linhaatual + 1;

                        //VALIDAÇÕES NOS CAMPOS
                        
                        if (tipoNiDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (!tipoNiDeclarado.Equals("1") && !tipoNiDeclarado.Equals("2") && !tipoNiDeclarado.Equals("3") && !tipoNiDeclarado.Equals("4") && !tipoNiDeclarado.Equals("5") && !tipoNiDeclarado.Equals("6") && !tipoNiDeclarado.Equals("7") && !tipoNiDeclarado.Equals("99"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (niDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        // The declarado is looked up by tipo NI and stored-form número NI only,
                        // without a declarante filter.
                        string qryBuscaDeclara = "select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "'";

                        string retornoBuscaDeclara = (conn.executeQueryComStringRetorno(qryBuscaDeclara));

                        if (retornoBuscaDeclara.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            // Same lookup again, reading the id, then the name and the declarante
                            // id in two more queries.
                            idDecl = (conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "'"));
                                                       
                            idDeclara   = (conn.executeQueryComStringRetorno("select id_declarante from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "'"));
                        }




                        if (tipoNi.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - TIPO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        // Accepted tipo NI codes are 1 to 7 and 99, the same set as for the
                        // declarado in field 1.
                        if (!tipoNi.Equals("1") && !tipoNi.Equals("2") && !tipoNi.Equals("3") && !tipoNi.Equals("4") && !tipoNi.Equals("5") && !tipoNi.Equals("6") && !tipoNi.Equals("7") && !tipoNi.Equals("99"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - TIPO NI INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (ni.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        //VALIDAÇÃO TIPO NI E NÚMERO NI
                        if (tipoNi.Trim().Equals("1"))
                        {
                            string numni1 = ni;
                            numni1 = numni1.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((numni1 != "") && (!funn.VerificaCPF(numni1)) || ((numni1 != "") && (Convert.ToDouble(numni1) == 0)))
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - CPF INVÁLIDO" + Environment.NewLine;
                                temerro = true;
                            }
                        }
                        if (tipoNi.Trim().Equals("2"))
                        {
                            string numni2 = ni;
                            numni2 = numni2.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((numni2 != "") && (!funn.VerificaCNPJ(numni2)) || ((numni2 != "") && (Convert.ToDouble(numni2) == 0)))
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - CNPJ INVÁLIDO" + Environment.NewLine;
                                temerro = true;
                            }
                        }



                        // A duplicate owner means the same stored-form número NI under the same
                        // declarado id. With no declarado found, the search uses an empty id.
                        string qryBuscaBD = "SELECT id from proprietario WHERE numni = '" + ni.Replace(".", ",") + "' and id_declarado = '" + retornoBuscaDeclara + "'";

                        string retornoBuscaBD = (conn.executeQueryComStringRetorno(qryBuscaBD));

                        if (!retornoBuscaBD.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - NÚMERO NI JÁ CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (!niNif.Equals("") && paisNif.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - PAÍS NIF BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (!niNif.Equals("") && (!paisNif.Equals("")) && (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisNif + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - PAÍS NIF INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (reporta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - REPORTAVEL EXTERIOR EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Reportável abroad must be a pais código. A blank value gets both
                        // messages.
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + reporta + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - REPORTAVEL EXTERIOR INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                       
                        if (nome.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - NOME EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        
                       
                        if (endereco.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (paisend.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 11 - PAÍS ENDEREÇO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisend + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 11 - PAÍS ENDEREÇO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (paisresid.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 12 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisresid + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 12 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        
                        //INSERE DONO DA CONTA
                        if (temerro != true)
                        {

                            // p_pk receives idDeclara, the declarante id read from the declarado
                            // row. p_yiddecla receives the declarado id returned by the first
                            // lookup.
                            string queryProprietario = "INSERT into proprietario (codigo,id_declarante,id_declarado,nome_declarado,tpni,numni,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac,reporta) " +
                                     "VALUES (p_codigo,p_pk,p_yiddecla,p_ynomdecla,p_tp,p_ni,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac,p_report)";

                            queryProprietario = queryProprietario.Replace("p_codigo", "'" + funn.NewCod("proprietario") + "'");
                            queryProprietario = queryProprietario.Replace("p_pk", "'" + idDeclara + "'");
                            queryProprietario = queryProprietario.Replace("p_yiddecla", "'" + retornoBuscaDeclara + "'");
                            queryProprietario = queryProprietario.Replace("p_ynomdecla", "'" + nomeDecl + "'");
                            queryProprietario = queryProprietario.Replace("p_tp", "'" + tipoNi + "'");
                            queryProprietario = queryProprietario.Replace("p_ni", "'" + ni.Replace(".", ",") + "'");
                            queryProprietario = queryProprietario.Replace("p_numnif", "'" + niNif + "'");
                            queryProprietario = queryProprietario.Replace("p_paisnif", "'" + paisNif + "'");
                            queryProprietario = queryProprietario.Replace("p_nom", "'" + nome + "'");
                            // The birth date is stored as written; this block does not parse it.
                            queryProprietario = queryProprietario.Replace("p_nasc", "'" + dtNasc + "'");
                            queryProprietario = queryProprietario.Replace("p_end", "'" + endereco + "'");
                            queryProprietario = queryProprietario.Replace("p_paend", "'" + paisend.ToUpper() + "'");
                            queryProprietario = queryProprietario.Replace("p_pare", "'" + paisresid.ToUpper() + "'");
                            queryProprietario = queryProprietario.Replace("p_panac", "'" + paisnac.ToUpper() + "'");
                            queryProprietario = queryProprietario.Replace("p_report", "'" + reporta.ToUpper() + "'");


                            int result = conn.executeCommand(queryProprietario);

                        }

                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();
            }
            //////////////////////////////////////////////////////////////////
            ////////////////////// MOVIMENTO ////////////////////////////
            if (radioButton8.Checked)
            {
                // Movimento block (radio button captioned Conta): one account record per
                // declarado, month and account, for the declarante in id_declaranteAUX. Depending
                // on the relation and the subtype, it also copies intermediário or patrocinado
                // data into the row.
                txtSaida.Text = "";
                string erros= "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // At least 20 tokens, fields 1 to 20 of the layout. Shorter rows are
                        // reported and skipped.
                        if (tokens.Count() < 20)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 20 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        string tipoNiDeclarado = tokens[0];
                        string niDeclarado = tokens[1];
                        string anoMes = tokens[2];
                        string reportavel = tokens[3];
                        string tipoConta = tokens[4];
                        string subTipoConta = tokens[5];
                        string tipoNumConta = tokens[6];
                        string numConta = tokens[7];
                        string relacaoDeclarado = tokens[8];
                        string numTitular = tokens[9];
                        string dataEncerramento = tokens[10];
                        string tipoNiIntermediario = tokens[11];
                        string niIntermediario = tokens[12];
                        string cnpjPatrocinado = tokens[13];
                        string totalCredito = tokens[14];
                        string totalDebito = tokens[15];
                        string totalCredMesmaTitula = tokens[16];
                        string totalDebMesmaTitula = tokens[17];
                        string totalUltimoDia = tokens[18];
                        string totalPgtoAcumula = tokens[19];

                        string codDeclara = "";
                        string nomeDecl = "";

                        linhaatual = linhaatual + 1;

                        // Defaults written when no intermediário is looked up: id -1 and empty
                        // texts. The id goes into the SQL without quotes, so -1 stays a number.
                        string idInstfin = "-1";
                        string nomeInstfin = "";
                        string giinInstfin = "";
                        string tpniInstfin = "";
                        string numniInstfin = "";

                        // The same kind of defaults for the patrocinado, used when the subtype
                        // does not require one.
                        string idpat = "-1";
                        string nomepat = "";
                        string giinpat = "";
                        string cnpjpat = "";

                        //VALIDAÇÕES NOS CAMPOS
                        if (tipoNiDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (!tipoNiDeclarado.Equals("1") && !tipoNiDeclarado.Equals("2") && !tipoNiDeclarado.Equals("3") && !tipoNiDeclarado.Equals("4") && !tipoNiDeclarado.Equals("5") && !tipoNiDeclarado.Equals("6") && !tipoNiDeclarado.Equals("7") && !tipoNiDeclarado.Equals("99"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (niDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        // The declarado must belong to the declarante in id_declaranteAUX, matched
                        // on tipo NI and stored-form número NI.
                        string qryBuscaDeclarado = "select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarado));

                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            codDeclara = (conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'"));
                        }



                        if (anoMes.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - ANO/MÊS EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (reportavel.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - REPORTAVEL EXTERIOR EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if ((conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + reportavel + "'")).Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 4 - REPORTAVEL EXTERIOR INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (tipoConta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - TIPO DE CONTA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // The blank case is excluded here, so a blank tipo de conta gets only the
                        // EM BRANCO message. The earlier blocks report blank code fields twice.
                        if (!tipoConta.Equals("") && !tipoConta.Equals("1") && !tipoConta.Equals("2") && !tipoConta.Equals("3") && !tipoConta.Equals("4") && !tipoConta.Equals("5"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 5 - TIPO DE CONTA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (subTipoConta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - SUBTIPO DE CONTA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Accepted subtypes: 101 to 104, 198, 199, 201 to 203, 299, 301 to 303,
                        // 399, 401, 402, 499 and 599.
                        if (!subTipoConta.Equals("") && !subTipoConta.Equals("101") && !subTipoConta.Equals("102") && !subTipoConta.Equals("103") && !subTipoConta.Equals("104") && !subTipoConta.Equals("198") && !subTipoConta.Equals("199") && !subTipoConta.Equals("201") && !subTipoConta.Equals("202") && !subTipoConta.Equals("203")
                            && !subTipoConta.Equals("299") && !subTipoConta.Equals("301") && !subTipoConta.Equals("302") && !subTipoConta.Equals("303") && !subTipoConta.Equals("399") && !subTipoConta.Equals("401") && !subTipoConta.Equals("402") && !subTipoConta.Equals("499") && !subTipoConta.Equals("599"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 6 - SUBTIPO DE CONTA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (tipoNumConta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - TIPO NÚMERO DE CONTA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Accepted values are OECD601 to OECD605, compared case-sensitively. The
                        // stored value is upper-cased as well.
                        if (!tipoNumConta.Equals("") && !tipoNumConta.Equals("OECD601") && !tipoNumConta.Equals("OECD602") && !tipoNumConta.Equals("OECD603") && !tipoNumConta.Equals("OECD604") && !tipoNumConta.Equals("OECD605"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - TIPO NÚMERO DE CONTA INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (numConta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 8 - NÚMERO DE CONTA EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (relacaoDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - TIPO DE RELAÇÃO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        // Accepted relation codes are 1 to 6 and 17.
                        if (!relacaoDeclarado.Equals("") && !relacaoDeclarado.Equals("1") && !relacaoDeclarado.Equals("2") && !relacaoDeclarado.Equals("3") && !relacaoDeclarado.Equals("4") && !relacaoDeclarado.Equals("5") && !relacaoDeclarado.Equals("6") && !relacaoDeclarado.Equals("17"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 9 - TIPO DE RELAÇÃO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (numTitular.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 10 - NÚMERO DE TITULARES EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        // Relation 4 requires the intermediário's tipo NI and número NI. Other
                        // relations ignore fields 12 and 13.
                        if (!relacaoDeclarado.Equals("") && relacaoDeclarado.Equals("4") && tipoNiIntermediario.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 12 - TIPO NI DO INTERMEDIÁRIO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if (!relacaoDeclarado.Equals("") && relacaoDeclarado.Equals("4") && niIntermediario.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 13 - NÚMERO NI DO INTERMEDIÁRIO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }
                        if (!relacaoDeclarado.Equals("") && relacaoDeclarado.Equals("4") && !niIntermediario.Equals("") && !tipoNiIntermediario.Equals(""))
                        {
                            // The intermediário is looked up by tipo NI and stored-form número NI,
                            // without a declarante filter.
                            string qryBuscaInstfin = "Select id,nome,giin,tpni,numni from intermediario where tpni = '" + tipoNiIntermediario + "' and numni = '" + niIntermediario.Replace(".", ",") + "'";

                            // The 5 asks for five columns. The result is split on '|' and read
                            // from index 1 on, so index 0 is not used.
                            string aux01 = (conn.executeQueryComStringRetorno(qryBuscaInstfin, 5));
                            string[] retornoBuscaInstfin = aux01.Split('|');

                            // A result with no '|' splits into one piece and counts as not found.
                            // The row fails, and the defaults stay in place.
                            if (retornoBuscaInstfin.Count() <= 1)
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | INTERMEDIÁRIO NÃO ENCONTRADO" + Environment.NewLine;
                                temerro = true;
                            }
                            else
                            {
                                // Indexes 1 to 5 follow the column order of the SELECT: id, nome,
                                // giin, tpni, numni.
                                idInstfin = retornoBuscaInstfin[1];
                                nomeInstfin = retornoBuscaInstfin[2];
                                giinInstfin = retornoBuscaInstfin[3];
                                tpniInstfin = retornoBuscaInstfin[4];
                                numniInstfin = retornoBuscaInstfin[5];
                            }

                        }


                        // Subtypes 301, 302 and 303 require the patrocinado whose CNPJ is in field
                        // 14, searched in the stored form with '.' turned into ','. Other subtypes
                        // keep the defaults.
                        if (!subTipoConta.Equals("") && (subTipoConta.Equals("301") || subTipoConta.Equals("302") || subTipoConta.Equals("303")))
                        {
                            string qryBuscaPatro = "Select id,nome,giin,cnpj from patrocinado where cnpj = '" + cnpjPatrocinado.Replace(".", ",") + "'";

                            string aux02 = (conn.executeQueryComStringRetorno(qryBuscaPatro, 4));
                            string[] retornoBuscaPatro = aux02.Split('|');

                            if (retornoBuscaPatro.Count() <= 1)
                            {
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | PATROCINADO NÃO ENCONTRADO" + Environment.NewLine;
                                temerro = true;
                            }
                            else
                            {
                                // Indexes 1 to 4 map to id, nome, giin and cnpj of the SELECT.
                                idpat = retornoBuscaPatro[1];
                                nomepat = retornoBuscaPatro[2];
                                giinpat = retornoBuscaPatro[3];
                                cnpjpat = retornoBuscaPatro[4];
                            }
                        }



                        //BUSCA SE MOVIMENTO JÁ FOI CADASTRADO
                        string qryBusca = "select id from movimento where id_declarante = '" + id_declaranteAUX + "' and id_declarado = '" + codDeclara + "' and anomes = '" + anoMes + "' and tipoconta = '" + tipoConta + "' and" +
                                                                " subtipoconta = '" + subTipoConta + "' and tiponumconta = '" + tipoNumConta + "' and numeroconta = '" + numConta + "'";

                        // Duplicate key: declarante, declarado, anomes, tipo, subtipo, tipo número
                        // and número de conta. If the declarado was not found, codDeclara is empty
                        // and the search uses an empty id.
                        string retornoConsulta = (conn.executeQueryComStringRetorno(qryBusca));

                        if (!retornoConsulta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | MOVIMENTO JÁ CADASTRADO : Declarado+AnoMes+TipoConta+SubTipoConta+TipoNumConta+NumeroConta" + Environment.NewLine;
                            temerro = true;
                        }


                        if (!temerro)
                        {

                            // The template uses @name placeholders, but they are replaced as text
                            // like the p_ ones. @tiporeldecla is replaced before @tipoconta; no
                            // shorter name in this template is a prefix of a longer one.
                            string queryMovimento = "INSERT into movimento (codigo,id_declarante,id_declarado,nome_declarado,anomes,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,idint,nomeint,giinint,tpniint,numniint," +
                                                    "numtitular,dtencerramento,idpat,nomepat,giinpat,cnpjpat,totalcredito,totaldebito,totalcreditom,totaldebitom,valorultdia,totalpagacum,geradoXML,idevento,xml,tppagacum) " +
                                                    "VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@reportavel,@tipoconta,@subtipoconta,@tiponumconta,@numeroconta,@tiporeldecla,@idint,@nomeint,@giinint,@tpniint,@numniint," +
                                                    "@numtitular,@dtencerramento,@idpat,@nomepat,@giinpat,@cnpjpat,@totalcredito,@totaldebito,@totalcremesma,@totaldebmesma,@valorultdia,@totalpagacum,@geradoXML,@idevento,@xml,@tppagacum)";

                            queryMovimento = queryMovimento.Replace("@codigo", "'" + funn.NewCod("movimento") + "'");
                            queryMovimento = queryMovimento.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");
                            queryMovimento = queryMovimento.Replace("@id_declarado", "'" + Convert.ToString(codDeclara) + "'");
                            queryMovimento = queryMovimento.Replace("@nome_declarado", "'" + nomeDecl + "'");
                            queryMovimento = queryMovimento.Replace("@anomes", "'" + anoMes + "'");
                            queryMovimento = queryMovimento.Replace("@reportavel", "'" + reportavel.ToUpper() + "'");
                            queryMovimento = queryMovimento.Replace("@tipoconta", "'" + tipoConta + "'");
                            queryMovimento = queryMovimento.Replace("@subtipoconta", "'" + subTipoConta + "'");
                            queryMovimento = queryMovimento.Replace("@tiponumconta", "'" + tipoNumConta.ToUpper() + "'");
                            queryMovimento = queryMovimento.Replace("@numeroconta", "'" + numConta + "'");
                            queryMovimento = queryMovimento.Replace("@tiporeldecla", "'" + relacaoDeclarado + "'");
                            // Inserted unquoted: either the id read from intermediario or the
                            // default -1.
                            queryMovimento = queryMovimento.Replace("@idint", idInstfin);
                            queryMovimento = queryMovimento.Replace("@nomeint", "'" + nomeInstfin + "'");
                            queryMovimento = queryMovimento.Replace("@giinint", "'" + giinInstfin + "'");
                            queryMovimento = queryMovimento.Replace("@tpniint", "'" + tpniInstfin + "'");
                            queryMovimento = queryMovimento.Replace("@numniint", "'" + numniInstfin + "'");
                            queryMovimento = queryMovimento.Replace("@numtitular", "'" + numTitular + "'");
                            queryMovimento = queryMovimento.Replace("@dtencerramento", "'" + dataEncerramento + "'");
                            // Same rule for the patrocinado id: the value read from the lookup, or
                            // -1.
                            queryMovimento = queryMovimento.Replace("@idpat", idpat);
                            queryMovimento = queryMovimento.Replace("@nomepat", "'" + nomepat + "'");
                            queryMovimento = queryMovimento.Replace("@giinpat", "'" + giinpat + "'");
                            queryMovimento = queryMovimento.Replace("@cnpjpat", "'" + cnpjpat + "'");
                            // Converts Brazilian notation to a dot-decimal string: thousands dots
                            // are dropped and the comma becomes the decimal point. Example:
                            // 1.234,56 becomes 1234.56 and 0,00 becomes 0.00. Inputs must use
                            // comma decimals, since 12.50 would become 1250.
                            queryMovimento = queryMovimento.Replace("@totalcredito", "'" + totalCredito.Replace(".", "").Replace(",", ".") + "'");
                            queryMovimento = queryMovimento.Replace("@totaldebito", "'" + totalDebito.Replace(".", "").Replace(",", ".") + "'");
                            queryMovimento = queryMovimento.Replace("@totalcremesma", "'" + totalCredMesmaTitula.Replace(".", "").Replace(",", ".") + "'");
                            queryMovimento = queryMovimento.Replace("@totaldebmesma", "'" + totalDebMesmaTitula.Replace(".", "").Replace(",", ".") + "'");
                            queryMovimento = queryMovimento.Replace("@valorultdia", "'" + totalUltimoDia.Replace(".", "").Replace(",", ".") + "'");
                            queryMovimento = queryMovimento.Replace("@totalpagacum", "'" + totalPgtoAcumula.Replace(".", "").Replace(",", ".") + "'");
                            // New rows start with geradoXML set to NAO and empty idevento, xml and
                            // tppagacum.
                            queryMovimento = queryMovimento.Replace("@geradoXML", "'NAO'");
                            queryMovimento = queryMovimento.Replace("@idevento", "''");
                            queryMovimento = queryMovimento.Replace("@xml", "''");
                            queryMovimento = queryMovimento.Replace("@tppagacum", "''");

                            int result = conn.executeCommand(queryMovimento);

                        }

                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();

            }
            //////////////////////////////////////////////////////////////////
            ////////////////////// CAMBIO ////////////////////////////
            if (radioButton9.Checked)
            {
                // Câmbio block: monthly foreign-exchange totals (purchases, sales, transfers) per
                // declarado of the declarante in id_declaranteAUX.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    if (!sOutput.Equals(""))
                    {
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        // At least 6 tokens; shorter rows are reported and skipped.
                        if (tokens.Count() < 6)
                        {
                            linhaatual = linhaatual + 1;
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 6 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                            continue;
                        }

                        string tipoNiDeclarado = tokens[0];
                        string niDeclarado = tokens[1];
                        string anoMes = tokens[2];
                        string compraTotal = tokens[3];
                        string vendaTotal = tokens[4];
                        string transTotal = tokens[5];

                        string codDeclara = "";
                        string nomeDecl = "";


                        linhaatual = linhaatual + 1;

                        if (tipoNiDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }

                        if (!tipoNiDeclarado.Equals("1") && !tipoNiDeclarado.Equals("2") && !tipoNiDeclarado.Equals("3") && !tipoNiDeclarado.Equals("4") && !tipoNiDeclarado.Equals("5") && !tipoNiDeclarado.Equals("6") && !tipoNiDeclarado.Equals("7") && !tipoNiDeclarado.Equals("99"))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                            temerro = true;
                        }


                        if (niDeclarado.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        // Same declarado lookup as the Movimento block, restricted to
                        // id_declaranteAUX.
                        string qryBuscaDeclarado = "select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'";

                        string retornoBusca = (conn.executeQueryComStringRetorno(qryBuscaDeclarado));

                        if (retornoBusca.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                            temerro = true;
                        }
                        else
                        {
                            codDeclara = (conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'"));

                            nomeDecl = (conn.executeQueryComStringRetorno("select nome from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'"));
                        }



                        if (anoMes.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - ANO/MÊS EM BRANCO" + Environment.NewLine;
                            temerro = true;
                        }


                        //BUSCA SE CÂMBIO JÁ FOI CADASTRADO
                        string qryBusca = "select id from cambio where id_declarante = '" + id_declaranteAUX + "' and id_declarado = '" + codDeclara + "' and anomes = '" + anoMes + "'";

                        // Allows one câmbio row per declarante, declarado and anomes. A second row
                        // for the same month in the same file is rejected, because the first was
                        // already inserted.
                        string retornoConsulta = (conn.executeQueryComStringRetorno(qryBusca));

                        if (!retornoConsulta.Equals(""))
                        {
                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CÂMBIO JÁ CADASTRADO : Declarado+AnoMes" + Environment.NewLine;
                            temerro = true;
                        }


                        if (!temerro)
                        {

                            // @geradoXML is not replaced in the text. executeCommandParametros
                            // receives it below as a named parameter with the value NAO, while
                            // every other placeholder is replaced as text.
                            string queryCambio = "INSERT into cambio (codigo,id_declarante,id_declarado,nome_declarado,anomes,totalcompra,totalvenda,totaltransf,geradoXML,idevento,xml) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado," +
                                                 "@anomes,@totalcompra,@totalvenda,@totaltransf,@geradoXML,@idevento,@xml)";

                            queryCambio = queryCambio.Replace("@codigo", "'" + funn.NewCod("cambio") + "'");
                            queryCambio = queryCambio.Replace("@id_declarado", "'" + Convert.ToString(codDeclara) + "'");
                            queryCambio = queryCambio.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");
                            queryCambio = queryCambio.Replace("@nome_declarado", "'" + nomeDecl + "'");
                            queryCambio = queryCambio.Replace("@anomes", "'" + anoMes + "'");
                            // Same money conversion as the Movimento block. Example: 10.000,00 is
                            // stored as 10000.00.
                            queryCambio = queryCambio.Replace("@totalcompra", "'" + compraTotal.ToString().Replace(".", "").Replace(",", ".") + "'");
                            queryCambio = queryCambio.Replace("@totalvenda", "'" + vendaTotal.ToString().Replace(".", "").Replace(",", ".") + "'");
                            queryCambio = queryCambio.Replace("@totaltransf", "'" + transTotal.ToString().Replace(".", "").Replace(",", ".") + "'");
                            queryCambio = queryCambio.Replace("@idevento", "''");
                            queryCambio = queryCambio.Replace("@xml", "''");

                            int result = conn.executeCommandParametros(queryCambio, "@geradoXML", "NAO");

                        }

                        temerro = false;

                    }

                }

                txtSaida.Text = erros;
                txtSaida.Refresh();
            }

            //////////////////////////////////////////////////////////////////
            ////////////////////// PREVIDENCIA ////////////////////////////
            if (radioButton10.Checked)
            {
                // Previdência block: the file is a sequence of blocks. A 12-field header, whose
                // first field is not A, R, B or P, creates a previdencia row. The A, R, B and P
                // lines after it create aplicação, resgate, benefício and portabilidade rows that
                // point to that header. Unlike the other blocks, temerro is not reset per line, so
                // a failure blocks the detail lines after it until a later header's declarado is
                // found.
                txtSaida.Text = "";
                string erros = "";
                bool temerro = false;
                Int32 linhaatual = 0;

                // Id of the last inserted header, kept across loop iterations; -1 until a header
                // is inserted.
                Int64 idPrev = -1;
                // anomes of that header, copied into each detail row.
                string anomesPrev = "";

                StreamReader objReader = new StreamReader(path, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();
                foreach (string sOutput in arrText)
                {
                    // Counted before the blank test, so LINHA numbers here follow the physical
                    // lines of the file, blanks included.
                    linhaatual = linhaatual + 1;
                    if (!sOutput.Equals(""))
                    {
                        //inicio
                        string[] tokens = EscapeTokens(sOutput.Split(';')); //quebra linha

                        //cabeçalho
                        if (!tokens[0].Equals("A") && !tokens[0].Equals("R") && !tokens[0].Equals("B") && !tokens[0].Equals("P"))
                        {

                            // A header must have exactly 12 tokens. Any other count is reported
                            // and sets temerro, which stops the detail lines that follow.
                            if (tokens.Count() == 12)
                            {
                                string tipoNiDeclarado = tokens[0];
                                string niDeclarado = tokens[1];
                                string anoMes = tokens[2];
                                string numProposta = tokens[3];
                                string numProcesso = tokens[4];
                                string tpProduto = tokens[5];
                                string OpcTributacao = tokens[6];
                                string tpPlano = tokens[7];
                                string saldoInicioPrin = tokens[8];
                                string saldoInicioRend = tokens[9];
                                string saldoFimPrin = tokens[10];
                                string saldoFimRend = tokens[11];

                                //valida Tipo de Produto
                                if (tpProduto.Length == 1)
                                {
                                    // A one-digit code is padded, so 7 becomes 07, which then maps
                                    // to its description.
                                    tpProduto = tpProduto.PadLeft(2, '0');
                                }
                                // Known codes are replaced by their description text, which is
                                // both what is stored and what the duplicate check compares.
                                // Unknown codes pass through unchanged, without a message.
                                switch (tpProduto)
                                {
                                    case "01":
                                        tpProduto = "01 - Previdência Tradicional";
                                        break;
                                    case "02":
                                        tpProduto = "02 - Previdência Tradicional FGB";
                                        break;
                                    case "03":
                                        tpProduto = "03 – PGBL";
                                        break;
                                    case "04":
                                        tpProduto = "04 – PAGP";
                                        break;
                                    case "05":
                                        tpProduto = "05 – PRGP";
                                        break;
                                    case "06":
                                        tpProduto = "06 - VI Tradicional";
                                        break;
                                    case "07":
                                        tpProduto = "07 – VGBL";
                                        break;
                                    case "08":
                                        tpProduto = "08 – VAGP";
                                        break;
                                    case "09":
                                        tpProduto = "09 – VRGP";
                                        break;
                                    case "90":
                                        tpProduto = "90- Contribuições Extraordinárias para o equacionamento de déficit";
                                        break;
                                    case "99":
                                        tpProduto = "99 – não tem a informação";
                                        break;
                                }

                                //valida tpPlano
                                if (tpPlano.Length == 1)
                                {
                                    // Same padding for tipo de plano. Codes 01 to 12, 90 and 99
                                    // map to descriptions, and others pass through as given.
                                    tpPlano = tpPlano.PadLeft(2, '0');
                                }
                                switch (tpPlano)
                                {
                                    case "01":
                                        tpPlano = "01 - Pagamento único por sobrevivência";
                                        break;
                                    case "02":
                                        tpPlano = "02 - Pecúlio cobertura temporária";
                                        break;
                                    case "03":
                                        tpPlano = "03 - Pecúlio cobertura vitalícia";
                                        break;
                                    case "04":
                                        tpPlano = "04 - Renda certa";
                                        break;
                                    case "05":
                                        tpPlano = "05 - Renda de pensão por falecimento - cobertura temporária";
                                        break;
                                    case "06":
                                        tpPlano = "06 - Renda de pensão por falecimento - cobertura vitalícia";
                                        break;
                                    case "07":
                                        tpPlano = "07 - Renda imediata";
                                        break;
                                    case "08":
                                        tpPlano = "08 - Renda por invalidez";
                                        break;
                                    case "09":
                                        tpPlano = "09 - Renda por sobrevivência - benefício definido";
                                        break;
                                    case "10":
                                        tpPlano = "10 - Renda por sobrevivência - contribuição definida";
                                        break;
                                    case "11":
                                        tpPlano = "11 - Renda temporária";
                                        break;
                                    case "12":
                                        tpPlano = "12 - Dotal";
                                        break;
                                    case "90":
                                        tpPlano = "90 - Contribuições Extraordinárias para o equacionamento de déficit";
                                        break;
                                    case "99":
                                        tpPlano = "99 - Não tem a informação";
                                        break;
                                }

                                // 1 maps to Regime Progressivo, and any other value, blank
                                // included, maps to Regime Regressivo. Since this variable no
                                // longer holds the raw token, the later check reads tokens[6]
                                // directly.
                                OpcTributacao = OpcTributacao.Equals("1") ? "1 – Regime Progressivo" : "2 – Regime Regressivo";


                                string idDecl = "";
                                string nomeDecl = "";

                                //VALIDAÇÕES NOS CAMPOS

                                if (tipoNiDeclarado.Equals(""))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                                    temerro = true;
                                }

                                if (!tipoNiDeclarado.Equals("1") && !tipoNiDeclarado.Equals("2") && !tipoNiDeclarado.Equals("3") && !tipoNiDeclarado.Equals("4") && !tipoNiDeclarado.Equals("5") && !tipoNiDeclarado.Equals("6") && !tipoNiDeclarado.Equals("7") && !tipoNiDeclarado.Equals("99"))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                                    temerro = true;
                                }


                                if (niDeclarado.Equals(""))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                                    temerro = true;
                                }


                                // One query returns id, nome and id_declarante joined by '|'.
                                // Pieces 1 and 2 are used, so index 0 is skipped.
                                string retornoBuscaDeclara = conn.executeQueryComStringRetorno("select id,nome,id_declarante from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + niDeclarado.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'", 3);

                                if (retornoBuscaDeclara.Equals(""))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                                    temerro = true;
                                }
                                else
                                {
                                    idDecl = retornoBuscaDeclara.Split('|')[1].ToString();

                                    nomeDecl = retornoBuscaDeclara.Split('|')[2].ToString();

                                    // The only place this block sets the flag to false. A header
                                    // whose declarado is found starts clean, dropping flags left
                                    // by the previous block and by the tipo NI checks above.
                                    temerro = false;
                                }


                                if (anoMes.Equals(""))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 3 - ANO/MÊS EM BRANCO" + Environment.NewLine;
                                    temerro = true;
                                }

                                // Blank is allowed here and maps to Regressivo. Anything other
                                // than 1 or 2 is rejected.
                                if (!tokens[6].Equals("") && !tokens[6].Equals("1") && !tokens[6].Equals("2"))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CAMPO 7 - OPÇÃO TRIBUTAÇÃO INVÁLIDA. INFORME 1 OU 2" + Environment.NewLine;
                                    temerro = true;
                                }

                                //BUSCA SE PREVIDENCIA JÁ FOI CADASTRADA
                                string qryBusca = "select id from previdencia where id_declarante = '" + id_declaranteAUX + "' and id_declarado = '" + idDecl + "' and anomes = '" + anoMes + "' and num_proposta = '" + numProposta + "' and num_processo = '" + numProcesso + "' and tp_produto = '" + tpProduto + "'" +
                                                    " and tp_plano = '" + tpPlano + "'  and opc_tributacao = '" + OpcTributacao + "'";

                                // Duplicate key: declarante, declarado, anomes, proposta,
                                // processo, and the mapped produto, plano and tributação
                                // descriptions.
                                string retornoConsulta = conn.executeQueryComStringRetorno(qryBusca);

                                if (!retornoConsulta.Equals(""))
                                {
                                    erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | PREVIDÊNCIA JÁ CADASTRADA : Declarado+AnoMes+NumProposta+NumProcesso+TpProduto+TpPlano+OpcTributacao" + Environment.NewLine;
                                    temerro = true;
                                }


                                if (!temerro)
                                {

                                    string queryPrevidencia = "INSERT into previdencia (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,sdini_valpri,sdini_valren,sdfim_valpri,sdfim_valren,id_declarante,opc_tributacao,geradoXML,idevento,xml) VALUES (@codigo,@id_declarado,@nome_declarado,@anomes,@num_proposta,@num_processo,@tp_produto,@tp_plano,@sdini_valpri,@sdini_valren,@sdfim_valpri,@sdfim_valren,@id_declarante,@opc_tributacao,@geradoXML,@idevento,@xml)";

                                    queryPrevidencia = queryPrevidencia.Replace("@codigo", "'" + funn.NewCod("previdencia") + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@id_declarado", "'" + Convert.ToString(idDecl) + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@nome_declarado", "'" + nomeDecl + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@anomes", "'" + anoMes + "'"); //AAAA/MM
                                    queryPrevidencia = queryPrevidencia.Replace("@num_proposta", "'" + numProposta + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@num_processo", "'" + numProcesso + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@tp_produto", "'" + tpProduto + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@opc_tributacao", "'" + OpcTributacao + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@tp_plano", "'" + tpPlano + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@sdini_valpri", "'" + saldoInicioPrin.ToString().Replace(".", "").Replace(",", ".") + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@sdini_valren", "'" + saldoInicioRend.ToString().Replace(".", "").Replace(",", ".") + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@sdfim_valpri", "'" + saldoFimPrin.ToString().Replace(".", "").Replace(",", ".") + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@sdfim_valren", "'" + saldoFimRend.ToString().Replace(".", "").Replace(",", ".") + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");
                                    queryPrevidencia = queryPrevidencia.Replace("@geradoXML", "'NAO'");
                                    queryPrevidencia = queryPrevidencia.Replace("@idevento", "''");
                                    queryPrevidencia = queryPrevidencia.Replace("@xml", "''");

                                    // The Int64 returned by executeCommand_RETID becomes idPrev.
                                    // Every following detail line writes it into id_previdencia.
                                    idPrev = conn.executeCommand_RETID(queryPrevidencia, "Previdencia");

                                    // Overwritten only together with idPrev, by the next accepted
                                    // header.
                                    anomesPrev = anoMes; //para ser usado no movimento
                                }
                            }
                            else
                            {
                                // A header-like line with the wrong count also blocks the detail
                                // lines after it, because temerro stays set.
                                erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 12 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                                temerro = true;
                            }
                        }
                        else
                        {
                            //Aplicações Previdência
                            if (!temerro)
                            {

                                // Detail lines are handled only while temerro is false. After an
                                // error in the header or in an earlier detail line of the block,
                                // they are skipped without a message.
                                if (tokens[0].Equals("A"))
                                {
                                    // Exactly 6 tokens: the letter plus five fields.
                                    if (tokens.Count() == 6)
                                    {
                                        string totContrib = tokens[1];
                                        string totManut = tokens[2];
                                        string valPartpf = tokens[3];
                                        string valPartpj = tokens[4];
                                        string cnpjpt = tokens[5];

                                        double vPartpf, vPartpj, vTotContrib;
                                        // double.TryParse uses the current culture with thousands
                                        // separators allowed. Under a comma-decimal culture,
                                        // 1.234,56 reads as 1234.56.
                                        if (!double.TryParse(valPartpf, out vPartpf) || !double.TryParse(valPartpj, out vPartpj) || !double.TryParse(totContrib, out vTotContrib))
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | VALOR INVÁLIDO" + Environment.NewLine;
                                            temerro = true;
                                        }
                                        else if (Math.Round((vPartpf + vPartpj), 2) != vTotContrib)
                                        {
                                            // The total contribution must equal PF plus PJ once
                                            // the sum is rounded to two places. Rounding removes
                                            // binary artefacts: 0,10 + 0,20 gives
                                            // 0.30000000000000004 before rounding. Example: 60,00
                                            // + 40,00 with a total of 100,00 passes; a total of
                                            // 99,99 fails.
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | O VLR. CONTRIBUICAO DEVE SER A SOMA DA VLR. PARTPF MAIS VLR. PARTPJ : " + tokens.Count().ToString() + Environment.NewLine;
                                            temerro = true;
                                        }

                                        if (!temerro)
                                        {

                                            string queryAplicacao = "INSERT into aplicacao (codigo,id_previdencia,valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart,anomes,id_declarante) " +
                                                                    "VALUES (@codigo,@id_previdencia,@valtotcontri,@valtotmanu,@valpartpf,@valpartpj,@cnpjpart,@anomes,@id_declarante)";

                                            queryAplicacao = queryAplicacao.Replace("@codigo", "'" + funn.NewCod("aplicacao") + "'");
                                            // Links the row to the current header through idPrev.
                                            queryAplicacao = queryAplicacao.Replace("@id_previdencia", "'" + Convert.ToString(idPrev) + "'");
                                            queryAplicacao = queryAplicacao.Replace("@valtotcontri", "'" + totContrib.Replace(".", "").Replace(",", ".") + "'");
                                            queryAplicacao = queryAplicacao.Replace("@valtotmanu", "'" + totManut.ToString().Replace(".", "").Replace(",", ".") + "'");
                                            queryAplicacao = queryAplicacao.Replace("@valpartpf", "'" + valPartpf.ToString().Replace(".", "").Replace(",", ".") + "'");
                                            queryAplicacao = queryAplicacao.Replace("@valpartpj", "'" + valPartpj.ToString().Replace(".", "").Replace(",", ".") + "'");
                                            queryAplicacao = queryAplicacao.Replace("@cnpjpart", "'" + cnpjpt + "'");
                                            queryAplicacao = queryAplicacao.Replace("@anomes", "'" + anomesPrev + "'");
                                            queryAplicacao = queryAplicacao.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");

                                            int result = conn.executeCommand(queryAplicacao);
                                        }
                                    }
                                    else
                                    {
                                        erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 6 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                                        temerro = true;
                                    }
                                }

                                //Resgates Previdência
                                if (tokens[0].Equals("R"))
                                {
                                    // R lines need exactly 6 tokens. Their values are converted to
                                    // dot-decimal text and inserted without parsing.
                                    if (tokens.Count() == 6)
                                    {
                                        string valAliqIrrf = tokens[1];
                                        string anosCare = tokens[2];
                                        string valPrinc = tokens[3];
                                        string valRendi = tokens[4];
                                        string valIrrf = tokens[5];

                                        string queryResg = "INSERT into resgate (codigo,id_previdencia,valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf,anomes,id_declarante) " +
                                                           "VALUES (@codigo,@id_previdencia,@valaliqirrf,@anoscaren,@valprincipal,@valrendimento,@valirrf,@anomes,@id_declarante)";

                                        queryResg = queryResg.Replace("@codigo", "'" + funn.NewCod("resgate") + "'");
                                        queryResg = queryResg.Replace("@id_previdencia", "'" + Convert.ToString(idPrev) + "'");
                                        queryResg = queryResg.Replace("@valaliqirrf", "'" + valAliqIrrf.Replace(".", "").Replace(",", ".") + "'");
                                        queryResg = queryResg.Replace("@anoscaren", "'" + anosCare.Replace(".", "").Replace(",", ".") + "'");
                                        queryResg = queryResg.Replace("@valprincipal", "'" + valPrinc.Replace(".", "").Replace(",", ".") + "'");
                                        queryResg = queryResg.Replace("@valrendimento", "'" + valRendi.ToString().Replace(".", "").Replace(",", ".") + "'");
                                        queryResg = queryResg.Replace("@valirrf", "'" + valIrrf.Replace(".", "").Replace(",", ".") + "'");
                                        queryResg = queryResg.Replace("@anomes", "'" + anomesPrev + "'");
                                        queryResg = queryResg.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");

                                        int result = conn.executeCommand(queryResg);
                                    }
                                    else
                                    {
                                        erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 5 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                                        temerro = true;
                                    }
                                }

                                //Benefícios Previdência
                                if (tokens[0].Equals("B"))
                                {
                                    // Exactly 10 tokens: the letter plus nine fields.
                                    if (tokens.Count() == 10)
                                    {
                                        string cpfp = tokens[1];
                                        string codRec = tokens[2];
                                        string prazoVig = tokens[3];
                                        string valMensalini = tokens[4];
                                        string valBruto = tokens[5];
                                        string valLiqui = tokens[6];
                                        string valIrrf = tokens[7];
                                        string aliqIrrf = tokens[8];
                                        string mesPatc = tokens[9];

                                        double vBruto, vLiqui, vIrrf, vAliqIrrf;
                                        // The single & evaluates all four TryParse calls, so every
                                        // out variable is assigned before the checks below read
                                        // it. With &&, evaluation would stop at the first failure,
                                        // and the compiler would reject the later reads.
                                        bool valoresOk = double.TryParse(valBruto, out vBruto) & double.TryParse(valLiqui, out vLiqui) & double.TryParse(valIrrf, out vIrrf) & double.TryParse(aliqIrrf, out vAliqIrrf);
                                        if (!valoresOk)
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | VALOR INVÁLIDO" + Environment.NewLine;
                                            temerro = true;
                                        }

                                        // Net must equal gross minus withheld tax after rounding.
                                        // Example: 1.000,00 gross with 75,00 IRRF needs 925,00
                                        // net.
                                        if (valoresOk && Math.Round((vBruto - vIrrf), 2) != vLiqui)
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | O VALOR LIQUIDO DIFERE DO RESULTADO ENTRE VALOR BRUTO x IMPOSTO RENDA  : " + tokens.Count().ToString() + Environment.NewLine;
                                            temerro = true;
                                        }

                                        // When tax was withheld, the rate must be positive. A zero
                                        // IRRF with a zero rate passes.
                                        if (valoresOk && vIrrf != 0 && vAliqIrrf <= 0)
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | ALIQUOTA DO IRRF NÃO INFORMADA  : " + tokens.Count().ToString() + Environment.NewLine;
                                            temerro = true;
                                        }

                                        if (!temerro)
                                        {

                                            string queryBeneficio = "INSERT into beneficio (codigo,id_previdencia,cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc,anomes,id_declarante) " +
                                                                    "VALUES (@codigo,@id_previdencia,@cpf,@codrec,@prazo,@valmensalini,@valbruto,@valliqui,@valiirf,@aliqirrf,@mesparc,@anomes,@id_declarante)";

                                            queryBeneficio = queryBeneficio.Replace("@codigo", "'" + funn.NewCod("beneficio") + "'");
                                            queryBeneficio = queryBeneficio.Replace("@id_previdencia", "'" + Convert.ToString(idPrev) + "'");
                                            queryBeneficio = queryBeneficio.Replace("@cpf", "'" + cpfp + "'");
                                            queryBeneficio = queryBeneficio.Replace("@codrec", "'" + codRec + "'");
                                            queryBeneficio = queryBeneficio.Replace("@prazo", "'" + prazoVig + "'");
                                            queryBeneficio = queryBeneficio.Replace("@valmensalini", "'" + valMensalini.Replace(".", "").Replace(",", ".") + "'");
                                            queryBeneficio = queryBeneficio.Replace("@valbruto", "'" + valBruto.Replace(".", "").Replace(",", ".") + "'");
                                            queryBeneficio = queryBeneficio.Replace("@valliqui", "'" + valLiqui.Replace(".", "").Replace(",", ".") + "'");
                                            queryBeneficio = queryBeneficio.Replace("@valiirf", "'" + valIrrf.Replace(".", "").Replace(",", ".") + "'");
                                            queryBeneficio = queryBeneficio.Replace("@aliqirrf", "'" + aliqIrrf.Replace(".", "").Replace(",", ".") + "'");
                                            queryBeneficio = queryBeneficio.Replace("@mesparc", "'" + mesPatc + "'");
                                            queryBeneficio = queryBeneficio.Replace("@anomes", "'" + anomesPrev + "'");
                                            queryBeneficio = queryBeneficio.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");

                                            int result = conn.executeCommand(queryBeneficio);
                                        }
                                    }
                                    else
                                    {
                                        erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 10 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                                        temerro = true;
                                    }
                                }


                                //Portabilidade Previdência
                                if (tokens[0].Equals("P"))
                                {
                                    if (tokens.Count() == 5)
                                    {
                                        string indica = tokens[1];
                                        string cnpj = tokens[2];
                                        string cnpb = tokens[3];
                                        string val = tokens[4];

                                        // Counts the portabilidade rows already linked to the
                                        // current header; only one is allowed per previdência.
                                        string queryPortabilidade = "Select count(*) from portabilidade where id_previdencia = '" + idPrev + "'";

                                        string countPrevidencia = conn.executeQueryComStringRetorno(queryPortabilidade);

                                        Int16 nCountPrevidencia = 0;

                                        if (!countPrevidencia.Equals(""))
                                        {
                                            // An empty result stays zero.
                                            nCountPrevidencia = Convert.ToInt16(countPrevidencia);
                                        }

                                        //somente uma Portabilidade
                                        if (nCountPrevidencia >= 1)
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | PORTABILIDADE JÁ INSERIDA, APENAS UM REGISTRO PERMITIDO" + Environment.NewLine;
                                            temerro = true;
                                        }

                                        // Indicativo must be exactly 1 (entrada) or 2 (saída). It
                                        // is replaced by a description further down.
                                        if (!indica.Equals("1") && !indica.Equals("2"))
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | INDICATIVO INVÁLIDO, INFORME 1 - ENTRADA OU 2 - SAIDA" + Environment.NewLine;
                                            temerro = true;
                                        }


                                        //CNPJ
                                        string cnpjportab = cnpj;
                                        // The CNPJ is cleaned to digits and stored that way here.
                                        // A blank CNPJ passes the test below.
                                        cnpjportab = cnpjportab.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                                        if ((cnpjportab != "") && (!funn.VerificaCNPJ(cnpjportab)) || ((cnpjportab != "") && (Convert.ToDouble(cnpjportab) == 0)))
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CNPJ INVÁLIDO" + Environment.NewLine;
                                            temerro = true;
                                        }


                                        //CNPB - NUM. PROCESSOS
                                        if (cnpb.Equals(""))
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | CNPB/NUM. PROCESSO INVÁLIDO" + Environment.NewLine;
                                            temerro = true;
                                        }

                                        //VALOR
                                        double vVal;
                                        // The value must parse with the current culture and be
                                        // non-zero.
                                        if (!double.TryParse(val, out vVal) || vVal == 0)
                                        {
                                            erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | VALOR INVÁLIDO" + Environment.NewLine;
                                            temerro = true;
                                        }



                                        // Mapping happens after validation. An invalid indicativo
                                        // becomes empty, but temerro is already set, so nothing is
                                        // inserted.
                                        if (indica.Equals("1"))
                                        {
                                            indica = "1-Para a entrada de um plano vindo de outro";
                                        }
                                        else if (indica.Equals("2"))
                                            {
                                            indica = "2-Para a saída de um plano de previdência para outro";
                                        }
                                        else
                                        {
                                            indica = "";
                                        }


                                            if (!temerro)
                                        {

                                            string queryPortaB = "INSERT into portabilidade (codigo,id_previdencia,indicativo,cnpj,cnpb,valor,anomes,id_declarante)" +
                                                                 "VALUES (@codigo,@id_previdencia,@indicativo,@cnpj,@cnpb,@valor,@anomes,@id_declarante)";

                                            queryPortaB = queryPortaB.Replace("@codigo", "'" + funn.NewCod("portabilidade") + "'");
                                            queryPortaB = queryPortaB.Replace("@id_previdencia", "'" + Convert.ToString(idPrev) + "'");
                                            queryPortaB = queryPortaB.Replace("@indicativo", "'" + indica + "'");
                                            queryPortaB = queryPortaB.Replace("@cnpj", "'" + cnpjportab + "'");
                                            queryPortaB = queryPortaB.Replace("@cnpb", "'" + cnpb + "'");
                                            // Converted from comma-decimal notation like the other
                                            // amounts. Example: 2.500,00 becomes 2500.00.
                                            queryPortaB = queryPortaB.Replace("@valor", "'" + val.ToString().Replace(".", "").Replace(",", ".") + "'");
                                            queryPortaB = queryPortaB.Replace("@anomes", "'" + anomesPrev + "'");
                                            queryPortaB = queryPortaB.Replace("@id_declarante", "'" + Convert.ToString(id_declaranteAUX) + "'");

                                            int result = conn.executeCommand(queryPortaB);
                                        }
                                    }
                                    else
                                    {
                                        erros = erros + "LINHA : " + linhaatual.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 4 CAMPOS, QUANTIDADE ENCONTRADA : " + tokens.Count().ToString() + Environment.NewLine;
                                        temerro = true;
                                    }
                                }

                            }

                        }

                        //fim

                    }

                }

                // Shown once the whole file has been read, blocks and detail lines alike.
                txtSaida.Text = erros;
                txtSaida.Refresh();

            }
            //////////////////////////////////////////////////////////////////


            MessageBox.Show("Processo finalizado.", "Importação CSV!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }


        /// <summary>
        /// Shows the Declarante layout: eight fields in the order the Declarante block reads tokens
        /// 0 to 7, with a sample line.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Declarante : " + 
                              Environment.NewLine + Environment.NewLine +
                              "1 - CNPJ : 99.999.999/9999-999" + Environment.NewLine + 
                              "2 - GIIN : BG7Y5M.YY9FC.SL.999" + Environment.NewLine + 
                              "3 - NOME : João da Silva" + Environment.NewLine +
                              "4 - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                              "5 - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                              "6 - UF : SP" + Environment.NewLine +
                              "7 - PAIS : BR" + Environment.NewLine +
                              "8 - PAIS RESIDÊNCIA : BR" + Environment.NewLine +
                              Environment.NewLine +
                              "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                              "EX : 99.999.999/9999-999;BG7Y5M.YY9FC.SL.999;João da Silva...",                             
                              "Layout Declarante", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the Abertura layout: 21 fields, the same order the Abertura block reads tokens 0
        /// to 20.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Abertura : " +
                              Environment.NewLine + Environment.NewLine +
                              "1  - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine + 
                              "2  - SEMESTRE : 1" + Environment.NewLine + 
                              "3  - ANO : 2015" + Environment.NewLine +
                              "4  - CPF REPRES. RMF : 999.999.999-99" + Environment.NewLine +
                              "5  - NOME : João Silva" + Environment.NewLine +
                              "6  - SETOR : Diretoria" + Environment.NewLine +
                              "7  - DDD : 011" + Environment.NewLine +
                              "8  - TELEFONE : 9999 9999" + Environment.NewLine +
                              "9  - RAMAL : 9999" + Environment.NewLine +
                              "10 - LOGRADOURO : Avenida Dois Corregos" + Environment.NewLine +
                              "11 - NUMERO : 100" + Environment.NewLine +
                              "12 - COMPLEMENTO : Segundo Andar" + Environment.NewLine +
                              "13 - BAIRRO : Alvorada" + Environment.NewLine +
                              "14 - CEP : 01020-675" + Environment.NewLine +
                              "15 - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                              "16 - UF : SP" + Environment.NewLine +
                              "17 - CPF REPRES. LEGAL : 999.999.999-99" + Environment.NewLine +
                              "18 - SETOR : Diretoria" + Environment.NewLine +
                              "19 - DDD : 011" + Environment.NewLine +
                              "20 - TELEFONE : 9999 9999" + Environment.NewLine +
                              "21 - RAMAL : 9999" + Environment.NewLine +
                              Environment.NewLine +
                              "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                              "EX : 99.999.999/9999-999;1;2015;999.999.999-99;João Silva...",
                              "Layout Abertura", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Shows the Fechamento layout: 11 fields, declarante CNPJ, period, situação, reportable
        /// country and six monthly counts.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Fechamento : " +
                            Environment.NewLine + Environment.NewLine +
                              "1  - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine +
                              "2  - SEMESTRE : 1" + Environment.NewLine + 
                              "3  - ANO : 2015" + Environment.NewLine + 
                              "4  - SITUAÇÃO ESPECIAL : 0" + Environment.NewLine + 
                              "5  - REPORTAVEL EXTERIOR : US" + Environment.NewLine + 
                              "6  - QTD ARQ. MÊS1 : 0" + Environment.NewLine +
                              "7  - QTD ARQ. MÊS2 : 0" + Environment.NewLine +
                              "8  - QTD ARQ. MÊS3 : 0" + Environment.NewLine +
                              "9  - QTD ARQ. MÊS4 : 0" + Environment.NewLine +
                              "10 - QTD ARQ. MÊS5 : 0" + Environment.NewLine +
                              "11 - QTD ARQ. MÊS6 : 0" + Environment.NewLine +
                            Environment.NewLine +
                              "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                              "EX : 99.999.999/9999-999;1;2015;0;US;0;0;0;0;0;0",
                            "Layout Fechamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the Patrocinado layout (pictureBox6): declarante CNPJ first, then the eight
        /// patrocinado fields.
        /// </summary>
        private void pictureBox6_Click(object sender, EventArgs e)
        {

            MessageBox.Show("Layout de Importação do Patrocinado : " +
                            Environment.NewLine + Environment.NewLine +
                            "1 - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine +
                            "2 - CNPJ : 99.999.999/9999-999" + Environment.NewLine +
                            "3 - GIIN : BG7Y5M.YY9FC.SL.999" + Environment.NewLine +
                            "4 - NOME : João Silva" + Environment.NewLine +
                            "5 - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "6 - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                            "7 - UF : SP" + Environment.NewLine +
                            "8 - PAIS : BR" + Environment.NewLine +
                            "9 - PAIS RESIDÊNCIA : BR" + Environment.NewLine +
                            Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;99.999.999/9999-999;BG7Y5M.YY9FC.SL.999;João Silva...",
                            "Layout Patrocinado", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the Intermediário layout (pictureBox5): 10 fields, including tipo NI and número NI
        /// in positions 3 and 4.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Intermediário : " +
                            Environment.NewLine + Environment.NewLine +
                            "1  - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine +
                            "2  - GIIN : BG7Y5M.YY9FC.SL.999" + Environment.NewLine +
                            "3  - TIPO NI : 1" + Environment.NewLine +
                            "4  - NÚMERO NI : 999.999.999-99" + Environment.NewLine +
                            "5  - NOME : João Silva" + Environment.NewLine +
                            "6  - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "7  - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                            "8  - UF : SP" + Environment.NewLine +
                            "9  - PAIS : BR" + Environment.NewLine +
                            "10 - PAIS RESIDÊNCIA : BR" + Environment.NewLine +
                            Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;BG7Y5M.YY9FC.SL.999;1;999.999.999-99;João Silva...",
                            "Layout Intermediário", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the Declarado layout (pictureBox4): 12 fields, the exact count the Declarado block
        /// accepts.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Declarado : " +
                            Environment.NewLine + Environment.NewLine +
                            "1  - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine +
                            "2  - TIPO NI : 1" + Environment.NewLine +
                            "3  - NÚMERO NI : 999.999.999-99" + Environment.NewLine +
                            "4  - TIPO DECLARADO : FATCA101" + Environment.NewLine +
                            "5  - NÚMERO NIF : XXXXXXXXX" + Environment.NewLine +
                            "6  - PAÍS NIF: US" + Environment.NewLine +
                            "7  - NOME : João Silva" + Environment.NewLine +
                            "8  - DATA NASCIMENTO : 01/01/1981" + Environment.NewLine +
                            "9  - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "10 - PAIS ENDEREÇO : BR" + Environment.NewLine +
                            "11 - PAIS RESIDÊNCIA : BR" + Environment.NewLine +
                            "12 - PAIS NACIONALIDADE : BR" + Environment.NewLine +
                            Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;1;999.999.999-99;FATCA101...",
                            "Layout Declarado", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the Proprietário layout (pictureBox9): the declarado's tipo and número NI first,
        /// then the owner's 11 fields.
        /// </summary>
        private void pictureBox9_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Proprietário : " + 
                            Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1" + Environment.NewLine + 
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99" + Environment.NewLine + 
                            "3  - TIPO NI : 1" + Environment.NewLine +
                            "4  - NÚMERO NI : 999.999.999-99" + Environment.NewLine +
                            "5  - NÚMERO NIF : XXXXXXXXX" + Environment.NewLine +
                            "6  - PAÍS NIF: US" + Environment.NewLine +
                            "7  - REPORTAVEL EXTERIOR : US" + Environment.NewLine +
                            "8  - NOME : João Silva" + Environment.NewLine +
                            "9  - DATA NASCIMENTO : 01/01/1981" + Environment.NewLine +
                            "10 - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "11 - PAIS ENDEREÇO : BR" + Environment.NewLine +
                            "12 - PAIS RESIDÊNCIA : BR" + Environment.NewLine +
                            "13 - PAIS NACIONALIDADE : BR" + Environment.NewLine +
                            Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 1;999.999.999-99;1;999.999.999-99;XXXXXXXXX;US;US;João Silva...",
                            "Layout Proprietário", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Shows the Movimento layout (pictureBox8). It lists 21 items, while the block reads
        /// tokens 0 to 19 and writes tppagacum as an empty string.
        /// </summary>
        private void pictureBox8_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Movimento : " + 
                            Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1"               + Environment.NewLine +
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99"                                             + Environment.NewLine +
                            "3  - ANO/MÊS : 2015/12" + Environment.NewLine +
                            "4  - REPORTAVEL EXTERIOR: US"                                                          + Environment.NewLine +
                            "5  - TIPO DE CONTA: 1"                                                                 + Environment.NewLine +
                            "6  - SUBTIPO DE CONTA: 101"                                                            + Environment.NewLine +
                            "7  - TIPO NÚMERO CONTA : OECD605"                                          + Environment.NewLine +
                            "8  - NÚMERO DA CONTA : XXXXXXX"                                          + Environment.NewLine +
                            "9  - RELAÇÃO COM O DECLARADO: 1"                                                       + Environment.NewLine +
                            "10 - NÚMERO DE TITUTAR : 1"                                                            + Environment.NewLine +
                            "11 - DATA FECHAMENTO CONTA: 99/99/9999"                                                + Environment.NewLine +
                            "12 - TIPO DE NI DO INTERMEDIÁRIO : 1"                                                  + Environment.NewLine +
                            "13 - NÚMERO DO NI DO INTERMEDIÁRIO : 999.999.999-99"   + Environment.NewLine +
                            "14 - CNPJ DO PATROCINADO : 99.999.999/9999-99"                        + Environment.NewLine +
                            "15 - TOTAL DE CRÉDITO : 0,00"     + Environment.NewLine +
                            "16 - TOTAL DE DÉBITO : 0,00"      + Environment.NewLine +
                            "17 - TOTAL DE CRÉDITO MESMA TITULARIEDADE : 0,00" + Environment.NewLine +
                            "18 - TOTAL DE DÉBITO MESMA TITULARIEDADE : 0,00"  + Environment.NewLine +
                            "19 - VALOR ÚLTIMO DIA : 0,00"   + Environment.NewLine +
                            "20 - TOTAL PAGAMENTO ACUMULADOS : 0,00"   + Environment.NewLine +
                            "21 - TIPO DE PAGAMENTO ACUMULADO"  + Environment.NewLine +
                Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 1;999.999.999-99;2015/12;BR;1;101;OECD605;XXXXX;1;1...",
                            "Layout Movimento", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Shows the Câmbio layout (pictureBox7): declarado tipo and número NI, anomes and three
        /// totals.
        /// </summary>
        private void pictureBox7_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação de Câmbio : " +
                            Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1" + Environment.NewLine +
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99" + Environment.NewLine +
                            "3  - ANO/MÊS : 2015/12" + Environment.NewLine +
                            "4  - TOTAL DE COMPRA : 0,00" + Environment.NewLine +
                            "5  - TOTAL DE VENDA : 0,00" + Environment.NewLine +
                            "6  - TOTAL DE TRANSFERÊNCIA : 0,00" + Environment.NewLine +
                Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 1;999.999.999-99;2015/12;0,00;0,00;0,00",
                            "Layout Câmbio", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Shows the Previdência layout: the 12-field header and the A, R, B and P detail formats
        /// that attach to it, with a sample block.
        /// </summary>
        private void pictureBox11_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação da Previdência : " +
                            Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1" + Environment.NewLine +
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99" + Environment.NewLine +
                            "3  - ANO/MÊS : 2019/01" + Environment.NewLine +
                            "4  - Nº PROPOSTA : 12345" + Environment.NewLine +
                            "5  - Nº PROCESSO : 54321" + Environment.NewLine +
                            "6  - *TIPO PRODUTO : 01" + Environment.NewLine +
                            "7  - OPÇÃO TRIBUTAÇÃO : 1" + Environment.NewLine +
                            "8  - *TIPO PLANO : 01" + Environment.NewLine +
                            "9  - SALDO INI. VAL. PRINCIPAL : 0,00" + Environment.NewLine +
                            "10 - SALDO INI. VAL. RENDIMENTOS : 0,00" + Environment.NewLine +
                            "11 - SALDO FIM VAL. PRINCIPAL : 0,00" + Environment.NewLine +
                            "12 - SALDO FIM VAL. RENDIMENTOS : 0,00" + Environment.NewLine +
                            Environment.NewLine +
                            "** - APLICAÇÃO : A;0,00;0,00;0,00;0,00;99.999.999/9999-99" + Environment.NewLine +
                            "1º CAMPO : VAL. TOT. CONTRIBUIÇÃO | 2º CAMPO : VAL. TOT. MANUTENÇÃO | 3º CAMPO : VAL. PARTICIPAÇÃO PF | 4º CAMPO : VAL. PARTICIPAÇÃO PJ | 5º CAMPO : CNPJ PARTICIPANTE" + Environment.NewLine +
                            Environment.NewLine +
                            "** - RESGATE : R;7,00;2,00;0,00;0,00;0,00" + Environment.NewLine +
                            "1º CAMPO : ALIQ. IRRF | 2º CAMPO : ANOS CARÊNCIA | 3º CAMPO : VAL. RESGATE PRINCIPAL | 4º CAMPO : VAL. RESGATE RENDIMENTOS | 5º CAMPO : VAL. DO IRRF" + Environment.NewLine +
                            Environment.NewLine +
                            "** - BENEFICIO : B;999.999.999-99;3579;1;0,00;0,00;0,00;0,00;5,00;10" + Environment.NewLine +
                            "1º CAMPO : CPF PARTICIPANTE | 2º CAMPO : COD. RECEITA | 3º CAMPO : PRAZO VIGÊNCIA | 4º CAMPO : VAL. MENSAL INICIAL | 5º CAMPO : VAL. BRUTO | 6º VAL. LIQUIDO | 7º VAL. IRRF | 8º ALIQ. IRRF | 9º MÊS COMPETÊNCIA" + Environment.NewLine +
                            Environment.NewLine +
                            "** - PORTABILIDADE : P;1;99.999.999/9999-99;12345678901234567890;0,00" + Environment.NewLine +
                            "1º CAMPO : INDICATIVO ENTRADA/SAIDA | 2º CAMPO : CNPJ | 3º CAMPO : CNPB/NUM. PROCESSO | 5º CAMPO : VALOR" + Environment.NewLine +
                            Environment.NewLine +
                            "DO ITEM 1 AO ITEM 13 - CABEÇALHO DO LANÇAMENTO, OS LANÇAMENTOS DE APLICAÇÃO{A},RESGATE{R},BENEFICIO{B} E PORTABILIDADE {P}" + Environment.NewLine + 
                            "ESTÃO ASSOCIADOS A ESTE BLOCO." + Environment.NewLine +
                            Environment.NewLine +
                            "*ITENS 6 E 8 CONSULTAR TABELA NO SITE DA RECEITA" + Environment.NewLine +
                            Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            Environment.NewLine +
                            "EXEMPLO : " + Environment.NewLine +
                            "1;999.999.999-99;2019/01;12345;54321;01;1;01;0,00;0,00;0,00;0,00" + Environment.NewLine +
                            "A;0,00;0,00;0,00;0,00;99.999.999/9999-99" + Environment.NewLine + 
                            "R;7,00;2,00;0,00;0,00;0,00" + Environment.NewLine + 
                            "B;999.999.999-99;3579;1;0,00;0,00;0,00;0,00;5,00;10" + Environment.NewLine +
                            "P;1;99.999.999/9999-99;123456789;0,00",
                            "Layout Previdência", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Keeps a single file selected. On each node click, every other node is unchecked; the
        /// clicked node's own box is toggled by the TreeView. Checking by keyboard does not go
        /// through here, and btnImportar_Click then takes the first checked node.
        /// </summary>
        void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            // Compares each index with the clicked node's index, so only top-level nodes are
            // visited. LoadConfigs adds no nested nodes.
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                if (e.Node.Index != i)
                { treeView.Nodes[i].Checked = false; }
            }

        }


        /// <summary>
        /// Loads the configuration row of the current declarante, stores its import folder in
        /// pathImport and adds one tree node for each .csv file found there.
        /// </summary>
        void LoadConfigs()
        {
            // id_declaranteAUX is appended without quotes, so it must hold the declarante id when
            // this runs.
            string qry = "Select * from configuracoes where id_declarante = " + id_declaranteAUX;

            // Asks for 19 columns joined by '|'. An empty result leaves pathImport empty and the
            // tree unfilled.
            string conf = conn.executeQueryComStringRetorno(qry, 19);

            if (!conf.Equals(""))
            {

                // Piece 19 of the split result is taken as the import folder.
                pathImport = conf.Split('|')[19].ToString();

                if (!pathImport.Equals(""))
                {
                    // Lists only the top level of the folder; subfolders are not searched.
                    string[] arquivos = System.IO.Directory.GetFiles(pathImport);


                    for (int i = 0; i <= arquivos.Length - 1; i++)
                    {
                        FileSystemInfo info = new FileInfo(arquivos[i]);
                        // The extension comparison is case-sensitive, so a file ending in .CSV is
                        // not listed. The file picker's check ignores case.
                        if (info.Extension.Equals(".csv"))
                        {
                            // Only the file name becomes the node text. btnImportar_Click rebuilds
                            // the full path from pathImport.
                            treeView.Nodes.Add((info.Name));
                        }


                    }
                }
                else
                {
                    pathImport = "";
                }
            }
        }


        /// <summary>
        /// Fills the file list when the form opens and warns when no import folder is configured.
        /// The form stays open either way, so txtArquivo remains the only other path source.
        /// </summary>
        private void view_importar_Load(object sender, EventArgs e)
        {
            LoadConfigs();
            if (pathImport.Equals(""))
            {
                MessageBox.Show("Caminho default dos arquivos a serem importados não informado.", "Atenção...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }


    }
}
