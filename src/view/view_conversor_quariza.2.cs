/*
 * Merges a folder of semicolon-separated exports into one file, fileSWPD.csv, written back into
 * that folder, and reports control totals. btnPesq_Click puts the chosen folder into the disabled
 * text box, and btnExecutar_Click does all the work in one pass. It parses saldos.csv into
 * dto_previdencia objects held in a dictionary and turns the rows of aplicacao.csv, resgate.csv,
 * beneficio.csv and portabilidade.csv into "key|record" strings. It then walks the saldo entries
 * and writes one output line per movement row whose key matches, or one empty line when none
 * match. Totals summed while reading are compared with totals summed while writing, and rows never
 * written are listed by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using MySql.Data.MySqlClient;
using System.Diagnostics;
using System.Runtime.InteropServices;
using efinanceira.dto;
using System.Collections;

namespace efinanceira.view
{
    public partial class view_conversor_quariza : Form
    {
        /// <summary>
        /// Set by the code that opens the form, before Executar is clicked. Its text starts every
        /// output line. If it is null, the Replace chain in the output loop throws
        /// NullReferenceException outside any try block, as soon as there is at least one saldo
        /// entry.
        /// </summary>
        public string cnpjDeclarante;

        /// <summary>
        /// Builds the controls, their layout and the two click handlers through the designer half
        /// of this partial class.
        /// </summary>
        public view_conversor_quariza()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Win32 ShowWindow from user32.dll, called from the file loop below with the handle of
        /// this process's main window.
        /// </summary>
        [DllImport("user32.dll")]

        public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// Fills txtCSV with a folder. The box is disabled, so this button is the only way to set
        /// it.
        /// </summary>
        private void btnPesq_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbdEFD = new FolderBrowserDialog();
            // The dialog result is not checked. On Cancel, SelectedPath is still copied, which
            // leaves the box empty for a fresh dialog, and Executar then rejects the path.
            fbdEFD.ShowDialog();

            txtCSV.Text = fbdEFD.SelectedPath;

        }

        /// <summary>
        /// Runs in four phases on the UI thread: read every file in the folder, match movements to
        /// saldo entries and build the output, write fileSWPD.csv, then show counts, differences
        /// and rows never written. The form does not respond until it finishes.
        /// </summary>
        private void btnExecutar_Click(object sender, EventArgs e)
        {
            string CaminhoEntrada = txtCSV.Text;
            // Stops before anything is read when the box is blank or the folder no longer exists.
            if (string.IsNullOrWhiteSpace(CaminhoEntrada) || !Directory.Exists(CaminhoEntrada))
            {
                MessageBox.Show("Selecione uma pasta válida.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Returns only files directly in the folder, not subfolders. Each is opened below, but
            // only the five exact names are parsed. Equals is case-sensitive, so "Saldos.csv" is
            // skipped. A fileSWPD.csv left by an earlier run is also skipped.
            string[] arquivosEntrada = Directory.GetFiles(CaminhoEntrada);

            // Saldo entries keyed by the composite built from each saldos.csv line. Only the first
            // line with a given key is kept. These entries drive the output loop, one output block
            // each.
            Dictionary<string, dto_previdencia> lstPrevidencia = new Dictionary<string, dto_previdencia>();

            // Each item is "chave|record": chave is the key later compared with the saldo key, and
            // record is the semicolon line copied into the output.
            ArrayList lstAplicNovo = new ArrayList();
            ArrayList lstResgateNovo = new ArrayList();
            ArrayList lstBeneficioNovo = new ArrayList();
            ArrayList lstPortabilidadeNovo = new ArrayList();

            // Records actually written, one per output line. Compared with the *Novo lists at the
            // end to find rows that never matched a saldo entry.
            ArrayList lstAplicidchv = new ArrayList();
            ArrayList lstResgateidchv = new ArrayList();
            ArrayList lstBeneficioidchv = new ArrayList();
            ArrayList lstPortabilidadeidchv = new ArrayList();

            Dictionary<string, dto_aplicacao> lstAplic = new Dictionary<string, dto_aplicacao>();
            Dictionary<string, dto_resgate> lstResgate = new Dictionary<string, dto_resgate>();
            Dictionary<string, dto_beneficio> lstBeneficio = new Dictionary<string, dto_beneficio>();
            Dictionary<string, dto_portabilidade> lstPortabilidade = new Dictionary<string, dto_portabilidade>();

            // Each *Ori sum is added while a file is read and each matching unsuffixed or *Dest
            // sum while lines are written. The difference of each pair is reported at the end.
            double somaAplicConDest = 0;
            double somaAplicCarDest = 0;
            double somaAplicConPF = 0;
            double somaAplicConPJ = 0;
            double somaAplicConOri = 0;
            double somaAplicCarOri = 0;
            double somaAplicConPFOri = 0;
            double somaAplicConPJOri = 0;

            double somaRisValPriDest = 0;
            double somaRisValRendDest = 0;
            double somaRisValIRDest = 0;
            double somaRisValPriOri = 0;
            double somaRisValRendOri = 0;
            double somaRisValIROri = 0;

            double somaBenMriDest = 0;
            double somaBenVBruDest = 0;
            double somaBenVliqDest = 0;
            double somaBenVIRDest = 0;
            double somaBenMriOri = 0;
            double somaBenVBruOri = 0;
            double somaBenVliqOri = 0;
            double somaBenVIROri = 0;

            double somaPortValOri = 0;
            double somaPortValDest = 0;

            // Saldo totals. Both sides add the values stored in lstPrevidencia, so duplicate saldo
            // lines rejected below count on neither side.
            double somaSalCIniPriOri = 0;
            double somaSalCIniRendOri = 0;
            double somaSalCFimPriOri = 0;
            double somaSalCFimRendOri = 0;
            double somaSalCIniPriDest = 0;
            double somaSalCIniRendDest = 0;
            double somaSalCFimPriDest = 0;
            double somaSalCFimRendDest = 0;

            // One iteration per file. An exception anywhere in a file is caught at the end of the
            // iteration, so the loop moves on to the next file.
            for (var i = 0; i <= arquivosEntrada.Length - 1; i++)
            {
                FileInfo arquivoEntrada = new FileInfo(arquivosEntrada[i]);
                FileSystemInfo fsi = new FileInfo(arquivosEntrada[i]);
                string caminhoArquivoEntrada = fsi.FullName;
                // Lines read so far in the current file. It is incremented before the line is
                // parsed, so the error message shows the 1-based number of the failing line, or 0
                // if the file failed before any line was read.
                int totLinhas = 0;

                try
                {
                    GC.Collect();

                    Process p = Process.GetCurrentProcess();
                    // 3 is the Win32 show command that maximizes the window. It is applied to the
                    // main window once per file.
                    ShowWindow(p.MainWindowHandle, 3);

                    int tc = File.ReadLines(caminhoArquivoEntrada).Count();

                    string primLinha = fsi.FullName;

                    // First() throws InvalidOperationException on an empty file. That is caught
                    // below with totLinhas still 0, so each empty file in the folder raises a
                    // "Erro ao ler o arquivo" message.
                    string rigHeaderSalado = File.ReadLines(caminhoArquivoEntrada, Encoding.Default).Skip(0).Take(1).First();

                    // FileShare.ReadWrite lets the file be read while another program holds it
                    // open for writing. The using blocks close the reader and stream even when
                    // parsing throws.
                    using (System.IO.FileStream fs = System.IO.File.Open(caminhoArquivoEntrada, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    using (var bs = new System.IO.BufferedStream(fs))
                    using (var sr = new System.IO.StreamReader(bs, System.Text.Encoding.Default))
                    {
                        string linha = "";

                        //saldos.csv
                        if (fsi.Name.Equals("saldos.csv"))
                        {
                            totLinhas = 0;
                            while ((linha = sr.ReadLine()) != null)
                            {
                                // A line needs at least 24 fields, since index 23 is read. A
                                // shorter line throws IndexOutOfRangeException, which is shown by
                                // the catch below before reading continues.
                                string[] vetorSaldos = linha.Split(';');
                                totLinhas = totLinhas + 1;

                                // Unlike the other four files, saldos.csv has a per-line try, so
                                // one bad line is reported and skipped while the rest of the file
                                // is still read.
                                try
                                {

                                    string _pessoaDeclarante = vetorSaldos[0].ToString();
                                    string _declarado_Id = vetorSaldos[1].ToString();
                                    string _declarado_Nome = vetorSaldos[2].ToString();
                                    string _AnoMesSalado = vetorSaldos[3].ToString();
                                    string _anoSalado = vetorSaldos[4].ToString();
                                    string _mesSalado = vetorSaldos[5].ToString();
                                    string _tpProduto = vetorSaldos[6].ToString();
                                    string _NumPlbnf = vetorSaldos[8].ToString().Equals("") ? "0" : vetorSaldos[8].ToString();
                                    string _NumPatroc = vetorSaldos[7].ToString().Equals("") ? "0" : vetorSaldos[7].ToString();
                                    string _oppcTributacao = vetorSaldos[9].ToString();
                                    string _NumProposta = vetorSaldos[10].ToString().Equals("") ? "0" : vetorSaldos[10].ToString();
                                    string _NumProcesso = vetorSaldos[11].ToString().Equals("") ? "0" : vetorSaldos[11].ToString();
                                    string _tpPlano = vetorSaldos[12].ToString();
                                    string _cnpjPlanoFechado = vetorSaldos[13].ToString();
                                    string _tpPlanoFechado = vetorSaldos[14].ToString();
                                    string _sdIniPrin = vetorSaldos[15].ToString().Equals("") ? "0" : vetorSaldos[15].ToString();
                                    string _sdIniRend = vetorSaldos[16].ToString().Equals("") ? "0" : vetorSaldos[16].ToString();
                                    string _sdFimPrin = vetorSaldos[17].ToString().Equals("") ? "0" : vetorSaldos[17].ToString();
                                    string _sdFimRend = vetorSaldos[18].ToString().Equals("") ? "0" : vetorSaldos[18].ToString();
                                    string _fechado = vetorSaldos[21].ToString().Equals("") ? "1" : vetorSaldos[21].ToString();
                                    string _cnpjFechado = vetorSaldos[22].ToString().Equals("") ? "" : vetorSaldos[22].ToString();
                                    string _tpplanoFechado = vetorSaldos[23].ToString().Equals("") ? "0" : vetorSaldos[23].ToString();

                                    // Fields are concatenated with no separator. Column 5 is read
                                    // but not part of the key, so two lines that differ only there
                                    // count as duplicates.
                                    string key = _pessoaDeclarante + _AnoMesSalado + _anoSalado + _NumProposta + _NumProcesso + _tpPlano + _cnpjPlanoFechado + _tpPlanoFechado;

                                    dto_previdencia _previdSaldo;

                                    // A key already present means this line is a duplicate. It is
                                    // not stored or summed, and a message box shows the key for
                                    // each such line.
                                    bool result = lstPrevidencia.TryGetValue(key, out _previdSaldo);

                                    if (!result)
                                    {
                                        dto_previdencia obj = new dto_previdencia();

                                        obj.Id_declarado = _pessoaDeclarante;
                                        // Builds a year/month text in the same shape as the
                                        // movement keys. For example, column 4 "2023" and column 3
                                        // "7" give "2023/07".
                                        obj.Anomes = _anoSalado + "/" + _AnoMesSalado.PadLeft(2, '0');
                                        obj.Nome_declarado = _declarado_Id;
                                        obj.Num_plbnf = _NumPatroc;
                                        obj.Num_patroc = _NumPlbnf;
                                        obj.Num_processo = _NumProcesso;
                                        obj.Num_proposta = _NumProposta;
                                        obj.OpcTributacao = _cnpjPlanoFechado;
                                        obj.Tipo_plano = _tpPlanoFechado;
                                        obj.Tipo_produto = _tpPlano;
                                        obj.Sdiniprin = Convert.ToDouble(_sdIniPrin);
                                        obj.Sdiniren = Convert.ToDouble(_sdIniRend);
                                        obj.Sdfimprin = Convert.ToDouble(_sdFimPrin);
                                        obj.Sdfimren = Convert.ToDouble(_sdFimRend);
                                        obj.Planofechado = _fechado;
                                        obj.Cnpjplano = _cnpjFechado;
                                        obj.Tpplanofechado = _tpplanoFechado;

                                        // Added before the sums, so a conversion failure in the
                                        // sums below leaves the entry stored but not counted in
                                        // the *Ori saldo totals.
                                        lstPrevidencia.Add(key, obj);

                                        //Somatoria dos saldos original
                                        somaSalCIniPriOri = somaSalCIniPriOri + Convert.ToDouble(_sdIniPrin);
                                        somaSalCIniRendOri = somaSalCIniRendOri + Convert.ToDouble(_sdIniRend);
                                        somaSalCFimPriOri = somaSalCFimPriOri + Convert.ToDouble(_sdFimPrin);
                                        somaSalCFimRendOri = somaSalCFimRendOri + Convert.ToDouble(_sdFimRend);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Chave já adicionada." + Environment.NewLine + "Chave : " + key, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                catch (Exception exp)
                                {
                                    MessageBox.Show("Erro : " + exp.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        //aplicacao.csv
                        if (fsi.Name.Equals("aplicacao.csv"))
                        {
                            // No per-line try here, nor in the three files below. The first bad
                            // line ends reading of this file through the outer catch, and rows
                            // already collected are kept.
                            totLinhas = 0;
                            while ((linha = sr.ReadLine()) != null)
                            {
                                totLinhas = totLinhas + 1;
                                // A line needs at least 14 fields, since index 13 is read.
                                string[] vetorAplic = linha.Split(';');

                                string _pessoaDeclarante = vetorAplic[0].ToString();
                                string _declarado_Id = vetorAplic[1].ToString();
                                string _declarado_Nome = vetorAplic[2].ToString();
                                string _mesAplic = vetorAplic[3].ToString();
                                string _anoAplic = vetorAplic[4].ToString();
                                string _tpProduto = vetorAplic[5].ToString().Equals("") ? "0" : vetorAplic[5].ToString();
                                string _numPlbnf = vetorAplic[6].ToString().Equals("") ? "0" : vetorAplic[6].ToString();
                                string _numPatroc = vetorAplic[7].ToString().Equals("") ? "0" : vetorAplic[7].ToString();
                                string _oppcTributacao = vetorAplic[8].ToString().Equals("") ? "0" : vetorAplic[8].ToString();
                                string _numProPosta = vetorAplic[9].ToString().Equals("") ? "0" : vetorAplic[9].ToString();
                                string _numProcesso = vetorAplic[10].ToString().Equals("") ? "0" : vetorAplic[10].ToString();
                                string _tpPlano = vetorAplic[11].ToString().Equals("") ? "0" : vetorAplic[11].ToString();
                                string _tpRendPrin = vetorAplic[12].ToString().Equals("") ? "0" : vetorAplic[12].ToString();
                                // Column 13 is trimmed and left-padded to 14 digits, so "123"
                                // becomes "00000000000123". A value that parses to zero or less
                                // becomes empty. Text with non-digits makes Convert.ToInt64 throw
                                // and ends the file.
                                string _cpfCnpjPlano = !vetorAplic[13].ToString().Trim().Equals("") ? vetorAplic[13].ToString().Trim().PadLeft(14, '0') : "";
                                _cpfCnpjPlano = _cpfCnpjPlano.Equals("") || Convert.ToInt64(_cpfCnpjPlano) <= 0 ? "" : _cpfCnpjPlano;

                                string _comCanc = "";

                                // Matching key. Declarante "123", year "2023" and month "7" start
                                // it as "1232023/07", followed by columns 5 to 8. A row is written
                                // only when this whole string equals the saldo key built in the
                                // output loop.
                                string _chvDest = _pessoaDeclarante + _anoAplic + "/" + _mesAplic.PadLeft(2, '0') + _tpProduto + _numPlbnf + _numPatroc + _oppcTributacao;
                                // The record is the row's columns 0 to 13 rejoined with ';', plus
                                // an empty cancel column and a trailing ';'. The later Split(';')
                                // indices rely on this exact column order.
                                string _recordDest = _pessoaDeclarante + ";" + _declarado_Id + ";" + _declarado_Nome + ";" + _mesAplic + ";" + _anoAplic + ";" + _tpProduto + ";" + _numPlbnf + ";" + _numPatroc + ";" + _oppcTributacao + ";" + _numProPosta + ";"
                                    + _numProcesso + ";" + _tpPlano + ";" + _tpRendPrin + ";" + _cpfCnpjPlano + ";" + _comCanc + ";";

                                // The key never holds ';', because it is built from fields of a
                                // ';' split line. So Split(';') on the combined string gives
                                // "key|col0" at index 0, and index n for n≥1 is record column n.
                                lstAplicNovo.Add(_chvDest + "|" + _recordDest);

                                // Dots are removed before parsing, so "1.234,56" becomes
                                // "1234,56". Columns 9 to 12 are summed here and the same four
                                // columns again when the row is written.
                                somaAplicConOri = somaAplicConOri + Convert.ToDouble(_numProPosta.Replace(".", ""));
                                somaAplicCarOri = somaAplicCarOri + Convert.ToDouble(_numProcesso.Replace(".", ""));
                                somaAplicConPFOri = somaAplicConPFOri + Convert.ToDouble(_tpPlano.Replace(".", ""));
                                somaAplicConPJOri = somaAplicConPJOri + Convert.ToDouble(_tpRendPrin.Replace(".", ""));
                            }
                        }

                        //resgate.csv
                        if (fsi.Name.Equals("resgate.csv"))
                        {
                            totLinhas = 0;
                            while ((linha = sr.ReadLine()) != null)
                            {
                                totLinhas = totLinhas + 1;
                                // A line needs at least 15 fields, since index 14 is read.
                                string[] vetorResgate = linha.Split(';');

                                string _pessoaDeclarante = vetorResgate[0].ToString();
                                string _declarado_Id = vetorResgate[1].ToString();
                                string _declarado_Nome = vetorResgate[2].ToString().Equals("") ? "0" : vetorResgate[2].ToString();
                                string _mesResgate = vetorResgate[3].ToString().Equals("") ? "0" : vetorResgate[3].ToString();
                                string _anoResgate = vetorResgate[4].ToString().Equals("") ? "0" : vetorResgate[4].ToString();
                                string _tpProduto = vetorResgate[5].ToString().Equals("") ? "0" : vetorResgate[5].ToString();
                                string _numPlbnf = vetorResgate[6].ToString();
                                string _numPatroc = vetorResgate[7].ToString();
                                string _oppcTributacao = vetorResgate[8].ToString();
                                string _numProPosta = vetorResgate[9].ToString();
                                string _numProcesso = vetorResgate[10].ToString().Equals("") ? "0" : vetorResgate[10].ToString();
                                string _tpPlano = vetorResgate[11].ToString().Equals("") ? "0" : vetorResgate[11].ToString();
                                string _tpRendPrin = vetorResgate[12].ToString().Equals("") ? "0" : vetorResgate[12].ToString();
                                string _vlPrinResgate = vetorResgate[13].ToString().Equals("") ? "0" : vetorResgate[13].ToString();
                                string _vlrRendResgate = vetorResgate[14].ToString().Equals("") ? "0" : vetorResgate[14].ToString();

                                string _comCanc = "";

                                // Key is the declarante, column 8, "/", column 7 padded to two
                                // digits, then columns 2, 3, 4 and 5 in that order. It must equal
                                // the saldo key exactly for the row to be written.
                                string _chvDest = _pessoaDeclarante + _oppcTributacao + "/" + _numPatroc.PadLeft(2, '0') + _declarado_Nome + _mesResgate + _anoResgate + _tpProduto;
                                string _recordDest = _pessoaDeclarante + ";" + _declarado_Id + ";" + _declarado_Nome + ";" + _mesResgate + ";" + _anoResgate + ";" + _tpProduto + ";" + _numPlbnf + ";" + _numPatroc + ";" + _oppcTributacao + ";" + _numProPosta + ";"
                                    + _numProcesso + ";" + _tpPlano + ";" + _tpRendPrin + ";" + _vlPrinResgate + ";" + _vlrRendResgate + ";" + _comCanc + ";";

                                lstResgateNovo.Add(_chvDest + "|" + _recordDest);

                                // Columns 12, 13 and 14 are summed here, and the output loop sums
                                // the same indices of the combined string.
                                somaRisValPriOri = somaRisValPriOri + Convert.ToDouble(_tpRendPrin.Replace(".", ""));
                                somaRisValRendOri = somaRisValRendOri + Convert.ToDouble(_vlPrinResgate.Replace(".", ""));
                                somaRisValIROri = somaRisValIROri + Convert.ToDouble(_vlrRendResgate.Replace(".", ""));
                            }
                        }

                        //beneficio.csv
                        if (fsi.Name.Equals("beneficio.csv"))
                        {
                            totLinhas = 0;
                            while ((linha = sr.ReadLine()) != null)
                            {
                                totLinhas = totLinhas + 1;
                                // A line needs at least 19 fields, since index 18 is read.
                                string[] vetorBeneficio = linha.Split(';');

                                string _pessoaDeclarante = vetorBeneficio[0].ToString();
                                string _declarado_Id = vetorBeneficio[1].ToString();
                                string _declarado_Nome = vetorBeneficio[2].ToString().Equals("") ? "0" : vetorBeneficio[2].ToString();
                                string _mesBeneficio = vetorBeneficio[3].ToString().Equals("") ? "0" : vetorBeneficio[3].ToString();
                                string _anoBeneficio = vetorBeneficio[4].ToString().Equals("") ? "0" : vetorBeneficio[4].ToString();
                                string _tpProduto = vetorBeneficio[5].ToString().Equals("") ? "0" : vetorBeneficio[5].ToString();
                                string _numPlbnf = vetorBeneficio[6].ToString();
                                string _numPatroc = vetorBeneficio[7].ToString();
                                string _oppcTributacao = vetorBeneficio[8].ToString();
                                string _numProPosta = vetorBeneficio[9].ToString();
                                // Column 10 is trimmed and left-padded to 11 digits, so "123"
                                // becomes "00000000123". Zero or blank becomes empty. Non-digit
                                // text makes Convert.ToInt64 throw and ends this file.
                                string _periPagTo = !vetorBeneficio[10].ToString().Trim().Equals("") ? vetorBeneficio[10].ToString().Trim().PadLeft(11, '0') : "";
                                _periPagTo = _periPagTo.Equals("") || Convert.ToInt64(_periPagTo) <= 0 ? "" : _periPagTo;

                                string _tpBeneficio = vetorBeneficio[11].ToString();
                                string _benEspecie = vetorBeneficio[12].ToString();
                                string _ValMensalIni = vetorBeneficio[13].ToString().Equals("") ? "0" : vetorBeneficio[13].ToString();
                                string _ValVlrBruto = vetorBeneficio[14].ToString().Equals("") ? "0" : vetorBeneficio[14].ToString();
                                string _Valvliquido = vetorBeneficio[15].ToString().Equals("") ? "0" : vetorBeneficio[15].ToString();
                                string _Valirrbrt = vetorBeneficio[16].ToString().Equals("") ? "0" : vetorBeneficio[16].ToString();
                                string _Valirrfr = vetorBeneficio[17].ToString().Equals("") ? "0" : vetorBeneficio[17].ToString();
                                string _comCancel = vetorBeneficio[18].ToString();
                                string _NroResgate = "";

                                // Built the same way as the resgate key, so both shapes can match
                                // one saldo entry only if that entry's key has this form.
                                string _chvDest = _pessoaDeclarante + _oppcTributacao + "/" + _numPatroc.PadLeft(2, '0') + _declarado_Nome + _mesBeneficio + _anoBeneficio + _tpProduto;
                                // Twenty columns: the input columns 0 to 18 followed by an
                                // always-empty column, then a trailing ';'.
                                string _recordDest = _pessoaDeclarante + ";" + _declarado_Id + ";" + _declarado_Nome + ";" + _mesBeneficio + ";" + _anoBeneficio + ";" + _tpProduto + ";" + _numPlbnf + ";" + _numPatroc + ";" + _oppcTributacao + ";" + _numProPosta + ";"
                                    + _periPagTo + ";" + _tpBeneficio + ";" + _benEspecie + ";" + _ValMensalIni + ";" + _ValVlrBruto + ";" + _Valvliquido + ";" + _Valirrbrt + ";" + _Valirrfr + ";" + _comCancel + ";" + _NroResgate + ";";

                                lstBeneficioNovo.Add(_chvDest + "|" + _recordDest);

                                // Columns 13 to 16 are summed. Column 17 is copied into the record
                                // but never summed.
                                somaBenMriOri = somaBenMriOri + Convert.ToDouble(_ValMensalIni.Replace(".", ""));
                                somaBenVBruOri = somaBenVBruOri + Convert.ToDouble(_ValVlrBruto.Replace(".", ""));
                                somaBenVliqOri = somaBenVliqOri + Convert.ToDouble(_Valvliquido.Replace(".", ""));
                                somaBenVIROri = somaBenVIROri + Convert.ToDouble(_Valirrbrt.Replace(".", ""));

                            }
                        }

                        //portabilidade.csv
                        if (fsi.Name.Equals("portabilidade.csv"))
                        {
                            totLinhas = 0;
                            while ((linha = sr.ReadLine()) != null)
                            {
                                totLinhas = totLinhas + 1;
                                // A line needs at least 15 fields, since index 14 is read.
                                string[] vetorPortab = linha.Split(';');

                                string _pessoaDeclarante = vetorPortab[0].ToString();
                                string _declarado_Id = vetorPortab[1].ToString();
                                string _declarado_Nome = vetorPortab[2].ToString().Equals("") ? "0" : vetorPortab[2].ToString();
                                string _mesPortab = vetorPortab[3].ToString().Equals("") ? "0" : vetorPortab[3].ToString();
                                string _anoPortab = vetorPortab[4].ToString().Equals("") ? "0" : vetorPortab[4].ToString();

                                string _tpProduto = vetorPortab[5].ToString().Equals("") ? "0" : vetorPortab[5].ToString();
                                string _numPlbnf = vetorPortab[6].ToString();
                                string _numPatroc = vetorPortab[7].ToString();
                                string _oppcTributacao = vetorPortab[8].ToString();
                                string _numProPosta = vetorPortab[9].ToString();
                                string _numProcesso = vetorPortab[10].ToString();
                                string _tpPlano = vetorPortab[11].ToString();
                                // Same 14-digit padding and zero-to-empty rule as the aplicacao
                                // column 13.
                                string _cpfCnpjPlano = !vetorPortab[12].ToString().Trim().Equals("") ? vetorPortab[12].ToString().Trim().PadLeft(14, '0') : "";
                                _cpfCnpjPlano = _cpfCnpjPlano.Equals("") || Convert.ToInt64(_cpfCnpjPlano) <= 0 ? "" : _cpfCnpjPlano;

                                string _tpProduDado = vetorPortab[13].ToString();
                                string _Valor = vetorPortab[14].ToString().Equals("") ? "0" : vetorPortab[14].ToString();

                                string _chvDest = _pessoaDeclarante + _oppcTributacao + "/" + _numPatroc.PadLeft(2, '0') + _declarado_Nome + _mesPortab + _anoPortab + _tpProduto;
                                string _recordDest = _pessoaDeclarante + ";" + _declarado_Id + ";" + _declarado_Nome + ";" + _mesPortab + ";" + _anoPortab + ";" + _tpProduto + ";" + _numPlbnf + ";" + _numPatroc + ";" + _oppcTributacao + ";" + _numProPosta + ";"
                            + _numProcesso + ";" + _tpPlano + ";" + _cpfCnpjPlano + ";" + _tpProduDado + ";" + _Valor + ";";

                                lstPortabilidadeNovo.Add(_chvDest + "|" + _recordDest);

                                // Only column 14 is summed. The output loop reads index 14 of the
                                // combined string, which is the same column.
                                somaPortValOri = somaPortValOri + Convert.ToDouble(_Valor.Replace(".", ""));

                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Reports the file path and totLinhas, but not the exception text. The rest of
                    // that file is skipped and the next file is processed.
                    MessageBox.Show("Erro ao ler o arquivo : " + caminhoArquivoEntrada + " linha " + totLinhas.ToString(), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            //Gerando arquivo modelo SWPD
            StringBuilder sb = new StringBuilder();

            // qtdSaldo counts saldo entries. The other four count written movement lines, so a
            // movement row matched by two saldo entries counts twice.
            int qtdAplic = 0;
            int qtdResgate = 0;
            int qtdBenefic = 0;
            int qtdPortab = 0;
            int qtdSaldo = 0;

            // For each saldo entry, all four movement lists are scanned in full, so run time grows
            // with saldo entries times movement rows.
            foreach (KeyValuePair<string, dto_previdencia> par in lstPrevidencia)
            {
                // Rebuilt from stored fields rather than the dictionary key. A movement row is
                // attached only when its chave equals this string exactly.
                string key = par.Value.Id_declarado + par.Value.Anomes + par.Value.Num_patroc + par.Value.Num_plbnf + par.Value.Num_proposta + par.Value.Num_processo;
                // Common prefix of every line for this entry. The CNPJ is stripped of '.', ',',
                // '-', '/' and spaces, so "11.222.333/4444-55" becomes "11222333444455", followed
                // by a constant "1" and the stored fields. The doubles are formatted with the
                // current culture.
                string _rigSDoPrev = cnpjDeclarante.Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Replace(" ", "") + ";" + "1" + ";" + par.Value.Id_declarado + ";" + par.Value.Nome_declarado + ";" + par.Value.Anomes + ";" + par.Value.Num_proposta + ";" + par.Value.Num_processo + ";"
                    + par.Value.Tipo_produto + ";" + par.Value.OpcTributacao + ";" + par.Value.Tipo_plano + ";"
                    + par.Value.Sdiniprin + ";" + par.Value.Sdiniren + ";" + par.Value.Sdfimprin + ";" + par.Value.Sdfimren + ";"
                    + par.Value.Planofechado + ";" + par.Value.Cnpjplano + ";" + par.Value.Tpplanofechado + ";";

                qtdSaldo++;

                //Somando saldos
                somaSalCIniPriDest = somaSalCIniPriDest + par.Value.Sdiniprin;
                somaSalCIniRendDest = somaSalCIniRendDest + par.Value.Sdiniren;
                somaSalCFimPriDest = somaSalCFimPriDest + par.Value.Sdfimprin;
                somaSalCFimRendDest = somaSalCFimRendDest + par.Value.Sdfimren;

                //Aplicação
                var qAplic = from aplic in lstAplicNovo.Cast<string>()
                             where aplic.Split('|')[0].ToString() == key
                             select aplic;

                // The query is deferred. It runs here and again in the Count() check below, so
                // each movement list is scanned twice per saldo entry.
                foreach (string vAplic in qAplic)
                {
                    // Each output line has four sections introduced by A, R, B and P. Only the
                    // section for this movement type is filled and the others are runs of empty
                    // fields, so every line keeps the same column layout.
                    sb.AppendLine(_rigSDoPrev + "A;" + vAplic.Split('|')[1].ToString() + ";R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;");
                    qtdAplic++;

                    // Indices 9 to 12 of the combined "key|record" string are record columns 9 to
                    // 12, as explained where the items are built. So these sums mirror the *Ori
                    // sums for every row written.
                    somaAplicConDest = somaAplicConDest + Convert.ToDouble(vAplic.Split(';')[9].ToString().Replace(".", ""));
                    somaAplicCarDest = somaAplicCarDest + Convert.ToDouble(vAplic.Split(';')[10].ToString().Replace(".", ""));
                    somaAplicConPF = somaAplicConPF + Convert.ToDouble(vAplic.Split(';')[11].ToString().Replace(".", ""));
                    somaAplicConPJ = somaAplicConPJ + Convert.ToDouble(vAplic.Split(';')[12].ToString().Replace(".", ""));

                    // Records the written text so the final check can tell which rows were never
                    // matched.
                    lstAplicidchv.Add(vAplic.Split('|')[1].ToString());

                }

                //Resgate
                var qResgate = from resgat in lstResgateNovo.Cast<string>()
                               where resgat.Split('|')[0].ToString() == key
                               select resgat;

                foreach (string vResgate in qResgate)
                {
                    sb.AppendLine(_rigSDoPrev + "A;;;;;;;;;;;;;;;;;R;" + vResgate.Split('|')[1].ToString() + ";B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;");
                    qtdResgate++;

                    somaRisValPriDest = somaRisValPriDest + Convert.ToDouble(vResgate.Split(';')[12].ToString().Replace(".", ""));
                    somaRisValRendDest = somaRisValRendDest + Convert.ToDouble(vResgate.Split(';')[13].ToString().Replace(".", ""));
                    somaRisValIRDest = somaRisValIRDest + Convert.ToDouble(vResgate.Split(';')[14].ToString().Replace(".", ""));

                    lstResgateidchv.Add(vResgate.Split('|')[1].ToString());
                }

                //Beneficio
                var qBenef = from benef in lstBeneficioNovo.Cast<string>()
                             where benef.Split('|')[0].ToString() == key
                             select benef;

                foreach (string vBenef in qBenef)
                {
                    sb.AppendLine(_rigSDoPrev + "A;;;;;;;;;;;;;;;;;R;;;;;;;;;;;;;;;;;;B;" + vBenef.Split('|')[1].ToString() + ";P;;;;;;;;;;;;;;;;;;");
                    qtdBenefic++;

                    somaBenMriDest = somaBenMriDest + Convert.ToDouble(vBenef.Split(';')[13].ToString().Replace(".", ""));
                    somaBenVBruDest = somaBenVBruDest + Convert.ToDouble(vBenef.Split(';')[14].ToString().Replace(".", ""));
                    somaBenVliqDest = somaBenVliqDest + Convert.ToDouble(vBenef.Split(';')[15].ToString().Replace(".", ""));
                    somaBenVIRDest = somaBenVIRDest + Convert.ToDouble(vBenef.Split(';')[16].ToString().Replace(".", ""));

                    lstBeneficioidchv.Add(vBenef.Split('|')[1].ToString());
                }

                //Portabilidade
                var qPortabil = from portabil in lstPortabilidadeNovo.Cast<string>()
                                where portabil.Split('|')[0].ToString() == key
                                select portabil;

                foreach (string vPortabil in qPortabil)
                {
                    // Everything after the first '|' is taken, rather than Split('|')[1]. The
                    // matching below still compares Split('|')[1] on both sides, so the two stay
                    // consistent.
                    sb.AppendLine(_rigSDoPrev + "A;;;;;;;;;;;;;;;;;R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;" + vPortabil.Substring(vPortabil.IndexOf('|') + 1));
                    qtdPortab++;

                    somaPortValDest = somaPortValDest + Convert.ToDouble(vPortabil.Split(';')[14].ToString().Replace(".", ""));

                    lstPortabilidadeidchv.Add(vPortabil.Split('|')[1].ToString());
                }

                // When no movement matched, the saldo is still written once with all four sections
                // empty, so every entry appears at least once in the file.
                if (qAplic.Count() <= 0 && qBenef.Count() <= 0 && qResgate.Count() <= 0 && qPortabil.Count() <= 0)
                {
                    sb.AppendLine(_rigSDoPrev + "A;;;;;;;;;;;;;;;;;R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;");
                }
            }

            // Writes into the chosen folder, replacing any earlier fileSWPD.csv, with
            // StreamWriter's default UTF-8 encoding. No try here, so a locked file throws out of
            // the handler and no summary is shown. sb already ends with a newline, so WriteLine
            // leaves an extra blank line.
            StreamWriter SW = new StreamWriter(txtCSV.Text + "\\fileSWPD.csv");
            SW.WriteLine(sb.ToString());
            SW.Close();

            // Read total minus written total. It is zero when every row was written exactly once.
            // For example, aplicacao rows contributing 100 and 50 with only the first matched
            // leave a difference of 50, and a row matched twice makes it negative.
            double difContribuicao = somaAplicConOri - somaAplicConDest;
            double difCarregameno = somaAplicCarOri - somaAplicCarDest;
            double difContribPF = somaAplicConPFOri - somaAplicConPF;
            double difContribPJ = somaAplicConPJOri - somaAplicConPJ;

            double difRegsPrincipal = somaRisValPriOri - somaRisValPriDest;
            double difResgRendimento = somaRisValRendOri - somaRisValRendDest;
            double difResgIR = somaRisValIROri - somaRisValIRDest;

            double difBenMensalIni = somaBenMriOri - somaBenMriDest;
            double difBenValBruto = somaBenVBruOri - somaBenVBruDest;
            double difBenValLiq = somaBenVliqOri - somaBenVliqDest;
            double difBenValIR = somaBenVIROri - somaBenVIRDest;

            double difPortabValor = somaPortValOri - somaPortValDest;

            double difSaldoIni = somaSalCIniPriOri - somaSalCIniPriDest;
            double difSaldoIniRend = somaSalCIniRendOri - somaSalCIniRendDest;
            double difSaldoFPrin = somaSalCFimPriOri - somaSalCFimPriDest;
            double difaldoFRend = somaSalCFimRendOri - somaSalCFimRendDest;

            // Each will hold the 1-based positions of rows never written, separated by ';'. Rows 2
            // and 5 unmatched give "2;5;".
            string aplRegPai = "";
            string resgatRegPai = "";
            string benRegPai = "";
            string portRegPai = "";

            // Each row is compared by record text with every written record, stopping at the first
            // equal one. With no records written, the inner loop never runs and achou stays false,
            // so every position is listed. Identical rows count as found if any copy was written.
            bool achou = false;
            for (var i = 0; i < lstAplicNovo.Count; i++)
            {
                for (var x = 0; x < lstAplicidchv.Count; x++)
                {
                    if (lstAplicNovo[i].ToString().Split('|')[1] == lstAplicidchv[x].ToString())
                    {
                        achou = true;
                        break;
                    }
                    else
                    {
                        achou = false;
                    }
                }

                if (achou == false)
                {
                    aplRegPai = aplRegPai + (i + 1).ToString() + ";";
                }

            }

            // Reset before each list so the empty-list case above starts from false rather than
            // from the last row of the previous list.
            achou = false;
            for (var i = 0; i < lstResgateNovo.Count; i++)
            {
                for (var x = 0; x < lstResgateidchv.Count; x++)
                {
                    if (lstResgateNovo[i].ToString().Split('|')[1] == lstResgateidchv[x].ToString())
                    {
                        achou = true;
                        break;
                    }
                    else
                    {
                        achou = false;
                    }
                }

                if (achou == false)
                {
                    resgatRegPai = resgatRegPai + (i + 1).ToString() + ";";
                }
            }

            achou = false;
            for (var i = 0; i < lstBeneficioNovo.Count; i++)
            {
                for (var x = 0; x < lstBeneficioidchv.Count; x++)
                {
                    if (lstBeneficioNovo[i].ToString().Split('|')[1] == lstBeneficioidchv[x].ToString())
                    {
                        achou = true;
                        break;
                    }
                    else
                    {
                        achou = false;
                    }
                }

                if (achou == false)
                {
                    benRegPai = benRegPai + (i + 1).ToString() + ";";
                }
            }

            achou = false;
            for (var i = 0; i < lstPortabilidadeNovo.Count; i++)
            {
                for (var x = 0; x < lstPortabilidadeidchv.Count; x++)
                {
                    if (lstPortabilidadeNovo[i].ToString().Split('|')[1] == lstPortabilidadeidchv[x].ToString())
                    {
                        achou = true;
                        break;
                    }
                    else
                    {
                        achou = false;
                    }
                }

                if (achou == false)
                {
                    portRegPai = portRegPai + (i + 1).ToString() + ";";
                }
            }

            // Shows, for each movement type, the lines written, the differences to two decimals
            // and the unmatched positions, then the saldo count and differences. Line numbers of
            // read errors were reported earlier.
            MessageBox.Show("Processo finalizado." + Environment.NewLine + "Qtd. linhas de Aplicação : " + qtdAplic.ToString() + Environment.NewLine
                + "Direferença Contribuição : " + difContribuicao.ToString("N2") + Environment.NewLine + "Direferença Carregamento : " + difCarregameno.ToString("N2") + Environment.NewLine
                + "Direferença Contribuição PF : " + difContribPF.ToString("N2") + Environment.NewLine + "Direferença Contribuição PJ : " + difContribPJ.ToString("N2") + Environment.NewLine
                + "Linhas sem registro pai : " + aplRegPai.ToString() + Environment.NewLine

                + Environment.NewLine + "Qtd. linhas de Resgate : " + qtdResgate.ToString() + Environment.NewLine + "Direferença Valor Principal : " + difRegsPrincipal.ToString("N2") + Environment.NewLine
                + "Direferença Valor Rendimento : " + difResgRendimento.ToString("N2") + Environment.NewLine + "Direferença Valor IRRF : " + difResgIR.ToString("N2") + Environment.NewLine
                + "Linhas sem registro pai : " + resgatRegPai.ToString() + Environment.NewLine

                + Environment.NewLine + "Linhas de Beneficio : " + qtdBenefic.ToString() + Environment.NewLine + "Direferença Valor Mensal Ini : " + difBenMensalIni.ToString("N2") + Environment.NewLine
                + "Direferença Valor Bruto : " + difBenValBruto.ToString("N2") + Environment.NewLine + "Direferença Valor Liquido : " + difBenValLiq.ToString("N2") + Environment.NewLine
                + "Direferença Valor IRRF : " + difBenValIR.ToString("N2") + Environment.NewLine + "Linhas sem registro pai : " + benRegPai.ToString() + Environment.NewLine

                + Environment.NewLine + "Linhas de Portabilidade : " + qtdPortab.ToString() + Environment.NewLine + "Direferença Valor : "
                + difPortabValor.ToString("N2") + Environment.NewLine + "Linhas sem registro pai : " + portRegPai.ToString() + Environment.NewLine

                + Environment.NewLine + "Linhas de Saldo : " + qtdSaldo.ToString() + Environment.NewLine + "Diferença Saldo Ini Principal : " + difSaldoIni.ToString("N2") + Environment.NewLine
                + "Diferença Saldo Ini Prin Rend : " + difSaldoIniRend.ToString("N2") + Environment.NewLine + "Diferença Saldo Fim Principal : " + difSaldoFPrin.ToString("N2") + Environment.NewLine
                + "Diferença Saldo Fim Prin Ren : " + difaldoFRend.ToString("N2") + Environment.NewLine, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
    }
}
