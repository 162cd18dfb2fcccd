/*
 * Windows Forms screen that cross-checks tax-authority receipt files against the event batches
 * that were sent. Processar loads receipts and events on two parallel thread-pool tasks, then
 * joins them by event id on a third task. That task streams a semicolon-separated CSV and collects
 * the problem rows in linhasResultado, which the Ver Resultado dialog later shows. The two
 * dictionaries and that list are shared form state, replaced on each run, so Ver Resultado only
 * has data after a Processar run has finished. A separate button loads each XML batch in the
 * SUCESSO folder and writes a text report of events whose nrRecibo is missing or blank.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using efinanceira.classe;
using efinanceira.ProcessadorXml;

namespace efinanceira.view
{
    public class view_analise_recibos : Form
    {
        private DadosEvento dadosEventos = new DadosEvento();
        /// <summary>
        /// One extractor instance serves both the receipt task and the event task, which run at the
        /// same time inside Processar.
        /// </summary>
        private ExtratorXml extratorRecibos = new ExtratorXml();
        /// <summary>
        /// Receipts keyed by event id, replaced by the extractor's result on each run; the CSV loop
        /// walks this dictionary.
        /// </summary>
        private ConcurrentDictionary<string, DadosEvento> dicRecibos =
            new ConcurrentDictionary<string, DadosEvento>();
        /// <summary>
        /// Sent events keyed by event id; a receipt with no entry here becomes a NÃO LOCALIZADO
        /// row.
        /// </summary>
        private ConcurrentDictionary<string, DadosEventoXML> dicEventos =
            new ConcurrentDictionary<string, DadosEventoXML>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Matches five runs of digits joined by hyphens; it is static and compiled because it may
        /// run once per receipt row.
        /// </summary>
        private static readonly Regex reciboRegex = new Regex(@"\d+-\d+-\d+-\d+-\d+", RegexOptions.Compiled);

        public view_analise_recibos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog result is ignored, so the text box gets SelectedPath as it is; an empty path
        /// is caught later by the empty-path checks.
        /// </summary>
        private void btnPastaRecibo_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowDialog();
            txtPastaRecibos.Text = fbd.SelectedPath;
        }

        // ================= PROCESSAR (PARALELO) =================
        private async void btnProcessar_Click(object sender, EventArgs e)
        {
            // Paths are read on the UI thread before any await, so the background tasks only use
            // these local copies and never touch the controls.
            string caminhoRecibos = txtPastaRecibos.Text;
            string caminhoLotesSucesso = txtPastaLotes.Text;
            string caminhoLotesOcorrencia = txtPastaLotesOcorrencia.Text;
            string caminhoSaida = txtSaida.Text;

            // Only the empty string is rejected; a missing output folder shows up as an exception
            // from the StreamWriter, which the catch block reports.
            if (caminhoRecibos.Equals(""))
            {
                MessageBox.Show("Por favor informe o caminho da pasta de recibos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (caminhoLotesSucesso.Equals(""))
            {
                MessageBox.Show("Por favor informe o caminho da pasta dos lotes XML SUCESSO.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (caminhoLotesOcorrencia.Equals(""))
            {
                MessageBox.Show("Por favor informe o caminho da pasta dos lotes XML OCORRÊNCIA.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (caminhoSaida.Equals(""))
            {
                MessageBox.Show("Por favor informe o caminho de saída do arquivo.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!chkSucesso.Checked && !chkErro.Checked)
            {
                MessageBox.Show("Marque SUCESSO, ERRO, ou os dois.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Example: both boxes checked gives "AMBOS", and only Erro checked gives "ERRO"; the
            // value goes to both extractors and into the output file name.
            string opcao = (chkSucesso.Checked && chkErro.Checked) ? "AMBOS"
                          : (chkSucesso.Checked ? "SUCESSO" : "ERRO");

            // Os dois conjuntos de lotes são sempre extraídos juntos.
            string[] pastasLotes = { caminhoLotesSucesso, caminhoLotesOcorrencia };

            // Disabling the buttons stops a second click from starting an overlapping run that
            // would replace the shared dictionaries and result list while the background loop is
            // still using them.
            btnProcessar.Enabled = false;
            btnVerificarNumerosRecibos.Enabled = false;
            btnVerResultado.Enabled = false;

            // Reinicia a lista do resultado a cada processamento.
            linhasResultado = new System.Collections.Generic.List<
                efinanceira.classe.LinhaResultadoRecibo>(16 * 1024);

            Cursor.Current = Cursors.WaitCursor;
            // Times the whole run, extraction included, not just the CSV write.
            Stopwatch sw = Stopwatch.StartNew();
            SetStatus("Processando recibos e lotes em paralelo...");

            try
            {
                // 1) Recibos + 2) Eventos em paralelo.
                Task<ConcurrentDictionary<string, DadosEvento>> tRecibos =
                    Task.Run(() => extratorRecibos.ExtrairEventos(caminhoRecibos, opcao));
                // Both extractions run on the thread pool at once, each reading its own folders
                // with the same opcao filter.
                Task<ConcurrentDictionary<string, DadosEventoXML>> tEventos =
                    Task.Run(() => extratorRecibos.ExtraiEventoXML(pastasLotes, opcao));

                // If either task throws, the await rethrows its exception into the catch below,
                // and nothing is written.
                await Task.WhenAll(tRecibos, tEventos);

                // Both tasks have completed at this point, so Result returns without blocking.
                dicRecibos = tRecibos.Result;
                dicEventos = tEventos.Result;

                // Runs on the UI thread, because the await resumed on the form's synchronization
                // context.
                SetStatus("Cruzando " + dicRecibos.Count.ToString("N0") +
                          " recibos com " + dicEventos.Count.ToString("N0") + " eventos...");

                // A fresh Guid in the name means each run creates a new file instead of
                // overwriting an earlier analysis.
                Guid meuNovoId = Guid.NewGuid();
                string arquivoSaida = Path.Combine(caminhoSaida,
                    "analise_recibos_" + opcao + "_" + meuNovoId.ToString() + ".csv");

                // Captured by the lambda below and read again after its await; the task has
                // completed by then, so the value is final.
                int linhasEscritas = 0;
                int totalRecibos = dicRecibos.Count;

                // The join runs on one thread-pool thread, and linhasResultado is only added to
                // here; the UI thread reads it only after this task completes.
                await Task.Run(() =>
                {
                    // (3) Cruza e (4) grava em streaming.
                    using (StreamWriter file = new StreamWriter(arquivoSaida, false, new UTF8Encoding(false), 64 * 1024))
                    {
                        // Eleven columns; values are written without quoting, so every branch
                        // below must write exactly ten separators in this field order.
                        file.WriteLine("AnoMesCaixa;TpNI;NiDeclarado;NomeDeclarado;IdEvento;NumeroRecibo;DescRetorno;TipoErro;CdErro;LocalizacaoErro;DescErro");

                        // Rows come from receipts, so an event with no receipt appears in neither
                        // the CSV nor the grid; row order follows the dictionary's enumeration,
                        // not the input files.
                        foreach (KeyValuePair<string, DadosEvento> kv in dicRecibos)
                        {
                            string idEvento = kv.Key;
                            DadosEvento recibo = kv.Value;
                            DadosEventoXML evento;

                            bool encontrou = dicEventos.TryGetValue(idEvento, out evento);

                            // Matched row: event fields come from the batch and return fields from
                            // the receipt.
                            if (encontrou)
                            {
                                // Número do recibo: usa o do XML; se estiver vazio
                                // e for MS0023, extrai a chave do texto de DescErro.
                                string reciboFinal = recibo.NumeroRecibo;
                                // Fallback example: NumeroRecibo empty, CdErro contains MS0023,
                                // DescErro contains "... 1-23-456-7-89 ..." gives reciboFinal =
                                // "1-23-456-7-89".
                                if (string.IsNullOrEmpty(reciboFinal)
                                    && !string.IsNullOrEmpty(recibo.CdErro)
                                    && recibo.CdErro.IndexOf("MS0023", StringComparison.Ordinal) >= 0
                                    && !string.IsNullOrEmpty(recibo.DescErro))
                                {
                                    // Only the first match is used; with no match reciboFinal
                                    // stays empty, and the row is later classed as NÃO ENVIADO.
                                    Match m = reciboRegex.Match(recibo.DescErro);
                                    if (m.Success) reciboFinal = m.Value;
                                }

                                // Linha do CSV.
                                file.Write(evento.AnoMesCaixa);   file.Write(';');
                                file.Write(evento.TpNI);          file.Write(';');
                                file.Write(evento.NiDeclarado);   file.Write(';');
                                file.Write(evento.NomeDeclarado); file.Write(';');
                                file.Write(idEvento);             file.Write(';');
                                // The resolved number is written here, not recibo.NumeroRecibo, so
                                // numbers recovered from DescErro reach the CSV.
                                file.Write(reciboFinal);          file.Write(';');
                                file.Write(recibo.DescRetorno);   file.Write(';');
                                file.Write(recibo.TipoErro);      file.Write(';');
                                file.Write(recibo.CdErro);        file.Write(';');
                                file.Write(recibo.LocalizacaoErro); file.Write(';');
                                file.WriteLine(recibo.DescErro);

                                // Any DescRetorno other than SUCESSO, in any letter case, counts
                                // as an error, and that includes an empty or null value.
                                bool eErro = !string.Equals(recibo.DescRetorno, "SUCESSO",
                                    StringComparison.OrdinalIgnoreCase);

                                // Registro com ocorrência (!= SUCESSO) vai para o grid.
                                // Sem número de recibo: NÃO ENVIADO; com recibo: REJEITADO.
                                if (eErro)
                                {
                                    // Example: DescRetorno "ERRO" with reciboFinal "1-23-456-7-89"
                                    // gives Rejeitado; the same row with an empty reciboFinal
                                    // gives NaoEnviado.
                                    SituacaoLinha situacao = string.IsNullOrEmpty(reciboFinal)
                                        ? SituacaoLinha.NaoEnviado
                                        : SituacaoLinha.Rejeitado;

                                    // Only error rows go to the grid list; SUCESSO rows exist only
                                    // in the CSV.
                                    linhasResultado.Add(new LinhaResultadoRecibo
                                    {
                                        Situacao = situacao,
                                        SituacaoLabel = situacao == SituacaoLinha.NaoEnviado
                                                        ? "NÃO ENVIADO" : "REJEITADO com recibo",
                                        AnoMesCaixa = evento.AnoMesCaixa,
                                        TpNI = evento.TpNI,
                                        NiDeclarado = evento.NiDeclarado,
                                        NomeDeclarado = evento.NomeDeclarado,
                                        IdEvento = idEvento,
                                        NumeroRecibo = reciboFinal,
                                        DescRetorno = recibo.DescRetorno,
                                        TipoErro = recibo.TipoErro,
                                        CdErro = recibo.CdErro,
                                        LocalizacaoErro = recibo.LocalizacaoErro,
                                        DescErro = recibo.DescErro
                                    });
                                }
                            }
                            else
                            {
                                // Unmatched row: four empty event fields, the id, an empty receipt
                                // number, ERRO, three empty error fields and the NÃO LOCALIZADO
                                // text, giving ten separators like the header.
                                file.Write(';'); file.Write(';'); file.Write(';'); file.Write(';');
                                file.Write(idEvento); file.Write(';');
                                file.Write(';');                 // NumeroRecibo
                                file.Write("ERRO"); file.Write(';'); // DescRetorno
                                file.Write(';'); file.Write(';'); file.Write(';'); // TipoErro/CdErro/Loc
                                file.WriteLine("NÃO LOCALIZADO"); // DescErro

                                // Unmatched receipts always go to the grid, whatever DescRetorno
                                // the receipt itself carries.
                                linhasResultado.Add(new LinhaResultadoRecibo
                                {
                                    Situacao = SituacaoLinha.NaoLocalizado,
                                    SituacaoLabel = "NÃO LOCALIZADO",
                                    IdEvento = idEvento,
                                    DescRetorno = "ERRO",
                                    DescErro = "NÃO LOCALIZADO"
                                });
                            }

                            // Counts matched and unmatched rows alike, so at the end it equals the
                            // number of receipts.
                            linhasEscritas++;

                            // Atualiza status periodicamente (a cada 8192 linhas) na thread de UI.
                            if ((linhasEscritas & 8191) == 0)
                            {
                                // The mask check is zero on multiples of 8192, such as 8192 or
                                // 16384; copia freezes the count, so the queued update shows that
                                // value and not a later one.
                                int copia = linhasEscritas;
                                // BeginInvoke posts the label update to the UI thread without
                                // waiting, so the writer loop is not held up by painting.
                                this.BeginInvoke((Action)(() => SetStatus("Gravando... " + copia.ToString("N0") + " / " + totalRecibos.ToString("N0"))));
                            }
                        }
                    }
                });

                sw.Stop();
                // The status shows minutes and seconds; the message box below adds hours.
                SetStatus("Concluído: " + linhasEscritas.ToString("N0") + " linhas em " +
                          sw.Elapsed.ToString(@"mm\:ss") + ".");

                // Set only on success; after an exception the button stays disabled from the start
                // of the run, because finally does not touch it.
                btnVerResultado.Enabled = linhasResultado.Count > 0;

                MessageBox.Show("Processo finalizado." + Environment.NewLine + Environment.NewLine +
                                "Linhas gravadas: " + linhasEscritas.ToString("N0") + Environment.NewLine +
                                "Registros com problema: " + linhasResultado.Count.ToString("N0") + Environment.NewLine +
                                "Tempo total: " + sw.Elapsed.ToString(@"hh\:mm\:ss") + Environment.NewLine + Environment.NewLine +
                                "Arquivo: " + arquivoSaida,
                                "Análise de Recibos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The using block has already closed the writer, so a CSV cut short by an
                // exception stays on disk.
                SetStatus("Falha: " + ex.Message);
                MessageBox.Show("Falha ao processar:" + Environment.NewLine + ex.Message,
                                "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure, so the two action buttons always come back.
                Cursor.Current = Cursors.Default;
                btnProcessar.Enabled = true;
                btnVerificarNumerosRecibos.Enabled = true;
            }
        }

        /// <summary>
        /// Must be called on the UI thread; Refresh repaints the label at once, and the method
        /// returns quietly if the label does not exist.
        /// </summary>
        private void SetStatus(string msg)
        {
            if (lblStatus == null) return;
            lblStatus.Text = msg;
            lblStatus.Refresh();
        }

        /// <summary>
        /// Sets the SUCESSO batch folder, which both Processar and the nrRecibo check use.
        /// </summary>
        private void btnPastaLotes_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowDialog();
            txtPastaLotes.Text = fbd.SelectedPath;
        }

        /// <summary>
        /// Output folder for both the CSV analysis and the nrRecibo report.
        /// </summary>
        private void btnSaida_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowDialog();
            txtSaida.Text = fbd.SelectedPath;
        }

        private void chkSucesso_CheckedChanged(object sender, EventArgs e) { if (chkSucesso.Checked) { } }
        private void chkErro_CheckedChanged(object sender, EventArgs e) { if (chkErro.Checked) { } }

        // ============ VERIFICAR Nº DE RECIBOS ============
        //
        // Um XDocument.Load por lote; para cada evento procura o 'nrRecibo'
        // dentro do próprio evento.

        private void btnVerificarNumerosRecibos_Click(object sender, EventArgs e)
        {
            // This check reads only the SUCESSO batch folder; the OCORRÊNCIA folder is not
            // scanned.
            string caminhoSaida = txtSaida.Text;
            StringBuilder relatorio = new StringBuilder();
            string caminhoDosLotes = txtPastaLotes.Text;

            if (caminhoDosLotes.Equals(""))
            {
                MessageBox.Show("Por favor informe o caminho da pasta dos lotes.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (caminhoSaida.Equals(""))
            {
                MessageBox.Show("Por favor informe o caminho de saída do arquivo.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!Directory.Exists(caminhoDosLotes))
            {
                relatorio.AppendLine("A pasta especificada não existe.");
                MessageBox.Show("A pasta especificada não existe.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Only top-level *.xml files are read; subfolders are not searched.
            string[] arquivos = Directory.GetFiles(caminhoDosLotes, "*.xml");
            if (arquivos.Length == 0)
            {
                relatorio.AppendLine("Nenhum arquivo XML encontrado na pasta.");
                MessageBox.Show("Nenhum arquivo XML encontrado na pasta.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            relatorio.AppendLine(string.Format("Encontrados {0} arquivos. Iniciando verificação...\n", arquivos.Length));

            // Only nrRecibo is looked up in this namespace; "evento" below has no namespace, so it
            // matches only evento elements without one.
            XNamespace ns = "http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0";
            int arquivosComProblema = 0;

            foreach (string arquivo in arquivos)
            {
                string nomeArq = Path.GetFileName(arquivo);
                // Per-file flag, so a file counts once however many of its events fail.
                bool arquivoTemProblema = false;
                int totalEventos = 0;

                try
                {
                    // Loads the whole batch into memory; a parse failure jumps to the catch, which
                    // counts the file as a problem.
                    XDocument doc = XDocument.Load(arquivo);
                    // Eventos do lote e sua contagem.
                    IEnumerable<XElement> eventos = doc.Descendants("evento");
                    // Count walks the lazy query once, and the foreach walks it a second time.
                    totalEventos = eventos.Count();

                    foreach (XElement ev in eventos)
                    {
                        // Events without an id attribute are reported under a placeholder label
                        // instead of being skipped.
                        string idEvento = ev.Attribute("id")?.Value ?? "ID Desconhecido";

                        // Procura o 'nrRecibo' apenas dentro do evento.
                        XElement recibo = ev.Descendants(ns + "nrRecibo").FirstOrDefault();

                        // Only the first nrRecibo inside the event is tested; missing, empty or
                        // whitespace-only all count as absent.
                        if (recibo == null || string.IsNullOrWhiteSpace(recibo.Value))
                        {
                            relatorio.AppendLine("[ERRO] Arquivo: " + nomeArq + " | Evento: " + idEvento + " -> 'nrRecibo' ausente ou vazio.");
                            arquivoTemProblema = true;
                        }
                    }

                    // Clean files get one OK line; problem files get one ERRO line per failing
                    // event and no OK line.
                    if (!arquivoTemProblema)
                    {
                        relatorio.AppendLine(string.Format("[OK] {0} -> {1} eventos verificados. Todos possuem 'nrRecibo'.", nomeArq, totalEventos));
                    }
                    else
                    {
                        // Counts files, not events. Example: three files, one with five empty
                        // nrRecibo and one unreadable, gives 2.
                        arquivosComProblema++;
                    }
                }
                catch (Exception ex)
                {
                    relatorio.AppendLine("[FALHA] Não foi possível ler o arquivo " + nomeArq + ". Erro: " + ex.Message);
                    arquivosComProblema++;
                }
            }

            relatorio.AppendLine("\n--------------------------------------------------");
            relatorio.AppendLine("VERIFICAÇÃO CONCLUÍDA");
            relatorio.AppendLine(string.Format("Total de arquivos processados: {0}", arquivos.Length));
            if (arquivosComProblema == 0)
            {
                relatorio.AppendLine("SUCESSO: Todos os arquivos e eventos contêm o 'nrRecibo' preenchido!");
            }
            else
            {
                relatorio.AppendLine(string.Format("ATENÇÃO: {0} arquivo(s) apresentaram problemas (recibos vazios ou erro de leitura).", arquivosComProblema));
            }

            // By this point the report holds the summary and the output path was checked as
            // non-empty, so the file is written on every run that gets this far.
            if (!relatorio.ToString().Equals("") && !caminhoSaida.Equals(""))
            {
                Guid meuNovoId = Guid.NewGuid();
                // The report is plain text lines, not semicolon columns, even though the name ends
                // in .csv; the Guid keeps each report separate.
                StreamWriter escritor = new StreamWriter(caminhoSaida + "\\valida_numero_recibos_" + meuNovoId.ToString() + ".csv");
                escritor.WriteLine(relatorio.ToString());
                escritor.Close();
            }

            MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Sets the OCORRÊNCIA batch folder, which only Processar reads.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowDialog();
            txtPastaLotesOcorrencia.Text = fbd.SelectedPath;
        }

        // ====================== Ver Resultado (grid) ======================
        private void btnVerResultado_Click(object sender, EventArgs e)
        {
            // Reached only if the button is enabled, which Processar allows just when it produced
            // problem rows.
            if (linhasResultado == null || linhasResultado.Count == 0)
            {
                MessageBox.Show("Nenhum registro com problema para exibir.",
                                "Ver Resultado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dialog gets the current list; a later run assigns a new list instead of clearing
            // this one.
            using (var frm = new efinanceira.view.view_resultado_recibos(linhasResultado))
            {
                // Modal and owned by this form, so the main form is blocked until the dialog
                // closes; using then disposes it.
                frm.ShowDialog(this);
            }
        }

        // Área de dados para a exibição final (Ver Resultado).
        private System.Collections.Generic.List<efinanceira.classe.LinhaResultadoRecibo> linhasResultado =
            new System.Collections.Generic.List<efinanceira.classe.LinhaResultadoRecibo>();

        protected override void Dispose(bool disposing)
        {
            // components is only disposed if the designer created it.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        // ============ DESIGNER ============
        private TextBox txtPastaRecibos;
        private Label label13;
        private Button btnPastaRecibo;
        private Label label1;
        private CheckBox chkSucesso;
        private CheckBox chkErro;
        private Button btnProcessar;
        private Button btnPastaLotes;
        private TextBox txtPastaLotes;
        private Label label2;
        private Button btnSaida;
        private TextBox txtSaida;
        private Label label3;
        private Button btnVerificarNumerosRecibos;
        private Label lblStatus;
        private Button button1;
        private TextBox txtPastaLotesOcorrencia;
        private Label label4;
        private Button btnVerResultado;

        /// <summary>
        /// Builds and places every control and wires the click handlers; btnVerResultado starts
        /// disabled and lblStatus starts as "Pronto.".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_analise_recibos));
            this.txtPastaRecibos = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnPastaRecibo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSucesso = new System.Windows.Forms.CheckBox();
            this.chkErro = new System.Windows.Forms.CheckBox();
            this.btnProcessar = new System.Windows.Forms.Button();
            this.btnPastaLotes = new System.Windows.Forms.Button();
            this.txtPastaLotes = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSaida = new System.Windows.Forms.Button();
            this.txtSaida = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnVerificarNumerosRecibos = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtPastaLotesOcorrencia = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnVerResultado = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPastaRecibos
            // 
            this.txtPastaRecibos.Location = new System.Drawing.Point(12, 25);
            this.txtPastaRecibos.Name = "txtPastaRecibos";
            this.txtPastaRecibos.Size = new System.Drawing.Size(458, 20);
            this.txtPastaRecibos.TabIndex = 229;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(91, 13);
            this.label13.TabIndex = 228;
            this.label13.Text = "Pasta de Recibos";
            // 
            // btnPastaRecibo
            // 
            this.btnPastaRecibo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPastaRecibo.Image = ((System.Drawing.Image)(resources.GetObject("btnPastaRecibo.Image")));
            this.btnPastaRecibo.Location = new System.Drawing.Point(476, 23);
            this.btnPastaRecibo.Name = "btnPastaRecibo";
            this.btnPastaRecibo.Size = new System.Drawing.Size(31, 23);
            this.btnPastaRecibo.TabIndex = 230;
            this.btnPastaRecibo.UseVisualStyleBackColor = true;
            this.btnPastaRecibo.Click += new System.EventHandler(this.btnPastaRecibo_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(513, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 231;
            this.label1.Text = "Verificar apenas";
            // 
            // chkSucesso
            // 
            this.chkSucesso.AutoSize = true;
            this.chkSucesso.Location = new System.Drawing.Point(521, 29);
            this.chkSucesso.Name = "chkSucesso";
            this.chkSucesso.Size = new System.Drawing.Size(67, 17);
            this.chkSucesso.TabIndex = 232;
            this.chkSucesso.Text = "Sucesso";
            this.chkSucesso.UseVisualStyleBackColor = true;
            this.chkSucesso.CheckedChanged += new System.EventHandler(this.chkSucesso_CheckedChanged);
            // 
            // chkErro
            // 
            this.chkErro.AutoSize = true;
            this.chkErro.Location = new System.Drawing.Point(590, 29);
            this.chkErro.Name = "chkErro";
            this.chkErro.Size = new System.Drawing.Size(45, 17);
            this.chkErro.TabIndex = 233;
            this.chkErro.Text = "Erro";
            this.chkErro.UseVisualStyleBackColor = true;
            this.chkErro.CheckedChanged += new System.EventHandler(this.chkErro_CheckedChanged);
            // 
            // btnProcessar
            // 
            this.btnProcessar.Location = new System.Drawing.Point(12, 194);
            this.btnProcessar.Name = "btnProcessar";
            this.btnProcessar.Size = new System.Drawing.Size(620, 23);
            this.btnProcessar.TabIndex = 234;
            this.btnProcessar.Text = "Processar";
            this.btnProcessar.UseVisualStyleBackColor = true;
            this.btnProcessar.Click += new System.EventHandler(this.btnProcessar_Click);
            // 
            // btnPastaLotes
            // 
            this.btnPastaLotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPastaLotes.Image = ((System.Drawing.Image)(resources.GetObject("btnPastaLotes.Image")));
            this.btnPastaLotes.Location = new System.Drawing.Point(601, 70);
            this.btnPastaLotes.Name = "btnPastaLotes";
            this.btnPastaLotes.Size = new System.Drawing.Size(31, 23);
            this.btnPastaLotes.TabIndex = 237;
            this.btnPastaLotes.UseVisualStyleBackColor = true;
            this.btnPastaLotes.Click += new System.EventHandler(this.btnPastaLotes_Click);
            // 
            // txtPastaLotes
            // 
            this.txtPastaLotes.Location = new System.Drawing.Point(12, 72);
            this.txtPastaLotes.Name = "txtPastaLotes";
            this.txtPastaLotes.Size = new System.Drawing.Size(583, 20);
            this.txtPastaLotes.TabIndex = 236;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(162, 13);
            this.label2.TabIndex = 235;
            this.label2.Text = "Pasta dos Lotes XML SUCESSO";
            // 
            // btnSaida
            // 
            this.btnSaida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaida.Image = ((System.Drawing.Image)(resources.GetObject("btnSaida.Image")));
            this.btnSaida.Location = new System.Drawing.Point(601, 165);
            this.btnSaida.Name = "btnSaida";
            this.btnSaida.Size = new System.Drawing.Size(31, 23);
            this.btnSaida.TabIndex = 240;
            this.btnSaida.UseVisualStyleBackColor = true;
            this.btnSaida.Click += new System.EventHandler(this.btnSaida_Click);
            // 
            // txtSaida
            // 
            this.txtSaida.Location = new System.Drawing.Point(13, 167);
            this.txtSaida.Name = "txtSaida";
            this.txtSaida.Size = new System.Drawing.Size(583, 20);
            this.txtSaida.TabIndex = 239;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 13);
            this.label3.TabIndex = 238;
            this.label3.Text = "Salva arquivo de saída";
            // 
            // btnVerificarNumerosRecibos
            // 
            this.btnVerificarNumerosRecibos.Location = new System.Drawing.Point(12, 224);
            this.btnVerificarNumerosRecibos.Name = "btnVerificarNumerosRecibos";
            this.btnVerificarNumerosRecibos.Size = new System.Drawing.Size(305, 23);
            this.btnVerificarNumerosRecibos.TabIndex = 241;
            this.btnVerificarNumerosRecibos.Text = "Verificar Números de Recibos";
            this.btnVerificarNumerosRecibos.UseVisualStyleBackColor = true;
            this.btnVerificarNumerosRecibos.Click += new System.EventHandler(this.btnVerificarNumerosRecibos_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatus.Location = new System.Drawing.Point(12, 259);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(620, 18);
            this.lblStatus.TabIndex = 242;
            this.lblStatus.Text = "Pronto.";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(601, 116);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 23);
            this.button1.TabIndex = 245;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtPastaLotesOcorrencia
            // 
            this.txtPastaLotesOcorrencia.Location = new System.Drawing.Point(12, 118);
            this.txtPastaLotesOcorrencia.Name = "txtPastaLotesOcorrencia";
            this.txtPastaLotesOcorrencia.Size = new System.Drawing.Size(583, 20);
            this.txtPastaLotesOcorrencia.TabIndex = 244;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(182, 13);
            this.label4.TabIndex = 243;
            this.label4.Text = "Pasta dos Lotes XML OCORRÊNCIA";
            // 
            // btnVerResultado
            // 
            this.btnVerResultado.Enabled = false;
            this.btnVerResultado.Location = new System.Drawing.Point(327, 224);
            this.btnVerResultado.Name = "btnVerResultado";
            this.btnVerResultado.Size = new System.Drawing.Size(305, 23);
            this.btnVerResultado.TabIndex = 246;
            this.btnVerResultado.Text = "Ver Resultado (Grid com filtros)";
            this.btnVerResultado.UseVisualStyleBackColor = true;
            this.btnVerResultado.Click += new System.EventHandler(this.btnVerResultado_Click);
            // 
            // view_analise_recibos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 290);
            this.Controls.Add(this.btnVerResultado);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtPastaLotesOcorrencia);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnVerificarNumerosRecibos);
            this.Controls.Add(this.btnSaida);
            this.Controls.Add(this.txtSaida);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnPastaLotes);
            this.Controls.Add(this.txtPastaLotes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnProcessar);
            this.Controls.Add(this.chkErro);
            this.Controls.Add(this.chkSucesso);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPastaRecibo);
            this.Controls.Add(this.txtPastaRecibos);
            this.Controls.Add(this.label13);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_analise_recibos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Análise de Recibos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
