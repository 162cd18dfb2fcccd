/*
 * Lets the user edit, save and test the cloud storage settings of one declarant, then browse two
 * bucket prefixes and move files between them and a local folder. The caller sets the public
 * declarant fields before the form is shown, and the Load handler reads them to put any saved
 * configuration into the text boxes. Every action builds a dto_config_s3 from the boxes, or reuses
 * the one kept in _config, and hands it to bll_s3 for saving, listing, downloading or uploading.
 * Each grid row keeps its s3_arquivo in Tag, which is how the download buttons find the ticked
 * files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using efinanceira.bll;

namespace efinanceira.view
{
    public class view_s3 : Form
    {
        // ============================= FIELDS =============================

        // Dados do declarante
        public string id_declarante = "";
        public string nome_declarante = "";
        public string idUser = "";
        public string nomeUser = "";

        /// <summary>
        /// The last configuration this screen worked with. Load sets it from storage, and it stays
        /// null when nothing is saved; a successful save replaces it, and so does Conectar with the
        /// current screen values. The download and upload handlers prefer it over the text boxes,
        /// so edits made after that point only reach them after Salvar or Conectar.
        /// </summary>
        private dto_config_s3 _config;

        /// <summary>
        /// One business object for the form's lifetime; every storage and cloud call goes through
        /// it.
        /// </summary>
        private readonly bll.bll_s3 _bll = new bll.bll_s3();

        private IContainer components = null;

        // ============================= CONTROLES =============================

        private GroupBox grpConfig;
        private Label lblAccessKey;
        private TextBox txtAccessKey;
        private Label lblSecretKey;
        private TextBox txtSecretKey;
        private Label lblRoleCyrerix;
        private TextBox txtRoleCyrerix;
        private Label lblRoleCliente;
        private TextBox txtRoleCliente;
        private Label lblRegion;
        private ComboBox cbRegion;
        private Label lblBucket;
        private TextBox txtBucket;
        private Label lblPrefDown;
        private TextBox txtPrefDown;
        private Label lblPrefUp;
        private TextBox txtPrefUp;
        private Label lblPastaLocal;
        private TextBox txtPastaLocal;
        private Button btnProcurar;
        private Button btnSalvar;
        private Button btnConectar;
        private Label lblArquivosOut;
        private Label lblStatusOut;
        private Button btnAtualizarOut;
        private Button btnBaixar;
        private DataGridView gridOutbound;
        private DataGridViewCheckBoxColumn colSelOut;
        private DataGridViewTextBoxColumn colNomeOut;
        private DataGridViewTextBoxColumn colTamanhoOut;
        private DataGridViewTextBoxColumn colDataOut;
        private DataGridViewTextBoxColumn colTipoOut;
        private Label lblArquivosIn;
        private Label lblStatusIn;
        private Button btnAtualizarIn;
        private Button btnBaixarIn;
        private Button btnEnviar;
        private DataGridView gridInbound;
        private DataGridViewCheckBoxColumn colSelIn;
        private DataGridViewTextBoxColumn colNomeIn;
        private DataGridViewTextBoxColumn colTamanhoIn;
        private DataGridViewTextBoxColumn colDataIn;
        private DataGridViewTextBoxColumn colTipoIn;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;

        /// <summary>
        /// Builds the controls and wires the Load handler but reads no data, so the declarant
        /// fields can still be assigned after construction.
        /// </summary>
        public view_s3()
        {
            InitializeComponent();
        }

        // ============================= LOAD =============================

        private void view_s3_Load(object sender, EventArgs e)
        {
            // Runs before the id check, so the title shows the declarant name even when the id is
            // rejected.
            Text = "Conexão S3 — " + nome_declarante;

            try
            {
                // valida o id do declarante
                int idDecl;
                // Same rule as in Salvar; when it fails, the boxes stay blank and _config stays
                // null.
                if (!int.TryParse(id_declarante, out idDecl) || idDecl <= 0)
                {
                    MessageBox.Show("Nenhum declarante selecionado.", "Atenção",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // carrega a configuração cadastrada para este declarante
                _config = _bll.CarregarPorDeclarante(idDecl);

                // A null result means no configuration is saved for this declarant.
                if (_config != null)
                {
                    txtAccessKey.Text = _config.AccessKey;
                    txtSecretKey.Text = _config.SecretKey;
                    txtRoleCyrerix.Text = _config.RoleArnCyrerix;
                    txtRoleCliente.Text = _config.RoleArnCliente;
                    // An empty region or prefix falls back to the same defaults that MontarDto
                    // uses, so a stored record with blanks still shows usable values. cbRegion is
                    // a drop-down list that InitializeComponent has already filled, and the
                    // default is one of its items.
                    cbRegion.Text = string.IsNullOrEmpty(_config.Region) ? "sa-east-1" : _config.Region;
                    txtBucket.Text = _config.BucketName;
                    txtPrefDown.Text = string.IsNullOrEmpty(_config.PrefixoDownload) ? "outbound/" : _config.PrefixoDownload;
                    txtPrefUp.Text = string.IsNullOrEmpty(_config.PrefixoUpload) ? "inbound/" : _config.PrefixoUpload;
                    txtPastaLocal.Text = _config.PastaLocal;

                    lblStatus.Text = "Configuração carregada.";
                }
                else
                {
                    // Não existe configuração pra esse declarante: mantém os campos em branco
                    // pra forçar o usuário a preencher e salvar antes de conectar.
                    cbRegion.Text = "sa-east-1";
                    txtPrefDown.Text = "outbound/";
                    txtPrefUp.Text = "inbound/";

                    lblStatus.Text = "Nenhuma configuração cadastrada para este declarante.";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar configuração:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ============================= UI =============================

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Selecione a pasta local para os downloads";
                // Starts the dialog at the current folder only when that folder exists on disk;
                // otherwise the dialog opens at its own starting folder.
                if (!string.IsNullOrEmpty(txtPastaLocal.Text)
                    && Directory.Exists(txtPastaLocal.Text))
                    dlg.SelectedPath = txtPastaLocal.Text;

                if (dlg.ShowDialog() == DialogResult.OK)
                    txtPastaLocal.Text = dlg.SelectedPath;
            }
        }

        // Salvar: persiste a configuração do declarante.
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Checked before ValidarCampos so an unknown declarant gets one warning instead of a
            // list of missing fields.
            int idDecl;
            if (!int.TryParse(id_declarante, out idDecl) || idDecl <= 0)
            {
                MessageBox.Show("Nenhum declarante selecionado.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!ValidarCampos())
                return;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The dto is built only after validation, so every required field is non-blank
                // here.
                dto_config_s3 cfg = MontarDto(idDecl);
                _bll.Salvar(cfg);
                // Stored only after Salvar returns; if Salvar throws, _config keeps the previous
                // configuration.
                _config = cfg;

                lblStatus.Text = "Configuração salva com sucesso.";
                MessageBox.Show("Configuração salva com sucesso.", "S3",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao salvar configuração:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        // Conectar: testa a credencial/role e preenche os dois grids.
        // Não depende de ter clicado em "Salvar" antes — usa o que está na tela.
        private async void btnConectar_Click(object sender, EventArgs e)
        {
            if (!ValidarCampos())
                return;

            int idDecl;
            if (!int.TryParse(id_declarante, out idDecl))
            {
                MessageBox.Show("Nenhum declarante selecionado.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            dto_config_s3 dto = MontarDto(idDecl);
            // Makes later downloads and uploads use exactly these values, even though they were
            // not saved.
            _config = dto;

            // The two listings run one after the other. Each catches its own errors, so a failed
            // outbound listing still lets the inbound listing run, and a second message appears if
            // that fails too.
            await ListarOutboundAsync(dto);
            await ListarInboundAsync(dto);
        }

        // Atualizar (outbound): recarrega a lista do outbound/.
        private async void btnAtualizarOut_Click(object sender, EventArgs e)
        {
            if (!ValidarCampos())
                return;

            // The refresh does not touch _config. A changed box is listed here, but a later
            // download still uses the configuration from the last Conectar or Salvar.
            int idDecl;
            if (!int.TryParse(id_declarante, out idDecl))
            {
                MessageBox.Show("Nenhum declarante selecionado.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            await ListarOutboundAsync(MontarDto(idDecl));
        }

        // Atualizar (inbound): recarrega a lista do inbound/.
        private async void btnAtualizarIn_Click(object sender, EventArgs e)
        {
            if (!ValidarCampos())
                return;

            int idDecl;
            if (!int.TryParse(id_declarante, out idDecl))
            {
                MessageBox.Show("Nenhum declarante selecionado.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            await ListarInboundAsync(MontarDto(idDecl));
        }

        // Baixar o que está marcado só no grid do outbound, na PASTA_LOCAL.
        private async void btnBaixar_Click(object sender, EventArgs e)
        {
            // Only checks that the text box is not empty; the folder actually used comes from the
            // dto below, which can differ when _config was set before the box changed.
            if (string.IsNullOrEmpty(txtPastaLocal.Text))
            {
                MessageBox.Show("Informe a PASTA_LOCAL antes de baixar.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<classe.s3_arquivo> selecionados = new List<classe.s3_arquivo>();
            foreach (DataGridViewRow row in gridOutbound.Rows)
            {
                // The checkbox cell is null when it was never set and false when Rows.Add filled
                // it; Convert.ToBoolean turns the boxed value into the tick state.
                bool marcado = row.Cells[colSelOut.Index].Value != null &&
                               Convert.ToBoolean(row.Cells[colSelOut.Index].Value);
                // Rows without an s3_arquivo in Tag are skipped, so only rows filled by
                // ListarOutboundAsync can be downloaded.
                if (marcado && row.Tag is classe.s3_arquivo)
                    selecionados.Add((classe.s3_arquivo)row.Tag);
            }

            if (selecionados.Count == 0)
            {
                MessageBox.Show("Nenhum arquivo selecionado.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // With no _config, for example when the user never saved or connected and Load
                // found nothing, the current boxes are used without running ValidarCampos, and
                // empty prefixes then take their defaults in MontarDto.
                dto_config_s3 dto = _config ?? MontarDto(int.Parse(id_declarante));

                // The callback gets the file name, its position and the total. For three files the
                // status bar goes from "Baixando 1/3: name" to "Baixando 3/3: name".
                await _bll.BaixarSelecionadosAsync(dto, selecionados, (nome, i, total) =>
                {
                    lblStatus.Text = "Baixando " + i + "/" + total + ": " + nome;
                });

                // Reached only when the whole batch finished without an exception; the count is
                // the number of ticked rows.
                lblStatus.Text = "Download concluído: " + selecionados.Count + " arquivo(s).";
                MessageBox.Show(selecionados.Count + " arquivo(s) baixados para\n" + dto.PastaLocal,
                                "S3", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao baixar:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // Baixar selecionados do grid INBOUND para a PASTA_LOCAL.
        private async void btnBaixarIn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPastaLocal.Text))
            {
                MessageBox.Show("Informe a PASTA_LOCAL antes de baixar.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<classe.s3_arquivo> selecionados = new List<classe.s3_arquivo>();
            // Uses the same selection rule as the outbound download, reading the inbound grid and
            // its checkbox column.
            foreach (DataGridViewRow row in gridInbound.Rows)
            {
                bool marcado = row.Cells[colSelIn.Index].Value != null &&
                               Convert.ToBoolean(row.Cells[colSelIn.Index].Value);
                if (marcado && row.Tag is classe.s3_arquivo)
                    selecionados.Add((classe.s3_arquivo)row.Tag);
            }

            if (selecionados.Count == 0)
            {
                MessageBox.Show("Nenhum arquivo selecionado.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Picks the configuration the same way as the outbound download; the status text
                // adds "(inbound)" so the user can tell the two downloads apart.
                dto_config_s3 dto = _config ?? MontarDto(int.Parse(id_declarante));

                await _bll.BaixarSelecionadosAsync(dto, selecionados, (nome, i, total) =>
                {
                    lblStatus.Text = "Baixando (inbound) " + i + "/" + total + ": " + nome;
                });

                lblStatus.Text = "Download concluído: " + selecionados.Count + " arquivo(s).";
                MessageBox.Show(selecionados.Count + " arquivo(s) baixados para\n" + dto.PastaLocal,
                                "S3", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao baixar:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // Upload: envia um arquivo local para o bucket e recarrega o inbound.
        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            // Validation and the file dialog both come before the try, so cancelling the dialog
            // leaves the cursor and the status bar unchanged.
            if (!ValidarCampos())
                return;

            string arquivoLocal;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Selecione o arquivo para enviar ao bucket";
                dlg.Multiselect = false;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                arquivoLocal = dlg.FileName;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The upload uses _config when it is set, which is not necessarily what is on
                // screen now.
                dto_config_s3 dto = _config ?? MontarDto(int.Parse(id_declarante));

                lblStatus.Text = "Enviando " + Path.GetFileName(arquivoLocal) + "...";
                await _bll.EnviarArquivoAsync(dto, arquivoLocal);
                lblStatus.Text = "Enviado: " + Path.GetFileName(arquivoLocal);

                MessageBox.Show("Arquivo enviado com sucesso.", "S3",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Refreshes the inbound grid after the success message so the new file shows up. A
                // listing error is reported by ListarInboundAsync itself and never reaches the
                // catch below.
                await ListarInboundAsync(dto);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao enviar:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // ============================= LISTAGENS =============================

        private async System.Threading.Tasks.Task ListarOutboundAsync(dto_config_s3 dto)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblStatusOut.Text = "conectando...";
                lblStatusOut.ForeColor = Color.Gray;

                List<classe.s3_arquivo> arquivos = await _bll.ListarArquivosDownloadAsync(dto);

                // Old rows are cleared only after the listing returns, so a failed call leaves the
                // previous list on screen next to the error status.
                gridOutbound.Rows.Clear();
                foreach (classe.s3_arquivo arq in arquivos)
                {
                    // Values follow the column order: unticked box, name, size text, local time
                    // and type. The time shows as day/month/year on a 24-hour clock, and
                    // ToLocalTime treats an Unspecified Kind as UTC.
                    int idx = gridOutbound.Rows.Add(false, arq.Nome, FormatarTamanho(arq.Tamanho),
                                                    arq.DataModificacao.ToLocalTime().ToString("dd/MM/yyyy HH:mm:ss"),
                                                    arq.Tipo);
                    // Tag keeps the original object, so downloads pass the real s3_arquivo and not
                    // the formatted cell text.
                    gridOutbound.Rows[idx].Tag = arq;
                }

                lblStatusOut.Text = "conectado (" + arquivos.Count + " arquivo(s))";
                lblStatusOut.ForeColor = Color.SeaGreen;
                lblStatus.Text = "Outbound: " + arquivos.Count + " arquivo(s).";
            }
            catch (Exception ex)
            {
                // The exception is shown and swallowed here, so callers such as btnConectar_Click
                // never see it.
                lblStatusOut.Text = "erro na conexão";
                lblStatusOut.ForeColor = Color.Firebrick;
                MessageBox.Show("Erro ao listar outbound:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private async System.Threading.Tasks.Task ListarInboundAsync(dto_config_s3 dto)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblStatusIn.Text = "conectando...";
                lblStatusIn.ForeColor = Color.Gray;

                // Works like ListarOutboundAsync but lists the upload prefix and fills the inbound
                // grid and its status label.
                List<classe.s3_arquivo> arquivos = await _bll.ListarArquivosUploadAsync(dto);

                gridInbound.Rows.Clear();
                foreach (classe.s3_arquivo arq in arquivos)
                {
                    int idx = gridInbound.Rows.Add(false, arq.Nome, FormatarTamanho(arq.Tamanho),
                                                   arq.DataModificacao.ToLocalTime().ToString("dd/MM/yyyy HH:mm:ss"),
                                                   arq.Tipo);
                    gridInbound.Rows[idx].Tag = arq;
                }

                lblStatusIn.Text = "conectado (" + arquivos.Count + " arquivo(s))";
                lblStatusIn.ForeColor = Color.SeaGreen;
                lblStatus.Text = "Inbound: " + arquivos.Count + " arquivo(s).";
            }
            catch (Exception ex)
            {
                lblStatusIn.Text = "erro na conexão";
                lblStatusIn.ForeColor = Color.Firebrick;
                MessageBox.Show("Erro ao listar inbound:\n\n" + ex.Message, "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // ============================= VALIDAÇÃO / DTO =============================

        private bool ValidarCampos()
        {
            // Collects every blank required field before showing a single message. For example, an
            // empty region and bucket give " - REGION" and then " - BUCKET_NAME", in the order of
            // the checks below.
            List<string> faltando = new List<string>();

            if (string.IsNullOrWhiteSpace(txtAccessKey.Text)) faltando.Add("ACCESS_KEY");
            if (string.IsNullOrWhiteSpace(txtSecretKey.Text)) faltando.Add("SECRET_KEY");
            if (string.IsNullOrWhiteSpace(txtRoleCyrerix.Text)) faltando.Add("ROLE_ARN_CYRERIX");
            if (string.IsNullOrWhiteSpace(txtRoleCliente.Text)) faltando.Add("ROLE_ARN_CLIENTE");
            if (string.IsNullOrWhiteSpace(cbRegion.Text)) faltando.Add("REGION");
            if (string.IsNullOrWhiteSpace(txtBucket.Text)) faltando.Add("BUCKET_NAME");
            if (string.IsNullOrWhiteSpace(txtPrefDown.Text)) faltando.Add("PREFIXO_DOWNLOAD");
            if (string.IsNullOrWhiteSpace(txtPrefUp.Text)) faltando.Add("PREFIXO_UPLOAD");
            // PASTA_LOCAL não é obrigatória.

            if (faltando.Count == 0)
                return true;

            MessageBox.Show("Preencha os campos obrigatórios:\n\n - " + string.Join("\n - ", faltando) + "\n\nObservação: os prefixos devem apontar para pastas dentro do bucket (ex.: 'outbound/' e 'inbound/'). O usuário não tem permissão para acessar a raiz do bucket diretamente.", "Atenção",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private dto_config_s3 MontarDto(int idDecl)
        {
            // Every text is trimmed, so " sa-east-1 " becomes "sa-east-1". The prefix defaults
            // apply only to an empty box: callers that validate first never reach them, while the
            // download paths without _config can.
            return new dto_config_s3
            {
                IdDeclarante = idDecl,
                AccessKey = txtAccessKey.Text.Trim(),
                SecretKey = txtSecretKey.Text.Trim(),
                RoleArnCyrerix = txtRoleCyrerix.Text.Trim(),
                RoleArnCliente = txtRoleCliente.Text.Trim(),
                Region = cbRegion.Text.Trim(),
                BucketName = txtBucket.Text.Trim(),
                PrefixoDownload = string.IsNullOrEmpty(txtPrefDown.Text) ? "outbound/" : txtPrefDown.Text.Trim(),
                PrefixoUpload = string.IsNullOrEmpty(txtPrefUp.Text) ? "inbound/" : txtPrefUp.Text.Trim(),
                PastaLocal = txtPastaLocal.Text.Trim()
            };
        }

        private static string FormatarTamanho(long bytes)
        {
            // Steps up in units of 1024: 500 gives "500 B", 1536 gives 1.5 KB and 5,242,880 gives
            // 5.0 MB. Decimals use the current culture's separator, so Brazilian Portuguese
            // settings show "1,5 KB".
            if (bytes < 1024) return bytes + " B";
            double kb = bytes / 1024.0;
            if (kb < 1024) return kb.ToString("0.0") + " KB";
            double mb = kb / 1024.0;
            if (mb < 1024) return mb.ToString("0.0") + " MB";
            // Anything from 1024 MB up is shown in GB with two decimals; for example,
            // 3,221,225,472 bytes gives 3.00 GB.
            return (mb / 1024.0).ToString("0.00") + " GB";
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null; the controls themselves are
            // released by the base Form, which disposes its child controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        // ============================= INIT COMPONENT =============================

        private void InitializeComponent()
        {
            grpConfig = new System.Windows.Forms.GroupBox();
            lblAccessKey = new System.Windows.Forms.Label();
            txtAccessKey = new System.Windows.Forms.TextBox();
            lblSecretKey = new System.Windows.Forms.Label();
            txtSecretKey = new System.Windows.Forms.TextBox();
            lblRoleCyrerix = new System.Windows.Forms.Label();
            txtRoleCyrerix = new System.Windows.Forms.TextBox();
            lblRoleCliente = new System.Windows.Forms.Label();
            txtRoleCliente = new System.Windows.Forms.TextBox();
            lblRegion = new System.Windows.Forms.Label();
            cbRegion = new System.Windows.Forms.ComboBox();
            lblBucket = new System.Windows.Forms.Label();
            txtBucket = new System.Windows.Forms.TextBox();
            lblPrefDown = new System.Windows.Forms.Label();
            txtPrefDown = new System.Windows.Forms.TextBox();
            lblPrefUp = new System.Windows.Forms.Label();
            txtPrefUp = new System.Windows.Forms.TextBox();
            lblPastaLocal = new System.Windows.Forms.Label();
            txtPastaLocal = new System.Windows.Forms.TextBox();
            btnProcurar = new System.Windows.Forms.Button();
            btnSalvar = new System.Windows.Forms.Button();
            btnConectar = new System.Windows.Forms.Button();
            lblArquivosOut = new System.Windows.Forms.Label();
            lblStatusOut = new System.Windows.Forms.Label();
            btnAtualizarOut = new System.Windows.Forms.Button();
            btnBaixar = new System.Windows.Forms.Button();
            gridOutbound = new System.Windows.Forms.DataGridView();
            colSelOut = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colNomeOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTamanhoOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDataOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTipoOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblArquivosIn = new System.Windows.Forms.Label();
            lblStatusIn = new System.Windows.Forms.Label();
            btnAtualizarIn = new System.Windows.Forms.Button();
            btnBaixarIn = new System.Windows.Forms.Button();
            btnEnviar = new System.Windows.Forms.Button();
            gridInbound = new System.Windows.Forms.DataGridView();
            colSelIn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colNomeIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTamanhoIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDataIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTipoIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            statusStrip = new System.Windows.Forms.StatusStrip();
            lblStatus = new System.Windows.Forms.ToolStripStatusLabel();

            //
            // grpConfig
            //
            grpConfig.Text = "Configuração de conexão";
            grpConfig.Location = new System.Drawing.Point(12, 12);
            grpConfig.Size = new System.Drawing.Size(920, 260);
            grpConfig.Controls.Add(lblAccessKey);
            grpConfig.Controls.Add(txtAccessKey);
            grpConfig.Controls.Add(lblSecretKey);
            grpConfig.Controls.Add(txtSecretKey);
            grpConfig.Controls.Add(lblRoleCyrerix);
            grpConfig.Controls.Add(txtRoleCyrerix);
            grpConfig.Controls.Add(lblRoleCliente);
            grpConfig.Controls.Add(txtRoleCliente);
            grpConfig.Controls.Add(lblRegion);
            grpConfig.Controls.Add(cbRegion);
            grpConfig.Controls.Add(lblBucket);
            grpConfig.Controls.Add(txtBucket);
            grpConfig.Controls.Add(lblPrefDown);
            grpConfig.Controls.Add(txtPrefDown);
            grpConfig.Controls.Add(lblPrefUp);
            grpConfig.Controls.Add(txtPrefUp);
            grpConfig.Controls.Add(lblPastaLocal);
            grpConfig.Controls.Add(txtPastaLocal);
            grpConfig.Controls.Add(btnProcurar);
            grpConfig.Controls.Add(btnSalvar);
            grpConfig.Controls.Add(btnConectar);

            int lblX = 15;
            int txtX = 140;
            int txtW = 300;
            int lblX2 = 475;
            int txtX2 = 605;
            int txtH = 22;
            int yy = 30;

            lblAccessKey.Text = "ACCESS_KEY";
            lblAccessKey.Location = new System.Drawing.Point(lblX, yy + 3);
            lblAccessKey.AutoSize = true;
            txtAccessKey.Location = new System.Drawing.Point(txtX, yy);
            txtAccessKey.Size = new System.Drawing.Size(txtW, txtH);

            lblSecretKey.Text = "SECRET_KEY";
            lblSecretKey.Location = new System.Drawing.Point(lblX2, yy + 3);
            lblSecretKey.AutoSize = true;
            txtSecretKey.Location = new System.Drawing.Point(txtX2, yy);
            txtSecretKey.Size = new System.Drawing.Size(txtW, txtH);
            txtSecretKey.UseSystemPasswordChar = true;

            yy = 62;
            lblRoleCyrerix.Text = "ROLE_ARN_CYRERIX";
            lblRoleCyrerix.Location = new System.Drawing.Point(lblX, yy + 3);
            lblRoleCyrerix.AutoSize = true;
            txtRoleCyrerix.Location = new System.Drawing.Point(txtX, yy);
            txtRoleCyrerix.Size = new System.Drawing.Size(txtW, txtH);

            lblRoleCliente.Text = "ROLE_ARN_CLIENTE";
            lblRoleCliente.Location = new System.Drawing.Point(lblX2, yy + 3);
            lblRoleCliente.AutoSize = true;
            txtRoleCliente.Location = new System.Drawing.Point(txtX2, yy);
            txtRoleCliente.Size = new System.Drawing.Size(txtW, txtH);

            yy = 94;
            lblRegion.Text = "REGION";
            lblRegion.Location = new System.Drawing.Point(lblX, yy + 3);
            lblRegion.AutoSize = true;
            cbRegion.Location = new System.Drawing.Point(txtX, yy);
            cbRegion.Size = new System.Drawing.Size(txtW, txtH);
            cbRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbRegion.Items.AddRange(new object[] { "sa-east-1", "us-east-1", "us-east-2", "us-west-1", "us-west-2", "eu-west-1", "eu-west-2", "eu-west-3", "eu-central-1", "ap-northeast-1", "ap-southeast-1", "ap-southeast-2", "ca-central-1" });

            lblBucket.Text = "BUCKET_NAME";
            lblBucket.Location = new System.Drawing.Point(lblX2, yy + 3);
            lblBucket.AutoSize = true;
            txtBucket.Location = new System.Drawing.Point(txtX2, yy);
            txtBucket.Size = new System.Drawing.Size(txtW, txtH);

            yy = 126;
            lblPrefDown.Text = "PREFIXO_DOWNLOAD";
            lblPrefDown.Location = new System.Drawing.Point(lblX, yy + 3);
            lblPrefDown.AutoSize = true;
            txtPrefDown.Location = new System.Drawing.Point(txtX, yy);
            txtPrefDown.Size = new System.Drawing.Size(txtW, txtH);

            lblPrefUp.Text = "PREFIXO_UPLOAD";
            lblPrefUp.Location = new System.Drawing.Point(lblX2, yy + 3);
            lblPrefUp.AutoSize = true;
            txtPrefUp.Location = new System.Drawing.Point(txtX2, yy);
            txtPrefUp.Size = new System.Drawing.Size(txtW, txtH);

            yy = 158;
            lblPastaLocal.Text = "PASTA_LOCAL";
            lblPastaLocal.Location = new System.Drawing.Point(lblX, yy + 3);
            lblPastaLocal.AutoSize = true;
            txtPastaLocal.Location = new System.Drawing.Point(txtX, yy);
            txtPastaLocal.Size = new System.Drawing.Size(650, txtH);

            btnProcurar.Text = "Procurar...";
            btnProcurar.Location = new System.Drawing.Point(800, yy - 1);
            btnProcurar.Size = new System.Drawing.Size(105, 24);
            btnProcurar.Click += new System.EventHandler(btnProcurar_Click);

            yy = 220;
            btnSalvar.Text = "Salvar";
            btnSalvar.Location = new System.Drawing.Point(705, yy);
            btnSalvar.Size = new System.Drawing.Size(105, 28);
            btnSalvar.Click += new System.EventHandler(btnSalvar_Click);

            btnConectar.Text = "Conectar";
            btnConectar.Location = new System.Drawing.Point(815, yy);
            btnConectar.Size = new System.Drawing.Size(105, 28);
            btnConectar.BackColor = System.Drawing.Color.SteelBlue;
            btnConectar.ForeColor = System.Drawing.Color.White;
            btnConectar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnConectar.Click += new System.EventHandler(btnConectar_Click);

            //
            // Grid Outbound
            //
            lblArquivosOut.Text = "Arquivos — outbound";
            lblArquivosOut.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblArquivosOut.AutoSize = true;
            lblArquivosOut.Location = new System.Drawing.Point(12, 285);

            lblStatusOut.Text = "não conectado";
            lblStatusOut.ForeColor = System.Drawing.Color.Gray;
            lblStatusOut.AutoSize = true;
            lblStatusOut.Location = new System.Drawing.Point(140, 285);

            btnAtualizarOut.Text = "Atualizar";
            btnAtualizarOut.Location = new System.Drawing.Point(672, 280);
            btnAtualizarOut.Size = new System.Drawing.Size(90, 26);
            btnAtualizarOut.Click += new System.EventHandler(btnAtualizarOut_Click);

            btnBaixar.Text = "Baixar selecionados";
            btnBaixar.Location = new System.Drawing.Point(767, 280);
            btnBaixar.Size = new System.Drawing.Size(165, 26);
            btnBaixar.BackColor = System.Drawing.Color.SteelBlue;
            btnBaixar.ForeColor = System.Drawing.Color.White;
            btnBaixar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnBaixar.Click += new System.EventHandler(btnBaixar_Click);

            gridOutbound.Location = new System.Drawing.Point(12, 315);
            gridOutbound.Size = new System.Drawing.Size(920, 190);
            gridOutbound.AllowUserToAddRows = false;
            gridOutbound.AllowUserToDeleteRows = false;
            gridOutbound.AllowUserToResizeRows = false;
            gridOutbound.RowHeadersVisible = false;
            gridOutbound.BackgroundColor = System.Drawing.SystemColors.Window;
            gridOutbound.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            gridOutbound.MultiSelect = true;
            gridOutbound.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridOutbound.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridOutbound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                colSelOut, colNomeOut, colTamanhoOut, colDataOut, colTipoOut
            });
            colSelOut.HeaderText = ""; colSelOut.Name = "colSelOut"; colSelOut.FillWeight = 5;
            colNomeOut.HeaderText = "Nome do arquivo"; colNomeOut.Name = "colNomeOut"; colNomeOut.ReadOnly = true; colNomeOut.FillWeight = 45;
            colTamanhoOut.HeaderText = "Tamanho"; colTamanhoOut.Name = "colTamanhoOut"; colTamanhoOut.ReadOnly = true; colTamanhoOut.FillWeight = 15;
            colDataOut.HeaderText = "Data de modificação"; colDataOut.Name = "colDataOut"; colDataOut.ReadOnly = true; colDataOut.FillWeight = 20;
            colTipoOut.HeaderText = "Tipo"; colTipoOut.Name = "colTipoOut"; colTipoOut.ReadOnly = true; colTipoOut.FillWeight = 10;

            //
            // Grid Inbound
            //
            lblArquivosIn.Text = "Arquivos — inbound";
            lblArquivosIn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblArquivosIn.AutoSize = true;
            lblArquivosIn.Location = new System.Drawing.Point(12, 520);

            lblStatusIn.Text = "não conectado";
            lblStatusIn.ForeColor = System.Drawing.Color.Gray;
            lblStatusIn.AutoSize = true;
            lblStatusIn.Location = new System.Drawing.Point(140, 520);

            btnAtualizarIn.Text = "Atualizar";
            btnAtualizarIn.Location = new System.Drawing.Point(502, 515);
            btnAtualizarIn.Size = new System.Drawing.Size(90, 26);
            btnAtualizarIn.Click += new System.EventHandler(btnAtualizarIn_Click);

            btnBaixarIn.Text = "Baixar selecionados";
            btnBaixarIn.Location = new System.Drawing.Point(597, 515);
            btnBaixarIn.Size = new System.Drawing.Size(165, 26);
            btnBaixarIn.BackColor = System.Drawing.Color.SteelBlue;
            btnBaixarIn.ForeColor = System.Drawing.Color.White;
            btnBaixarIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnBaixarIn.Click += new System.EventHandler(btnBaixarIn_Click);

            btnEnviar.Text = "Enviar arquivo (upload)";
            btnEnviar.Location = new System.Drawing.Point(767, 515);
            btnEnviar.Size = new System.Drawing.Size(165, 26);
            btnEnviar.BackColor = System.Drawing.Color.SteelBlue;
            btnEnviar.ForeColor = System.Drawing.Color.White;
            btnEnviar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEnviar.Click += new System.EventHandler(btnEnviar_Click);

            gridInbound.Location = new System.Drawing.Point(12, 550);
            gridInbound.Size = new System.Drawing.Size(920, 190);
            gridInbound.AllowUserToAddRows = false;
            gridInbound.AllowUserToDeleteRows = false;
            gridInbound.AllowUserToResizeRows = false;
            gridInbound.RowHeadersVisible = false;
            gridInbound.BackgroundColor = System.Drawing.SystemColors.Window;
            gridInbound.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            gridInbound.MultiSelect = true;
            gridInbound.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridInbound.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridInbound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                colSelIn, colNomeIn, colTamanhoIn, colDataIn, colTipoIn
            });
            colSelIn.HeaderText = ""; colSelIn.Name = "colSelIn"; colSelIn.FillWeight = 5;
            colNomeIn.HeaderText = "Nome do arquivo"; colNomeIn.Name = "colNomeIn"; colNomeIn.ReadOnly = true; colNomeIn.FillWeight = 50;
            colTamanhoIn.HeaderText = "Tamanho"; colTamanhoIn.Name = "colTamanhoIn"; colTamanhoIn.ReadOnly = true; colTamanhoIn.FillWeight = 15;
            colDataIn.HeaderText = "Data de modificação"; colDataIn.Name = "colDataIn"; colDataIn.ReadOnly = true; colDataIn.FillWeight = 20;
            colTipoIn.HeaderText = "Tipo"; colTipoIn.Name = "colTipoIn"; colTipoIn.ReadOnly = true; colTipoIn.FillWeight = 15;

            //
            // statusStrip
            //
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblStatus });
            lblStatus.Text = "Pronto.";

            //
            // Form
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(944, 790);
            Controls.Add(grpConfig);
            Controls.Add(lblArquivosOut);
            Controls.Add(lblStatusOut);
            Controls.Add(btnAtualizarOut);
            Controls.Add(btnBaixar);
            Controls.Add(gridOutbound);
            Controls.Add(lblArquivosIn);
            Controls.Add(lblStatusIn);
            Controls.Add(btnAtualizarIn);
            Controls.Add(btnBaixarIn);
            Controls.Add(btnEnviar);
            Controls.Add(gridInbound);
            Controls.Add(statusStrip);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Conexão S3 — Download e Upload de Arquivos";
            Load += new System.EventHandler(view_s3_Load);
        }
    }
}
