/*
 * Lists the CSV files in the declarant's configured import folder as tree nodes, keeps at most one
 * of them checked, and imports account movements from a file in the background. The form also
 * shows the expected column layout of each import file type on request. On load, LoadConfigs looks
 * up the folder in the configuracoes row for id_declaranteAUX, and view_importar_Load warns when
 * no folder was found. ImportarMovimentoOtimizadoAsync checks the file and the declarant, locks
 * the import button, and runs ProcessarMovimentoOtimizado on a pool thread. A Progress callback
 * drives the bar and label on the UI thread, and the result text and elapsed time end up in
 * txtSaida. The layout dialogs are independent and share no state.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using efinanceira.classe;
using System.IO.Compression;
using System.Diagnostics;

namespace efinanceira.view
{
    public partial class view_importar : Form
    {
        #region Importar Arquivos

        /// <summary>
        /// Shows the declarant layout as a modal information dialog. It lists the eight
        /// ';'-separated fields in column order, followed by a truncated sample line; nothing is
        /// read or validated here, so the text must be kept in step with the importer by hand.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Declarante : " + Environment.NewLine + Environment.NewLine +
                            "1 - CNPJ : 99.999.999/9999-999" + Environment.NewLine +
                            "2 - GIIN : BG7Y5M.YY9FC.SL.999" + Environment.NewLine +
                            "3 - NOME : João da Silva" + Environment.NewLine +
                            "4 - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "5 - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                            "6 - UF : SP" + Environment.NewLine +
                            "7 - PAIS : BR" + Environment.NewLine +
                            "8 - PAIS RESIDÊNCIA : BR" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;BG7Y5M.YY9FC.SL.999;João da Silva...", "Layout Declarante",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the opening-file layout. There are 21 ';'-separated fields: the declarant CNPJ,
        /// semester and year, then a contact and address block for the RMF representative and a
        /// shorter contact block for the legal representative.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Abertura : " + Environment.NewLine + Environment.NewLine +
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
                            "21 - RAMAL : 9999" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;1;2015;999.999.999-99;João Silva...", "Layout Abertura",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the closing-file layout: declarant CNPJ, semester, year, special situation,
        /// foreign reportable country and one file count per month of the semester. The sample line
        /// here is complete, with all eleven values.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Fechamento : " + Environment.NewLine + Environment.NewLine +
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
                            "11 - QTD ARQ. MÊS6 : 0" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;1;2015;0;US;0;0;0;0;0;0", "Layout Fechamento",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the sponsored-entity layout. It has nine fields and starts with the declarant
        /// CNPJ, so each row is tied to a declarant before the entity's own CNPJ and GIIN.
        /// </summary>
        private void pictureBox6_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Patrocinado : " + Environment.NewLine + Environment.NewLine +
                            "1 - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine +
                            "2 - CNPJ : 99.999.999/9999-999" + Environment.NewLine +
                            "3 - GIIN : BG7Y5M.YY9FC.SL.999" + Environment.NewLine +
                            "4 - NOME : João Silva" + Environment.NewLine +
                            "5 - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "6 - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                            "7 - UF : SP" + Environment.NewLine +
                            "8 - PAIS : BR" + Environment.NewLine +
                            "9 - PAIS RESIDÊNCIA : BR" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;99.999.999/9999-999;BG7Y5M.YY9FC.SL.999;João Silva...", "Layout Patrocinado",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the intermediary layout. It has ten fields: the declarant CNPJ and GIIN, then an
        /// NI type plus NI number pair that identifies the intermediary.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Intermediário : " + Environment.NewLine + Environment.NewLine +
                            "1  - CNPJ DECLARANTE : 99.999.999/9999-999" + Environment.NewLine +
                            "2  - GIIN : BG7Y5M.YY9FC.SL.999" + Environment.NewLine +
                            "3  - TIPO NI : 1" + Environment.NewLine +
                            "4  - NÚMERO NI : 999.999.999-99" + Environment.NewLine +
                            "5  - NOME : João Silva" + Environment.NewLine +
                            "6  - ENDEREÇO : Avenida Monte Alto, n 10, CEP 01020-765, Centro" + Environment.NewLine +
                            "7  - COD. MUNICIPIO : 3501608" + Environment.NewLine +
                            "8  - UF : SP" + Environment.NewLine +
                            "9  - PAIS : BR" + Environment.NewLine +
                            "10 - PAIS RESIDÊNCIA : BR" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;BG7Y5M.YY9FC.SL.999;1;999.999.999-99;João Silva...", "Layout Intermediário",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the declared-person layout. It has 13 fields, ending with the CRS declarant
        /// marker, which takes one of the two codes named in the text.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Declarado : " + Environment.NewLine + Environment.NewLine +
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
                            "12 - PAIS NACIONALIDADE : BR" + Environment.NewLine + Environment.NewLine +
                            "13 - DECLARANTE CRS : CRS901 ou CRS902" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 99.999.999/9999-999;1;999.999.999-99;FATCA101...", "Layout Declarado",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the owner layout. Its first two fields are the NI type and number of the declared
        /// person the owner belongs to, followed by the owner's own NI, NIF and personal data.
        /// </summary>
        private void pictureBox9_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Proprietário : " + Environment.NewLine + Environment.NewLine +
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
                            "13 - PAIS NACIONALIDADE : BR" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 1;999.999.999-99;1;999.999.999-99;XXXXXXXXX;US;US;João Silva...", "Layout Proprietário",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the movement layout that the import below reads. It has 23 fields per line; the
        /// samples write year/month as 2015/12 and amounts with a dot as the decimal separator.
        /// </summary>
        private void pictureBox8_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação do Movimento : " + Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1" + Environment.NewLine +
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99" + Environment.NewLine +
                            "3  - ANO/MÊS : 2015/12" + Environment.NewLine +
                            "4  - REPORTAVEL EXTERIOR: US" + Environment.NewLine +
                            "5  - TIPO DE CONTA: 1" + Environment.NewLine +
                            "6  - SUBTIPO DE CONTA: 101" + Environment.NewLine +
                            "7  - TIPO NÚMERO CONTA : OECD605" + Environment.NewLine +
                            "8  - NÚMERO DA CONTA : XXXXXXX" + Environment.NewLine +
                            "9  - RELAÇÃO COM O DECLARADO: 1" + Environment.NewLine +
                            "10 - NÚMERO DE TITUTAR : 1" + Environment.NewLine +
                            "11 - DATA FECHAMENTO CONTA: 99/99/9999" + Environment.NewLine +
                            "12 - TIPO DE NI DO INTERMEDIÁRIO : 1" + Environment.NewLine +
                            "13 - NÚMERO DO NI DO INTERMEDIÁRIO : 999.999.999-99" + Environment.NewLine +
                            "14 - CNPJ DO PATROCINADO : 99.999.999/9999-99" + Environment.NewLine +
                            "15 - TOTAL DE CRÉDITO : 0.00" + Environment.NewLine +
                            "16 - TOTAL DE DÉBITO : 0.00" + Environment.NewLine +
                            "17 - TOTAL DE CRÉDITO MESMA TITULARIEDADE : 0.00" + Environment.NewLine +
                            "18 - TOTAL DE DÉBITO MESMA TITULARIEDADE : 0.00" + Environment.NewLine +
                            "19 - VALOR ÚLTIMO DIA : 0.00" + Environment.NewLine +
                            "20 - TOTAL PAGAMENTO ACUMULADOS : 0.00" + Environment.NewLine +
                            "21 - TIPO DE PAGAMENTO ACUMULADO" + Environment.NewLine + Environment.NewLine +
                            "22 - DATA DE ABERTURA" + Environment.NewLine + Environment.NewLine +
                            "23 - FORMA DE ABERTURA" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 1;999.999.999-99;2015/12;BR;1;101;OECD605;XXXXX;1;1...", "Layout Movimento",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the exchange layout. Each line has six fields: the declared person's NI pair, the
        /// year/month, and the purchase, sale and transfer totals.
        /// </summary>
        private void pictureBox7_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação de Câmbio : " + Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1" + Environment.NewLine +
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99" + Environment.NewLine +
                            "3  - ANO/MÊS : 2015/12" + Environment.NewLine +
                            "4  - TOTAL DE COMPRA : 0.00" + Environment.NewLine +
                            "5  - TOTAL DE VENDA : 0.00" + Environment.NewLine +
                            "6  - TOTAL DE TRANSFERÊNCIA : 0.00" + Environment.NewLine + Environment.NewLine +
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine +
                            "EX : 1;999.999.999-99;2015/12;0.00;0.00;0.00", "Layout Câmbio",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the pension layout, which is the only multi-line record described here. A 12-field
        /// header line is followed by detail lines whose first field is A, R, B or P (contribution,
        /// redemption, benefit, portability), and each detail line belongs to the header above it.
        /// </summary>
        private void pictureBox11_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout de Importação da Previdência : " + Environment.NewLine + Environment.NewLine +
                            "1  - TIPO NI DECLARADO : 1" + Environment.NewLine +
                            "2  - NÚMERO NI DECLARADO : 999.999.999-99" + Environment.NewLine +
                            "3  - ANO/MÊS : 2019/01" + Environment.NewLine +
                            "4  - Nº PROPOSTA : 12345" + Environment.NewLine +
                            "5  - Nº PROCESSO : 54321" + Environment.NewLine +
                            "6  - *TIPO PRODUTO : 01" + Environment.NewLine +
                            "7  - OPÇÃO TRIBUTAÇÃO : 1" + Environment.NewLine +
                            "8  - *TIPO PLANO : 01" + Environment.NewLine +
                            "9  - SALDO INI. VAL. PRINCIPAL : 0.00" + Environment.NewLine +
                            "10 - SALDO INI. VAL. RENDIMENTOS : 0.00" + Environment.NewLine +
                            "11 - SALDO FIM VAL. PRINCIPAL : 0.00" + Environment.NewLine +
                            "12 - SALDO FIM VAL. RENDIMENTOS : 0.00" + Environment.NewLine + Environment.NewLine +

                            "** - APLICAÇÃO : A;0.00;0.00;0.00;0.00;99.999.999/9999-99" + Environment.NewLine +
                            "1º CAMPO : VAL. TOT. CONTRIBUIÇÃO | 2º CAMPO : VAL. TOT. MANUTENÇÃO | 3º CAMPO : VAL. PARTICIPAÇÃO PF | 4º CAMPO : VAL. PARTICIPAÇÃO PJ | 5º CAMPO : CNPJ PARTICIPANTE" + Environment.NewLine + Environment.NewLine +

                            "** - RESGATE : R;7.00;2.00;0.00;0.00;0.00" + Environment.NewLine +
                            "1º CAMPO : ALIQ. IRRF | 2º CAMPO : ANOS CARÊNCIA | 3º CAMPO : VAL. RESGATE PRINCIPAL | 4º CAMPO : VAL. RESGATE RENDIMENTOS | 5º CAMPO : VAL. DO IRRF" + Environment.NewLine + Environment.NewLine +

                            "** - BENEFICIO : B;999.999.999-99;3579;1;0.00;0.00;0.00;0.00;5.00;10" + Environment.NewLine +
                            "1º CAMPO : CPF PARTICIPANTE | 2º CAMPO : COD. RECEITA | 3º CAMPO : PRAZO VIGÊNCIA | 4º CAMPO : VAL. MENSAL INICIAL | 5º CAMPO : VAL. BRUTO | 6º VAL. LIQUIDO | 7º VAL. IRRF | 8º ALIQ. IRRF | 9º MÊS COMPETÊNCIA" + Environment.NewLine + Environment.NewLine +

                            "** - PORTABILIDADE : P;1;99.999.999/9999-99;12345678901234567890;0.00" + Environment.NewLine +
                            "1º CAMPO : INDICATIVO ENTRADA/SAIDA | 2º CAMPO : CNPJ | 3º CAMPO : CNPB/NUM. PROCESSO | 5º CAMPO : VALOR" + Environment.NewLine + Environment.NewLine +
                            
                            "DO ITEM 1 AO ITEM 13 - CABEÇALHO DO LANÇAMENTO, OS LANÇAMENTOS DE APLICAÇÃO{A},RESGATE{R},BENEFICIO{B} E PORTABILIDADE {P}" + Environment.NewLine +
                            "ESTÃO ASSOCIADOS A ESTE BLOCO." + Environment.NewLine + Environment.NewLine +
                            
                            "*ITENS 6 E 8 CONSULTAR TABELA NO SITE DA RECEITA" + Environment.NewLine + Environment.NewLine +
                            
                            "TIPO DE ARQUIVO : CSV, separado por ';'" + Environment.NewLine + Environment.NewLine +
                            
                            "EXEMPLO : " + Environment.NewLine +
                            "1;999.999.999-99;2019/01;12345;54321;01;1;01;0.00;0.00;0.00;0.00" + Environment.NewLine +
                            "A;0.00;0.00;0.00;0.00;99.999.999/9999-99" + Environment.NewLine +
                            "R;7.00;2.00;0.00;0.00;0.00" + Environment.NewLine +
                            "B;999.999.999-99;3579;1;0.00;0.00;0.00;0.00;5.00;10" + Environment.NewLine +
                            "P;1;99.999.999/9999-99;123456789;0.00", "Layout Previdência",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Imports one movement file and reports the outcome in txtSaida. Both early returns happen
        /// before any UI state changes, so the button and progress controls stay as they were. A
        /// failing import does not propagate: it turns into result text that includes the full
        /// exception.
        /// </summary>
        private async Task ImportarMovimentoOtimizadoAsync(string arquivo)
        {
            // Checked on the UI thread so the user gets a dialog instead of an exception from the
            // background work.
            if (!File.Exists(arquivo))
            {
                MessageBox.Show("Arquivo não encontrado: " + arquivo, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The declarant id is required because every imported row is attributed to it; an
            // empty or null id stops the import here.
            if (string.IsNullOrEmpty(id_declaranteAUX))
            {
                MessageBox.Show("Declarante não selecionado. Retorne à tela anterior e escolha um declarante.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Clears the previous run's output and shows the progress controls. Disabling the
            // button prevents a second import from starting while this one is awaited.
            txtSaida.Text = "";
            txtSaida.Refresh();
            lblProcess.Visible = true;
            progressBar.Visible = true;
            progressBar.Value = 0;
            btnImportar.Enabled = false;

            // The field is copied into a local before Task.Run, so the background work keeps this
            // value even if the form's field changes during the import.
            string idDeclarante = id_declaranteAUX;

            // Progress<T> captures the UI synchronization context when it is constructed here on
            // the UI thread. Reports from the worker therefore run on the UI thread, where
            // touching the controls is allowed. The tuple is read as Item1 = rows done, Item2 =
            // total, Item3 = status text.
            var progresso = new Progress<Tuple<int, int, string>>(r =>
            {
                // A total of zero or less leaves the bar untouched, so a text-only report such as
                // (0, 0, "reading") just updates the label.
                if (r.Item2 > 0)
                {
                    if (progressBar.Maximum != r.Item2)
                        progressBar.Maximum = r.Item2;
                    // Clamping is needed because a ProgressBar throws when Value is above Maximum.
                    // For example, a report of (120, 100, "") sets Maximum to 100 and Value to
                    // 100. Maximum is updated first so that a growing total is accepted before
                    // Value moves.
                    progressBar.Value = Math.Min(r.Item1, r.Item2);
                }

                // Empty text keeps the previous label text, so count-only reports do not blank the
                // status.
                if (!string.IsNullOrEmpty(r.Item3))
                    lblProcess.Text = r.Item3;
            });

            // The timer covers only the background processing, not the validation above.
            Stopwatch sw = Stopwatch.StartNew();
            string resultado;

            try
            {
                // The await resumes on the UI thread, so the code that follows can touch the
                // controls directly.
                resultado = await Task.Run(() => ProcessarMovimentoOtimizado(arquivo, idDeclarante, progresso));
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the stack trace, so the failure text shown to the user
                // can be long.
                resultado = "FALHA NA IMPORTAÇÃO:" + Environment.NewLine + ex.ToString();
            }
            finally
            {
                // This runs on success and on failure, so the button is always re-enabled and the
                // progress controls hidden once the background work ends.
                sw.Stop();
                lblProcess.Visible = false;
                progressBar.Visible = false;
                btnImportar.Enabled = true;
            }

            // The "hh" format shows only the hours part of the TimeSpan; for example, 65 seconds
            // prints as 00:01:05, and days beyond 24 hours are not shown.
            resultado = resultado + Environment.NewLine + "Tempo total: " + sw.Elapsed.ToString("hh\\:mm\\:ss");
            txtSaida.Text = resultado;
            txtSaida.Refresh();
        }

        #endregion

        #region Form

        /// <summary>
        /// Makes the checkboxes act like a single choice: clicking any node unchecks every other
        /// top-level node. The clicked node keeps whatever state the TreeView gave it.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                // Compares by index, which matches the loop because LoadConfigs adds every file as
                // a top-level node.
                if (e.Node.Index != i)
                    treeView.Nodes[i].Checked = false;
            }
        }

        /// <summary>
        /// Fills pathImport and the tree from the declarant's configuracoes row. If the query
        /// returns an empty string, nothing is added and pathImport is left unchanged.
        /// </summary>
        private void LoadConfigs()
        {
            // The id is escaped with MySqlHelper.EscapeString before being put in the quoted
            // literal, and a null id becomes an empty string, so the query still runs.
            string sql = "Select * from configuracoes where id_declarante = '" + MySqlHelper.EscapeString(id_declaranteAUX ?? "") + "'";
            string retorno = conn.executeQueryComStringRetorno(sql, 19);

            if (!retorno.Equals(""))
            {
                // The returned string is split on '|' and element 19 is used as the import folder
                // path.
                pathImport = retorno.Split('|')[19];

                if (!pathImport.Equals(""))
                {
                    // Lists only the folder's top level; subfolders are not searched.
                    string[] arquivos = Directory.GetFiles(pathImport);
                    for (int i = 0; i < arquivos.Length; i++)
                    {
                        FileInfo info = new FileInfo(arquivos[i]);
                        // The match is an exact string comparison, so only files whose extension
                        // is written exactly as ".csv" are listed. Nodes show the file name only,
                        // without the folder.
                        if (info.Extension.Equals(".csv"))
                            treeView.Nodes.Add(info.Name);
                    }
                }
                else
                {
                    pathImport = "";
                }
            }
        }

        /// <summary>
        /// Runs LoadConfigs when the form loads, so the tree is already filled when it first
        /// appears.
        /// </summary>
        private void view_importar_Load(object sender, EventArgs e)
        {
            LoadConfigs();

            // Only warns; the form stays open with an empty tree when no import folder is
            // configured.
            if (string.IsNullOrEmpty(pathImport))
                MessageBox.Show("Caminho default dos arquivos a serem importados não informado.", "Atenção...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        #endregion
    }
}
