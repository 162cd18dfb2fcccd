/*
 * Runs a tabbed screen that sends queries about a declarant to the tax authority's service, then
 * shows, saves and prints the answers. Each Consultar handler checks its tab's inputs, builds a
 * consulta and passes it, with a lambda over the shared consulta_rest client, to ExecutarConsulta.
 * ExecutarConsulta loads the certificate once, locks the buttons and streams progress into that
 * tab's result box. It then saves the raw XML and shows either the parsed text or a failure block.
 * The cleanup tab uses the same lock-and-cancel pattern but needs the test environment and two
 * confirmations.
 */
using System;
using System.Data;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.entidades;

namespace efinanceira.view
{
    public class view_consulta_rest : Form
    {
        /// <summary>
        /// Cached after the first successful load in GarantirCertificado, so the store lookup runs
        /// at most once per form. Because the field is public, a caller that sets it before showing
        /// the form skips that lookup entirely.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;

        /// <summary>
        /// These fields are public so the code that creates the form can fill them before it loads.
        /// Load reads id_declarante to query the settings and copies cnpj_declarante into every
        /// CNPJ box.
        /// </summary>
        public string idUser = "";
        /// <summary>
        /// Output folder handed to SalvarXml. It keeps its initial value unless the settings row
        /// has a non-empty folder field.
        /// </summary>
        public string appPath = "";
        /// <summary>
        /// Copied into each tab's CNPJ box on load. The user can still edit that box before
        /// querying.
        /// </summary>
        public string cnpj_declarante = "";
        /// <summary>
        /// Concatenated straight into the settings query text, both in CarregaAppPath and in
        /// GarantirCertificado.
        /// </summary>
        public string id_declarante;
        /// <summary>
        /// Assigned to the parser's static NomeDeclarante before every query, so formatted results
        /// can show the declarant's name.
        /// </summary>
        public string nome_declarante = "";

        /// <summary>
        /// One client serves every tab. Its Progresso property is replaced at the start of each
        /// query so progress reports reach the box of the tab that started it.
        /// </summary>
        private readonly consulta_rest cliente = new consulta_rest();
        /// <summary>
        /// A new source is created at the start of each query or cleanup. The lambdas read
        /// cts.Token only when ExecutarConsulta invokes them, which is after this field has been
        /// replaced. The Cancel button always targets the operation currently running.
        /// </summary>
        private CancellationTokenSource cts;
        private System.ComponentModel.IContainer components = null;

        public view_consulta_rest()
        {
            InitializeComponent();
        }

        private void view_consulta_rest_Load(object sender, EventArgs e)
        {
            // Forces TLS 1.2 for the whole process before any request is made, because
            // ServicePointManager settings are global in the .NET Framework.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            CarregaAppPath();
        }

        private void CarregaAppPath()
        {
            try
            {
                // Every step in this try runs in sequence. An exception while reading the settings
                // therefore also skips the CNPJ pre-fill and the combo defaults below, and the
                // catch is silent.
                Conexao bco = new Conexao();
                string sqlmysql = "Select * from configuracoes where id_declarante = " + id_declarante;
                string retorno = bco.executeQueryComStringRetorno(sqlmysql, 11);
                if (!string.IsNullOrEmpty(retorno))
                {
                    // The folder is the twelfth pipe-separated field, at index 11. An empty field
                    // leaves appPath unchanged.
                    string pasta = retorno.Split('|')[11];
                    if (!string.IsNullOrEmpty(pasta)) appPath = pasta;
                }

                txtCadCnpj.Text = cnpj_declarante;
                txtOpFinAnualCnpj.Text = cnpj_declarante;
                txtInterCnpj.Text = cnpj_declarante;
                txtListaCnpj.Text = cnpj_declarante;
                txtOpFinCnpj.Text = cnpj_declarante;
                txtPatCnpj.Text = cnpj_declarante;
                txtPpCnpj.Text = cnpj_declarante;
                txtRerctCnpj.Text = cnpj_declarante;

                // This overrides the designer default, which checks the test environment. The form
                // therefore opens on production, and the cleanup tab refuses to run until the user
                // switches.
                rbProducao.Checked = true;
                rbProducaoRestrita.Checked = false;

                // Index 0 is "0 - Todas" in each of these lists, so an untouched combo sends
                // situation "0". The RERCT event combo has no default, and its handler rejects an
                // empty selection.
                cboListaSituacao.SelectedIndex = 0;
                cboOpFinSituacao.SelectedIndex = 0;
                cboOpFinAnualSituacao.SelectedIndex = 0;
                cboPpSituacao.SelectedIndex = 0;
                cboRerctSituacao.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// Returns true at once when a certificate is already cached. Otherwise it reads the
        /// settings row and passes fields 3, 8 and 9 to ListaCertificados. A false result returns
        /// false with no message, and the caller then reports that no certificate was selected. An
        /// exception, such as a missing row making Split fail, shows its own error first, so the
        /// user sees two messages.
        /// </summary>
        private bool GarantirCertificado()
        {
            if (cert != null) return true;
            try
            {
                certificado c = new certificado();
                Conexao bco = new Conexao();
                string sqlmysql = "Select * from configuracoes where id_declarante = " + id_declarante;
                string retorno = bco.executeQueryComStringRetorno(sqlmysql, 9);
                string[] linha = retorno.Split('|');
                if (c.ListaCertificados(linha[3], linha[8], linha[9]))
                {
                    cert = c.cert;
                    return cert != null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar certificado: " + ex.Message, "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Maps the radio buttons to the environment code passed to every query: "1" when
        /// production is checked, "2" otherwise.
        /// </summary>
        private string AmbienteSelecionado()
        {
            return rbProducao.Checked ? "1" : "2";
        }

        /// <summary>
        /// Strips the punctuation used in the input masks. For example "12.345.678/0001-90" becomes
        /// "12345678000190". The mask's "," is the culture's thousands separator, so it may show as
        /// a comma or a dot, and both are removed. Blank mask positions come back as spaces, so an
        /// untouched CNPJ box reduces to an empty string.
        /// </summary>
        private static string SoNumeros(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            return s.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
        }

        /// <summary>
        /// Common pipeline for all read-only queries. Each caller has already validated its inputs
        /// into dados and supplies chamada, a lambda that picks the client method. That lambda
        /// reads cert, the environment and cts.Token only when invoked here, after the certificate
        /// is loaded and the new token source exists. A null cts on the first click is therefore
        /// never dereferenced.
        /// </summary>
        private async System.Threading.Tasks.Task ExecutarConsulta(
            string tipoConsulta,
            TextBox txtResultado,
            Func<consulta, System.Threading.Tasks.Task<ConsultaResultado>> chamada,
            consulta dados)
        {
            if (!GarantirCertificado())
            {
                MessageBox.Show("Certificado nao selecionado.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            cts = new CancellationTokenSource();
            txtResultado.Text = "Enviando solicitacao para a Receita Federal...";
            this.Cursor = Cursors.WaitCursor;
            // Locks every action button and enables only Cancel until the finally block unlocks
            // them. This stops a second query from replacing cts or the shared Progresso while one
            // is still running.
            DesabilitaBotoes(false);

            // Static setting shared by all parser calls. It must be set before Formatar runs
            // below.
            consulta_rest_parser.NomeDeclarante = nome_declarante;

            // IProgress criado na thread da UI - callback garantidamente no UI thread.
            cliente.Progresso = new Progress<ConsultaProgresso>(p =>
            {
                // Integer division truncates whole seconds. For example, 12500 ms shows as "12s".
                string decorrido = ((p.MsAcumulados / 1000L).ToString());
                string fase = p.Fase == "AGUARDANDO"
                    ? "Aguardando processamento na RFB..." : "Consultando resultado na RFB...";
                txtResultado.Text =
                    fase + Environment.NewLine +
                    "Tentativa " + p.Tentativa + " de " + p.Total +
                    " | decorrido " + decorrido + "s";
            });

            try
            {
                ConsultaResultado r = await chamada(dados);

                // Both branches save the raw response, and a failure adds the "_ERRO" suffix to
                // the type, so every attempt leaves a file in appPath. A null body on failure is
                // saved as an empty string.
                if (r.Sucesso)
                {
                    string caminho = consulta_rest.SalvarXml(appPath, dados.Cnpj, tipoConsulta, r.XmlBruto);
                    txtResultado.Text = consulta_rest_parser.Formatar(tipoConsulta, r.XmlBruto) +
                                        Environment.NewLine + "--------------------------------------------------------------------" + Environment.NewLine;
                }
                else
                {
                    string caminho = consulta_rest.SalvarXml(appPath, dados.Cnpj, tipoConsulta + "_ERRO", r.XmlBruto ?? "");
                    txtResultado.Text =
                        "====================================================================" + Environment.NewLine +
                        "  FALHA NA CONSULTA" + Environment.NewLine +
                        "====================================================================" + Environment.NewLine +
                        "Codigo            : " + r.CodigoErro + Environment.NewLine +
                        "Mensagem          : " + r.MensagemErro + Environment.NewLine +
                        "cdResposta        : " + r.CdResposta +
                        (string.IsNullOrEmpty(r.DescResposta) ? "" : " - " + r.DescResposta) + Environment.NewLine +
                        "Protocolo         : " + (string.IsNullOrEmpty(r.Protocolo) ? "-" : r.Protocolo) + Environment.NewLine +
                        "Tentativas GET    : " + r.TentativasGet + Environment.NewLine +
                        "Arquivo salvo em  : " + caminho + Environment.NewLine + Environment.NewLine +
                        "Conteudo bruto retornado:" + Environment.NewLine + FormatarXml(r.XmlBruto);
                }
            }
            catch (Exception ex)
            {
                // Also catches whatever the client throws after Cancel. The result box then shows
                // only the exception message.
                txtResultado.Text = "ERRO: " + ex.Message;
            }
            finally
            {
                // Runs on success, failure and exception alike, so the buttons always return to
                // the idle state.
                this.Cursor = Cursors.Default;
                DesabilitaBotoes(true);
            }
        }

        /// <summary>
        /// Pretty-prints the failure body when it parses as XML. Otherwise the text is returned
        /// unchanged, and null or empty input gives an empty string.
        /// </summary>
        private static string FormatarXml(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return "";
            try { return System.Xml.Linq.XDocument.Parse(xml).ToString(); }
            catch { return xml; }
        }

        /// <summary>
        /// Passing true enables the action and print buttons and disables Cancel; passing false
        /// does the reverse. The print button is locked during an operation so a half-filled result
        /// box is not printed.
        /// </summary>
        private void DesabilitaBotoes(bool habilitar)
        {
            btnConsultaCadastrais.Enabled = habilitar;
            btnConsultaLista.Enabled = habilitar;
            btnConsultaMovOpFin.Enabled = habilitar;
            btnConsultaMovOpFinAnual.Enabled = habilitar;
            btnConsultaMovPP.Enabled = habilitar;
            btnConsultaIntermediario.Enabled = habilitar;
            btnConsultaPatrocinado.Enabled = habilitar;
            btnConsultaRerct.Enabled = habilitar;
            btnExecutarLimpeza.Enabled = habilitar;
            btnCancelar.Enabled = !habilitar;
            btnImprimir.Enabled = habilitar;
        }

        /// <summary>
        /// Does nothing before the first query, when cts is still null. Cancel disables itself
        /// right away so repeated clicks have no effect while the operation winds down.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            try { cts?.Cancel(); btnCancelar.Enabled = false; }
            catch { }
        }

        /// <summary>
        /// Maps the tab index to its title and boxes. The cases must follow the order in which
        /// InitializeComponent adds the pages. Cleanup is added last, at index 8, after RERCT at
        /// index 7. Any other index yields null, and printing then does nothing.
        /// </summary>
        private AbaInfo? AbaAtiva()
        {
            switch (tabControl.SelectedIndex)
            {
                case 0: return new AbaInfo("INFORMACOES CADASTRAIS DECLARANTE", txtCadCnpj, txtCadResultado);
                case 1: return new AbaInfo("LISTA E-FINANCEIRA", txtListaCnpj, txtListaResultado);
                case 2: return new AbaInfo("MOVIMENTO OPERACAO FINANCEIRA", txtOpFinCnpj, txtOpFinResultado);
                case 3: return new AbaInfo("MOVIMENTO OPERACAO FINANCEIRA ANUAL", txtOpFinAnualCnpj, txtOpFinAnualResultado);
                case 4: return new AbaInfo("MOVIMENTO PREVIDENCIA PRIVADA", txtPpCnpj, txtPpResultado);
                case 5: return new AbaInfo("INFORMACOES CADASTRAIS INTERMEDIARIO", txtInterCnpj, txtInterResultado);
                case 6: return new AbaInfo("INFORMACOES CADASTRAIS PATROCINADO", txtPatCnpj, txtPatResultado);
                case 7: return new AbaInfo("INFORMACOES RERCT", txtRerctCnpj, txtRerctResultado);
                case 8: return new AbaInfo("LIMPEZA DE DADOS - AMBIENTE DE TESTES", txtLimpezaCnpj, txtLimpezaResultado);
                default: return null;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            var aba = AbaAtiva();
            if (aba == null) return;

            // The trimmed text is checked against the opening words of the progress messages
            // written by ExecutarConsulta. A box still showing a request in flight is treated as
            // having nothing to print.
            string conteudo = (aba.Value.Resultado?.Text ?? "").Trim();
            if (string.IsNullOrEmpty(conteudo) ||
                conteudo.StartsWith("Enviando solicitacao") ||
                conteudo.StartsWith("Aguardando processamento") ||
                conteudo.StartsWith("Consultando resultado"))
            {
                MessageBox.Show("Nenhum resultado de consulta para imprimir nesta aba.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                // Builds a one-row table from the typed dataset's schema. Clear guarantees the
                // report receives only this tab's result.
                var ds = new efinanceira.datasets.protocoloConsulta();
                ds.DataTable.Clear();
                DataRow dr = ds.DataTable.NewRow();
                dr["datahora"] = DateTime.Now;
                // The mask may render the thousands separator as a comma; replacing it with a dot
                // prints the CNPJ in its usual form.
                dr["cnpj"] = (aba.Value.Cnpj?.Text ?? "").Replace(",", ".");
                dr["tipo"] = aba.Value.Titulo;
                dr["info"] = conteudo;
                ds.DataTable.Rows.Add(dr);

                // The using block disposes the viewer after its modal dialog closes.
                using (var f = new view_visualizador_relatorio
                {
                    tipo_rel = "PROTOCOLOCONSULTA",
                    dados = ds.DataTable
                })
                {
                    f.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao abrir o relatorio: " + ex.Message, "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void btnConsultaCadastrais_Click(object sender, EventArgs e)
        {
            // Only the CNPJ is required here. An empty value, which is also what an untouched mask
            // gives, stops the handler before any certificate lookup.
            string cnpj = SoNumeros(txtCadCnpj.Text);
            if (string.IsNullOrEmpty(cnpj))
            {
                MessageBox.Show("Informe o CNPJ da empresa declarante.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            consulta dados = new consulta { Cnpj = cnpj };
            await ExecutarConsulta("informacoes_cadastrais", txtCadResultado,
                d => cliente.ConsultarInformacoesCadastrais(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        private async void btnConsultaLista_Click(object sender, EventArgs e)
        {
            string cnpj = SoNumeros(txtListaCnpj.Text);
            // The dates are checked with slashes and spaces removed, so an untouched "00/00/0000"
            // mask counts as empty. The dates are then sent with their slashes, exactly as typed.
            if (string.IsNullOrEmpty(cnpj) || cboListaSituacao.SelectedIndex < 0 ||
                string.IsNullOrEmpty(txtListaDtInicio.Text.Replace("/", "").Trim()) ||
                string.IsNullOrEmpty(txtListaDtFim.Text.Replace("/", "").Trim()))
            {
                MessageBox.Show("Preencha CNPJ, Situacao, Data Inicio e Data Fim.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            consulta dados = new consulta
            {
                Cnpj = cnpj,
                Situacao = cboListaSituacao.Text.Substring(0, 1),
                DataInicio = txtListaDtInicio.Text,
                DataFim = txtListaDtFim.Text
            };
            await ExecutarConsulta("lista_efinanceira", txtListaResultado,
                d => cliente.ConsultarListaEFinanceira(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        private async void btnConsultaMovOpFin_Click(object sender, EventArgs e)
        {
            // The movement tabs share one builder. A null return means validation already showed a
            // warning, so the handler just stops.
            consulta dados = MontaDadosMovimento(txtOpFinCnpj.Text, cboOpFinSituacao,
                txtOpFinAnoMesIni.Text, txtOpFinAnoMesFim.Text, cboOpFinTipoNI, txtOpFinIdentificacao.Text);
            if (dados == null) return;
            await ExecutarConsulta("informacoes_mov_op_fin", txtOpFinResultado,
                d => cliente.ConsultarInformacoesMovOpFin(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        private async void btnConsultaMovOpFinAnual_Click(object sender, EventArgs e)
        {
            consulta dados = MontaDadosMovimento(txtOpFinAnualCnpj.Text, cboOpFinAnualSituacao,
                txtOpFinAnualAnoMesIni.Text, txtOpFinAnualAnoMesFim.Text, cboOpFinAnualTipoNI, txtOpFinAnualIdentificacao.Text);
            if (dados == null) return;
            await ExecutarConsulta("informacoes_mov_op_fin_anual", txtOpFinAnualResultado,
                d => cliente.ConsultarInformacoesMovOpFinAnual(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        private async void btnConsultaMovPP_Click(object sender, EventArgs e)
        {
            consulta dados = MontaDadosMovimento(txtPpCnpj.Text, cboPpSituacao,
                txtPpAnoMesIni.Text, txtPpAnoMesFim.Text, cboPpTipoNI, txtPpIdentificacao.Text);
            if (dados == null) return;
            await ExecutarConsulta("informacoes_mov_pp", txtPpResultado,
                d => cliente.ConsultarInformacoesMovPP(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        /// <summary>
        /// Validates and converts the six movement fields. Year/month values lose their slash, so
        /// "2024/03" becomes "202403". The type code is everything before the first space, so "99 -
        /// Sem NI" gives "99", which a one-character Substring would cut short. Situation is still
        /// taken from its first character, because the situation list only has single-digit codes.
        /// </summary>
        private consulta MontaDadosMovimento(string cnpjBruto, ComboBox cboSit,
            string anoMesIni, string anoMesFim, ComboBox cboTpNI, string identificacaoBruta)
        {
            string cnpj = SoNumeros(cnpjBruto);
            if (string.IsNullOrEmpty(cnpj) || cboSit.SelectedIndex < 0 ||
                string.IsNullOrEmpty(anoMesIni.Replace("/", "").Trim()) || string.IsNullOrEmpty(anoMesFim.Replace("/", "").Trim()) ||
                cboTpNI.SelectedIndex < 0 || string.IsNullOrEmpty(identificacaoBruta))
            {
                MessageBox.Show("Preencha todos os campos obrigatorios: CNPJ, Situacao, Ano/Mes Inicio, Ano/Mes Fim, Tipo Identificacao, Identificacao.",
                    "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return new consulta
            {
                Cnpj = cnpj,
                Situacao = cboSit.Text.Substring(0, 1),
                AnoMesInicioVigencia = anoMesIni.Replace("/", ""),
                AnoMesTerminoVigencia = anoMesFim.Replace("/", ""),
                TipoNI = cboTpNI.Text.Split(' ')[0],
                NumeroIdentificacao = SoNumeros(identificacaoBruta)
            };
        }

        /// <summary>
        /// GIIN and the identification fields are optional here. An unselected type sends an empty
        /// string instead of throwing on Split.
        /// </summary>
        private async void btnConsultaIntermediario_Click(object sender, EventArgs e)
        {
            string cnpj = SoNumeros(txtInterCnpj.Text);
            if (string.IsNullOrEmpty(cnpj))
            {
                MessageBox.Show("CNPJ da empresa declarante e obrigatorio.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            consulta dados = new consulta
            {
                Cnpj = cnpj,
                Giin = txtInterGiin.Text.Trim(),
                TipoNI = cboInterTipoNI.SelectedIndex >= 0 ? cboInterTipoNI.Text.Split(' ')[0] : "",
                NumeroIdentificacao = SoNumeros(txtInterIdentificacao.Text)
            };
            await ExecutarConsulta("informacoes_intermediario", txtInterResultado,
                d => cliente.ConsultarInformacoesIntermediario(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        private async void btnConsultaPatrocinado_Click(object sender, EventArgs e)
        {
            string cnpj = SoNumeros(txtPatCnpj.Text);
            if (string.IsNullOrEmpty(cnpj))
            {
                MessageBox.Show("CNPJ da empresa declarante e obrigatorio.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The sponsored-entity CNPJ is optional. An untouched mask reduces to an empty string
            // through SoNumeros.
            consulta dados = new consulta
            {
                Cnpj = cnpj,
                CnpjPatrocinado = SoNumeros(txtPatCnpjPat.Text),
                Giin = txtPatGiin.Text.Trim()
            };
            await ExecutarConsulta("informacoes_patrocinado", txtPatResultado,
                d => cliente.ConsultarInformacoesPatrocinado(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        private async void btnConsultaRerct_Click(object sender, EventArgs e)
        {
            string cnpj = SoNumeros(txtRerctCnpj.Text);
            // Only the CNPJ, event and situation are enforced. The inscription type combos start
            // with an empty item, and choosing it sends an empty type, just as having no selection
            // does.
            if (string.IsNullOrEmpty(cnpj) || cboRerctIdeEvento.SelectedIndex < 0 || cboRerctSituacao.SelectedIndex < 0)
            {
                MessageBox.Show("CNPJ, Identificacao do Evento RERCT e Situacao sao obrigatorios.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            consulta dados = new consulta
            {
                Cnpj = cnpj,
                IdentificacaoEventoRerct = cboRerctIdeEvento.Text.Substring(0, 1),
                Situacao = cboRerctSituacao.Text.Substring(0, 1),
                NumeroRecibo = txtRerctNumRecibo.Text.Trim(),
                TipoInscricaoDeclarado = cboRerctTipoInscDeclarado.SelectedIndex >= 0 ? cboRerctTipoInscDeclarado.Text.Split(' ')[0] : "",
                NumeroInscricaoDeclarado = SoNumeros(txtRerctNumInscDeclarado.Text),
                TipoInscricaoTitular = cboRerctTipoInscTitular.SelectedIndex >= 0 ? cboRerctTipoInscTitular.Text.Split(' ')[0] : "",
                NumeroInscricaoTitular = SoNumeros(txtRerctNumInscTitular.Text),
                CpfBeneficiarioFinal = SoNumeros(txtRerctCpfBeneficiario.Text)
            };
            await ExecutarConsulta("informacoes_rerct", txtRerctResultado,
                d => cliente.ConsultarInformacoesRerct(cert, AmbienteSelecionado(), d, cts.Token), dados);
        }

        /// <summary>
        /// The checks run from cheapest to most destructive. First comes a 14-digit CNPJ, so
        /// "12.345.678/0001-90" passes while a partial entry fails. Next the test environment must
        /// be selected, then come two confirmations that both default to No. Only after that is the
        /// certificate loaded. The cleanup call takes no environment argument, so the radio buttons
        /// act here only as a guard.
        /// </summary>
        private async void btnExecutarLimpeza_Click(object sender, EventArgs e)
        {
            string cnpj = SoNumeros(txtLimpezaCnpj.Text);
            if (string.IsNullOrEmpty(cnpj) || cnpj.Length != 14)
            {
                MessageBox.Show("Informe um CNPJ valido (14 digitos).", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (rbProducao.Checked)
            {
                MessageBox.Show(
                    "A limpeza SO existe no Ambiente de Testes (Producao Restrita)." + Environment.NewLine +
                    "Marque 'Producao Restrita (Testes)' no topo antes de continuar.",
                    "Ambiente incorreto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult r1 = MessageBox.Show(
                "Todos os dados de teste do CNPJ abaixo serao EXCLUIDOS no ambiente de Producao Restrita:" + Environment.NewLine + Environment.NewLine +
                "    " + txtLimpezaCnpj.Text + Environment.NewLine + Environment.NewLine +
                "Esta operacao NAO pode ser desfeita." + Environment.NewLine +
                "Deseja continuar?",
                "Confirmar limpeza", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (r1 != DialogResult.Yes) return;

            DialogResult r2 = MessageBox.Show(
                "Confirmacao FINAL:" + Environment.NewLine +
                "Deseja mesmo excluir todos os dados de teste do CNPJ " + txtLimpezaCnpj.Text + " ?",
                "Confirmacao final", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2);
            if (r2 != DialogResult.Yes) return;

            if (!GarantirCertificado())
            {
                MessageBox.Show("Certificado nao selecionado.", "Atencao!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Mirrors ExecutarConsulta: a fresh token source, locked buttons, and the same finally
            // that always unlocks them.
            cts = new CancellationTokenSource();
            this.Cursor = Cursors.WaitCursor;
            DesabilitaBotoes(false);
            txtLimpezaResultado.Text = "Enviando requisicao DELETE para o endpoint de limpeza..." + Environment.NewLine + "CNPJ: " + txtLimpezaCnpj.Text;

            try
            {
                // The result is shown whether the call reports success or failure. Only exceptions
                // reach the catch below.
                LimpezaResultado res = await cliente.LimparDadosProducaoRestrita(cert, cnpj, cts.Token);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("====================================================================");
                sb.AppendLine("  LIMPEZA DE DADOS - AMBIENTE DE TESTES (PRODUCAO RESTRITA)");
                sb.AppendLine("====================================================================");
                sb.AppendLine("CNPJ              : " + txtLimpezaCnpj.Text);
                sb.AppendLine("Executado em      : " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                sb.AppendLine("Latencia          : " + res.LatenciaMs + " ms");
                sb.AppendLine("HTTP Status       : " + res.StatusCode);
                sb.AppendLine("Resultado         : " + (res.Sucesso ? "SUCESSO" : "FALHA"));
                sb.AppendLine("Mensagem          : " + res.Mensagem);
                sb.AppendLine("--------------------------------------------------------------------");
                // An empty response body is called out explicitly, so the report never ends on a
                // bare separator line.
                if (!string.IsNullOrEmpty(res.Body))
                {
                    sb.AppendLine("Body retornado pela RFB:");
                    sb.AppendLine(res.Body);
                }
                else
                {
                    sb.AppendLine("(sem conteudo no body de retorno)");
                }
                txtLimpezaResultado.Text = sb.ToString();
            }
            catch (Exception ex)
            {
                txtLimpezaResultado.Text = "ERRO inesperado ao chamar a limpeza: " + ex.Message;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                DesabilitaBotoes(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        // ===================== UI ============================================

        private struct AbaInfo
        {
            /// <summary>
            /// Report title used by the print handler as the "tipo" column.
            /// </summary>
            public string Titulo;
            /// <summary>
            /// Typed as TextBoxBase so the masked CNPJ boxes fit. Its text is read only for the
            /// printed CNPJ column.
            /// </summary>
            public TextBoxBase Cnpj;
            public TextBox Resultado;
            public AbaInfo(string t, TextBoxBase c, TextBox r) { Titulo = t; Cnpj = c; Resultado = r; }
        }

        /// <summary>
        /// The order in which pages are added to this control fixes the SelectedIndex values that
        /// AbaAtiva switches on.
        /// </summary>
        private TabControl tabControl;
        private GroupBox grpAmbiente;
        /// <summary>
        /// Its Checked state alone decides the environment code, and it also gates the cleanup tab.
        /// </summary>
        private RadioButton rbProducao;
        private RadioButton rbProducaoRestrita;
        /// <summary>
        /// Disabled at design time and enabled only while an operation runs, through
        /// DesabilitaBotoes.
        /// </summary>
        private Button btnCancelar;
        private Button btnImprimir;

        private TabPage tabCadastrais;
        private Label lblCadCnpj;
        /// <summary>
        /// Each CNPJ box uses the same mask, so SoNumeros can reduce all of them to digits the same
        /// way.
        /// </summary>
        private MaskedTextBox txtCadCnpj;
        private Button btnConsultaCadastrais;
        private TextBox txtCadResultado;

        private TabPage tabLista;
        private Label lblListaCnpj;
        private MaskedTextBox txtListaCnpj;
        private Label lblListaSituacao;
        private ComboBox cboListaSituacao;
        private Label lblListaDtInicio;
        /// <summary>
        /// The date masks include slashes, and the list handler keeps them in the values it sends.
        /// </summary>
        private MaskedTextBox txtListaDtInicio;
        private Label lblListaDtFim;
        private MaskedTextBox txtListaDtFim;
        private Button btnConsultaLista;
        private TextBox txtListaResultado;

        private TabPage tabOpFin;
        private Label lblOpFinCnpj;
        private MaskedTextBox txtOpFinCnpj;
        private Label lblOpFinSituacao;
        private ComboBox cboOpFinSituacao;
        private Label lblOpFinAnoMesIni;
        private MaskedTextBox txtOpFinAnoMesIni;
        private Label lblOpFinAnoMesFim;
        private MaskedTextBox txtOpFinAnoMesFim;
        private Label lblOpFinTipoNI;
        private ComboBox cboOpFinTipoNI;
        private Label lblOpFinIdentificacao;
        private TextBox txtOpFinIdentificacao;
        private Button btnConsultaMovOpFin;
        private TextBox txtOpFinResultado;

        private TabPage tabOpFinAnual;
        private Label lblOpFinAnualCnpj;
        private MaskedTextBox txtOpFinAnualCnpj;
        private Label lblOpFinAnualSituacao;
        private ComboBox cboOpFinAnualSituacao;
        private Label lblOpFinAnualAnoMesIni;
        private MaskedTextBox txtOpFinAnualAnoMesIni;
        private Label lblOpFinAnualAnoMesFim;
        private MaskedTextBox txtOpFinAnualAnoMesFim;
        private Label lblOpFinAnualTipoNI;
        private ComboBox cboOpFinAnualTipoNI;
        private Label lblOpFinAnualIdentificacao;
        private TextBox txtOpFinAnualIdentificacao;
        private Button btnConsultaMovOpFinAnual;
        private TextBox txtOpFinAnualResultado;

        private TabPage tabPp;
        private Label lblPpCnpj;
        private MaskedTextBox txtPpCnpj;
        private Label lblPpSituacao;
        private ComboBox cboPpSituacao;
        private Label lblPpAnoMesIni;
        private MaskedTextBox txtPpAnoMesIni;
        private Label lblPpAnoMesFim;
        private MaskedTextBox txtPpAnoMesFim;
        private Label lblPpTipoNI;
        private ComboBox cboPpTipoNI;
        private Label lblPpIdentificacao;
        private TextBox txtPpIdentificacao;
        private Button btnConsultaMovPP;
        private TextBox txtPpResultado;

        private TabPage tabIntermediario;
        private Label lblInterCnpj;
        private MaskedTextBox txtInterCnpj;
        private Label lblInterGiin;
        private TextBox txtInterGiin;
        private Label lblInterTipoNI;
        private ComboBox cboInterTipoNI;
        private Label lblInterIdentificacao;
        private TextBox txtInterIdentificacao;
        private Button btnConsultaIntermediario;
        private TextBox txtInterResultado;

        private TabPage tabPatrocinado;
        private Label lblPatCnpj;
        private MaskedTextBox txtPatCnpj;
        private Label lblPatCnpjPat;
        private MaskedTextBox txtPatCnpjPat;
        private Label lblPatGiin;
        private TextBox txtPatGiin;
        private Button btnConsultaPatrocinado;
        private TextBox txtPatResultado;

        private TabPage tabLimpeza;
        private Label lblLimpezaAviso;
        private Label lblLimpezaCnpj;
        /// <summary>
        /// Only box whose digits must number exactly 14 before its action runs.
        /// </summary>
        private MaskedTextBox txtLimpezaCnpj;
        private Button btnExecutarLimpeza;
        private TextBox txtLimpezaResultado;

        private TabPage tabRerct;
        private Label lblRerctCnpj;
        private MaskedTextBox txtRerctCnpj;
        private Label lblRerctIdeEvento;
        private ComboBox cboRerctIdeEvento;
        private Label lblRerctSituacao;
        private ComboBox cboRerctSituacao;
        private Label lblRerctNumRecibo;
        private TextBox txtRerctNumRecibo;
        private Label lblRerctTipoInscDeclarado;
        private ComboBox cboRerctTipoInscDeclarado;
        private Label lblRerctNumInscDeclarado;
        private TextBox txtRerctNumInscDeclarado;
        private Label lblRerctTipoInscTitular;
        private ComboBox cboRerctTipoInscTitular;
        private Label lblRerctNumInscTitular;
        private TextBox txtRerctNumInscTitular;
        private Label lblRerctCpfBeneficiario;
        private TextBox txtRerctCpfBeneficiario;
        private Button btnConsultaRerct;
        private TextBox txtRerctResultado;

        /// <summary>
        /// Builds every control in code, adds the pages in a fixed order that AbaAtiva depends on,
        /// and wires each button and the Load event. The three movement tabs are delegated to
        /// MontarAbaMovimento. The test environment is checked here, but Load later switches the
        /// selection to production.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl();
            grpAmbiente = new GroupBox();
            rbProducao = new RadioButton();
            rbProducaoRestrita = new RadioButton();
            btnCancelar = new Button();
            btnImprimir = new Button();

            tabCadastrais = new TabPage();
            tabLista = new TabPage();
            tabOpFin = new TabPage();
            tabOpFinAnual = new TabPage();
            tabPp = new TabPage();
            tabIntermediario = new TabPage();
            tabPatrocinado = new TabPage();
            tabRerct = new TabPage();

            lblCadCnpj = new Label(); txtCadCnpj = new MaskedTextBox(); btnConsultaCadastrais = new Button(); txtCadResultado = new TextBox();
            lblListaCnpj = new Label(); txtListaCnpj = new MaskedTextBox(); lblListaSituacao = new Label(); cboListaSituacao = new ComboBox();
            lblListaDtInicio = new Label(); txtListaDtInicio = new MaskedTextBox(); lblListaDtFim = new Label(); txtListaDtFim = new MaskedTextBox();
            btnConsultaLista = new Button(); txtListaResultado = new TextBox();

            lblOpFinCnpj = new Label(); txtOpFinCnpj = new MaskedTextBox(); lblOpFinSituacao = new Label(); cboOpFinSituacao = new ComboBox();
            lblOpFinAnoMesIni = new Label(); txtOpFinAnoMesIni = new MaskedTextBox(); lblOpFinAnoMesFim = new Label(); txtOpFinAnoMesFim = new MaskedTextBox();
            lblOpFinTipoNI = new Label(); cboOpFinTipoNI = new ComboBox(); lblOpFinIdentificacao = new Label(); txtOpFinIdentificacao = new TextBox();
            btnConsultaMovOpFin = new Button(); txtOpFinResultado = new TextBox();

            lblOpFinAnualCnpj = new Label(); txtOpFinAnualCnpj = new MaskedTextBox(); lblOpFinAnualSituacao = new Label(); cboOpFinAnualSituacao = new ComboBox();
            lblOpFinAnualAnoMesIni = new Label(); txtOpFinAnualAnoMesIni = new MaskedTextBox(); lblOpFinAnualAnoMesFim = new Label(); txtOpFinAnualAnoMesFim = new MaskedTextBox();
            lblOpFinAnualTipoNI = new Label(); cboOpFinAnualTipoNI = new ComboBox(); lblOpFinAnualIdentificacao = new Label(); txtOpFinAnualIdentificacao = new TextBox();
            btnConsultaMovOpFinAnual = new Button(); txtOpFinAnualResultado = new TextBox();

            lblPpCnpj = new Label(); txtPpCnpj = new MaskedTextBox(); lblPpSituacao = new Label(); cboPpSituacao = new ComboBox();
            lblPpAnoMesIni = new Label(); txtPpAnoMesIni = new MaskedTextBox(); lblPpAnoMesFim = new Label(); txtPpAnoMesFim = new MaskedTextBox();
            lblPpTipoNI = new Label(); cboPpTipoNI = new ComboBox(); lblPpIdentificacao = new Label(); txtPpIdentificacao = new TextBox();
            btnConsultaMovPP = new Button(); txtPpResultado = new TextBox();

            lblInterCnpj = new Label(); txtInterCnpj = new MaskedTextBox(); lblInterGiin = new Label(); txtInterGiin = new TextBox();
            lblInterTipoNI = new Label(); cboInterTipoNI = new ComboBox(); lblInterIdentificacao = new Label(); txtInterIdentificacao = new TextBox();
            btnConsultaIntermediario = new Button(); txtInterResultado = new TextBox();

            lblPatCnpj = new Label(); txtPatCnpj = new MaskedTextBox(); lblPatCnpjPat = new Label(); txtPatCnpjPat = new MaskedTextBox();
            lblPatGiin = new Label(); txtPatGiin = new TextBox(); btnConsultaPatrocinado = new Button(); txtPatResultado = new TextBox();

            lblRerctCnpj = new Label(); txtRerctCnpj = new MaskedTextBox(); lblRerctIdeEvento = new Label(); cboRerctIdeEvento = new ComboBox();
            lblRerctSituacao = new Label(); cboRerctSituacao = new ComboBox(); lblRerctNumRecibo = new Label(); txtRerctNumRecibo = new TextBox();
            lblRerctTipoInscDeclarado = new Label(); cboRerctTipoInscDeclarado = new ComboBox(); lblRerctNumInscDeclarado = new Label(); txtRerctNumInscDeclarado = new TextBox();
            lblRerctTipoInscTitular = new Label(); cboRerctTipoInscTitular = new ComboBox(); lblRerctNumInscTitular = new Label(); txtRerctNumInscTitular = new TextBox();
            lblRerctCpfBeneficiario = new Label(); txtRerctCpfBeneficiario = new TextBox(); btnConsultaRerct = new Button(); txtRerctResultado = new TextBox();

            tabLimpeza = new TabPage();
            lblLimpezaAviso = new Label();
            lblLimpezaCnpj = new Label();
            txtLimpezaCnpj = new MaskedTextBox();
            btnExecutarLimpeza = new Button();
            txtLimpezaResultado = new TextBox();

            grpAmbiente.SuspendLayout();
            tabControl.SuspendLayout();
            tabCadastrais.SuspendLayout();
            tabLista.SuspendLayout();
            tabOpFin.SuspendLayout();
            tabOpFinAnual.SuspendLayout();
            tabPp.SuspendLayout();
            tabIntermediario.SuspendLayout();
            tabPatrocinado.SuspendLayout();
            tabRerct.SuspendLayout();
            tabLimpeza.SuspendLayout();
            SuspendLayout();

            grpAmbiente.Controls.Add(rbProducao);
            grpAmbiente.Controls.Add(rbProducaoRestrita);
            grpAmbiente.Location = new System.Drawing.Point(12, 12);
            grpAmbiente.Name = "grpAmbiente";
            grpAmbiente.Size = new System.Drawing.Size(300, 50);
            grpAmbiente.Text = "Ambiente";

            rbProducao.AutoSize = true;
            rbProducao.Location = new System.Drawing.Point(15, 20);
            rbProducao.Name = "rbProducao";
            rbProducao.Size = new System.Drawing.Size(76, 17);
            rbProducao.Text = "Producao";

            rbProducaoRestrita.AutoSize = true;
            rbProducaoRestrita.Checked = true;
            rbProducaoRestrita.Location = new System.Drawing.Point(110, 20);
            rbProducaoRestrita.Name = "rbProducaoRestrita";
            rbProducaoRestrita.Size = new System.Drawing.Size(170, 17);
            rbProducaoRestrita.Text = "Producao Restrita (Testes)";

            btnImprimir.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnImprimir.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            btnImprimir.FlatStyle = FlatStyle.Flat;
            btnImprimir.ForeColor = System.Drawing.Color.White;
            btnImprimir.Location = new System.Drawing.Point(720, 25);
            btnImprimir.Name = "btnImprimir";
            btnImprimir.Size = new System.Drawing.Size(120, 30);
            btnImprimir.Text = "Imprimir resultado";
            btnImprimir.UseVisualStyleBackColor = false;
            btnImprimir.Click += new EventHandler(btnImprimir_Click);

            btnCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnCancelar.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            btnCancelar.FlatStyle = FlatStyle.Flat;
            btnCancelar.ForeColor = System.Drawing.Color.White;
            btnCancelar.Enabled = false;
            btnCancelar.Location = new System.Drawing.Point(852, 25);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(120, 30);
            btnCancelar.Text = "Cancelar consulta";
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += new EventHandler(btnCancelar_Click);

            tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            tabControl.Controls.Add(tabCadastrais);
            tabControl.Controls.Add(tabLista);
            tabControl.Controls.Add(tabOpFin);
            tabControl.Controls.Add(tabOpFinAnual);
            tabControl.Controls.Add(tabPp);
            tabControl.Controls.Add(tabIntermediario);
            tabControl.Controls.Add(tabPatrocinado);
            tabControl.Controls.Add(tabRerct);
            tabControl.Controls.Add(tabLimpeza);
            tabControl.Location = new System.Drawing.Point(12, 70);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(960, 560);

            // ---------- Aba 1 ----------
            tabCadastrais.Controls.Add(lblCadCnpj);
            tabCadastrais.Controls.Add(txtCadCnpj);
            tabCadastrais.Controls.Add(btnConsultaCadastrais);
            tabCadastrais.Controls.Add(txtCadResultado);
            tabCadastrais.Text = "Cadastrais";

            lblCadCnpj.AutoSize = true; lblCadCnpj.Location = new System.Drawing.Point(15, 15); lblCadCnpj.Text = "CNPJ Declarante";
            txtCadCnpj.Location = new System.Drawing.Point(15, 32); txtCadCnpj.Mask = "00,000,000/0000-00"; txtCadCnpj.Size = new System.Drawing.Size(180, 20);
            btnConsultaCadastrais.Location = new System.Drawing.Point(210, 30); btnConsultaCadastrais.Size = new System.Drawing.Size(120, 25);
            btnConsultaCadastrais.Text = "Consultar"; btnConsultaCadastrais.Click += new EventHandler(btnConsultaCadastrais_Click);
            txtCadResultado.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtCadResultado.Location = new System.Drawing.Point(15, 75); txtCadResultado.Multiline = true; txtCadResultado.ScrollBars = ScrollBars.Both;
            txtCadResultado.Size = new System.Drawing.Size(925, 450); txtCadResultado.WordWrap = false;
            txtCadResultado.Font = new System.Drawing.Font("Consolas", 9F);

            // ---------- Aba 2 ----------
            tabLista.Controls.Add(lblListaCnpj); tabLista.Controls.Add(txtListaCnpj);
            tabLista.Controls.Add(lblListaSituacao); tabLista.Controls.Add(cboListaSituacao);
            tabLista.Controls.Add(lblListaDtInicio); tabLista.Controls.Add(txtListaDtInicio);
            tabLista.Controls.Add(lblListaDtFim); tabLista.Controls.Add(txtListaDtFim);
            tabLista.Controls.Add(btnConsultaLista); tabLista.Controls.Add(txtListaResultado);
            tabLista.Text = "Lista e-Financeira";

            lblListaCnpj.AutoSize = true; lblListaCnpj.Location = new System.Drawing.Point(15, 15); lblListaCnpj.Text = "CNPJ Declarante";
            txtListaCnpj.Location = new System.Drawing.Point(15, 32); txtListaCnpj.Mask = "00,000,000/0000-00"; txtListaCnpj.Size = new System.Drawing.Size(180, 20);
            lblListaSituacao.AutoSize = true; lblListaSituacao.Location = new System.Drawing.Point(210, 15); lblListaSituacao.Text = "Situacao";
            cboListaSituacao.DropDownStyle = ComboBoxStyle.DropDownList;
            cboListaSituacao.Items.AddRange(new object[] { "0 - Todas", "1 - Em Andamento", "2 - Ativa", "3 - Retificada", "4 - Excluida" });
            cboListaSituacao.Location = new System.Drawing.Point(210, 32); cboListaSituacao.Size = new System.Drawing.Size(160, 21);
            lblListaDtInicio.AutoSize = true; lblListaDtInicio.Location = new System.Drawing.Point(385, 15); lblListaDtInicio.Text = "Data Inicio";
            txtListaDtInicio.Location = new System.Drawing.Point(385, 32); txtListaDtInicio.Mask = "00/00/0000"; txtListaDtInicio.Size = new System.Drawing.Size(90, 20);
            lblListaDtFim.AutoSize = true; lblListaDtFim.Location = new System.Drawing.Point(485, 15); lblListaDtFim.Text = "Data Fim";
            txtListaDtFim.Location = new System.Drawing.Point(485, 32); txtListaDtFim.Mask = "00/00/0000"; txtListaDtFim.Size = new System.Drawing.Size(90, 20);
            btnConsultaLista.Location = new System.Drawing.Point(590, 30); btnConsultaLista.Size = new System.Drawing.Size(120, 25);
            btnConsultaLista.Text = "Consultar"; btnConsultaLista.Click += new EventHandler(btnConsultaLista_Click);
            txtListaResultado.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtListaResultado.Location = new System.Drawing.Point(15, 75); txtListaResultado.Multiline = true; txtListaResultado.ScrollBars = ScrollBars.Both;
            txtListaResultado.Size = new System.Drawing.Size(925, 450); txtListaResultado.WordWrap = false;
            txtListaResultado.Font = new System.Drawing.Font("Consolas", 9F);

            // ---------- Aba 3 - Mov Op Fin ----------
            MontarAbaMovimento(tabOpFin, "Mov Op Financeira",
                lblOpFinCnpj, txtOpFinCnpj, lblOpFinSituacao, cboOpFinSituacao,
                lblOpFinAnoMesIni, txtOpFinAnoMesIni, lblOpFinAnoMesFim, txtOpFinAnoMesFim,
                lblOpFinTipoNI, cboOpFinTipoNI, lblOpFinIdentificacao, txtOpFinIdentificacao,
                btnConsultaMovOpFin, txtOpFinResultado, btnConsultaMovOpFin_Click);

            // ---------- Aba 4 - Mov Op Fin Anual ----------
            MontarAbaMovimento(tabOpFinAnual, "Mov Op Financeira Anual",
                lblOpFinAnualCnpj, txtOpFinAnualCnpj, lblOpFinAnualSituacao, cboOpFinAnualSituacao,
                lblOpFinAnualAnoMesIni, txtOpFinAnualAnoMesIni, lblOpFinAnualAnoMesFim, txtOpFinAnualAnoMesFim,
                lblOpFinAnualTipoNI, cboOpFinAnualTipoNI, lblOpFinAnualIdentificacao, txtOpFinAnualIdentificacao,
                btnConsultaMovOpFinAnual, txtOpFinAnualResultado, btnConsultaMovOpFinAnual_Click);

            // ---------- Aba 5 - PP ----------
            MontarAbaMovimento(tabPp, "Mov Previdencia Privada",
                lblPpCnpj, txtPpCnpj, lblPpSituacao, cboPpSituacao,
                lblPpAnoMesIni, txtPpAnoMesIni, lblPpAnoMesFim, txtPpAnoMesFim,
                lblPpTipoNI, cboPpTipoNI, lblPpIdentificacao, txtPpIdentificacao,
                btnConsultaMovPP, txtPpResultado, btnConsultaMovPP_Click);

            // ---------- Aba 6 - Intermediario ----------
            tabIntermediario.Controls.Add(lblInterCnpj); tabIntermediario.Controls.Add(txtInterCnpj);
            tabIntermediario.Controls.Add(lblInterGiin); tabIntermediario.Controls.Add(txtInterGiin);
            tabIntermediario.Controls.Add(lblInterTipoNI); tabIntermediario.Controls.Add(cboInterTipoNI);
            tabIntermediario.Controls.Add(lblInterIdentificacao); tabIntermediario.Controls.Add(txtInterIdentificacao);
            tabIntermediario.Controls.Add(btnConsultaIntermediario); tabIntermediario.Controls.Add(txtInterResultado);
            tabIntermediario.Text = "Intermediario";

            lblInterCnpj.AutoSize = true; lblInterCnpj.Location = new System.Drawing.Point(15, 15); lblInterCnpj.Text = "CNPJ Declarante";
            txtInterCnpj.Location = new System.Drawing.Point(15, 32); txtInterCnpj.Mask = "00,000,000/0000-00"; txtInterCnpj.Size = new System.Drawing.Size(180, 20);
            lblInterGiin.AutoSize = true; lblInterGiin.Location = new System.Drawing.Point(210, 15); lblInterGiin.Text = "GIIN";
            txtInterGiin.Location = new System.Drawing.Point(210, 32); txtInterGiin.Size = new System.Drawing.Size(180, 20);
            lblInterTipoNI.AutoSize = true; lblInterTipoNI.Location = new System.Drawing.Point(405, 15); lblInterTipoNI.Text = "Tipo NI";
            cboInterTipoNI.DropDownStyle = ComboBoxStyle.DropDownList;
            cboInterTipoNI.Items.AddRange(new object[] { "1 - CPF", "2 - CNPJ", "3 - NIF PF", "4 - NIF PJ" });
            cboInterTipoNI.Location = new System.Drawing.Point(405, 32); cboInterTipoNI.Size = new System.Drawing.Size(120, 21);
            lblInterIdentificacao.AutoSize = true; lblInterIdentificacao.Location = new System.Drawing.Point(540, 15); lblInterIdentificacao.Text = "Numero Identificacao";
            txtInterIdentificacao.Location = new System.Drawing.Point(540, 32); txtInterIdentificacao.Size = new System.Drawing.Size(200, 20);
            btnConsultaIntermediario.Location = new System.Drawing.Point(755, 30); btnConsultaIntermediario.Size = new System.Drawing.Size(120, 25);
            btnConsultaIntermediario.Text = "Consultar"; btnConsultaIntermediario.Click += new EventHandler(btnConsultaIntermediario_Click);
            txtInterResultado.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtInterResultado.Location = new System.Drawing.Point(15, 75); txtInterResultado.Multiline = true; txtInterResultado.ScrollBars = ScrollBars.Both;
            txtInterResultado.Size = new System.Drawing.Size(925, 450); txtInterResultado.WordWrap = false;
            txtInterResultado.Font = new System.Drawing.Font("Consolas", 9F);

            // ---------- Aba 7 - Patrocinado ----------
            tabPatrocinado.Controls.Add(lblPatCnpj); tabPatrocinado.Controls.Add(txtPatCnpj);
            tabPatrocinado.Controls.Add(lblPatCnpjPat); tabPatrocinado.Controls.Add(txtPatCnpjPat);
            tabPatrocinado.Controls.Add(lblPatGiin); tabPatrocinado.Controls.Add(txtPatGiin);
            tabPatrocinado.Controls.Add(btnConsultaPatrocinado); tabPatrocinado.Controls.Add(txtPatResultado);
            tabPatrocinado.Text = "Patrocinado";

            lblPatCnpj.AutoSize = true; lblPatCnpj.Location = new System.Drawing.Point(15, 15); lblPatCnpj.Text = "CNPJ Declarante";
            txtPatCnpj.Location = new System.Drawing.Point(15, 32); txtPatCnpj.Mask = "00,000,000/0000-00"; txtPatCnpj.Size = new System.Drawing.Size(180, 20);
            lblPatCnpjPat.AutoSize = true; lblPatCnpjPat.Location = new System.Drawing.Point(210, 15); lblPatCnpjPat.Text = "CNPJ Patrocinado";
            txtPatCnpjPat.Location = new System.Drawing.Point(210, 32); txtPatCnpjPat.Mask = "00,000,000/0000-00"; txtPatCnpjPat.Size = new System.Drawing.Size(180, 20);
            lblPatGiin.AutoSize = true; lblPatGiin.Location = new System.Drawing.Point(405, 15); lblPatGiin.Text = "GIIN Patrocinado";
            txtPatGiin.Location = new System.Drawing.Point(405, 32); txtPatGiin.Size = new System.Drawing.Size(200, 20);
            btnConsultaPatrocinado.Location = new System.Drawing.Point(620, 30); btnConsultaPatrocinado.Size = new System.Drawing.Size(120, 25);
            btnConsultaPatrocinado.Text = "Consultar"; btnConsultaPatrocinado.Click += new EventHandler(btnConsultaPatrocinado_Click);
            txtPatResultado.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtPatResultado.Location = new System.Drawing.Point(15, 75); txtPatResultado.Multiline = true; txtPatResultado.ScrollBars = ScrollBars.Both;
            txtPatResultado.Size = new System.Drawing.Size(925, 450); txtPatResultado.WordWrap = false;
            txtPatResultado.Font = new System.Drawing.Font("Consolas", 9F);

            // ---------- Aba 8 - RERCT ----------
            tabRerct.Controls.Add(lblRerctCnpj); tabRerct.Controls.Add(txtRerctCnpj);
            tabRerct.Controls.Add(lblRerctIdeEvento); tabRerct.Controls.Add(cboRerctIdeEvento);
            tabRerct.Controls.Add(lblRerctSituacao); tabRerct.Controls.Add(cboRerctSituacao);
            tabRerct.Controls.Add(lblRerctNumRecibo); tabRerct.Controls.Add(txtRerctNumRecibo);
            tabRerct.Controls.Add(lblRerctTipoInscDeclarado); tabRerct.Controls.Add(cboRerctTipoInscDeclarado);
            tabRerct.Controls.Add(lblRerctNumInscDeclarado); tabRerct.Controls.Add(txtRerctNumInscDeclarado);
            tabRerct.Controls.Add(lblRerctTipoInscTitular); tabRerct.Controls.Add(cboRerctTipoInscTitular);
            tabRerct.Controls.Add(lblRerctNumInscTitular); tabRerct.Controls.Add(txtRerctNumInscTitular);
            tabRerct.Controls.Add(lblRerctCpfBeneficiario); tabRerct.Controls.Add(txtRerctCpfBeneficiario);
            tabRerct.Controls.Add(btnConsultaRerct); tabRerct.Controls.Add(txtRerctResultado);
            tabRerct.Text = "RERCT";

            lblRerctCnpj.AutoSize = true; lblRerctCnpj.Location = new System.Drawing.Point(15, 15); lblRerctCnpj.Text = "CNPJ Declarante";
            txtRerctCnpj.Location = new System.Drawing.Point(15, 32); txtRerctCnpj.Mask = "00,000,000/0000-00"; txtRerctCnpj.Size = new System.Drawing.Size(180, 20);
            lblRerctIdeEvento.AutoSize = true; lblRerctIdeEvento.Location = new System.Drawing.Point(210, 15); lblRerctIdeEvento.Text = "ideEventoRerct";
            cboRerctIdeEvento.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRerctIdeEvento.Items.AddRange(new object[] { "1 - Adesao", "2 - Retificacao" });
            cboRerctIdeEvento.Location = new System.Drawing.Point(210, 32); cboRerctIdeEvento.Size = new System.Drawing.Size(140, 21);
            lblRerctSituacao.AutoSize = true; lblRerctSituacao.Location = new System.Drawing.Point(365, 15); lblRerctSituacao.Text = "Situacao";
            cboRerctSituacao.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRerctSituacao.Items.AddRange(new object[] { "0 - Todas", "1 - Ativo", "2 - Retificado", "3 - Excluido" });
            cboRerctSituacao.Location = new System.Drawing.Point(365, 32); cboRerctSituacao.Size = new System.Drawing.Size(140, 21);
            lblRerctNumRecibo.AutoSize = true; lblRerctNumRecibo.Location = new System.Drawing.Point(520, 15); lblRerctNumRecibo.Text = "Numero Recibo";
            txtRerctNumRecibo.Location = new System.Drawing.Point(520, 32); txtRerctNumRecibo.Size = new System.Drawing.Size(220, 20);

            lblRerctTipoInscDeclarado.AutoSize = true; lblRerctTipoInscDeclarado.Location = new System.Drawing.Point(15, 65); lblRerctTipoInscDeclarado.Text = "Tipo Inscr. Declarado";
            cboRerctTipoInscDeclarado.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRerctTipoInscDeclarado.Items.AddRange(new object[] { "", "1 - CPF", "2 - CNPJ" });
            cboRerctTipoInscDeclarado.Location = new System.Drawing.Point(15, 82); cboRerctTipoInscDeclarado.Size = new System.Drawing.Size(120, 21);
            lblRerctNumInscDeclarado.AutoSize = true; lblRerctNumInscDeclarado.Location = new System.Drawing.Point(150, 65); lblRerctNumInscDeclarado.Text = "Num. Inscr. Declarado";
            txtRerctNumInscDeclarado.Location = new System.Drawing.Point(150, 82); txtRerctNumInscDeclarado.Size = new System.Drawing.Size(180, 20);
            lblRerctTipoInscTitular.AutoSize = true; lblRerctTipoInscTitular.Location = new System.Drawing.Point(345, 65); lblRerctTipoInscTitular.Text = "Tipo Inscr. Titular";
            cboRerctTipoInscTitular.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRerctTipoInscTitular.Items.AddRange(new object[] { "", "1 - CPF", "2 - CNPJ" });
            cboRerctTipoInscTitular.Location = new System.Drawing.Point(345, 82); cboRerctTipoInscTitular.Size = new System.Drawing.Size(120, 21);
            lblRerctNumInscTitular.AutoSize = true; lblRerctNumInscTitular.Location = new System.Drawing.Point(480, 65); lblRerctNumInscTitular.Text = "Num. Inscr. Titular";
            txtRerctNumInscTitular.Location = new System.Drawing.Point(480, 82); txtRerctNumInscTitular.Size = new System.Drawing.Size(180, 20);
            lblRerctCpfBeneficiario.AutoSize = true; lblRerctCpfBeneficiario.Location = new System.Drawing.Point(675, 65); lblRerctCpfBeneficiario.Text = "CPF Beneficiario Final";
            txtRerctCpfBeneficiario.Location = new System.Drawing.Point(675, 82); txtRerctCpfBeneficiario.Size = new System.Drawing.Size(140, 20);

            btnConsultaRerct.Location = new System.Drawing.Point(820, 80); btnConsultaRerct.Size = new System.Drawing.Size(120, 25);
            btnConsultaRerct.Text = "Consultar"; btnConsultaRerct.Click += new EventHandler(btnConsultaRerct_Click);
            txtRerctResultado.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtRerctResultado.Location = new System.Drawing.Point(15, 120); txtRerctResultado.Multiline = true; txtRerctResultado.ScrollBars = ScrollBars.Both;
            txtRerctResultado.Size = new System.Drawing.Size(925, 405); txtRerctResultado.WordWrap = false;
            txtRerctResultado.Font = new System.Drawing.Font("Consolas", 9F);

            // ---------- Aba 9 - Limpeza (Ambiente de Testes) ----------
            tabLimpeza.Controls.Add(lblLimpezaAviso);
            tabLimpeza.Controls.Add(lblLimpezaCnpj);
            tabLimpeza.Controls.Add(txtLimpezaCnpj);
            tabLimpeza.Controls.Add(btnExecutarLimpeza);
            tabLimpeza.Controls.Add(txtLimpezaResultado);
            tabLimpeza.Text = "Limpeza (Testes)";

            lblLimpezaAviso.AutoSize = false;
            lblLimpezaAviso.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            lblLimpezaAviso.BackColor = System.Drawing.Color.FromArgb(255, 240, 240);
            lblLimpezaAviso.BorderStyle = BorderStyle.FixedSingle;
            lblLimpezaAviso.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            lblLimpezaAviso.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblLimpezaAviso.Location = new System.Drawing.Point(15, 15);
            lblLimpezaAviso.Size = new System.Drawing.Size(900, 100);
            lblLimpezaAviso.Padding = new Padding(10);
            lblLimpezaAviso.Text =
                "ATENÇÃO - OPERAÇÃO DESTRUTIVA E IRREVERSÍVEL" + Environment.NewLine + Environment.NewLine +
                "Este endpoint EXCLUI TODOS os dados de teste enviados para o CNPJ informado no Ambiente de Testes (Producao Restrita) da RFB." + Environment.NewLine +
                "Nao esta disponivel no ambiente de Producao. O ambiente 'Producao' selecionado no topo sera IGNORADO - o endpoint SEMPRE atua em pre-efinanceira.receita.fazenda.gov.br.";

            lblLimpezaCnpj.AutoSize = true;
            lblLimpezaCnpj.Location = new System.Drawing.Point(15, 120);
            lblLimpezaCnpj.Text = "CNPJ Declarante";
            txtLimpezaCnpj.Location = new System.Drawing.Point(15, 138);
            txtLimpezaCnpj.Mask = "00,000,000/0000-00";
            txtLimpezaCnpj.Size = new System.Drawing.Size(180, 20);

            btnExecutarLimpeza.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            btnExecutarLimpeza.FlatStyle = FlatStyle.Flat;
            btnExecutarLimpeza.ForeColor = System.Drawing.Color.White;
            btnExecutarLimpeza.Location = new System.Drawing.Point(210, 135);
            btnExecutarLimpeza.Size = new System.Drawing.Size(200, 27);
            btnExecutarLimpeza.Text = "Executar limpeza (DELETE)";
            btnExecutarLimpeza.UseVisualStyleBackColor = false;
            btnExecutarLimpeza.Click += new EventHandler(btnExecutarLimpeza_Click);

            txtLimpezaResultado.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtLimpezaResultado.Location = new System.Drawing.Point(15, 180);
            txtLimpezaResultado.Multiline = true;
            txtLimpezaResultado.ScrollBars = ScrollBars.Both;
            txtLimpezaResultado.Size = new System.Drawing.Size(925, 345);
            txtLimpezaResultado.WordWrap = false;
            txtLimpezaResultado.Font = new System.Drawing.Font("Consolas", 9F);
            txtLimpezaResultado.ReadOnly = true;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(984, 640);
            Controls.Add(grpAmbiente);
            Controls.Add(btnImprimir);
            Controls.Add(btnCancelar);
            Controls.Add(tabControl);
            MinimumSize = new System.Drawing.Size(800, 600);
            Name = "view_consulta_rest";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Consulta REST Assincrona - e-Financeira";
            Load += new EventHandler(view_consulta_rest_Load);
            grpAmbiente.ResumeLayout(false);
            grpAmbiente.PerformLayout();
            tabControl.ResumeLayout(false);
            tabCadastrais.ResumeLayout(false);
            tabCadastrais.PerformLayout();
            tabLista.ResumeLayout(false);
            tabLista.PerformLayout();
            tabOpFin.ResumeLayout(false);
            tabOpFin.PerformLayout();
            tabOpFinAnual.ResumeLayout(false);
            tabOpFinAnual.PerformLayout();
            tabPp.ResumeLayout(false);
            tabPp.PerformLayout();
            tabIntermediario.ResumeLayout(false);
            tabIntermediario.PerformLayout();
            tabPatrocinado.ResumeLayout(false);
            tabPatrocinado.PerformLayout();
            tabRerct.ResumeLayout(false);
            tabRerct.PerformLayout();
            tabLimpeza.ResumeLayout(false);
            tabLimpeza.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Lays out one movement tab and fills its combos with the lists that MontaDadosMovimento
        /// parses. Each call adds the click handler with +=, so it must run only once per tab, or a
        /// click would start the query twice.
        /// </summary>
        private void MontarAbaMovimento(TabPage tab, string titulo,
            Label lblCnpj, MaskedTextBox txtCnpj, Label lblSit, ComboBox cboSit,
            Label lblIni, MaskedTextBox txtIni, Label lblFim, MaskedTextBox txtFim,
            Label lblTpNI, ComboBox cboTpNI, Label lblIdent, TextBox txtIdent,
            Button btn, TextBox txtResult, EventHandler handler)
        {
            tab.Text = titulo;
            tab.Controls.Add(lblCnpj); tab.Controls.Add(txtCnpj);
            tab.Controls.Add(lblSit); tab.Controls.Add(cboSit);
            tab.Controls.Add(lblIni); tab.Controls.Add(txtIni);
            tab.Controls.Add(lblFim); tab.Controls.Add(txtFim);
            tab.Controls.Add(lblTpNI); tab.Controls.Add(cboTpNI);
            tab.Controls.Add(lblIdent); tab.Controls.Add(txtIdent);
            tab.Controls.Add(btn); tab.Controls.Add(txtResult);

            lblCnpj.AutoSize = true; lblCnpj.Location = new System.Drawing.Point(15, 15); lblCnpj.Text = "CNPJ Declarante";
            txtCnpj.Location = new System.Drawing.Point(15, 32); txtCnpj.Mask = "00,000,000/0000-00"; txtCnpj.Size = new System.Drawing.Size(180, 20);
            lblSit.AutoSize = true; lblSit.Location = new System.Drawing.Point(210, 15); lblSit.Text = "Situacao";
            cboSit.DropDownStyle = ComboBoxStyle.DropDownList;
            // Single-digit codes only, which the one-character Substring in MontaDadosMovimento
            // relies on.
            cboSit.Items.AddRange(new object[] { "0 - Todas", "1 - Ativo", "2 - Retificado", "3 - Excluido" });
            cboSit.Location = new System.Drawing.Point(210, 32); cboSit.Size = new System.Drawing.Size(140, 21);
            lblIni.AutoSize = true; lblIni.Location = new System.Drawing.Point(365, 15); lblIni.Text = "Ano/Mes Inicio";
            // Year/month mask, for example "2024/03". MontaDadosMovimento removes the slash before
            // sending.
            txtIni.Location = new System.Drawing.Point(365, 32); txtIni.Mask = "0000/00"; txtIni.Size = new System.Drawing.Size(90, 20);
            lblFim.AutoSize = true; lblFim.Location = new System.Drawing.Point(465, 15); lblFim.Text = "Ano/Mes Fim";
            txtFim.Location = new System.Drawing.Point(465, 32); txtFim.Mask = "0000/00"; txtFim.Size = new System.Drawing.Size(90, 20);
            lblTpNI.AutoSize = true; lblTpNI.Location = new System.Drawing.Point(15, 65); lblTpNI.Text = "Tipo Identificacao";
            cboTpNI.DropDownStyle = ComboBoxStyle.DropDownList;
            // Codes vary in length, as in "99 - Sem NI", which is why the builder splits on the
            // first space instead of taking one character.
            cboTpNI.Items.AddRange(new object[] { "1 - CPF", "2 - CNPJ", "3 - NIF PF", "4 - NIF PJ", "5 - Passaporte", "6 - PIS", "7 - Identidade Mercosul", "99 - Sem NI" });
            cboTpNI.Location = new System.Drawing.Point(15, 82); cboTpNI.Size = new System.Drawing.Size(180, 21);
            lblIdent.AutoSize = true; lblIdent.Location = new System.Drawing.Point(210, 65); lblIdent.Text = "Identificacao";
            txtIdent.Location = new System.Drawing.Point(210, 82); txtIdent.Size = new System.Drawing.Size(220, 20);
            btn.Location = new System.Drawing.Point(450, 80); btn.Size = new System.Drawing.Size(120, 25);
            // The same tab-specific handler passed in is attached here, and every movement tab's
            // button shows the same caption.
            btn.Text = "Consultar"; btn.Click += handler;
            txtResult.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtResult.Location = new System.Drawing.Point(15, 120); txtResult.Multiline = true; txtResult.ScrollBars = ScrollBars.Both;
            // Result boxes start lower on these tabs than on the single-row tabs, to leave room
            // for the second row of inputs.
            txtResult.Size = new System.Drawing.Size(925, 405); txtResult.WordWrap = false;
            txtResult.Font = new System.Drawing.Font("Consolas", 9F);
        }
    }
}
