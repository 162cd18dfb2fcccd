/*
 * Imports a semicolon-separated text file into one of several database tables, chosen by which
 * radio button on the form is checked. The click handler first resolves the file path and warns
 * the user, then runs every branch whose button is checked. The declarante, abertura, fechamento,
 * patrocinado, intermediario, proprietario and cambio branches each read the whole file and
 * validate every non-empty line field by field, using lookup queries through conn. They collect
 * one message per problem, tagged with a running line number, and insert only the lines that had
 * no problem. The remaining options pass the path to awaited helper methods. Messages from the
 * synchronous branches appear in txtSaida once the file is done, and a closing message box always
 * follows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net.Http;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.SecurityToken;
using Amazon.SecurityToken.Model;
using Amazon.Runtime;
using System.IO.Compression;

namespace efinanceira.view
{
    public partial class view_importar : System.Windows.Forms.Form
    {
        /// <summary>
        /// The handler is async void because it handles a WinForms event. Everything before the
        /// first await runs synchronously on the UI thread, so the hand-written branches block the
        /// form until they finish; only options 6, 8 and 10 actually await. An exception thrown in
        /// here, for example when the file does not exist or a line is too short, goes to the
        /// WinForms synchronization context, since there is no caller to receive it.
        /// </summary>
        private async void btnImportar_Click(object sender, EventArgs e)
        {
            // The text box supplies the default path, which is replaced below if any node in
            // treeView is checked.
            string Arquivo = txtArquivo.Text;

            // Only the top-level nodes of treeView are scanned, and the break makes the first
            // checked node win, so checking several files still imports just one of them. The path
            // is pathImport, a forward slash and the node text; for example, a node named decl.csv
            // gives pathImport + "/decl.csv".
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                if (treeView.Nodes[i].Checked)
                {
                    Arquivo = pathImport + "/" + treeView.Nodes[i].Text;

                    break;
                }
            }

            // The resolved path is shown before any check runs, so the user sees it even when it
            // is empty.
            MessageBox.Show(Arquivo);

            // Only an empty path stops the import here. A path to a file that does not exist
            // passes this test and fails later, when a StreamReader tries to open it. When a tree
            // node is checked the path contains at least the slash, so this message can only come
            // from an empty text box with no node checked.
            if (Arquivo.Equals(""))
            {
                MessageBox.Show("Por favor informe o arquivo a ser importado."
                    , "Atenção!!!"
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // This warning comes before any work starts. The synchronous branches below keep the
            // UI thread busy until the last line is processed, so the form stops repainting during
            // a long import.
            MessageBox.Show("As informações de validação serão exibidas assim que o processo de importação for finalizado." + Environment.NewLine +
                            "Dependendo a quantidade de registros a serem importados a aplicação pode"+ Environment.NewLine +
                            "aparacer que está travada ou não respondendo, não feche ou encerre o processo, aguarde o término."
                    , "Atenção!!!"
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Information);

            // Each option is its own if statement rather than part of an else-if chain, so every
            // checked button runs, in this order, against the same file. Each branch declares its
            // own error, erro and linha locals, so they share no state. This branch loads
            // declarante rows with the fields CNPJ, GIIN, name, address, municipality code, UF,
            // country and country of residence.
            if (radioButton1.Checked)
            {
                // The output box and the message buffer start empty, so results from an earlier
                // click do not mix with this run.
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                // linha counts non-empty lines only, so the reported numbers skip blank lines. For
                // example, in a file whose second line is blank, the third physical line is
                // reported as LINHA : 2.
                int linha = 0;
                // The file is decoded with Encoding.Default, the platform's default encoding
                // rather than a fixed one, so how accented characters are read depends on the
                // machine running the import.
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
                string sLine = "";
                ArrayList arrText = new ArrayList();

                // ReadLine returns null at end of file. The null check before Add keeps that final
                // null out of arrText, so the foreach below sees only real lines. The whole file
                // is loaded, and the reader closed, before any database call is made.
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }
                objReader.Close();

                // arrText is a non-generic ArrayList, so foreach casts each element to string.
                // Every element added above is a string, so the cast always succeeds.
                foreach (string sOutput in arrText)
                {
                    // Empty lines are skipped without touching linha or erro. A line made only of
                    // spaces is not empty, so it still goes through validation.
                    if (!sOutput.Equals(""))
                    {
                        // Split keeps empty entries, so a;;b yields three fields with an empty
                        // middle one, which the blank checks below then report.
                        var split = sOutput.Split(';');
                        // A line with fewer than eight fields gets a single message and is
                        // skipped, which keeps the split indexes below in range; any fields after
                        // the eighth are ignored. linha is advanced inside this block because the
                        // normal increment comes later and would otherwise be skipped.
                        if (split.Length < 8)
                        {
                            linha += 1;
                            error += "LINHA : " + linha.ToString().Trim() + " | QUANTIDADE DE CAMPOS INVÁLIDA" + Environment.NewLine;
                            continue;
                        }
                        // cnpj is normalized for the digit checks, while cnpjAUX keeps the text
                        // exactly as typed. The database lookup and the insert use that raw form,
                        // with dots turned into commas.
                        string cnpj = split[0];
                        string cnpjAUX = split[0];
                        string giin = split[1];
                        string nome = funn.RemoveSpecialCharacters(split[2], true);
                        string endereco = funn.RemoveSpecialCharacters(split[3], true);
                        string codmunicipio = split[4];
                        string uf = split[5];
                        string pais = split[6];
                        string paisresid = split[7];
                        // linha is advanced after the fields are read, so every message below
                        // carries the current line's number.
                        linha += 1;

                        // Dots, dashes, slashes and commas are removed and spaces trimmed. For
                        // example, 12.345.678/0001-95 becomes 12345678000195, which is the digit
                        // string VerificaCNPJ receives.
                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                        if (cnpj.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cnpj != "") && !funn.VerificaCNPJ(cnpj) || (cnpj != "") && Convert.ToDouble(cnpj) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        // This is the duplicate check. The lookup uses cnpjAUX with dots replaced
                        // by commas, the same form the insert stores, so 12.345.678/0001-95 is
                        // searched as 12,345,678/0001-95. An empty return from
                        // executeQueryComStringRetorno is treated as no matching row, and anything
                        // else as an existing declarante.
                        if (!conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ JÁ CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        // Every check runs even after an earlier one has failed, so a single line
                        // can produce several messages. Each message names the field by its
                        // position in the file, counting from 1, so CAMPO 3 is split[2].
                        if (nome.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - NOME EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (endereco.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (codmunicipio.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - CÓDIGO DO MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // The existence lookups run even when the field is blank. So a blank
                        // municipality code that matches no row produces both the blank message
                        // and the invalid message for the same field.
                        if (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codmunicipio + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (uf.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - UF EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // UF is matched against the descricao column of the uf table, not its
                        // codigo column, so the file must carry the text that descricao holds.
                        if (conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - UF INVÁLIDA" + Environment.NewLine;
                            erro = true;
                        }
                        if (pais.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - PAÍS EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // Country and country of residence are each checked against pais.codigo
                        // with a separate query.
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - PAÍS INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (paisresid.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisresid + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        // A row is inserted only when no check on this line set erro; lines that
                        // fail are reported and nothing is written for them.
                        if (!erro)
                        {
                            // The SQL is built by replacing the p_ placeholders as text. Replace
                            // is ordinal and replaces every occurrence, so a placeholder must not
                            // appear inside another one that is replaced later. In this statement
                            // none do; p_pais and p_presiden, for instance, do not overlap.
                            string commandSQL = @"INSERT into declarante (codigo,cnpj,giin,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
                            // funn.NewCod is called only for lines that passed validation, once
                            // for each insert.
                            commandSQL = commandSQL.Replace("p_codigo", "'" + funn.NewCod("declarante") + "'");
                            // Each value has its single quotes doubled before it is wrapped in
                            // quotes, so a value like d'agua becomes 'd''agua' and stays a single
                            // SQL literal. The CNPJ is stored in the same dots-to-commas form that
                            // the duplicate check searches for.
                            commandSQL = commandSQL.Replace("p_cnpj", "'" + cnpjAUX.Replace(".", ",").Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_giin", "'" + giin.Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_nom", "'" + nome.Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_end", "'" + endereco.Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_muni", "'" + codmunicipio.Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_uf", "'" + uf.Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_pais", "'" + pais.Replace("'", "''") + "'");
                            commandSQL = commandSQL.Replace("p_presiden", "'" + paisresid.Replace("'", "''") + "'");

                            // The int returned by executeCommand is treated as a count; only a
                            // positive value leads to the folder step.
                            int retorno = conn.executeCommand(commandSQL);

                            if (retorno > 0)
                            {
                                string appPath = System.Windows.Forms.Application.StartupPath;
                                // The folder name is the raw CNPJ with commas, dashes, slashes and
                                // dots removed. For example, 12.345.678/0001-95 gives
                                // StartupPath\12345678000195. Because of the Exists check, a
                                // folder left over from an earlier run is kept as it is.
                                string folder = @appPath + "\\" + cnpjAUX.Replace(",", "").Replace("-", "").Replace("/", "").Replace(".", "");
                                if (!System.IO.Directory.Exists(folder))
                                {
                                    System.IO.Directory.CreateDirectory(folder);
                                }
                            }
                        }
                        // erro is declared outside the loop, so it must be cleared after each
                        // line. Without this, one failed line would block the insert of every line
                        // after it.
                        erro = false;
                    }
                }

                // Messages appear only after the whole file has been processed; an empty box means
                // every non-empty line passed. Refresh repaints the box right away, because the UI
                // thread is still inside this handler.
                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // This branch imports abertura rows. Each line needs 21 fields: declarant CNPJ,
            // semester, year, responsible CPF, name, sector, DDD, phone, extension, street,
            // number, complement, district, CEP, municipality code and UF, then the legal
            // representative's CPF, sector, DDD, phone and extension. There is no field-count
            // check here, so a shorter line makes a split index throw IndexOutOfRangeException.
            // That ends the handler before txtSaida receives the messages gathered so far, though
            // rows already inserted stay in the database.
            if (radioButton2.Checked)
            {
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                int linha = 0;
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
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
                        var split = sOutput.Split(';');
                        // As in the declarante branch, each document number is kept twice: the AUX
                        // copy stays raw for the lookups and the insert, and the other copy is
                        // stripped to digits for VerificaCNPJ or VerificaCPF.
                        string cnpj = split[0];
                        string cnpjAUX = split[0];
                        string semestre = split[1];
                        string ano = split[2];
                        string cpf = split[3];
                        string cpfAUX = split[3];
                        string nome = funn.RemoveSpecialCharacters(split[4], true);
                        string setor = funn.RemoveSpecialCharacters(split[5], true);
                        string ddd = split[6];
                        string telefone = split[7];
                        string ramal = split[8];
                        string logradouro = funn.RemoveSpecialCharacters(split[9], true);
                        string numero = split[10];
                        string complemento = funn.RemoveSpecialCharacters(split[11], true);
                        string bairro = funn.RemoveSpecialCharacters(split[12], true);
                        string cep = split[13];
                        // The municipality field goes through RemoveSpecialCharacters and is then
                        // looked up as a code in municipio.codigo.
                        string municipio = funn.RemoveSpecialCharacters(split[14], true);
                        string uf = split[15];
                        string cpfR = split[16];
                        string cpfRAUX = split[16];
                        string setorR = split[17];
                        string dddR = split[18];
                        string telefoneR = split[19];
                        string ramalR = split[20];
                        // These three values start empty and are filled only by lookups that
                        // succeed. Any line whose lookup fails also sets erro, so the empty values
                        // never reach the insert.
                        string id_declarante = "";
                        string nome_declarante = "";
                        string desc_municipio = "";
                        linha += 1;

                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        cpfR = cpfR.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                        if (cnpj.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cnpj != "") && !funn.VerificaCNPJ(cnpj) || (cnpj != "") && Convert.ToDouble(cnpj) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        // An empty return means the declarant is not registered. Otherwise the id
                        // and the name are fetched by two further queries with the same filter.
                        if (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            id_declarante = conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                            nome_declarante = conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                        }
                        if (semestre.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - SEMESTRE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // Only the exact strings 1 and 2 pass. A blank semester fails here as
                        // well, so it produces both the blank message and the invalid message.
                        if (!semestre.Equals("1") && !semestre.Equals("2"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - SEMESTRE INVÁLIDO. INFORME 1 OU 2" + Environment.NewLine;
                            erro = true;
                        }
                        if (ano.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - ANO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // This rejects a second abertura for the same declarant, semester and
                        // year. Semester and year have their quotes doubled. The declarant id is
                        // the one found above, or empty when the declarant lookup failed, in which
                        // case the query filters on an empty id_declarante.
                        if (!conn.executeQueryComStringRetorno("SELECT id from abertura WHERE id_declarante = '" + id_declarante + "' and semestre = '" + semestre.Replace("'", "''") + "' and ano = '" + ano.Replace("'", "''") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | PERÍODO DE ABERTURA JÁ CADASTRADO PARA ESTE DECLARANTE" + Environment.NewLine;
                            erro = true;
                        }
                        if (cpf.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - CPF RMF EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cpf != "") && !funn.VerificaCPF(cpf) || (cpf != "") && Convert.ToDouble(cpf) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - CPF RMF INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (nome.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - NOME EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (setor.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - SETOR EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (ddd.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - DDD EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (telefone.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - TELEFONE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (logradouro.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 10 - LOGRADOURO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (numero.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 11 - NÚMERO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (bairro.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 13 - BAIRRO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // Dashes are removed only for this test, so a CEP of just a dash counts as
                        // blank. The insert still stores the CEP exactly as typed.
                        if (cep.Replace("-", "").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 14 - CEP EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (municipio.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 15 - CÓD. MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // When the lookup succeeds, the description is fetched again. The insert
                        // stores that description in abertura.municipio, not the code from the
                        // file.
                        if (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + municipio + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 15 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            desc_municipio = conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + municipio + "'");
                        }
                        if (uf.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 16 - UF EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 16 - UF INVÁLIDA" + Environment.NewLine;
                            erro = true;
                        }
                        // The legal representative's CPF goes through the same blank, checksum and
                        // zero tests as the responsible person's CPF.
                        if (cpfR.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 17 - CPF REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cpfR != "") && !funn.VerificaCPF(cpfR) || (cpfR != "") && Convert.ToDouble(cpfR) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 17 - CPF REPRES. LEGAL INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (setorR.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 18 - SETOR REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (dddR.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 19 - DDD REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (telefoneR.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 20 - TELEFONE REPRES. LEGAL EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // ramal, ramalR and complemento are never validated, so they may be empty
                        // in the inserted row.
                        if (!erro)
                        {
                            // The order of the replacements matters. p_nomdecl is replaced before
                            // p_nom; otherwise the p_nom replacement would match the first five
                            // characters of p_nomdecl and break it. The REP placeholders have an
                            // uppercase P after the underscore, so the case-sensitive Replace of
                            // p_cpf, p_set, p_dd, p_tel and p_ram cannot match inside them.
                            string commandSQL = @"INSERT into abertura (codigo,id_declarante,nome_declarante,semestre,ano,cpf,nome,setor,ddd,telefone,ramal,logradouro,numero,complemento,bairro,cep,municipio,uf,cpfR,setorR,dddR,telefoneR,ramalR) VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_cpf,p_nom,p_set,p_dd,p_tel,p_ram,p_log,p_num,p_comp,p_bai,p_cep,p_muni,p_uf,p_REPcpf,p_REPset,p_REPdd,p_REPtel,p_REPram)";
                            commandSQL = commandSQL.Replace("p_codigo", "'" + funn.NewCod("abertura") + "'");
                            commandSQL = commandSQL.Replace("p_iddecl", "'" + id_declarante + "'");
                            commandSQL = commandSQL.Replace("p_nomdecl", "'" + nome_declarante + "'");
                            commandSQL = commandSQL.Replace("p_sem", "'" + semestre + "'");
                            commandSQL = commandSQL.Replace("p_ano", "'" + ano + "'");
                            // CPFs are stored raw with dots turned into commas, so 123.456.789-09
                            // is stored as 123,456,789-09.
                            commandSQL = commandSQL.Replace("p_cpf", "'" + cpfAUX.Replace(".", ",") + "'");
                            commandSQL = commandSQL.Replace("p_nom", "'" + nome + "'");
                            commandSQL = commandSQL.Replace("p_set", "'" + setor + "'");
                            commandSQL = commandSQL.Replace("p_dd", "'" + ddd + "'");
                            commandSQL = commandSQL.Replace("p_tel", "'" + telefone + "'");
                            commandSQL = commandSQL.Replace("p_ram", "'" + ramal + "'");
                            commandSQL = commandSQL.Replace("p_log", "'" + logradouro + "'");
                            commandSQL = commandSQL.Replace("p_num", "'" + numero + "'");
                            commandSQL = commandSQL.Replace("p_comp", "'" + complemento + "'");
                            commandSQL = commandSQL.Replace("p_bai", "'" + bairro + "'");
                            commandSQL = commandSQL.Replace("p_cep", "'" + cep + "'");
                            commandSQL = commandSQL.Replace("p_muni", "'" + desc_municipio + "'");
                            commandSQL = commandSQL.Replace("p_uf", "'" + uf + "'");
                            commandSQL = commandSQL.Replace("p_REPcpf", "'" + cpfRAUX.Replace(".", ",") + "'");
                            commandSQL = commandSQL.Replace("p_REPset", "'" + setorR + "'");
                            commandSQL = commandSQL.Replace("p_REPdd", "'" + dddR + "'");
                            commandSQL = commandSQL.Replace("p_REPtel", "'" + telefoneR + "'");
                            commandSQL = commandSQL.Replace("p_REPram", "'" + ramalR + "'");

                            int retorno = conn.executeCommand(commandSQL);
                        }
                        // erro is cleared after each line here too, so one failed line does not
                        // block the lines that follow it.
                        erro = false;
                    }
                }

                // The abertura messages replace the box contents once the loop has ended.
                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // This branch imports fechamento rows. The fields are declarant CNPJ, semester, year,
            // special-situation code and reportable-abroad country code, followed by six month
            // fields, mes1 to mes6, which are inserted as given without validation. A line needs
            // 11 fields; with fewer, a split index throws.
            if (radioButton3.Checked)
            {
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                int linha = 0;
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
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
                        // Fields are read by fixed position, so a missing middle value still has
                        // to be present as an empty entry between two semicolons.
                        var split = sOutput.Split(';');
                        string cnpj = split[0];
                        string cnpjAUX = split[0];
                        string semestre = split[1];
                        string ano = split[2];
                        string situacao = split[3];
                        string pais = split[4];
                        string mes1 = split[5];
                        string mes2 = split[6];
                        string mes3 = split[7];
                        string mes4 = split[8];
                        string mes5 = split[9];
                        string mes6 = split[10];
                        string id_declarante = "";
                        string nome_declarante = "";

                        linha += 1;

                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                        if (cnpj.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cnpj != "") && !funn.VerificaCNPJ(cnpj) || (cnpj != "") && Convert.ToDouble(cnpj) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            id_declarante = conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                            nome_declarante = conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                        }
                        if (semestre.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - SEMESTRE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!semestre.Equals("1") && !semestre.Equals("2"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - SEMESTRE INVÁLIDO. INFORME 1 OU 2" + Environment.NewLine;
                            erro = true;
                        }
                        if (ano.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - ANO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // This is the duplicate-period check for fechamento. Here semester and
                        // year are concatenated without quotes, so they are compared as bare
                        // values rather than as string literals.
                        if (!conn.executeQueryComStringRetorno("SELECT id from fechamento WHERE id_declarante = '" + id_declarante + "' and semestre = " + semestre + " and ano = " + ano).Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | PERÍODO DE FECHAMENTO JÁ CADASTRADO PARA ESTE DECLARANTE" + Environment.NewLine;
                            erro = true;
                        }
                        if (situacao.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - SITUAÇÃO ESPECIAL EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // The accepted situation codes are exactly 0, 1, 2, 3 and 5. The code 4,
                        // and any other text, is rejected.
                        if (!situacao.Equals("0") && !situacao.Equals("1") && !situacao.Equals("2") && !situacao.Equals("3") && !situacao.Equals("5"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - SITUAÇÃO ESPECIAL INVÁLIDA" + Environment.NewLine;
                            erro = true;
                        }
                        if (pais.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - REPORTAVEL NO EXTERIOR EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // The reportable field is a country code; it is checked against
                        // pais.codigo and stored in the reportavel column.
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - REPORTAVEL NO EXTERIOR INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!erro)
                        {
                            string commandSQL = @"INSERT into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao,reportavel,mes1,mes2,mes3,mes4,mes5,mes6) VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_sit,p_rep,p_m1,p_m2,p_m3,p_m4,p_m5,p_m6)";
                            commandSQL = commandSQL.Replace("p_codigo", "'" + funn.NewCod("fechamento") + "'");
                            commandSQL = commandSQL.Replace("p_iddecl", "'" + id_declarante + "'");
                            commandSQL = commandSQL.Replace("p_nomdecl", "'" + nome_declarante + "'");
                            commandSQL = commandSQL.Replace("p_sem", "'" + semestre + "'");
                            commandSQL = commandSQL.Replace("p_ano", "'" + ano + "'");
                            commandSQL = commandSQL.Replace("p_sit", "'" + situacao + "'");
                            commandSQL = commandSQL.Replace("p_rep", "'" + pais + "'");
                            commandSQL = commandSQL.Replace("p_m1", "'" + mes1 + "'");
                            commandSQL = commandSQL.Replace("p_m2", "'" + mes2 + "'");
                            commandSQL = commandSQL.Replace("p_m3", "'" + mes3 + "'");
                            commandSQL = commandSQL.Replace("p_m4", "'" + mes4 + "'");
                            commandSQL = commandSQL.Replace("p_m5", "'" + mes5 + "'");
                            commandSQL = commandSQL.Replace("p_m6", "'" + mes6 + "'");

                            int retorno = conn.executeCommand(commandSQL);
                        }
                        // This reset keeps each fechamento line's result independent of the lines
                        // before it.
                        erro = false;
                    }
                }

                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // This branch imports patrocinado rows with nine fields: declarant CNPJ, sponsored
            // entity CNPJ, GIIN, name, address, municipality code, UF, country and country of
            // residence.
            if (radioButton4.Checked)
            {
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                int linha = 0;
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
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
                        var split = sOutput.Split(';');
                        string cnpj = split[0];
                        string cnpjAUX = split[0];
                        string cnpjP = split[1];
                        string cnpjPAUX = split[1];
                        string giin = split[2];
                        string nome = funn.RemoveSpecialCharacters(split[3], true);
                        string endereco = funn.RemoveSpecialCharacters(split[4], true);
                        string codmunicipio = split[5];
                        string uf = split[6];
                        string pais = split[7];
                        string paisresid = split[8];
                        string id_declarante = "";
                        string nome_declarante = "";
                        string desc_municipio = "";

                        linha += 1;

                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                        // Both CNPJs are normalized for the digit checks, while cnpjPAUX keeps the
                        // sponsored CNPJ as typed for the lookup and the insert.
                        cnpjP = cnpjP.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                        if (cnpj.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cnpj != "") && !funn.VerificaCNPJ(cnpj) || (cnpj != "") && Convert.ToDouble(cnpj) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            id_declarante = conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                            nome_declarante = conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                        }
                        if (cnpjP.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - CNPJ EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cnpjP != "") && !funn.VerificaCNPJ(cnpjP) || (cnpjP != "") && Convert.ToDouble(cnpjP) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - CNPJ INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        // A sponsored CNPJ counts as a duplicate only within the same declarant.
                        // The lookup filters on both cnpj and id_declarante, so the same CNPJ may
                        // be registered under a different declarant.
                        if (!conn.executeQueryComStringRetorno("select id from patrocinado where cnpj = '" + cnpjPAUX.Replace(".", ",") + "' and id_declarante = '" + id_declarante + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - CNPJ JÁ CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        if (nome.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - NOME EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (endereco.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (codmunicipio.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - CÓD. MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codmunicipio + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            // As in abertura, the municipality value stored is the description
                            // fetched here, not the code from the file.
                            desc_municipio = conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codmunicipio + "'");
                        }
                        if (uf.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - UF EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - UF INVÁLIDA" + Environment.NewLine;
                            erro = true;
                        }
                        if (pais.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - PAÍS EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - PAÍS INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (paisresid.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 9 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisresid + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 9 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!erro)
                        {
                            string commandSQL = @"INSERT into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_iddec,p_decnom,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
                            commandSQL = commandSQL.Replace("p_codigo", "'" + funn.NewCod("patrocinado") + "'");
                            commandSQL = commandSQL.Replace("p_iddec", "'" + id_declarante + "'");
                            commandSQL = commandSQL.Replace("p_decnom", "'" + nome_declarante + "'");
                            commandSQL = commandSQL.Replace("p_cnpj", "'" + cnpjPAUX.Replace(".", ",") + "'");
                            commandSQL = commandSQL.Replace("p_giin", "'" + giin + "'");
                            commandSQL = commandSQL.Replace("p_nom", "'" + nome + "'");
                            commandSQL = commandSQL.Replace("p_end", "'" + endereco + "'");
                            commandSQL = commandSQL.Replace("p_muni", "'" + desc_municipio + "'");
                            // UF and the two country codes are upper-cased only for storage; the
                            // validation queries above compared them as typed.
                            commandSQL = commandSQL.Replace("p_uf", "'" + uf.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_pais", "'" + pais.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_presiden", "'" + paisresid.ToUpper() + "'");

                            int retorno = conn.executeCommand(commandSQL);
                        }
                        erro = false;
                    }
                }
                // The patrocinado messages are shown only after every line has been processed.
                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // This branch imports intermediario rows with ten fields: declarant CNPJ, GIIN, NI
            // type, NI number, name, address, municipality code, UF, country and country of
            // residence.
            if (radioButton5.Checked)
            {
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                int linha = 0;
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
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
                        var split = sOutput.Split(';');
                        string cnpj = split[0];
                        string cnpjAUX = split[0];
                        string giin = split[1];
                        string tpni = split[2];
                        string numni = split[3];
                        string nome = funn.RemoveSpecialCharacters(split[4], true);
                        string endereco = funn.RemoveSpecialCharacters(split[5], true);
                        string codmunicipio = split[6];
                        string uf = split[7];
                        string pais = split[8];
                        string paisresid = split[9];
                        string id_declarante = "";
                        string nome_declarante = "";
                        string desc_municipio = "";

                        linha += 1;

                        cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                        if (cnpj.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if ((cnpj != "") && !funn.VerificaCNPJ(cnpj) || (cnpj != "") && Convert.ToDouble(cnpj) == 0)
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            id_declarante = conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                            nome_declarante = conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjAUX.Replace(".", ",") + "'");
                        }
                        if (tpni.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - TIPO NI EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // The NI type must be exactly one of 1 to 7 or 99. This test does not
                        // trim, so " 1" is rejected here, even though the type tests below do
                        // trim.
                        if (!tpni.Equals("1") && !tpni.Equals("2") && !tpni.Equals("3") && !tpni.Equals("4") && !tpni.Equals("5") && !tpni.Equals("6") && !tpni.Equals("7") && !tpni.Equals("99"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - TIPO NI INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (numni.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // Only type 1 has its number checked as a CPF, and only type 2 as a CNPJ;
                        // the other types are checked only for blank and duplicates. The stripped
                        // copy is used only for this check, while the insert stores numni with
                        // dots turned into commas.
                        if (tpni.Trim().Equals("1"))
                        {
                            string cpf = numni;
                            cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((cpf != "") && !funn.VerificaCPF(cpf) || (cpf != "") && Convert.ToDouble(cpf) == 0)
                            {
                                error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - CPF INVÁLIDO" + Environment.NewLine;
                                erro = true;
                            }
                        }
                        if (tpni.Trim().Equals("2"))
                        {
                            string cnpj2 = numni;
                            cnpj2 = cnpj2.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((cnpj2 != "") && !funn.VerificaCNPJ(cnpj2) || (cnpj2 != "") && Convert.ToDouble(cnpj2) == 0)
                            {
                                error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - CNPJ INVÁLIDO" + Environment.NewLine;
                                erro = true;
                            }
                        }
                        // The NI duplicate check is limited to the declarant and uses the same
                        // dots-to-commas form the insert writes, so 12.345.678/0001-95 is compared
                        // as 12,345,678/0001-95.
                        if (!conn.executeQueryComStringRetorno("SELECT id from intermediario WHERE numni = '" + numni.Replace(".", ",") + "' and id_declarante = '" + id_declarante + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - NÚMERO NI JÁ CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        if (nome.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 5 - NOME EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (endereco.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (codmunicipio.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - CÓD. MUNICÍPIO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codmunicipio + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - CÓDIGO DO MUNICÍPIO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            desc_municipio = conn.executeQueryComStringRetorno("select descricao from municipio where codigo = '" + codmunicipio + "'");
                        }
                        if (uf.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - UF EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select codigo from uf where descricao = '" + uf + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - UF INVÁLIDA" + Environment.NewLine;
                            erro = true;
                        }
                        if (pais.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 9 - PAÍS EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + pais + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 9 - PAÍS INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (paisresid.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 10 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisresid + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 10 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!erro)
                        {
                            // In this statement no placeholder appears inside another: p_tp and
                            // p_ni occur nowhere else, and p_nom is not part of p_decnom, which
                            // contains cnom rather than p_nom.
                            string commandSQL = @"INSERT into intermediario (codigo,id_declarante,nome_declarante,giin,tpni,numni,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_iddec,p_decnom,p_giin,p_tp,p_ni,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
                            commandSQL = commandSQL.Replace("p_codigo", "'" + funn.NewCod("intermediario") + "'");
                            commandSQL = commandSQL.Replace("p_iddec", "'" + id_declarante + "'");
                            commandSQL = commandSQL.Replace("p_decnom", "'" + nome_declarante + "'");
                            commandSQL = commandSQL.Replace("p_giin", "'" + giin + "'");
                            commandSQL = commandSQL.Replace("p_tp", "'" + tpni + "'");
                            commandSQL = commandSQL.Replace("p_ni", "'" + numni.Replace(".", ",") + "'");
                            commandSQL = commandSQL.Replace("p_nom", "'" + nome + "'");
                            commandSQL = commandSQL.Replace("p_end", "'" + endereco + "'");
                            commandSQL = commandSQL.Replace("p_muni", "'" + desc_municipio + "'");
                            commandSQL = commandSQL.Replace("p_uf", "'" + uf.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_pais", "'" + pais.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_presiden", "'" + paisresid.ToUpper() + "'");

                            int retorno = conn.executeCommand(commandSQL);
                        }
                        // erro is cleared after each line so that one rejected intermediario line
                        // does not block the rest.
                        erro = false;
                    }
                }
                // The intermediario messages are shown once the whole file is done.
                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // The declarado import is handled by ImportarDeclaradoOtimizadoAsync, which receives
            // chkAtualizaDeclarado.Checked as its second argument. The await makes the closing
            // message wait until it completes.
            if (radioButton6.Checked)
            {
                await ImportarDeclaradoOtimizadoAsync(Arquivo, chkAtualizaDeclarado.Checked);
            }
            // This branch imports proprietario rows with thirteen fields. The first two fields
            // identify an existing declarado by NI type and number. The rest describe the owner:
            // NI type and number, foreign NIF and its country, reportable country, name, birth
            // date, address, address country, residence country and nationality.
            if (radioButton7.Checked)
            {
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                int linha = 0;
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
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
                        var split = sOutput.Split(';');
                        string tpniDecl = split[0];
                        string numniDecl = split[1];
                        string tpni = split[2];
                        string numni = split[3];
                        string numnif = split[4];
                        string paisnif = split[5];
                        string reportavel = split[6];
                        string nome = funn.RemoveSpecialCharacters(split[7], true);
                        string dtnasc = split[8];
                        string endereco = funn.RemoveSpecialCharacters(split[9], true);
                        string paisend = split[10];
                        string paisresid = split[11];
                        string paisnacio = split[12];
                        string id_declarado = "";
                        string id_declarante = "";
                        string nome_declarado = "";

                        linha += 1;

                        if (tpniDecl.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!tpniDecl.Equals("1") && !tpniDecl.Equals("2") && !tpniDecl.Equals("3") && !tpniDecl.Equals("4") && !tpniDecl.Equals("5") && !tpniDecl.Equals("6") && !tpniDecl.Equals("7") && !tpniDecl.Equals("99"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (numniDecl.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // The declarado is looked up by type and number alone, across every
                        // declarant. When it is found, its id, name and id_declarante are read
                        // with three more queries.
                        if (conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            id_declarado = conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "'");
                            nome_declarado = conn.executeQueryComStringRetorno("select nome from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "'");
                            id_declarante = conn.executeQueryComStringRetorno("select id_declarante from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "'");
                        }
                        if (tpni.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - TIPO NI EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!tpni.Equals("1") && !tpni.Equals("2") && !tpni.Equals("3") && !tpni.Equals("4") && !tpni.Equals("5") && !tpni.Equals("6") && !tpni.Equals("7") && !tpni.Equals("99"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - TIPO NI INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (numni.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (tpni.Trim().Equals("1"))
                        {
                            string cpf = numni;
                            cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((cpf != "") && !funn.VerificaCPF(cpf) || (cpf != "") && Convert.ToDouble(cpf) == 0)
                            {
                                error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - CPF INVÁLIDO" + Environment.NewLine;
                                erro = true;
                            }
                        }
                        if (tpni.Trim().Equals("2"))
                        {
                            string cnpj2 = numni;
                            cnpj2 = cnpj2.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                            if ((cnpj2 != "") && !funn.VerificaCNPJ(cnpj2) || (cnpj2 != "") && Convert.ToDouble(cnpj2) == 0)
                            {
                                error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - CNPJ INVÁLIDO" + Environment.NewLine;
                                erro = true;
                            }
                        }
                        // Owner duplicates are counted per declarado, so the same owner NI can
                        // appear under different declarados. When the declarado was not found,
                        // id_declarado is empty and this query filters on that empty value.
                        if (!conn.executeQueryComStringRetorno("SELECT id from proprietario WHERE numni = '" + numni.Replace(".", ",") + "' and id_declarado = '" + id_declarado + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 4 - NÚMERO NI JÁ CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        // The NIF country is required, and validated, only when a NIF number is
                        // given. When there is no NIF, paisnif is stored as typed without any
                        // check.
                        if (!numnif.Equals("") && paisnif.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - PAÍS NIF BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!numnif.Equals("") && !paisnif.Equals(""))
                        {
                            if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisnif + "'").Equals(""))
                            {
                                error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 6 - PAÍS NIF INVÁLIDO" + Environment.NewLine;
                                erro = true;
                            }
                        }
                        // dtnasc and paisnacio are not validated in this branch. They reach the
                        // insert as typed, except that paisnacio is upper-cased.
                        if (reportavel.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - REPORTAVEL EXTERIOR EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + reportavel + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 7 - REPORTAVEL EXTERIOR INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (nome.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 8 - NOME EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (endereco.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 10 - ENDEREÇO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (paisend.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 11 - PAÍS ENDEREÇO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisend + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 11 - PAÍS ENDEREÇO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (paisresid.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 12 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisresid + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 12 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!erro)
                        {
                            // p_yiddecla and p_ynomdecla have a y after the underscore, so the
                            // later p_nom replacement cannot match inside them. p_ni is replaced
                            // before p_numnif and p_nom, and it is not contained in either of
                            // them.
                            string commandSQL = @"INSERT into proprietario (codigo,id_declarante,id_declarado,nome_declarado,tpni,numni,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac,reporta) VALUES (p_codigo,p_pk,p_yiddecla,p_ynomdecla,p_tp,p_ni,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac,p_report)";
                            commandSQL = commandSQL.Replace("p_codigo", "'" + funn.NewCod("proprietario") + "'");
                            // The declarant id written to the row is the class member
                            // id_declaranteAUX.
                            commandSQL = commandSQL.Replace("p_pk", "'" + id_declaranteAUX + "'");
                            commandSQL = commandSQL.Replace("p_yiddecla", "'" + id_declarado + "'");
                            commandSQL = commandSQL.Replace("p_ynomdecla", "'" + nome_declarado + "'");
                            commandSQL = commandSQL.Replace("p_tp", "'" + tpni + "'");
                            commandSQL = commandSQL.Replace("p_ni", "'" + numni.Replace(".", ",") + "'");
                            commandSQL = commandSQL.Replace("p_numnif", "'" + numnif + "'");
                            commandSQL = commandSQL.Replace("p_paisnif", "'" + paisnif + "'");
                            commandSQL = commandSQL.Replace("p_nom", "'" + nome + "'");
                            commandSQL = commandSQL.Replace("p_nasc", "'" + dtnasc + "'");
                            commandSQL = commandSQL.Replace("p_end", "'" + endereco + "'");
                            commandSQL = commandSQL.Replace("p_paend", "'" + paisend.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_pare", "'" + paisresid.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_panac", "'" + paisnacio.ToUpper() + "'");
                            commandSQL = commandSQL.Replace("p_report", "'" + reportavel.ToUpper() + "'");

                            int retorno = conn.executeCommand(commandSQL);
                        }
                        // erro is reset after each proprietario line, as in the other branches.
                        erro = false;
                    }
                }
                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // The movimento import is handled by ImportarMovimentoOtimizadoAsync, which receives
            // only the file path.
            if (radioButton8.Checked)
            {
                await ImportarMovimentoOtimizadoAsync(Arquivo);
            }
            // This branch imports cambio rows with six fields: declarado NI type and number,
            // year-month, and the total purchase, sale and transfer amounts. The declarado must
            // belong to the declarant held in id_declaranteAUX, because every lookup filters on
            // it.
            if (radioButton9.Checked)
            {
                this.txtSaida.Text = "";
                string error = "";
                bool erro = false;

                int linha = 0;
                System.IO.StreamReader objReader = new System.IO.StreamReader(Arquivo, System.Text.Encoding.Default);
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
                        var split = sOutput.Split(';');
                        string tpniDecl = split[0];
                        string numniDecl = split[1];

                        // anomes is checked only for being blank; its format is not validated, and
                        // it is used as typed in the duplicate check and the insert.
                        string anomes = split[2];
                        string totcompra = split[3];

                        string totvenda = split[4];

                        string tottransf = split[5];

                        string id_declarado = "";
                        string id_declarante = "";
                        string nome_declarado = "";

                        linha += 1;

                        if (tpniDecl.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        if (!tpniDecl.Equals("1") && !tpniDecl.Equals("2") && !tpniDecl.Equals("3") && !tpniDecl.Equals("4") && !tpniDecl.Equals("5") && !tpniDecl.Equals("6") && !tpniDecl.Equals("7") && !tpniDecl.Equals("99"))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                            erro = true;
                        }
                        if (numniDecl.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }
                        // A declarado that is registered under a different declarant counts as not
                        // registered here.
                        if (conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'").Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                            erro = true;
                        }
                        else
                        {
                            id_declarado = conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'");
                            nome_declarado = conn.executeQueryComStringRetorno("select nome from declarado where tpni = '" + tpniDecl + "' and numni = '" + numniDecl.Replace(".", ",") + "' and id_declarante = '" + id_declaranteAUX + "'");
                            // When the declarado is found, id_declarante is copied from
                            // id_declaranteAUX rather than read from the database.
                            id_declarante = id_declaranteAUX;
                        }
                        if (anomes.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CAMPO 3 - ANO/MÊS EM BRANCO" + Environment.NewLine;
                            erro = true;
                        }

                        // The duplicate check runs for every line, including lines that already
                        // failed. Only one cambio row is allowed for each combination of
                        // declarant, declarado and anomes.
                        string existeCambio = conn.executeQueryComStringRetorno("select id from cambio where id_declarante = '" + id_declaranteAUX + "' and id_declarado = '" + id_declarado + "' and anomes = '" + anomes + "'");
                        if (!existeCambio.Equals(""))
                        {
                            error += "LINHA : " + linha.ToString().Trim() + " | CÂMBIO JÁ CADASTRADO : Declarado+AnoMes" + Environment.NewLine;
                            erro = true;
                        }
                        if (!erro)
                        {
                            // The totals go into the statement unquoted, as numbers, after the
                            // conversion below. Each new row starts with geradoXML set to NAO and
                            // with empty idevento and xml.
                            string commandSQL = @"INSERT into cambio (codigo,id_declarante,id_declarado,nome_declarado,anomes,totalcompra,totalvenda,totaltransf,geradoXML,idevento,xml) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@totalcompra,@totalvenda,@totaltransf,@geradoXML,@idevento,@xml)";
                            commandSQL = commandSQL.Replace("@codigo", "'" + funn.NewCod("cambio") + "'");
                            commandSQL = commandSQL.Replace("@id_declarado", "'" + id_declarado + "'");
                            commandSQL = commandSQL.Replace("@id_declarante", "'" + id_declaranteAUX + "'");
                            commandSQL = commandSQL.Replace("@nome_declarado", "'" + nome_declarado + "'");
                            commandSQL = commandSQL.Replace("@anomes", "'" + anomes + "'");
                            // This converts amounts written in Brazilian format: the thousands
                            // dots are removed, then the decimal comma becomes a point, so
                            // 1.234,56 becomes 1234.56. Calling ToString on a string returns the
                            // same text.
                            commandSQL = commandSQL.Replace("@totalcompra", totcompra.ToString().Replace(".", "").Replace(",", "."));
                            commandSQL = commandSQL.Replace("@totalvenda", totvenda.ToString().Replace(".", "").Replace(",", "."));
                            commandSQL = commandSQL.Replace("@totaltransf", tottransf.ToString().Replace(".", "").Replace(",", "."));
                            commandSQL = commandSQL.Replace("@geradoXML", "'NAO'");
                            commandSQL = commandSQL.Replace("@idevento", "''");
                            commandSQL = commandSQL.Replace("@xml", "''");

                            int retorno = conn.executeCommand(commandSQL);
                        }
                        // The reset keeps each cambio line's error state separate from the next
                        // line's.
                        erro = false;
                    }
                }
                this.txtSaida.Text = error;
                this.txtSaida.Refresh();
            }
            // The previdência import is handled by ImportarPrevidenciaOtimizadoAsync.
            if (radioButton10.Checked)
            {
                await ImportarPrevidenciaOtimizadoAsync(Arquivo);
            }

            // This message appears after every checked branch has run, including the awaited ones,
            // and also when no radio button was checked at all.
            MessageBox.Show("Processo finalizado."
                , "Importação CSV!!!"
                , System.Windows.Forms.MessageBoxButtons.OK
                , System.Windows.Forms.MessageBoxIcon.Information);
        }
    }
}
