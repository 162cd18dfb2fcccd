/*
 * Converts a folder of semicolon-separated exports into one output file in two passes. The first
 * pass reads every file in the chosen folder. It stores each balance row of saldos.csv as a
 * dto_previdencia under a duplicate-check key, and keeps each application, withdrawal, benefit and
 * portability row as a "joinKey|rowText" string while summing its amount columns. The second pass
 * walks the balances, rebuilds a join key from each, and appends one output line per movement
 * whose key matches, or one bare line if none matches, summing what it emitted. It then writes
 * fileSWPD.csv into the same folder and shows counts, file-minus-emitted differences and the
 * positions of rows never emitted.
 */
using efinanceira.dto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace efinanceira.view {
    public partial class view_conversor_quariza : Form {
        /// <summary>
        /// Declarant identifier placed at the start of every output line after dots, commas,
        /// hyphens, slashes and spaces are removed. It must be assigned before Executar is clicked:
        /// left null, the Replace calls in the join loop throw as soon as at least one balance was
        /// stored.
        /// </summary>
        public string cnpjDeclarante;

        /// <summary>
        /// Only builds the controls laid out in the designer part of this class, so cnpjDeclarante
        /// stays null until a caller sets it.
        /// </summary>
        public view_conversor_quariza() {
            InitializeComponent();
        }

        /// <summary>
        /// Win32 ShowWindow from user32; the click handler calls it with command 3, which maximizes
        /// this process's main window before each file is read.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// Fills the disabled path box with the folder the user picks. The dialog result is not
        /// checked, so cancelling a fresh dialog writes its empty SelectedPath and clears the box.
        /// </summary>
        private void btnPesq_Click(object sender, EventArgs e) {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowDialog();
            this.txtCSV.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// Runs the whole conversion synchronously on the UI thread, so the form does not respond
        /// until the summary box appears.
        /// </summary>
        private void btnExecutar_Click(object sender, EventArgs e) {
            string CaminhoOrigemCSV = this.txtCSV.Text;
            // Only the top-level files of the folder are listed; a blank path, as after a
            // cancelled folder dialog, ends the run before GetFiles is called.
            if (string.IsNullOrWhiteSpace(CaminhoOrigemCSV)) {
                return;
            }
            string[] arquivosCsv = Directory.GetFiles(CaminhoOrigemCSV);
            // Balances keyed by columns 0, 3, 4, 10, 11, 12, 13 and 14 of saldos.csv joined
            // together; this key only rejects repeated rows, while matching with movements uses a
            // second key rebuilt in the join loop.
            Dictionary<string, dto_previdencia> previMovimentocompleto = new Dictionary<string, dto_previdencia>();
            // Movement rows of each kind, stored as "joinKey|rowText" in the order read, so the
            // text after "|" can be written out unchanged and later compared against the emitted
            // lists.
            ArrayList Previaplicacaocompleto = new ArrayList();
            ArrayList Previresgatecompleto = new ArrayList();
            ArrayList Prbeneficiocompleto = new ArrayList();
            ArrayList Prportabilidadecompleto = new ArrayList();
            // Row texts actually written to the output, one entry per write; the unmatched-row
            // scan at the end looks each stored row up here.
            ArrayList PrdicAplicacao = new ArrayList();
            ArrayList PrdicResgate = new ArrayList();
            ArrayList PrdicBeneficio = new ArrayList();
            ArrayList PrdicPortabilidade = new ArrayList();
            Dictionary<string, dto_aplicacao> previaplicacao = new Dictionary<string, dto_aplicacao>();
            Dictionary<string, dto_resgate> prevresgate = new Dictionary<string, dto_resgate>();
            Dictionary<string, dto_beneficio> previBeneficio = new Dictionary<string, dto_beneficio>();
            Dictionary<string, dto_portabilidade> previPortabilidade = new Dictionary<string, dto_portabilidade>();

            // Totals per file, added as each row is read; the Proc totals below add the same
            // columns only for rows written out, and the end summary reports the gap between the
            // two.
            Double aplicTotalvlrcontrib = 0;
            Double aplicTotalvlrcarregamento = 0;
            Double aplicTotalvlrcontribpf = 0;
            Double aplicTotalvlrcontribpj = 0;

            Double resgateTotalvlrprincipal = 0;
            Double resgateTotalvalorrendimento = 0;
            Double resgateTotalvalorIRRF = 0;

            Double benefTotalvlrbruto = 0;
            Double benefTotalvlrliquido = 0;
            Double benefTotalvlrirrf = 0;
            Double benefTotalvlrmensalini = 0;

            Double portTotalvalor = 0;

            Double aplicProctVlrcontrib = 0;
            Double aplicProcttvlrcarregamento = 0;
            Double aplicProcttvlrcontribpf = 0;
            Double aplicProcttvlrcontribpj = 0;

            Double resgProcttvlrprincipal = 0;
            Double resgProctvalorrendimento = 0;
            Double resgProcttvalorIRRF = 0;

            Double BeneProctvlrbruto = 0;
            Double BeneProcttvlrliquido = 0;
            Double BeneProcttvlrirrf = 0;
            Double BeneProcttvlrmensalini = 0;

            Double PortProctvalor = 0;
            // Balance totals summed over the dictionary in the join loop, compared at the end with
            // the sumSd totals gathered while reading.
            Double vlrProcTotalsaldoinipr = 0;
            Double vlrProcTotalsaldoiniprrend = 0;
            Double vlrProcTotalsaldofimpr = 0;
            Double vlrProcTotalsaldofimprrend = 0;

            Double sumSdiniprin = 0;
            Double sumSdiniren = 0;
            Double sumSdfimprin = 0;
            Double sumSdfimren = 0;
            // Holds every output line until the single write after the join loop.
            StringBuilder ArquivoPrevi = new StringBuilder();

            // Counters of output lines per movement kind and of balances, incremented as lines are
            // written, not as rows are read.
            int cntCSVAplicacoes = 0;
            int cntCSVResgate = 0;
            int cntCSVBeneficio = 0;
            int cntCSVPortabilidade = 0;
            int cntCSVSaldo = 0;

            // First pass: each file is opened in turn, and only the five exact, case-sensitive
            // names below are parsed; any other file, including a fileSWPD.csv from an earlier
            // run, is opened and left unread. Joining waits until this loop ends, so the order of
            // files in the folder does not matter.
            for (int i = 0; i <= arquivosCsv.Length - 1; i++) {
                FileInfo arquivo = new FileInfo(arquivosCsv[i]);
                FileInfo fi1 = new FileInfo(arquivosCsv[i]);
                string path = fi1.FullName;
                // Count of lines read so far in the current file, shown in both per-row and
                // per-file error messages.
                int line = 0;

                try {
                    GC.Collect();
                    Process current = Process.GetCurrentProcess();
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT) ShowWindow(current.MainWindowHandle, 3);
                    int lineCount = File.ReadLines(path).Count();
                    string CaminhoArquivo = fi1.FullName;
                    string dataarq = File.ReadLines(path, Encoding.Default).Skip(0).Take(1).First();

                    // FileShare.ReadWrite lets the file be read while another process still holds
                    // it open for writing; the reader below decodes with the system's default ANSI
                    // code page.
                    using (var filestream = System.IO.File.Open(path, System.IO.FileMode.Open,
                   System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)) {
                        using (var bs = new System.IO.BufferedStream(filestream))

                        using (var file = new StreamReader(bs, Encoding.Default)) {
                            string linha = "";

                            ////saldo -inicio
                            if (fi1.Name.Equals("saldos.csv")) {
                                // Every line is treated as data; one with fewer than 24 fields or
                                // non-numeric text in columns 15 to 18 throws, is reported with
                                // its count, and is skipped while reading goes on.
                                line = 0;
                                while ((linha = file.ReadLine()) != null) {
                                    string[] row = linha.Split(';');
                                    line++;
                                    try {
                                        string id_declarado = row[0].ToString();
                                        string nome_declarado = row[1].ToString();
                                        string mes_referencia = row[2].ToString();
                                        string ano_referencia = row[3].ToString();
                                        string num_plbnf = row[4].ToString();
                                        string num_patroc = row[5].ToString();
                                        string num_proposta = row[6].ToString();
                                        // Column 8 is read into num_processo and column 7 into
                                        // tipo_produto; empty columns 7, 8, 10, 11 and 15 to 18
                                        // default to "0" so the conversions and keys below always
                                        // see a value.
                                        string num_processo = row[8].ToString().Equals("") ? "0" : row[8].ToString();
                                        string tipo_produto = row[7].ToString().Equals("") ? "0" : row[7].ToString();
                                        string flag_tributacao = row[9].ToString();
                                        string tipo_plano = row[10].ToString().Equals("") ? "0" : row[10].ToString();
                                        string saldo_ini_principal = row[11].ToString().Equals("") ? "0" : row[11].ToString();
                                        string saldo_ini_rendimento = row[12].ToString();
                                        string saldo_fim_principal = row[13].ToString();
                                        string saldo_fim_rendimento = row[14].ToString();
                                        string Planofechado = row[15].ToString().Equals("") ? "0" : row[15].ToString();
                                        string Cnpjplano = row[16].ToString().Equals("") ? "0" : row[16].ToString();
                                        string Tpplanofechado = row[17].ToString().Equals("") ? "0" : row[17].ToString();
                                        string Perfilplano = row[18].ToString().Equals("") ? "0" : row[18].ToString();
                                        // Columns 21 to 23 are kept as text: an empty column 21
                                        // becomes "1", an empty column 22 stays empty and an empty
                                        // column 23 becomes "0"; columns 19 and 20 are never read.
                                        string Planofechado_val = row[21].ToString().Equals("") ? "1" : row[21].ToString();
                                        string Cnpjplano_val = row[22].ToString().Equals("") ? "" : row[22].ToString();
                                        string Tpplanofechado_val = row[23].ToString().Equals("") ? "0" : row[23].ToString();

                                        // Duplicate-check key: the eight values joined with no
                                        // separator, so rows equal in all of them count as the
                                        // same balance.
                                        string chave = id_declarado +
                                            ano_referencia +
                                            num_plbnf +
                                            tipo_plano +
                                            saldo_ini_principal +
                                            saldo_ini_rendimento +
                                            saldo_fim_principal +
                                            saldo_fim_rendimento;
                                        dto_previdencia objPrev = new dto_previdencia();
                                        // TryGetValue returning false means the key is new; only
                                        // then is the balance stored and added to the sumSd
                                        // totals, so a repeated row is neither written out nor
                                        // summed and only raises the warning below.
                                        if (previMovimentocompleto.TryGetValue(chave, out objPrev) == false) {
                                            objPrev = objPrev ?? new dto_previdencia();
                                            dto_previdencia ObjSaldo = new dto_previdencia();
                                            ObjSaldo.Id_declarado = id_declarado;
                                            // Properties are filled by column position as assigned
                                            // here: Anomes is column 4, "/" and column 3
                                            // left-padded to two characters (columns "12" and "5"
                                            // give "12/05"), Num_plbnf is column 7, Num_patroc
                                            // column 8, Num_proposta column 10, Num_processo
                                            // column 11, Tipo_produto column 12, OpcTributacao
                                            // column 13 and Tipo_plano column 14.
                                            ObjSaldo.Anomes = num_plbnf + "/" + ano_referencia.PadLeft(2, '0');
                                            ObjSaldo.Nome_declarado = nome_declarado;
                                            ObjSaldo.Num_plbnf = tipo_produto;
                                            ObjSaldo.Num_patroc = num_processo;
                                            ObjSaldo.Num_processo = saldo_ini_principal;
                                            ObjSaldo.Num_proposta = tipo_plano;
                                            ObjSaldo.OpcTributacao = saldo_fim_principal;
                                            ObjSaldo.Tipo_plano = saldo_fim_rendimento;
                                            ObjSaldo.Tipo_produto = saldo_ini_rendimento;
                                            ObjSaldo.Sdiniprin = Convert.ToDouble(Planofechado);
                                            ObjSaldo.Sdiniren = Convert.ToDouble(Cnpjplano);
                                            ObjSaldo.Sdfimprin = Convert.ToDouble(Tpplanofechado);
                                            ObjSaldo.Sdfimren = Convert.ToDouble(Perfilplano);
                                            ObjSaldo.Planofechado = Planofechado_val;
                                            ObjSaldo.Cnpjplano = Cnpjplano_val;
                                            ObjSaldo.Tpplanofechado = Tpplanofechado_val;
                                            previMovimentocompleto.Add(chave, ObjSaldo);

                                            // Taken from the same four columns as the stored
                                            // doubles, so these sums cover exactly the balances
                                            // that reach the dictionary.
                                            sumSdiniprin += Convert.ToDouble(Planofechado);
                                            sumSdiniren += Convert.ToDouble(Cnpjplano);
                                            sumSdfimprin += Convert.ToDouble(Tpplanofechado);
                                            sumSdfimren += Convert.ToDouble(Perfilplano);
                                        } else {
                                            MessageBox.Show("Chave já adicionada." + Environment.NewLine + "Chave : " + chave, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    } catch (Exception ex) {
                                        // A row failure does not stop the file; the loop carries
                                        // on with the next line.
                                        MessageBox.Show("Erro Saldos linha: " + line.ToString() + Environment.NewLine + ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            ////saldo -fim

                            ////Aplicação -inicio
                            if (fi1.Name.Equals("aplicacao.csv")) {
                                line = 0;
                                while ((linha = file.ReadLine()) != null) {
                                    line = line + 1;
                                    string[] row = linha.Split(';');
                                    try {
                                        string id_declarado = row[0].ToString();
                                        string nome_declarado = row[1].ToString();
                                        string mes_referencia = row[2].ToString();
                                        string ano_referencia = row[3].ToString();
                                        string num_plbnf = row[4].ToString();
                                        // Columns 5 to 12 default to "0" when empty, keeping the
                                        // key parts and summed amounts non-empty; columns 0 to 4
                                        // stay as read.
                                        string num_patroc = row[5].ToString().Equals("") ? "0" : row[5].ToString();
                                        string num_proposta = row[6].ToString().Equals("") ? "0" : row[6].ToString();
                                        string num_processo = row[7].ToString().Equals("") ? "0" : row[7].ToString();
                                        string tipo_produto = row[8].ToString().Equals("") ? "0" : row[8].ToString();
                                        string flag_tributacao = row[9].ToString().Equals("") ? "0" : row[9].ToString();
                                        string tipo_plano = row[10].ToString().Equals("") ? "0" : row[10].ToString();
                                        string vlrapontprinc = row[11].ToString().Equals("") ? "0" : row[11].ToString();
                                        string vlrapontren = row[12].ToString().Equals("") ? "0" : row[12].ToString();
                                        // A non-blank column 13 is trimmed and zero-padded to 14
                                        // digits, so "123" becomes "00000000000123"; the next line
                                        // blanks it again when it parses to zero or less, and text
                                        // that is not a whole number within Int64 range throws and
                                        // skips the row.
                                        string cnpjconsignante = row[13].ToString().Trim().Equals("") ? "" : row[13].ToString().Trim().PadLeft(14, '0');
                                        cnpjconsignante = cnpjconsignante.Equals("") || Convert.ToInt64(cnpjconsignante) <= 0 ? "" : cnpjconsignante;
                                        string estadoresid = "";
                                        // Application join key: column 0, column 4, "/", column 3
                                        // padded to two characters, then columns 5, 6, 7 and 8. It
                                        // equals a balance's rebuilt key when those last four
                                        // columns equal the balance's columns 8, 7, 10 and 11,
                                        // each with its empty-to-"0" default.
                                        string chave = id_declarado + num_plbnf + "/" + ano_referencia.PadLeft(2, '0') + num_patroc + num_proposta + num_processo + tipo_produto;
                                        // Row text is the parsed columns 0 to 13 in order, each
                                        // followed by ";", plus one empty trailing field; this
                                        // exact text is what gets written and later compared.
                                        string linha2 = id_declarado + ";" + nome_declarado + ";" + mes_referencia + ";" + ano_referencia + ";" + num_plbnf + ";" + num_patroc + ";" + num_proposta + ";" + num_processo + ";" + tipo_produto + ";" + flag_tributacao + ";" + tipo_plano + ";" + vlrapontprinc + ";" + vlrapontren + ";" + cnpjconsignante + ";" + estadoresid + ";";

                                        Previaplicacaocompleto.Add(chave + "|" + linha2);
                                        aplicTotalvlrcontrib += Convert.ToDouble(flag_tributacao.Replace(".", ""));
                                        aplicTotalvlrcarregamento += Convert.ToDouble(tipo_plano.Replace(".", ""));
                                        aplicTotalvlrcontribpf += Convert.ToDouble(vlrapontprinc.Replace(".", ""));
                                        aplicTotalvlrcontribpj += Convert.ToDouble(vlrapontren.Replace(".", ""));
                                    } catch (Exception ex) {
                                        MessageBox.Show("Erro Aplicação linha: " + line.ToString() + Environment.NewLine + ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                }
                            }
                            ////Aplicação - fim

                            ////Resgate -inicio
                            if (fi1.Name.Equals("resgate.csv")) {
                                line = 0;
                                while ((linha = file.ReadLine()) != null) {
                                    line = line + 1;
                                    string[] row = linha.Split(';');
                                    try {
                                        string id_declarado = row[0].ToString();
                                        string nome_declarado = row[1].ToString();
                                        // Columns 2 to 5 and 10 to 14 default to "0" when empty;
                                        // columns 6 to 9 stay as read, so an empty column 7
                                        // becomes "00" in the key.
                                        string mes_referencia = row[2].ToString().Equals("") ? "0" : row[2].ToString();
                                        string ano_referencia = row[3].ToString().Equals("") ? "0" : row[3].ToString();
                                        string num_plbnf = row[4].ToString().Equals("") ? "0" : row[4].ToString();
                                        string num_patroc = row[5].ToString().Equals("") ? "0" : row[5].ToString();
                                        string num_proposta = row[6].ToString();
                                        string num_processo = row[7].ToString();
                                        string tipo_produto = row[8].ToString();
                                        string tipo_plano = row[9].ToString();
                                        string motivo_resgate = row[10].ToString().Equals("") ? "0" : row[10].ToString();
                                        string valorprincipal = row[11].ToString().Equals("") ? "0" : row[11].ToString();
                                        string valorrendimento = row[12].ToString().Equals("") ? "0" : row[12].ToString();
                                        string valorIRRF = row[13].ToString().Equals("") ? "0" : row[13].ToString();
                                        string flg_reativacao = row[14].ToString().Equals("") ? "0" : row[14].ToString();
                                        string estadoresid = "";
                                        // Withdrawal join key: column 0, column 8, "/", column 7
                                        // padded to two characters, then columns 2, 3, 4 and 5. It
                                        // equals a balance's rebuilt key when column 8 equals the
                                        // balance's column 4, the padded column 7 its padded
                                        // column 3, and columns 2 to 5 its columns 8, 7, 10 and
                                        // 11.
                                        string chave = id_declarado + tipo_produto + "/" + num_processo.PadLeft(2, '0') + mes_referencia + ano_referencia + num_plbnf + num_patroc;
                                        string linha2 = id_declarado + ";" + nome_declarado + ";" + mes_referencia + ";" + ano_referencia + ";" + num_plbnf + ";" + num_patroc + ";" + num_proposta + ";" + num_processo + ";" + tipo_produto + ";" + tipo_plano + ";" + motivo_resgate + ";" + valorprincipal + ";" + valorrendimento + ";" + valorIRRF + ";" + flg_reativacao + ";" + estadoresid + ";";
                                        Previresgatecompleto.Add(chave + "|" + linha2);
                                        // Columns 12, 13 and 14 of the withdrawal row are summed;
                                        // the join loop reads the same three positions from
                                        // emitted rows, so each difference compares one column
                                        // with itself.
                                        resgateTotalvlrprincipal += Convert.ToDouble(valorrendimento.Replace(".", ""));
                                        resgateTotalvalorrendimento += Convert.ToDouble(valorIRRF.Replace(".", ""));
                                        resgateTotalvalorIRRF += Convert.ToDouble(flg_reativacao.Replace(".", ""));
                                    } catch (Exception ex) {
                                        MessageBox.Show("Erro Resgate linha: " + line.ToString() + Environment.NewLine + ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            ////Resgate - fim

                            ////Beneficio -inicio 
                            if (fi1.Name.Equals("beneficio.csv")) {
                                line = 0;
                                while ((linha = file.ReadLine()) != null) {
                                    line = line + 1;
                                    string[] row = linha.Split(';');
                                    try {
                                        string id_declarado = row[0].ToString();
                                        string nome_declarado = row[1].ToString();
                                        // Columns 2 to 5 and 13 to 17 default to "0" when empty;
                                        // columns 6 to 9, 11, 12 and 18 stay as read.
                                        string mes_referencia = row[2].ToString().Equals("") ? "0" : row[2].ToString();
                                        string ano_referencia = row[3].ToString().Equals("") ? "0" : row[3].ToString();
                                        string num_plbnf = row[4].ToString().Equals("") ? "0" : row[4].ToString();
                                        string num_patroc = row[5].ToString().Equals("") ? "0" : row[5].ToString();
                                        string num_proposta = row[6].ToString();
                                        string num_processo = row[7].ToString();
                                        string tipo_produto = row[8].ToString();
                                        string flag_tributacao = row[9].ToString();
                                        // A non-blank column 10 is trimmed and zero-padded to 11
                                        // digits, then blanked when it parses to zero or less;
                                        // non-numeric text throws and skips the row.
                                        string cpf_beneficiario = row[10].ToString().Trim().Equals("") ? "" : row[10].ToString().Trim().PadLeft(11, '0');
                                        cpf_beneficiario = cpf_beneficiario.Equals("") || Convert.ToInt64(cpf_beneficiario) <= 0 ? "" : cpf_beneficiario;
                                        string tipo_renda = row[11].ToString();
                                        string tipo_plano = row[12].ToString();
                                        string valorbruto = row[13].ToString().Equals("") ? "0" : row[13].ToString();
                                        string valorliquido = row[14].ToString().Equals("") ? "0" : row[14].ToString();
                                        string valoririrf = row[15].ToString().Equals("") ? "0" : row[15].ToString();
                                        string valormensalini = row[16].ToString().Equals("") ? "0" : row[16].ToString();
                                        string valormensalfim = row[17].ToString().Equals("") ? "0" : row[17].ToString();
                                        string motivo_encerramento = row[18].ToString();
                                        string estadoresid = "";
                                        // Built exactly like the withdrawal key, so benefit rows
                                        // pair with balance columns the same way.
                                        string chave = id_declarado + tipo_produto + "/" + num_processo.PadLeft(2, '0') + mes_referencia + ano_referencia + num_plbnf + num_patroc;
                                        string linha2 = id_declarado + ";" + nome_declarado + ";" + mes_referencia + ";" + ano_referencia + ";" + num_plbnf + ";" + num_patroc + ";" + num_proposta + ";" + num_processo + ";" + tipo_produto + ";" + flag_tributacao + ";" + cpf_beneficiario + ";" + tipo_renda + ";" + tipo_plano + ";" + valorbruto + ";" + valorliquido + ";" + valoririrf + ";" + valormensalini + ";" + valormensalfim + ";" + motivo_encerramento + ";" + estadoresid + ";";
                                        Prbeneficiocompleto.Add(chave + "|" + linha2);
                                        // Columns 13 to 16 are summed; column 17, though defaulted
                                        // to "0", is carried in the row text but never totalled.
                                        benefTotalvlrbruto += Convert.ToDouble(valorbruto.Replace(".", ""));
                                        benefTotalvlrliquido += Convert.ToDouble(valorliquido.Replace(".", ""));
                                        benefTotalvlrirrf += Convert.ToDouble(valoririrf.Replace(".", ""));
                                        benefTotalvlrmensalini += Convert.ToDouble(valormensalini.Replace(".", ""));
                                    } catch (Exception ex) {
                                        MessageBox.Show("Erro Beneficio linha: " + line.ToString() + Environment.NewLine + ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            //Beneficio - fim         

                            ////Portabilidade -inicio            
                            if (fi1.Name.Equals("portabilidade.csv")) {
                                line = 0;
                                while ((linha = file.ReadLine()) != null) {
                                    line = line + 1;
                                    string[] row = linha.Split(';');
                                    try {

                                        string id_declarado = row[0].ToString();
                                        string nome_declarado = row[1].ToString();
                                        // Columns 2 to 5 and 14 default to "0" when empty; the
                                        // others stay as read.
                                        string mes_referencia = row[2].ToString().Equals("") ? "0" : row[2].ToString();
                                        string ano_referencia = row[3].ToString().Equals("") ? "0" : row[3].ToString();
                                        string num_plbnf = row[4].ToString().Equals("") ? "0" : row[4].ToString();
                                        string num_patroc = row[5].ToString().Equals("") ? "0" : row[5].ToString();
                                        string num_proposta = row[6].ToString();
                                        string num_processo = row[7].ToString();
                                        string tipo_produto = row[8].ToString();
                                        string flag_tributacao = row[9].ToString();
                                        string tipo_plano = row[10].ToString();
                                        string flag_operacao = row[11].ToString();
                                        // A non-blank column 12 is trimmed and zero-padded to 14
                                        // digits, then blanked when it parses to zero or less;
                                        // non-numeric text throws and skips the row.
                                        string cnpjtransf = row[12].ToString().Trim().Equals("") ? "" : row[12].ToString().Trim().PadLeft(14, '0');
                                        cnpjtransf = cnpjtransf.Equals("") || Convert.ToInt64(cnpjtransf) <= 0 ? "" : cnpjtransf;
                                        string nomeplanotransf = row[13].ToString();
                                        string valoraqustransf = row[14].ToString().Equals("") ? "0" : row[14].ToString();

                                        // Same key layout as withdrawals and benefits.
                                        string chave = id_declarado + tipo_produto + "/" + num_processo.PadLeft(2, '0') + mes_referencia + ano_referencia + num_plbnf + num_patroc;
                                        string linha2 = id_declarado + ";" + nome_declarado + ";" + mes_referencia + ";" + ano_referencia + ";" + num_plbnf + ";" + num_patroc + ";" + num_proposta + ";" + num_processo + ";" + tipo_produto + ";" + flag_tributacao + ";" + tipo_plano + ";" + flag_operacao + ";" + cnpjtransf + ";" + nomeplanotransf + ";" + valoraqustransf + ";";
                                        Prportabilidadecompleto.Add(chave + "|" + linha2);
                                        // Only column 14 is totalled for portability.
                                        portTotalvalor += Convert.ToDouble(valoraqustransf.Replace(".", ""));
                                    } catch (Exception ex) {
                                        MessageBox.Show("Erro Portabilidade linha: " + line.ToString() + Environment.NewLine + ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                
                            }
                            ////Portabilidade- fim

                        }
                    }

                } catch (Exception) {
                    // Reached for failures outside the row handlers, such as a file that cannot be
                    // opened; rows already collected from that file are kept and the loop moves to
                    // the next file.
                    MessageBox.Show("Erro ao ler o arquivo : " + path + " linha " + line.ToString(), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Second pass: each stored balance yields output lines, one per matching movement row,
            // so every movement list is searched in full for every balance.
            foreach (var linha in previMovimentocompleto) {
                // Rebuilds the join key from stored properties, giving balance columns 0, 4, "/",
                // padded 3, 8, 7, 10 and 11. Unlike the duplicate-check key it leaves out the
                // amount columns, so several balances can share one join key and then each emits
                // the same movements.
                var chave = linha.Value.Id_declarado + linha.Value.Anomes + linha.Value.Num_patroc + linha.Value.Num_plbnf + linha.Value.Num_proposta + linha.Value.Num_processo;

                // Shared prefix of every output line for this balance: the cleaned declarant
                // identifier, a constant "1", then the balance fields, with the four doubles
                // written by default double-to-string conversion under the current culture.
                string txtsaldo =
                    cnpjDeclarante.Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Replace(" ", "") + ";" +
                    "1" + ";" +
                    linha.Value.Id_declarado + ";" +
                    linha.Value.Nome_declarado + ";" +
                    linha.Value.Anomes + ";" +
                    linha.Value.Num_proposta + ";" +
                    linha.Value.Num_processo + ";" +
                    linha.Value.Tipo_produto + ";" +
                    linha.Value.OpcTributacao + ";" +
                    linha.Value.Tipo_plano + ";" +
                    linha.Value.Sdiniprin + ";" +
                    linha.Value.Sdiniren + ";" +
                    linha.Value.Sdfimprin + ";" +
                    linha.Value.Sdfimren + ";" +
                    linha.Value.Planofechado + ";" +
                    linha.Value.Cnpjplano + ";" +
                    linha.Value.Tpplanofechado + ";";

                // Counts one per dictionary entry, whether or not any movement matched.
                cntCSVSaldo++;

                vlrProcTotalsaldoinipr += linha.Value.Sdiniprin;
                vlrProcTotalsaldoiniprrend += linha.Value.Sdiniren;
                vlrProcTotalsaldofimpr += linha.Value.Sdfimprin;
                vlrProcTotalsaldofimprrend += linha.Value.Sdfimren;

                //Monta regitro 202
                IEnumerable<string> MovAplicacoes = Previaplicacaocompleto.Cast<string>().Where(aplic => aplic.Split('|')[0].ToString().Equals(chave));
                foreach (var aplic in MovAplicacoes) {
                    // An application fills the A section with its row text and leaves the R, B and
                    // P sections as fixed runs of empty fields; withdrawal, benefit and
                    // portability lines below put their row text after their own marker the same
                    // way.
                    ArquivoPrevi.AppendLine(txtsaldo + "A;" +
                        aplic.Split('|')[1].ToString() +
                        ";R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;;CRS901;");
                    cntCSVAplicacoes++;
                    // Splitting the whole "key|row" string on ";" leaves the key glued to field 0,
                    // so index 9 is row field 9, the column totalled while reading; a row emitted
                    // for two balances is added twice and pushes the difference below zero.
                    aplicProctVlrcontrib += Convert.ToDouble(aplic.Split(';')[9].ToString().Replace(".", ""));
                    aplicProcttvlrcarregamento += Convert.ToDouble(aplic.Split(';')[10].ToString().Replace(".", ""));
                    aplicProcttvlrcontribpf += Convert.ToDouble(aplic.Split(';')[11].ToString().Replace(".", ""));
                    aplicProcttvlrcontribpj += Convert.ToDouble(aplic.Split(';')[12].ToString().Replace(".", ""));
                    // Records the emitted row text, once per emission, for the unmatched-row scan.
                    PrdicAplicacao.Add(aplic.Split('|')[1].ToString());
                }

                //Monta regitro 203
                IEnumerable<string> MovResgate = Previresgatecompleto.Cast<string>().Where(resgat => resgat.Split('|')[0].ToString().Equals(chave));
                foreach (var resgat in MovResgate) {
                    ArquivoPrevi.AppendLine(txtsaldo + "A;;;;;;;;;;;;;;;;;R;" +
                        resgat.Split('|')[1].ToString() +
                        ";B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;;CRS901;");
                    cntCSVResgate++;
                    // Indexes 12 to 14 are row fields 12 to 14, the columns totalled while
                    // reading.
                    resgProcttvlrprincipal += Convert.ToDouble(resgat.Split(';')[12].ToString().Replace(".", ""));
                    resgProctvalorrendimento += Convert.ToDouble(resgat.Split(';')[13].ToString().Replace(".", ""));
                    resgProcttvalorIRRF += Convert.ToDouble(resgat.Split(';')[14].ToString().Replace(".", ""));
                    PrdicResgate.Add(resgat.Split('|')[1].ToString());
                }

                //Monta regitro 204
                IEnumerable<string> MovBeneficio = Prbeneficiocompleto.Cast<string>().Where(benef => benef.Split('|')[0].ToString().Equals(chave));
                foreach (var benef in MovBeneficio) {
                    ArquivoPrevi.AppendLine(txtsaldo + "A;;;;;;;;;;;;;;;;;R;;;;;;;;;;;;;;;;;;B;" +
                      benef.Split('|')[1].ToString() +
                      ";P;;;;;;;;;;;;;;;;;;;CRS901;");
                    cntCSVBeneficio++;
                    // Indexes 13 to 16 are row fields 13 to 16, the columns totalled while
                    // reading.
                    BeneProctvlrbruto += Convert.ToDouble(benef.Split(';')[13].ToString().Replace(".", ""));
                    BeneProcttvlrliquido += Convert.ToDouble(benef.Split(';')[14].ToString().Replace(".", ""));
                    BeneProcttvlrirrf += Convert.ToDouble(benef.Split(';')[15].ToString().Replace(".", ""));
                    BeneProcttvlrmensalini += Convert.ToDouble(benef.Split(';')[16].ToString().Replace(".", ""));
                    PrdicBeneficio.Add(benef.Split('|')[1].ToString());
                }

                //Monta regitro 205
                IEnumerable<string> Movportabilidade = Prportabilidadecompleto.Cast<string>().Where(portabil => portabil.Split('|')[0].ToString().Equals(chave));
                foreach (var portabil in Movportabilidade) {
                    ArquivoPrevi.AppendLine(txtsaldo + "A;;;;;;;;;;;;;;;;;R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;" +
                                           portabil.Split('|')[1].ToString() +
                                           ";CRS901;");
                    cntCSVPortabilidade++;
                    // Index 14 is row field 14, the amount totalled while reading.
                    PortProctvalor += Convert.ToDouble(portabil.Split(';')[14].ToString().Replace(".", ""));
                    PrdicPortabilidade.Add(portabil.Split('|')[1].ToString());
                }

                // A balance with no movement still gets one line with all four sections empty;
                // each Count() re-runs its lazy Where filter over the full list.
                if (MovAplicacoes.Count() <= 0 && MovResgate.Count() <= 0 && MovBeneficio.Count() <= 0 && Movportabilidade.Count() <= 0) {
                    ArquivoPrevi.AppendLine(txtsaldo + "A;;;;;;;;;;;;;;;;;R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;;CRS901;");
                }
            }

            // Writes everything at once to fileSWPD.csv inside the chosen folder, replacing any
            // earlier file, with StreamWriter's default UTF-8 rather than the ANSI code page used
            // for reading; WriteLine adds one more line break after the builder's last line.
            StreamWriter arquivoQuery = new StreamWriter(txtCSV.Text + "\\fileSWPD.csv");
            arquivoQuery.WriteLine(ArquivoPrevi.ToString());
            arquivoQuery.Close();


            // Each difference is the file total minus the total of emitted rows: column 9 values
            // of 100 and 50 where only the 100 row matched a balance give 50, while a row emitted
            // for two balances drives the result negative.
            Double diffaplictotalrquivoAplic = aplicTotalvlrcontrib - aplicProctVlrcontrib;
            Double diffaplictotalrquivoAplic1 = aplicTotalvlrcarregamento - aplicProcttvlrcarregamento;
            Double diffaplictotalrquivoAplic2 = aplicTotalvlrcontribpf - aplicProcttvlrcontribpf;
            Double diffaplictotalrquivoAplic3 = aplicTotalvlrcontribpj - aplicProcttvlrcontribpj;

            Double diffresgTotalrquivoResg = resgateTotalvlrprincipal - resgProcttvlrprincipal;
            Double diffresgTotalrquivoResg1 = resgateTotalvalorrendimento - resgProctvalorrendimento;
            Double diffresgTotalrquivoResg2 = resgateTotalvalorIRRF - resgProcttvalorIRRF;
            Double diffBenefTotalrquivoBenef = benefTotalvlrbruto - BeneProctvlrbruto;
            Double diffBenefTotalrquivoBenef1 = benefTotalvlrliquido - BeneProcttvlrliquido;
            Double diffBenefTotalrquivoBenef2 = benefTotalvlrirrf - BeneProcttvlrirrf;
            Double diffBenefTotalrquivoBenef3 = benefTotalvlrmensalini - BeneProcttvlrmensalini;

            Double diffPortTotalrquivoPort = portTotalvalor - PortProctvalor;

            // Both sides sum the same stored balance entries, one while reading and one while
            // walking the dictionary.
            Double diffsaldoVlrTotalArquivo = sumSdiniprin - vlrProcTotalsaldoinipr;
            Double diffsaldoRendVlrTotalArquivo = sumSdiniren - vlrProcTotalsaldoiniprrend;

            Double diffsaldoVlrTotalArquivo1 = sumSdfimprin - vlrProcTotalsaldofimpr;
            Double diffsaldoRendVlrTotalArquivo1 = sumSdfimren - vlrProcTotalsaldofimprrend;

            // Semicolon-separated 1-based positions of movement rows whose text was never emitted.
            var listaSemPaiAplic = "";//linha sem pai
            var listaSemPaiResg = "";
            var listaSemPaiBenef = "";
            var listaSemPaiPortabil = "";
            bool temPai = false;
            for (int i = 0; i < Previaplicacaocompleto.Count; i++) {
                for (int j = 0; j < PrdicAplicacao.Count; j++) {
                    if (Previaplicacaocompleto[i].ToString().Split('|')[1] == PrdicAplicacao[j].ToString()) {
                        temPai = true;
                        break;
                    } else {
                        temPai = false;
                    }
                }
                if (temPai == false) {
                    listaSemPaiAplic = listaSemPaiAplic + (i + 1).ToString() + ";";
                }
            }

            // Resetting before each scan means an empty emitted list leaves temPai false, so every
            // row of that kind is listed.
            temPai = false;
            for (int i = 0; i < Previresgatecompleto.Count; i++) {
                for (int j = 0; j < PrdicResgate.Count; j++) {
                    if (Previresgatecompleto[i].ToString().Split('|')[1] == PrdicResgate[j].ToString()) {
                        temPai = true;
                        break;
                    } else {
                        temPai = false;
                    }
                }
                if (temPai == false) {
                    listaSemPaiResg = listaSemPaiResg + (i + 1).ToString() + ";";
                }
            }
            temPai = false;
            for (int i = 0; i < Prbeneficiocompleto.Count; i++) {
                for (int j = 0; j < PrdicBeneficio.Count; j++) {
                    if (Prbeneficiocompleto[i].ToString().Split('|')[1] == PrdicBeneficio[j].ToString()) {
                        temPai = true;
                        break;
                    } else {
                        temPai = false;
                    }
                }
                if (temPai == false) {
                    listaSemPaiBenef = listaSemPaiBenef + (i + 1).ToString() + ";";
                }
            }

            temPai = false;
            for (int i = 0; i < Prportabilidadecompleto.Count; i++) {
                for (int j = 0; j < PrdicPortabilidade.Count; j++) {
                    if (Prportabilidadecompleto[i].ToString().Split('|')[1] == PrdicPortabilidade[j].ToString()) {
                        temPai = true;
                        break;
                    } else {
                        temPai = false;
                    }
                }
                if (temPai == false) {
                    listaSemPaiPortabil = listaSemPaiPortabil + (i + 1).ToString() + ";";
                }
            }
            // Summary only; nothing here is saved. Amounts use the current culture's N2 format,
            // and an empty position list means every row of that kind was emitted at least once.
            MessageBox.Show("Processo finalizado." + Environment.NewLine +
                        "Qtd. linhas de Aplicação : " + cntCSVAplicacoes.ToString() + Environment.NewLine +
                        "Direferença Contribuição : " + diffaplictotalrquivoAplic.ToString("N2") + Environment.NewLine +
                        "Direferença Carregamento : " + diffaplictotalrquivoAplic1.ToString("N2") + Environment.NewLine +
                        "Direferença Contribuição PF : " + diffaplictotalrquivoAplic2.ToString("N2") + Environment.NewLine +
                        "Direferença Contribuição PJ : " + diffaplictotalrquivoAplic3.ToString("N2") + Environment.NewLine +
                        "Linhas sem registro pai : " + listaSemPaiAplic.ToString() + Environment.NewLine + Environment.NewLine +
                        "Qtd. linhas de Resgate : " + cntCSVResgate.ToString() + Environment.NewLine +
                        "Direferença Valor Principal : " + diffresgTotalrquivoResg.ToString("N2") + Environment.NewLine +
                        "Direferença Valor Rendimento : " + diffresgTotalrquivoResg1.ToString("N2") + Environment.NewLine +
                        "Direferença Valor IRRF : " + diffresgTotalrquivoResg2.ToString("N2") + Environment.NewLine +
                        "Linhas sem registro pai : " + listaSemPaiResg.ToString() + Environment.NewLine + Environment.NewLine +
                        "Linhas de Beneficio : " + cntCSVBeneficio.ToString() + Environment.NewLine +
                        "Direferença Valor Bruto : " + diffBenefTotalrquivoBenef.ToString("N2") + Environment.NewLine +
                        "Direferença Valor Liquido : " + diffBenefTotalrquivoBenef1.ToString("N2") + Environment.NewLine +
                        "Direferença Valor IRRF : " + diffBenefTotalrquivoBenef2.ToString("N2") + Environment.NewLine +
                        "Direferença Valor Mensal Ini : " + diffBenefTotalrquivoBenef3.ToString("N2") + Environment.NewLine +
                        "Linhas sem registro pai : " + listaSemPaiBenef.ToString() + Environment.NewLine + Environment.NewLine +
                        "Linhas de Portabilidade : " + cntCSVPortabilidade.ToString() + Environment.NewLine +
                        "Direferença Valor : " + diffPortTotalrquivoPort.ToString("N2") + Environment.NewLine +
                        "Linhas sem registro pai : " + listaSemPaiPortabil.ToString() + Environment.NewLine + Environment.NewLine +
                        "Linhas de Saldo : " + cntCSVSaldo.ToString() + Environment.NewLine +
                        "Diferença Saldo Ini Principal : " + diffsaldoVlrTotalArquivo.ToString("N2") + Environment.NewLine +
                        "Diferença Saldo Ini Prin Rend : " + diffsaldoRendVlrTotalArquivo.ToString("N2") + Environment.NewLine +
                        "Diferença Saldo Fim Principal : " + diffsaldoVlrTotalArquivo1.ToString("N2") + Environment.NewLine +
                        "Diferença Saldo Fim Prin Ren : " + diffsaldoRendVlrTotalArquivo1.ToString("N2") + Environment.NewLine
                        , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
