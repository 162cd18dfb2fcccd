/*
 * Runs a month-by-month status query against the e-Financeira consultation service for one
 * declared party and shows the results as a text report. The user picks the declared party through
 * a search dialog, enters a yyyy/MM range and chooses movement or private pension data; the
 * Consultar button checks the inputs and starts the async query loop. For each month the loop
 * builds a local summary from the MySQL tables via getInfoMovPrev and posts a request with the
 * declarant's certificate. It then unwraps the XML result carried inside the reply and, on a zero
 * return code, adds a row to the shared dataset table. State passes between handlers through the
 * public fields, so the caller fills the declarant fields and the search runs before Consultar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using efinanceira.classe;
using efinanceira.datasets;
using efinanceira.entidades;

namespace efinanceira.view
{
    public partial class view_consulta_movprev : Form
    {

        private string anomesAUX = "";
        /// <summary>
        /// Declarant identifiers supplied by the caller. cnpj_declarante is trimmed and stripped of
        /// punctuation for every request, so it must be non-null before a query runs. id_declarante
        /// keys the configuration, pension and movement lookups.
        /// </summary>
        public string cnpj_declarante;
        public string id_declarante;
        public string anomes;
        /// <summary>
        /// Identification number of the declared party and its type code, both filled by
        /// btnPesquisar_Click. consulta trims numni and sends both values in each monthly request.
        /// </summary>
        public string numni;
        public string tpni;        
        /// <summary>
        /// Query kind: "1" for pension and "2" for movement. consulta sets it from the radio
        /// buttons, and getInfoMovPrev branches on it, so it must be set before that method is
        /// called.
        /// </summary>
        public string tipo;
        /// <summary>
        /// Status filter sent in each request; consulta resets it to "0" before the month loop.
        /// </summary>
        public string situacao;
        public string nome_declarado;
        public string id_declarado;
        public string idUser;
        /// <summary>
        /// Certificate used for the web service calls. It is loaded from the configuration table on
        /// the first query only and kept for later queries from the same form.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 cert;

        /// <summary>
        /// Typed dataset whose DataTable gets one row per month with a successful reply and is
        /// handed to the report viewer.
        /// </summary>
        dadosRecibo ds = new dadosRecibo();

        efinanceira.ConsultaWsConsulta.WsConsulta WsConsulta_producao = new ConsultaWsConsulta.WsConsulta();
        efinanceira.preConsultaWsConsulta.WsConsulta preConsulta = new preConsultaWsConsulta.WsConsulta();

        public view_consulta_movprev()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null becomes an empty string; any other value goes through MySqlHelper.EscapeString so
        /// quote characters can sit inside the single-quoted literals of the hand-built queries.
        /// </summary>
        private static string textoSql(string valor)
        {
            return valor == null ? "" : MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor);
        }

        /// <summary>
        /// Async void so the click handler can start it. Each month's web call is awaited before
        /// the next month begins, so requests go out one at a time in month order and the window
        /// stays responsive between them.
        /// </summary>
        private async void consulta()
        {
                if (this.cert == null)
                {
                    // The configuration row comes back as a pipe-separated string. Fields 3, 8 and
                    // 9 are passed to ListaCertificados, and the certificate is kept only when
                    // that call reports success.
                    certificado certificado = new classe.certificado();
                    Conexao conn = new Conexao();
                    string command = "Select * from configuracoes where id_declarante = '" + textoSql(this.id_declarante) + "'";
                    string ret = conn.executeQueryComStringRetorno(command, 9);
                    if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
                        this.cert = certificado.cert;
                }

                // Without a certificate no request can be sent, so the method returns before
                // clearing the table or showing the report.
                if (cert == null)
                    return;

              
                // Cleared first so the report shows only rows from this run.
                this.ds.DataTable.Clear();
                // The 9999/99 mask keeps the slash in Text, so the year is characters 0–3 and the
                // month characters 5–6. For example, "2023/11" gives year 2023 and month 11.
                string deMes = this.txtDe.Text.Substring(5, 2);
                string deAno = this.txtDe.Text.Substring(0, 4);

                string ateMes = this.txtAte.Text.Substring(5, 2);
                string ateAno = this.txtAte.Text.Substring(0, 4);
                // When both dates are in the same year the loop stops at the Até month. Otherwise
                // it runs to December and proxAno asks for a year rollover. Example: 2023/11 to
                // 2024/02 gives mesFinal 12 and proxAno true.
                int mesFinal = deAno.Equals(ateAno) ? Convert.ToInt16(ateMes) : 12;
                bool proxAno = !deAno.Equals(ateAno);
                string anoAUX = deAno;

                string dadosPrevidencia = "";
                string dadosMovimento = "";

                this.situacao = "0";

                // radioButton1 (Movimento) maps to "2" and radioButton2 (Previdência) to "1".
                // radioButton1 starts checked, so "0" is only reached if neither is checked.
                tipo = radioButton1.Checked ? "2" : radioButton2.Checked ? "1" : "0";


                // The month counter doubles as the loop index and is reset at year rollover. If
                // the De month is later than the Até month in the same year, the body never runs
                // and the report opens empty.
                for (int i = Convert.ToInt16(deMes); i <= mesFinal; i++)
                {

                    // Builds yyyyMM for the web request. Example: year 2023 and i = 7 give
                    // "202307". The database lookup gets the slashed form "2023/07", so stored
                    // anomes values are matched in yyyy/MM form.
                    string anomesAUX = anoAUX + i.ToString().PadLeft(2, '0');
                    // Each month replaces the previous month's text rather than adding to it. The
                    // trailing newline makes an empty summary equal "\r\n", which is tested when
                    // the row is filled.
                    if (tipo.Equals("1"))
                    {
                        dadosPrevidencia = this.getInfoMovPrev(anomesAUX.Insert(4, "/"), this.id_declarado) + Environment.NewLine;
                    }
                    if (tipo.Equals("2"))
                    {
                        dadosMovimento = this.getInfoMovPrev(anomesAUX.Insert(4, "/"), this.id_declarado) + Environment.NewLine;
                    }

                    // Selects the service operation for the chosen kind; with tipo "0" it stays
                    // empty.
                    string endpointConsulta = "";
                    if (tipo.Equals("1"))
                    {
                        endpointConsulta = "INFORMACOES_PP";
                    }
                    if (tipo.Equals("2"))
                    {
                        endpointConsulta = "INFORMACOES_MOVIMENTO";
                    }

                    List<consulta> dadosList = new List<consulta>();
                    consulta dados = new consulta();
                    // Strips punctuation and blanks, e.g. "12.345.678/0001-90" becomes
                    // "12345678000190".
                    dados.Cnpj = this.cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    dados.Situacao = this.situacao;
                    // Start and end are the same month, so each request covers exactly one month.
                    dados.DataInicio = anomesAUX;
                    dados.DataFim = anomesAUX;
                    dados.TipoNI = this.tpni;
                    dados.NumeroIdentificacao = this.numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    dadosList.Add(dados);
                    string retorno = "";

                    transmite_assincrono transAssinc = new transmite_assincrono();

                    // Awaited so the reply is available before parsing; the next month's request
                    // is sent only after this one completes.
                    retorno = await transAssinc.ConsultaXMLAsyncPost(endpointConsulta, this.cert, "1", dadosList);

                    // The service reply wraps the actual result as text inside
                    // xmlResultadoConsulta. This returns that text parsed as its own document, or
                    // null when the element is absent.
                    XmlNode node = ObterXmlDeDentroDoCData(retorno);

                    // A reply without the result element (an error reply) leaves the document empty,
                    // and the month gets no row.
                    XmlDocument xmlRet = new XmlDocument();
                    if (node != null) xmlRet.LoadXml(node.OuterXml);
                    // Tag-name lookups ignore namespaces, so the elements are found whatever
                    // namespace the inner result uses.
                    XmlNodeList noEventoRetornoStatus = xmlRet.GetElementsByTagName("status");
                    XmlNodeList noEventoRetornoDataHora = xmlRet.GetElementsByTagName("dataHoraProcessamento");

                    // Only a return code of "0" in the first status element counts as success; any
                    // other code adds no row for the month.
                    if (node != null && noEventoRetornoStatus[0]["cdRetorno"].InnerText.Trim().Equals("0"))
                    {
                        XmlNodeList noEventoRetornoIdent = xmlRet.GetElementsByTagName("identificacaoEmpresaDeclarante");
                        XmlNodeList noEventoRetornoInfo = xmlRet.GetElementsByTagName("informacoesMovimento");

                        // Each row takes the processing time, declarant CNPJ and the declared
                        // party's NI and NI type from the reply. The name comes from the form and
                        // tipomov holds the operation name.
                        DataRow dr = this.ds.DataTable.NewRow();
                        dr["datahora"] = noEventoRetornoDataHora[0].InnerText.Trim();
                        dr["cnpj"] = noEventoRetornoIdent[0]["cnpjEmpresaDeclarante"].InnerText.Trim();
                        dr["tipomov"] = endpointConsulta;
                        dr["tiponi"] = noEventoRetornoInfo[0]["tipoNI"].InnerText.Trim();
                        dr["ni"] = noEventoRetornoInfo[0]["NI"].InnerText.Trim();
                        dr["nome"] = this.txtDeclarado.Text.Trim();

                        // Builds a fixed-width history table whose cells are right-aligned with
                        // PadLeft to widths 12, 18, 38 and 47, matching the header columns.
                        StringBuilder cabSituacao = new StringBuilder();

                        cabSituacao.AppendLine("");
                        cabSituacao.AppendLine(" ******** Histórico de Transmissões ******** ");
                        cabSituacao.AppendLine("");
                        cabSituacao.AppendLine("________________________________________________________________________________________________________________________");
                        cabSituacao.AppendLine("|Ano/Mês     |Situação          |Número do Recibo                      |ID                                             |");
                        cabSituacao.AppendLine("________________________________________________________________________________________________________________________");

                        // One line per informacoesMovimento element in the reply, showing its
                        // situation, receipt number and id.
                        for (int y = 0; y < noEventoRetornoInfo.Count; y++)
                        {
                            cabSituacao.AppendLine("|" + noEventoRetornoInfo[0]["anoMesCaixa"].InnerText.Trim().PadLeft(12, ' ') + "|"
                                + noEventoRetornoInfo[y]["situacao"].InnerText.Trim().PadLeft(18, ' ') + "|"
                                + noEventoRetornoInfo[y]["numeroRecibo"].InnerText.Trim().PadLeft(38, ' ') + "|"
                                + noEventoRetornoInfo[y]["id"].InnerText.Trim().PadLeft(47, ' ') + "|");
                        }

                        cabSituacao.AppendLine("________________________________________________________________________________________________________________________");
                        // The whole table is stored as one text value; the builder is cleared
                        // afterwards because it is not reused.
                        dr["situacao"] = cabSituacao.ToString();
                        cabSituacao.Clear();

                        // When getInfoMovPrev found nothing, the value is just the appended
                        // newline, so a "not found" message replaces it. For example, "" + "\r\n"
                        // equals "\r\n" and shows the pension message.
                        if (this.tipo.Equals("1"))
                        {
                            dr["dadosprev"] = (dadosPrevidencia.Equals("\r\n") ? " - Dados da Previdência Privada não localizado." : dadosPrevidencia);
                        }
                        if (this.tipo.Equals("2"))
                        {
                            dr["dadosprev"] = (dadosMovimento.Equals("\r\n") ? " - Dados de Movimento Financeiro não localizado." : dadosMovimento);
                        }

                        this.ds.DataTable.Rows.Add(dr);
                    }

                    // After December of a year before the Até year, moves to the next year.
                    // Setting i to 0 lets the loop increment bring it to 1 (January). The bounds
                    // are recomputed, so 2023/11 to 2024/02 then runs 2024/01 and 2024/02 and
                    // stops.
                    if (proxAno && i == 12)
                    {
                        anoAUX = (Convert.ToInt32(anoAUX) + 1).ToString();
                        i = 0;
                        mesFinal = anoAUX.Equals(ateAno) ? Convert.ToInt16(ateMes) : 12;
                        proxAno = !anoAUX.Equals(ateAno);
                    }

                }

                // Shows all collected rows in a modal report viewer with the PROTOCOLOLIVRE
                // layout; the using block disposes the viewer once it closes.
                using (view.view_visualizador_relatorio rel = new view.view_visualizador_relatorio())
                {
                rel.tipo_rel = "PROTOCOLOLIVRE";
                rel.dados = this.ds.DataTable;
                rel.ShowDialog();
                }
        }

        private void view_consulta_movprev_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the local text summary for one month. tipo "1" reads pension records and their
        /// application, redemption, benefit and portability child rows; tipo "2" reads movement
        /// records. Any other tipo, or no matching rows, gives an empty string. Columns are read by
        /// position, so the output depends on each table's column order.
        /// </summary>
        public string getInfoMovPrev(string anomes, string iddeclarado)
        {
            string retorno = "";
            string command = "";

            StringBuilder sbPrev = new StringBuilder();
            StringBuilder sbMovimento = new StringBuilder();
            StringBuilder sbAux = new StringBuilder();

            classe.Conexao conn = new classe.Conexao();

            if (this.tipo.Equals("1"))
            {
                // anomes arrives in yyyy/MM form from consulta. Every value is escaped with
                // textoSql before being placed in the query.
                command = "select * from previdencia where id_declarante = '" + textoSql(this.id_declarante) + "' and id_declarado = '" + textoSql(iddeclarado) + "' and anomes = '" + textoSql(anomes) + "'";

                System.Data.DataTable table = new System.Data.DataTable();
                table = conn.executeQuery(command);

                if (table.Rows.Count > 0)
                {
                    for (int y = 0; y < table.Rows.Count; y++)
                    {
                        System.Data.DataTable tableAplicacao = new System.Data.DataTable();
                        // The first column of each pension row is its id and links the four child
                        // tables; each child table is queried separately per pension row.
                        command = "select * from aplicacao where id_previdencia = '" + textoSql(table.Rows[y][0].ToString()) + "'";
                        tableAplicacao = conn.executeQuery(command);

                        System.Data.DataTable tableResgate = new System.Data.DataTable();
                        command = "select * from resgate where id_previdencia = '" + textoSql(table.Rows[y][0].ToString()) + "'";
                        tableResgate = conn.executeQuery(command);

                        System.Data.DataTable tableBeneficio = new System.Data.DataTable();
                        command = "select * from beneficio where id_previdencia = '" + textoSql(table.Rows[y][0].ToString()) + "'";
                        tableBeneficio = conn.executeQuery(command);

                        System.Data.DataTable tablePortabilidade = new System.Data.DataTable();
                        command = "select * from portabilidade where id_previdencia = '" + textoSql(table.Rows[y][0].ToString()) + "'";
                        tablePortabilidade = conn.executeQuery(command);

                        // Proposal, process and the four balance values are read from fixed column
                        // positions 5, 6 and 9–12 of the pension row.
                        string numPropostSB = table.Rows[y][5].ToString();
                        string numProcessSB = table.Rows[y][6].ToString();
                        string saldInicValPrSB = table.Rows[y][9].ToString();
                        string saldInicValReSB = table.Rows[y][10].ToString();
                        string saldFimValPrSB = table.Rows[y][11].ToString();
                        string saldFimValReSB = table.Rows[y][12].ToString();

                        sbPrev.AppendLine("");
                        sbPrev.AppendLine(" ******** Dados Previdência Privada ******** ");
                        sbPrev.AppendLine("");
                        sbPrev.AppendLine("________________________________________________________________________________________________________________________");
                        sbPrev.AppendLine("|Número da Proposta|Número Processo|Saldo Inicial Val Prin|Saldo Inicial Val Rend|Saldo Fim Val Prin|Saldo Fim Val Rend|");
                        sbPrev.AppendLine("________________________________________________________________________________________________________________________");
                        // Cells are right-aligned to the header widths (18, 15, 22, 22, 18, 18) so
                        // the text lines up in a fixed-width font.
                        sbPrev.AppendLine("|" + numPropostSB.Trim().PadLeft(18, ' ') + "|" + numProcessSB.Trim().PadLeft(15, ' ') + "|" + saldInicValPrSB.Trim().PadLeft(22, ' ') + "|" + saldInicValReSB.Trim().PadLeft(22, ' ') +
                            "|" + saldFimValPrSB.Trim().PadLeft(18, ' ') + "|" + saldFimValReSB.Trim().PadLeft(18, ' ') + "|");
                        sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                        // Each child block and its header are written only when the child table
                        // has rows, so empty blocks are omitted.
                        if (tableAplicacao.Rows.Count > 0)
                        {
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine(" ******** Bloco Aplicação ******** ");
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");
                            sbPrev.AppendLine("|Valor Total da Contribuição|Valor Total da Manutenção|Valor Participação PF|Valor Participação PJ|CNPJ da Participante|");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            for (int z = 0; z < tableAplicacao.Rows.Count; z++)
                            {
                                sbPrev.AppendLine("|" + tableAplicacao.Rows[z][3].ToString().Trim().PadLeft(27, ' ') + "|" + tableAplicacao.Rows[z][4].ToString().Trim().PadLeft(25, ' ') +
                                "|" + tableAplicacao.Rows[z][5].ToString().Trim().PadLeft(21, ' ') + "|" + tableAplicacao.Rows[z][6].ToString().Trim().PadLeft(21, ' ') +
                                "|" + tableAplicacao.Rows[z][7].ToString().Trim().PadLeft(20, ' ') + "|");
                                sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            }
                        }
                        if (tableResgate.Rows.Count > 0)
                        {
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine(" ******** Bloco Resgate ******** ");
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");
                            sbPrev.AppendLine("|Valor Aliq IRRF|Anos Carência|Valor Principal|Valor Redimento|Valor do IRRF|Ano/Mês                                   |");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            for (int x = 0; x < tableResgate.Rows.Count; x++)
                            {
                                sbPrev.AppendLine("|" + tableResgate.Rows[x][3].ToString().Trim().PadLeft(15, ' ') + "|" + tableResgate.Rows[x][4].ToString().Trim().PadLeft(13, ' ') +
                                "|" + tableResgate.Rows[x][5].ToString().Trim().PadLeft(15, ' ') + "|" + tableResgate.Rows[x][6].ToString().Trim().PadLeft(15, ' ') +
                                "|" + tableResgate.Rows[x][7].ToString().Trim().PadLeft(13, ' ') + "|" + tableResgate.Rows[x][8].ToString().Trim().PadLeft(42, ' ') + "|");
                                sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            }
                        }
                        if (tableBeneficio.Rows.Count > 0)
                        {
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine(" ******** Bloco Beneficio ******** ");
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");
                            sbPrev.AppendLine("|CPF        |Cód Receita|Prazo   |Val Mensal Ini  |Val Bruto       |Valor Liq       |Val IRRF      |Aliq  IRRF|Mês Parc|");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            for (int w = 0; w < tableBeneficio.Rows.Count; w++)
                            {
                                // The CPF cell drops commas, dashes and dots. The revenue code
                                // cell keeps only the first four characters, so that column must
                                // hold at least four characters or Substring throws.
                                sbPrev.AppendLine("|" + tableBeneficio.Rows[w][3].ToString().Trim().Replace(",", "").Replace("-", "").Replace(".", "").PadLeft(11, ' ') +
                                    "|" + tableBeneficio.Rows[w][4].ToString().Substring(0, 4).Trim().PadLeft(11, ' ') +
                                    "|" + tableBeneficio.Rows[w][5].ToString().Trim().PadLeft(8, ' ') +
                                    "|" + tableBeneficio.Rows[w][6].ToString().Trim().PadLeft(16, ' ') +
                                    "|" + tableBeneficio.Rows[w][7].ToString().Trim().PadLeft(16, ' ') +
                                    "|" + tableBeneficio.Rows[w][8].ToString().Trim().PadLeft(16, ' ') +
                                    "|" + tableBeneficio.Rows[w][9].ToString().Trim().PadLeft(14, ' ') +
                                    "|" + tableBeneficio.Rows[w][10].ToString().Trim().PadLeft(10, ' ') +
                                    "|" + tableBeneficio.Rows[w][11].ToString().Trim().PadLeft(8, ' ') + "|");
                                sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            }
                        }
                        if (tablePortabilidade.Rows.Count > 0)
                        {
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine(" ******** Bloco Portabilidade ******** ");
                            sbPrev.AppendLine("");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");
                            sbPrev.AppendLine("|CNPJ              |CNPB                |Valor                                                                         |");
                            sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            for (int u = 0; u < tablePortabilidade.Rows.Count; u++)
                            {
                                sbPrev.AppendLine("|" + tablePortabilidade.Rows[u][4].ToString().Trim().PadLeft(18, ' ') + "|" + tablePortabilidade.Rows[u][5].ToString().Trim().PadLeft(20, ' ') + "|" +
                                tablePortabilidade.Rows[u][6].ToString().Trim().PadLeft(78, ' ') + "|");
                                sbPrev.AppendLine("________________________________________________________________________________________________________________________");

                            }
                        }
                    }
                }
                retorno = sbPrev.ToString();
            }

            if (this.tipo.Equals("2"))
            {
                // Movement rows are matched on declarant, declared party and the yyyy/MM month,
                // just as pension rows are.
                command = "select * from movimento where id_declarante = '" + textoSql(this.id_declarante) + "' and id_declarado = '" + textoSql(iddeclarado) + "' and anomes = '" + textoSql(anomes) + "'";
                System.Data.DataTable tableMov = new System.Data.DataTable();
                tableMov = conn.executeQuery(command);

                if (tableMov.Rows.Count > 0)
                {
                    // The heading is written only when at least one movement row exists, so no
                    // match returns an empty string.
                    sbMovimento.AppendLine("");
                    sbMovimento.AppendLine(" ******** Dados Movimento Financeiro ******** ");
                    sbMovimento.AppendLine("");

                    for (int i = 0; i < tableMov.Rows.Count; i++)
                    {
                        // One line per movement row, reading account fields from columns 11–15 and
                        // credit, debit and last-day balance totals from columns 28–32.
                        sbMovimento.AppendLine(" - Pais Reportavel : " + tableMov.Rows[i][11].ToString().Trim() +
                            " | Tipo de Conta : " + tableMov.Rows[i][12].ToString().Trim() +
                            " | Tipo de SubConta : " + tableMov.Rows[i][13].ToString().Trim() +
                            " | Tipo Num Conta : " + tableMov.Rows[i][14].ToString().Trim() +
                            " | Número Conta : " + tableMov.Rows[i][15].ToString().Trim() +
                            " | Total Credito : " + tableMov.Rows[i][28].ToString().Trim() +
                            " | Total Debito : " + tableMov.Rows[i][29].ToString().Trim() +
                            " | Total Credito Mesma Tit : " + tableMov.Rows[i][30].ToString().Trim() + 
                            " | Total Debito Mesma Tit : " + tableMov.Rows[i][31].ToString().Trim() +
                            " | Valor Ult dia Mês : " + tableMov.Rows[i][32].ToString().Trim());
                    }
                }

                retorno = sbMovimento.ToString();
            }

            return retorno;
        }

        /// <summary>
        /// Opens the declared-party search as a modal dialog and copies its selection back after it
        /// closes. The id feeds the database lookups and the name feeds the report rows.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {

            view_pesquisa_declarado interno = new view_pesquisa_declarado();
            interno.id_declarante = this.id_declarante;
            interno.idUser = this.idUser;
            interno.ShowDialog();

            this.txtDeclarado.Text = interno.nome;
            this.id_declarado = interno.id;

            // Keeps digits only. interno.numni must be non-null here, or Replace throws.
            this.numni = interno.numni.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
            // An 11-character number gets type "1" and any other length "2". For example,
            // "12345678901" gives "1" and a 14-digit number gives "2".
            this.tpni = (this.numni.Length == 11 ? "1" : "2");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Separators and blanks are removed so an unfilled mask, which leaves only the slash
            // and spaces, counts as empty.
            string deMes = this.txtDe.Text.Replace("/", "").Replace(",", "").Replace(" ", "");
            string ateMes = this.txtAte.Text.Replace("/", "").Replace(",", "").Replace(" ", "");
            string nomeDeclarado = this.txtDeclarado.Text;

            // The query starts only when both dates and the declared party are filled; the name
            // comes from the search dialog because the text box is disabled.
            if (deMes.Equals("") || ateMes.Equals("") || nomeDeclarado.Equals(""))
            {
                MessageBox.Show("Informe os campos abaixo : " + Environment.NewLine +

                    " - De " + Environment.NewLine +
                    " - Até " + Environment.NewLine +
                    " - Declarado", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Not awaited: the handler returns at once while the month loop continues
            // asynchronously.
            this.consulta();
        }

        /// <summary>
        /// Finds the first xmlResultadoConsulta element in the reply namespace with LINQ to XML and
        /// returns its text content, or null when it is missing.
        /// </summary>
        public string ObterXmlResultadoConsulta(string xmlRetorno)
        {
            XDocument doc = XDocument.Parse(xmlRetorno);
            XNamespace ns = "http://www.eFinanceira.gov.br/schemas/retornoSolicitacaoConsultaAssincrona/v1_0_0";

            XElement elemento = doc.Descendants(ns + "xmlResultadoConsulta").FirstOrDefault();
            if (elemento != null)
            {
                return elemento.Value;
            }
            else
                return null;
        }

        /// <summary>
        /// Parses the outer reply, reads the text of xmlResultadoConsulta, which carries a whole
        /// XML document, and parses that text again. It returns the inner root element, or null
        /// when the element is absent. Malformed XML at either level makes LoadXml throw.
        /// </summary>
        public XmlNode ObterXmlDeDentroDoCData(string xmlRetorno)
        {
            // Documento pai (retorno da WS)
            XmlDocument docPai = new XmlDocument();
            docPai.LoadXml(xmlRetorno);

            // NamespaceManager (essencial para pegar o namespace correto)
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(docPai.NameTable);
            nsMgr.AddNamespace("ns", "http://www.eFinanceira.gov.br/schemas/retornoSolicitacaoConsultaAssincrona/v1_0_0");

            // Buscar o nó do CData no namespace certo
            XmlNode cdataNode = docPai.SelectSingleNode("//ns:xmlResultadoConsulta", nsMgr);

            if (cdataNode != null)
            {
                XmlDocument docFilho = new XmlDocument();
                // InnerText returns the CDATA contents as plain text, which must itself be
                // well-formed XML.
                docFilho.LoadXml(cdataNode.InnerText);

                return docFilho.DocumentElement;
            }
            else
            {
                return null;
            }
        }

    }
}
