/*
 * Lets a user pick a declared party and a range of year/month periods, then queries the
 * consultation web service one month at a time for either financial-movement or private-pension
 * records and shows the replies in a report viewer. btnPesquisar_Click fills the declared party's
 * id, name and identifier number from a search dialog, and button1_Click checks the inputs and
 * calls consulta. For each month, consulta builds a text summary from the local database through
 * getInfoMovPrev, calls the service, and turns each successful reply into a row of the shared
 * dataset. The tipo field is set in consulta from the radio buttons and chooses both the service
 * query type and which local tables getInfoMovPrev reads, so it must be set before getInfoMovPrev
 * runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace efinanceira.view
{
    public partial class view_consulta_movprev : Form
    {

        /// <summary>
        /// Declaring company's CNPJ, passed unchanged to every service call; id_declarante below is
        /// its key in the local tables and in configuracoes.
        /// </summary>
        public string cnpj_declarante;
        public string id_declarante;
        private string anomesAUX = "";
        /// <summary>
        /// Holds the result table: consulta clears it, adds one row per month the service accepts,
        /// then hands it to the report viewer.
        /// </summary>
        datasets.dadosRecibo ds = new datasets.dadosRecibo();
        public string anomes;
        /// <summary>
        /// numni holds the declared party's identifier digits with punctuation removed, and tpni
        /// holds "1" or "2" from its length; both are set by btnPesquisar_Click and sent with each
        /// service call.
        /// </summary>
        public string numni;
        public string tpni;
        /// <summary>
        /// "2" for Movimento, "1" for Previdência; consulta sets it before each run, and both
        /// consulta and getInfoMovPrev branch on it.
        /// </summary>
        public string tipo;
        public string situacao;
        public string nome_declarado;
        public string id_declarado;
        /// <summary>
        /// Client certificate for the service; when it is still null, consulta fills it from
        /// configuration, and later runs reuse it.
        /// </summary>
        public X509Certificate2 cert;
        public string idUser;

        /// <summary>
        /// Service client used for every monthly query; consulta attaches the certificate to it
        /// before each call.
        /// </summary>
        ConsultaWsConsulta.WsConsulta WsConsulta_producao = new ConsultaWsConsulta.WsConsulta();
        preConsultaWsConsulta.WsConsulta preConsulta = new preConsultaWsConsulta.WsConsulta();
        public view_consulta_movprev()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escapes a value with MySqlHelper so that it fits inside a single-quoted SQL literal;
        /// null becomes an empty string, so such a query matches empty values and does not throw.
        /// </summary>
        private static string textoSql(string valor)
        {
            return valor == null ? "" : MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor);
        }

        private void consulta()
        {
            // Looks up a certificate only on the first run, or if an earlier lookup did not find
            // one.
            if (cert == null)
            {
                classe.certificado cert_aux = new classe.certificado();
                classe.Conexao conn = new classe.Conexao();
                string query_aux = "Select * from configuracoes where id_declarante = '" + textoSql(id_declarante) + "'";
                // The configuration row comes back as one '|'-separated string, and
                // ListaCertificados receives its fields at positions 3, 8 and 9; the cert field is
                // assigned only when that call returns true.
                string retorno = conn.executeQueryComStringRetorno(query_aux, 9);
                if (cert_aux.ListaCertificados(retorno.Split('|')[3].ToString(), retorno.Split('|')[8].ToString(), retorno.Split('|')[9].ToString()))
                {
                    cert = cert_aux.cert;
                }
            }

            // With no certificate the method returns without a service call and without opening
            // the viewer, so the user sees nothing.
            if (cert == null)
            {
                return;
            }
            // Clears earlier results so that a second run of the form does not mix its months with
            // the first run's rows.
            ds.DataTable.Clear();

            // txtDe and txtAte use the mask "9999/99", so their text reads like "2023/05": the
            // year is characters 0-3, the slash is at 4, and the month is at 5-6.
            string mesIni = txtDe.Text.Substring(5, 2);
            string anoIni = txtDe.Text.Substring(0, 4);

            string mesFim = txtAte.Text.Substring(5, 2);
            string anoFim = txtAte.Text.Substring(0, 4);
            // mesTemp is the last month to visit in the current year: the end month when both
            // dates share a year, otherwise 12 until the loop reaches the final year.
            int mesTemp = anoIni.Equals(anoFim) ? Convert.ToInt16(mesFim) : 12;
            bool anosDiferentes = anoIni.Equals(anoFim) ? false : true;
            string anoaux = anoIni;
            string infoPrev = "";
            string infoMov = "";
            situacao = "0";
            // radioButton1 starts checked, so tipo is "2" unless Previdência is chosen; "0" would
            // need both buttons cleared.
            tipo = radioButton1.Checked ? "2" : radioButton2.Checked ? "1" : "0";

            // If the start month is later than the end month in the same year, the body never runs
            // and the viewer opens with an empty table.
            for (int i = Convert.ToInt16(mesIni); i <= mesTemp; i++)
            {
                // Builds the yyyyMM key for the service, e.g. year 2023 and i = 5 give "202305";
                // Insert(4, "/") turns it into "2023/05" for the local anomes column.
                string anomesAUX = anoaux + i.ToString().PadLeft(2, '0');

                if (tipo.Equals("1"))
                {
                    // The newline is added even when getInfoMovPrev finds nothing, so an empty
                    // result becomes exactly "\r\n", which the check further down tests for.
                    infoPrev = getInfoMovPrev(anomesAUX.Insert(4, "/"), id_declarado) + Environment.NewLine;
                }
                if (tipo.Equals("2"))
                {
                    infoMov = getInfoMovPrev(anomesAUX.Insert(4, "/"), id_declarado) + Environment.NewLine;
                }

                WsConsulta_producao.ClientCertificates.Add(cert);
                // The same month is passed as both the start and end period, so each call covers a
                // single month; situacao is always "0" here.
                System.Xml.XmlNode doc = WsConsulta_producao.ConsultarInformacoesMovimento(cnpj_declarante, situacao, anomesAUX, anomesAUX, tipo, tpni, numni);
                System.Xml.XmlDocument xmlret = new System.Xml.XmlDocument();
                xmlret.LoadXml(doc.OuterXml);

                System.Xml.XmlNodeList statuss = xmlret.GetElementsByTagName("status");
                System.Xml.XmlNodeList dataHoraProcessamentos = xmlret.GetElementsByTagName("dataHoraProcessamento");

                // Only a reply whose first status has cdRetorno "0" produces a row; any other code
                // skips that month without a message.
                if (statuss[0]["cdRetorno"].InnerText.Trim().Equals("0"))
                {

                    System.Xml.XmlNodeList identificacaoEmpresaDeclarantes = xmlret.GetElementsByTagName("identificacaoEmpresaDeclarante");
                    System.Xml.XmlNodeList infomovimentos = xmlret.GetElementsByTagName("informacoesMovimento");
                    DataRow row = null;
                    row = ds.DataTable.NewRow();
                    row["datahora"] = dataHoraProcessamentos[0].InnerText.Trim();
                    row["cnpj"] = identificacaoEmpresaDeclarantes[0]["cnpjEmpresaDeclarante"].InnerText.Trim();
                    row["tipomov"] = infomovimentos[0]["tipoMovimento"].InnerText.Trim();
                    row["tiponi"] = infomovimentos[0]["tipoNI"].InnerText.Trim();
                    row["ni"] = infomovimentos[0]["NI"].InnerText.Trim();
                    // The name comes from the text box filled by btnPesquisar_Click, not from the
                    // service reply.
                    row["nome"] = txtDeclarado.Text.Trim();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("");
                    sb.AppendLine(" ******** Histórico de Transmissões ******** ");
                    sb.AppendLine("");
                    sb.AppendLine("________________________________________________________________________________________________________________________");
                    sb.AppendLine("|Ano/Mês     |Situação          |Número do Recibo                      |ID                                             |");
                    sb.AppendLine("________________________________________________________________________________________________________________________");
                    // Each movement in the reply adds one line to the history table; PadLeft
                    // right-aligns each value to its column width, and a longer value is not cut,
                    // so it pushes that line's later columns to the right.
                    for (int x = 0; x < infomovimentos.Count; x++)
                    {
                        sb.AppendLine("|" + infomovimentos[0]["anoMesCaixa"].InnerText.Trim().PadLeft(12, ' ') + "|" + infomovimentos[x]["situacao"].InnerText.Trim().PadLeft(18, ' ') + "|" + infomovimentos[x]["numeroRecibo"].InnerText.Trim().PadLeft(38, ' ') + "|" + infomovimentos[x]["id"].InnerText.Trim().PadLeft(47, ' ') + "|");
                    }
                    sb.AppendLine("________________________________________________________________________________________________________________________");
                    // The whole history table is stored as one multi-line string in the situacao
                    // column.
                    row["situacao"] = sb.ToString();
                    sb.Clear();
                    if (tipo.Equals("1"))
                    {
                        // The "\r\n" test matches the empty summary plus Environment.NewLine on
                        // Windows and swaps in a not-found message; both types write to the same
                        // dadosprev column.
                        row["dadosprev"] = infoPrev.Equals("\r\n") ? " - Dados da Previdência Privada não localizado." : infoPrev;
                    }

                    if (tipo.Equals("2"))
                    {
                        row["dadosprev"] = infoMov.Equals("\r\n") ? " - Dados de Movimento Financeiro não localizado." : infoMov;
                    }


                    ds.DataTable.Rows.Add(row);
                }

                //caso o ano se altere, atualiza as iterações.
                if (anosDiferentes && i == 12)
                {
                    anoaux = (Convert.ToInt32(anoaux) + 1).ToString();
                    i = 0;
                    mesTemp = anoaux.Equals(anoFim) ? Convert.ToInt16(mesFim) : 12;
                    anosDiferentes = !anoaux.Equals(anoFim);
                }


            }

            //exibe o resultado da consulta.
            using (view_visualizador_relatorio frm = new view_visualizador_relatorio())
            {
                // The viewer is modal and disposed by the using block, and it gets the dataset's
                // table directly.
                frm.tipo_rel = "PROTOCOLOLIVRE";
                frm.dados = ds.DataTable;
                frm.ShowDialog();
            }
        }

        private void view_consulta_movprev_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a plain-text summary of the locally stored data for one declared party and one
        /// "yyyy/MM" period; it reads the tipo field and not a parameter, so tipo must be set
        /// first. It returns an empty string when tipo is neither "1" nor "2" or when no row
        /// matches.
        /// </summary>
        public string getInfoMovPrev(string anomes, string iddeclarado)
        {

            string retorno = "";
            string SQL = "";
            StringBuilder sbCab = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();

            classe.Conexao conn = new classe.Conexao();

            //Carrega lista de Previdencia.
            if (tipo.Equals("1"))
            {
                // Pension contracts for this declarant, declared party and month; each matching
                // contract gets its own block of text appended to sb.
                SQL = "select * from previdencia where id_declarante = '" + textoSql(id_declarante) + "' and id_declarado = '" + textoSql(iddeclarado) + "' and anomes = '" + textoSql(anomes) + "'";
                System.Data.DataTable dtPrevidencia = new System.Data.DataTable();
                dtPrevidencia = conn.executeQuery(SQL);

                if (dtPrevidencia.Rows.Count > 0)
                {

                    for (int i = 0; i < dtPrevidencia.Rows.Count; i++)
                    {
                        System.Data.DataTable dtAplicacao = new System.Data.DataTable();
                        // Column 0 of the pension row is used as the id_previdencia key for its
                        // four child tables: aplicacao, resgate, beneficio and portabilidade.
                        SQL = "select * from aplicacao where id_previdencia = '" + textoSql(dtPrevidencia.Rows[i][0].ToString()) + "'";
                        dtAplicacao = conn.executeQuery(SQL);

                        System.Data.DataTable dtResgate = new System.Data.DataTable();
                        SQL = "select * from resgate where id_previdencia = '" + textoSql(dtPrevidencia.Rows[i][0].ToString()) + "'";
                        dtResgate = conn.executeQuery(SQL);

                        System.Data.DataTable dtBeneficio = new System.Data.DataTable();
                        SQL = "select * from beneficio where id_previdencia = '" + textoSql(dtPrevidencia.Rows[i][0].ToString()) + "'";
                        dtBeneficio = conn.executeQuery(SQL);

                        System.Data.DataTable dtPortabilidade = new System.Data.DataTable();
                        SQL = "select * from portabilidade where id_previdencia = '" + textoSql(dtPrevidencia.Rows[i][0].ToString()) + "'";
                        dtPortabilidade = conn.executeQuery(SQL);

                        // The contract fields are read by column position (5, 6 and 9-12), so the
                        // output depends on the column order that "select *" returns.
                        string numeroprop = dtPrevidencia.Rows[i][5].ToString();
                        string numProcesso = dtPrevidencia.Rows[i][6].ToString();
                        string saldoinicialprin = dtPrevidencia.Rows[i][9].ToString();
                        string saldoinicialren = dtPrevidencia.Rows[i][10].ToString();
                        string saldofimprin = dtPrevidencia.Rows[i][11].ToString();
                        string saldofimren = dtPrevidencia.Rows[i][12].ToString();

                        sb.AppendLine("");
                        sb.AppendLine(" ******** Dados Previdência Privada ******** ");
                        sb.AppendLine("");
                        sb.AppendLine("________________________________________________________________________________________________________________________");
                        sb.AppendLine("|Número da Proposta|Número Processo|Saldo Inicial Val Prin|Saldo Inicial Val Rend|Saldo Fim Val Prin|Saldo Fim Val Rend|");
                        sb.AppendLine("________________________________________________________________________________________________________________________");
                        sb.AppendLine("|" + numeroprop.Trim().PadLeft(18, ' ') + "|" + numProcesso.Trim().PadLeft(15, ' ') + "|" + saldoinicialprin.Trim().PadLeft(22, ' ') + "|" + saldoinicialren.Trim().PadLeft(22, ' ') + "|" + saldofimprin.Trim().PadLeft(18, ' ') + "|" + saldofimren.Trim().PadLeft(18, ' ') + "|");
                        sb.AppendLine("________________________________________________________________________________________________________________________");

                        // Each child block is written only when that table has rows, so a contract
                        // with no children shows just its header table.
                        if (dtAplicacao.Rows.Count > 0)
                        {
                            sb.AppendLine("");
                            sb.AppendLine(" ******** Bloco Aplicação ******** ");
                            sb.AppendLine("");
                            sb.AppendLine("________________________________________________________________________________________________________________________");
                            sb.AppendLine("|Valor Total da Contribuição|Valor Total da Manutenção|Valor Participação PF|Valor Participação PJ|CNPJ da Participante|");
                            sb.AppendLine("________________________________________________________________________________________________________________________");

                            for (int x = 0; x < dtAplicacao.Rows.Count; x++)
                            {
                                sb.AppendLine("|" + dtAplicacao.Rows[x][3].ToString().Trim().PadLeft(27, ' ') + "|" + dtAplicacao.Rows[x][4].ToString().Trim().PadLeft(25, ' ') + "|" + dtAplicacao.Rows[x][5].ToString().Trim().PadLeft(21, ' ') + "|" + dtAplicacao.Rows[x][6].ToString().Trim().PadLeft(21, ' ') + "|" + dtAplicacao.Rows[x][7].ToString().Trim().PadLeft(20, ' ') + "|");
                                sb.AppendLine("________________________________________________________________________________________________________________________");
                            }
                        }

                        if (dtResgate.Rows.Count > 0)
                        {
                            sb.AppendLine("");
                            sb.AppendLine(" ******** Bloco Resgate ******** ");
                            sb.AppendLine("");
                            sb.AppendLine("________________________________________________________________________________________________________________________");
                            sb.AppendLine("|Valor Aliq IRRF|Anos Carência|Valor Principal|Valor Redimento|Valor do IRRF|Ano/Mês                                   |");
                            sb.AppendLine("________________________________________________________________________________________________________________________");

                            for (int x = 0; x < dtResgate.Rows.Count; x++)
                            {
                                sb.AppendLine("|" + dtResgate.Rows[x][3].ToString().Trim().PadLeft(15, ' ') + "|" + dtResgate.Rows[x][4].ToString().Trim().PadLeft(13, ' ') + "|" + dtResgate.Rows[x][5].ToString().Trim().PadLeft(15, ' ') + "|" + dtResgate.Rows[x][6].ToString().Trim().PadLeft(15, ' ') + "|" + dtResgate.Rows[x][7].ToString().Trim().PadLeft(13, ' ') + "|" + dtResgate.Rows[x][8].ToString().Trim().PadLeft(42, ' ') + "|");
                                sb.AppendLine("________________________________________________________________________________________________________________________");
                            }

                        }

                        if (dtBeneficio.Rows.Count > 0)
                        {

                            sb.AppendLine("");
                            sb.AppendLine(" ******** Bloco Beneficio ******** ");
                            sb.AppendLine("");
                            sb.AppendLine("________________________________________________________________________________________________________________________");
                            sb.AppendLine("|CPF        |Cód Receita|Prazo   |Val Mensal Ini  |Val Bruto       |Valor Liq       |Val IRRF      |Aliq  IRRF|Mês Parc|");
                            sb.AppendLine("________________________________________________________________________________________________________________________");

                            for (int x = 0; x < dtBeneficio.Rows.Count; x++)
                            {
                                // The CPF column has commas, dashes and dots removed before
                                // padding, and only the first four characters of column 4 are
                                // kept; that value needs at least four characters, or Substring
                                // throws.
                                sb.AppendLine("|" + dtBeneficio.Rows[x][3].ToString().Trim().Replace(",", "").Replace("-", "").Replace(".", "").PadLeft(11, ' ') + "|" + dtBeneficio.Rows[x][4].ToString().Substring(0, 4).Trim().PadLeft(11, ' ') + "|" + dtBeneficio.Rows[x][5].ToString().Trim().PadLeft(8, ' ') + "|" + dtBeneficio.Rows[x][6].ToString().Trim().PadLeft(16, ' ') + "|" + dtBeneficio.Rows[x][7].ToString().Trim().PadLeft(16, ' ') + "|" + dtBeneficio.Rows[x][8].ToString().Trim().PadLeft(16, ' ') + "|" + dtBeneficio.Rows[x][9].ToString().Trim().PadLeft(14, ' ') + "|" + dtBeneficio.Rows[x][10].ToString().Trim().PadLeft(10, ' ') + "|" + dtBeneficio.Rows[x][11].ToString().Trim().PadLeft(8, ' ') + "|");
                                sb.AppendLine("________________________________________________________________________________________________________________________");
                            }
                        }


                        if (dtPortabilidade.Rows.Count > 0)
                        {
                            sb.AppendLine("");
                            sb.AppendLine(" ******** Bloco Portabilidade ******** ");
                            sb.AppendLine("");
                            sb.AppendLine("________________________________________________________________________________________________________________________");
                            sb.AppendLine("|CNPJ              |CNPB                |Valor                                                                         |");
                            sb.AppendLine("________________________________________________________________________________________________________________________");

                            for (int x = 0; x < dtPortabilidade.Rows.Count; x++)
                            {
                                // Portabilidade starts at column 4, unlike the other child tables,
                                // which start at column 3.
                                sb.AppendLine("|" + dtPortabilidade.Rows[x][4].ToString().Trim().PadLeft(18, ' ') + "|" + dtPortabilidade.Rows[x][5].ToString().Trim().PadLeft(20, ' ') + "|" + dtPortabilidade.Rows[x][6].ToString().Trim().PadLeft(78, ' ') + "|");
                                sb.AppendLine("________________________________________________________________________________________________________________________");
                            }

                        }

                    }

                }

                retorno = sb.ToString();
            }

            //Carrega Movimento.
            if (tipo.Equals("2"))
            {
                // Movement rows for the same declarant, declared party and month; each row becomes
                // one pipe-separated line using columns 11-15 and 28-32.
                SQL = "select * from movimento where id_declarante = '" + textoSql(id_declarante) + "' and id_declarado = '" + textoSql(iddeclarado) + "' and anomes = '" + textoSql(anomes) + "'";
                System.Data.DataTable dtMovimento = new System.Data.DataTable();
                dtMovimento = conn.executeQuery(SQL);

                if (dtMovimento.Rows.Count > 0)
                {
                    sb2.AppendLine("");
                    sb2.AppendLine(" ******** Dados Movimento Financeiro ******** ");
                    sb2.AppendLine("");
                    for (int i = 0; i < dtMovimento.Rows.Count; i++)
                    {
                        sb2.AppendLine($" - Pais Reportavel : {dtMovimento.Rows[i][11].ToString().Trim()} | Tipo de Conta : {dtMovimento.Rows[i][12].ToString().Trim()} | Tipo de SubConta : {dtMovimento.Rows[i][13].ToString().Trim()} | Tipo Num Conta : {dtMovimento.Rows[i][14].ToString().Trim()} | Número Conta : {dtMovimento.Rows[i][15].ToString().Trim()} | Total Credito : {dtMovimento.Rows[i][28].ToString().Trim()} | Total Debito : {dtMovimento.Rows[i][29].ToString().Trim()} | Total Credito Mesma Tit : {dtMovimento.Rows[i][30].ToString().Trim()} | Total Debito Mesma Tit : {dtMovimento.Rows[i][31].ToString().Trim()} | Valor Ult dia Mês : {dtMovimento.Rows[i][32].ToString().Trim()}");
                    }
                }

                retorno = sb2.ToString();

            }

            return retorno;
        }

        /// <summary>
        /// The search dialog is modal, so its results are read only after it closes; they overwrite
        /// the declared party's name, id and identifier even if the user closed it without
        /// choosing.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            view_pesquisa_declarado pesquisa = new view_pesquisa_declarado();
            pesquisa.id_declarante = id_declarante;
            pesquisa.idUser = idUser;
            pesquisa.ShowDialog();
            txtDeclarado.Text = pesquisa.nome;
            id_declarado = pesquisa.id;
            // Removes commas, dots, dashes, slashes and spaces so that only digits remain, e.g.
            // "123.456.789-01" becomes "12345678901".
            numni = pesquisa.numni.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
            // An 11-digit identifier sets tpni to "1", and any other length sets it to "2".
            tpni = numni.Length == 11 ? "1" : "2";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Removing the slash, commas and spaces leaves only the typed characters, so an
            // untouched masked field compares equal to "".
            string dembtxt = txtDe.Text.Replace("/", "").Replace(",", "").Replace(" ", "");
            string atembtxt = txtAte.Text.Replace("/", "").Replace(",", "").Replace(" ", "");
            string declarado = txtDeclarado.Text;

            // This checks only that fields are not empty; a partly typed period such as "2023/5"
            // passes and reaches the Substring calls in consulta unchanged.
            if (dembtxt.Equals("") || atembtxt.Equals("") || declarado.Equals(""))
            {
                MessageBox.Show("Informe os campos abaixo : " + Environment.NewLine + " - De " + Environment.NewLine + " - Até " + Environment.NewLine + " - Declarado", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Realiza a consulta
            consulta();
        }
    }
}
