/*
 * Fills a Crystal Reports viewer with one of several report layouts, chosen by the string in
 * tipo_rel and fed from the rows of the DataTable in dados. A caller constructs the form, sets
 * tipo_rel, dados and, for some layouts, nome_declarante, then shows it. The Load event calls
 * ConfiguraRelatorio, so those fields must be set before the form is first shown. Each recognized
 * report kind copies every source row into a new row of its own typed dataset, turning numeric
 * codes into Portuguese labels and amounts into two-decimal text where that kind needs it. It then
 * loads the matching .rpt file from the reports folder beside the executable, binds the filled
 * dataset and hands the document to the viewer.
 */
using efinanceira.classe;
using efinanceira.datasets;
using System;
using System.Data;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_visualizador_relatorio : Form
    {
        /// <summary>
        /// Selects the report kind by exact, case-sensitive comparison with each branch name in
        /// ConfiguraRelatorio, so a value such as "movimento" or "MOVIMENTO " matches nothing and
        /// leaves the viewer empty. It must not be null when the form loads, because Equals is
        /// called on it.
        /// </summary>
        public string tipo_rel;
        /// <summary>
        /// Written into the nome_declarante column by the PROPRIETARIO, MOVIMENTO and CAMBIO
        /// branches and into the razao column by PROTOCOLO, in place of any per-row value. The
        /// other branches that show a declarant name take it from a nome_declarante column in dados
        /// instead.
        /// </summary>
        public string nome_declarante;
        public bool salvar;
        /// <summary>
        /// Source rows for every report kind. Most branches read its columns by name, so the query
        /// that fills it must supply every column the chosen branch names, or the DataRow indexer
        /// throws. PROTOCOLOLIVRE and PROTOCOLOCONSULTA read columns by position, so for them
        /// column order matters instead.
        /// </summary>
        public DataTable dados;
        public DataTable dados2;
        public DataTable dados3;
        public DataTable dados4;
        public DataTable dados5;

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();
        public string localSave = "";
        public string protocoloLivre = "";

        /// <summary>
        /// InitializeComponent creates the docked viewer and subscribes
        /// view_visualizador_relatorio_Load to Load. No report is bound at construction, which is
        /// why the public fields can still be assigned between new and Show.
        /// </summary>
        public view_visualizador_relatorio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds and binds the report named by tipo_rel. The branches are separate if blocks
        /// rather than an else-if chain, but because each compares tipo_rel for exact equality, at
        /// most one of them runs. If none matches, nothing is loaded and the viewer stays blank.
        /// Every branch follows the same steps: create the typed dataset, add one row per source
        /// row, load the .rpt, bind the dataset and show the toolbar.
        /// </summary>
        public void ConfiguraRelatorio()
        {
            string appRoot = Application.ExecutablePath;
            // Report files are looked up in a reports folder under the executable's directory. For
            // example, a program running from C:\App loads C:\App\reports\declarante.rpt, so the
            // .rpt files must ship alongside the executable.
            string startupPath = Application.StartupPath;
            string nomeArq = "";

            // Declarant listing. It produces one text row per source row. Commas in cnpj and giin
            // become periods, so a stored "12,3" shows as "12.3". DBNull values become empty
            // strings through ToString.
            if (tipo_rel.Equals("DECLARANTES"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\declarante.rpt");
                declarante dec = new declarante();
                DataRow row = null;

                // Iterates by index over all source rows. An empty dados produces a report with no
                // detail rows rather than an error.
                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    // NewRow gives a detached row with the typed table's schema. It only becomes
                    // part of the data the report sees after Rows.Add, at the end of each
                    // iteration.
                    row = dec.DataTable.NewRow();

                    row["cnpj"] = dados.Rows[i]["cnpj"].ToString().Replace(",", ".");
                    row["nome"] = dados.Rows[i]["nome"].ToString();
                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    row["giin"] = dados.Rows[i]["giin"].ToString().ToString().Replace(",", ".");
                    row["endereco"] = dados.Rows[i]["endereco"].ToString();
                    row["municipio"] = dados.Rows[i]["municipio"].ToString();
                    row["uf"] = dados.Rows[i]["uf"].ToString();
                    row["pais"] = dados.Rows[i]["pais"].ToString();
                    row["paisres"] = dados.Rows[i]["paisres"].ToString();

                    dec.DataTable.Rows.Add(row);
                }

                // The ReportDocument is created per call and handed to the viewer as its
                // ReportSource. This method does not dispose it.
                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                // The report reads its fields from the tables of the dataset passed here, so the
                // dataset's tables and columns must match the fields the .rpt file uses.
                rel.SetDataSource(dec);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Opening report. It copies 21 columns as text, and only cpf and cpfr have commas
            // turned into periods. nome_declarante is taken from the source row here, not from the
            // form field.
            if (tipo_rel.Equals("ABERTURA"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\abertura.rpt");
                abertura aber = new abertura();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = aber.DataTable.NewRow();

                    row["semestre"] = dados.Rows[i]["semestre"].ToString();
                    row["ano"] = dados.Rows[i]["ano"].ToString();
                    row["cpf"] = dados.Rows[i]["cpf"].ToString().Replace(",", ".");
                    row["nome"] = dados.Rows[i]["nome"].ToString();
                    row["setor"] = dados.Rows[i]["setor"].ToString();
                    row["ddd"] = dados.Rows[i]["ddd"].ToString();
                    row["telefone"] = dados.Rows[i]["telefone"].ToString();
                    row["ramal"] = dados.Rows[i]["ramal"].ToString();
                    row["logradouro"] = dados.Rows[i]["logradouro"].ToString();
                    row["numero"] = dados.Rows[i]["numero"].ToString();
                    row["complemento"] = dados.Rows[i]["complemento"].ToString();
                    row["bairro"] = dados.Rows[i]["bairro"].ToString();
                    row["cep"] = dados.Rows[i]["cep"].ToString();
                    row["municipio"] = dados.Rows[i]["municipio"].ToString();
                    row["uf"] = dados.Rows[i]["uf"].ToString();
                    row["cpfr"] = dados.Rows[i]["cpfr"].ToString().Replace(",", ".");
                    row["setorr"] = dados.Rows[i]["setorr"].ToString();
                    row["dddr"] = dados.Rows[i]["dddr"].ToString();
                    row["telefoner"] = dados.Rows[i]["telefoner"].ToString();
                    row["ramalr"] = dados.Rows[i]["ramalr"].ToString();
                    row["nome_declarante"] = dados.Rows[i]["nome_declarante"].ToString();

                    aber.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(aber);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Closing report. It takes semestre, ano, nome_declarante and the two reporting flags
            // as text, and translates the situacao code into a label.
            if (tipo_rel.Equals("FECHAMENTO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\fechamento.rpt");
                fechamento fec = new fechamento();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = fec.DataTable.NewRow();

                    // situacao arrives as a code string and is replaced by a label. Codes 0, 1, 2,
                    // 3 and 5 are mapped; any other value, such as "4" or an empty string, passes
                    // through unchanged. The checks run one after another, but once a label is
                    // assigned no later check can match, because no label is a single digit.
                    string tipemov = dados.Rows[i]["situacao"].ToString();
                    if (tipemov.Equals("0"))
                    {
                        tipemov = "Não se aplica";
                    }
                    if (tipemov.Equals("1"))
                    {
                        tipemov = "Extinção";
                    }
                    if (tipemov.Equals("2"))
                    {
                        tipemov = "Fusão";
                    }
                    if (tipemov.Equals("3"))
                    {
                        tipemov = "Incorporação/Incorporada";
                    }
                    if (tipemov.Equals("5"))
                    {
                        tipemov = "Cisão Total";
                    }

                    row["semestre"] = dados.Rows[i]["semestre"].ToString();
                    row["ano"] = dados.Rows[i]["ano"].ToString();
                    row["nome_declarante"] = dados.Rows[i]["nome_declarante"].ToString();
                    row["situacao"] = tipemov;
                    row["reportarcrs"] = dados.Rows[i]["reportarcrs"].ToString();
                    row["reportarfatca"] = dados.Rows[i]["reportarfatca"].ToString();

                    fec.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(fec);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Sponsored-entity report. Commas in cnpj and giin become periods, and nome_declarante
            // comes from the source row.
            if (tipo_rel.Equals("PATROCINADO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\patrocinado.rpt");
                patrocinado pat = new patrocinado();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = pat.DataTable.NewRow();

                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    row["nome_declarante"] = dados.Rows[i]["nome_declarante"].ToString();
                    row["cnpj"] = dados.Rows[i]["cnpj"].ToString().Replace(",", ".");
                    row["giin"] = dados.Rows[i]["giin"].ToString().Replace(",", ".");
                    row["nome"] = dados.Rows[i]["nome"].ToString();
                    row["endereco"] = dados.Rows[i]["endereco"].ToString();
                    row["municipio"] = dados.Rows[i]["municipio"].ToString();
                    row["uf"] = dados.Rows[i]["uf"].ToString();
                    row["pais"] = dados.Rows[i]["pais"].ToString();
                    row["paisres"] = dados.Rows[i]["paisres"].ToString();

                    pat.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(pat);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Intermediary report. tpni is copied as received, while giin and numni have commas
            // turned into periods.
            if (tipo_rel.Equals("INTERMEDIARIO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\intermediario.rpt");
                intermediario int1 = new intermediario();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = int1.DataTable.NewRow();

                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    row["nome_declarante"] = dados.Rows[i]["nome_declarante"].ToString();
                    row["giin"] = dados.Rows[i]["giin"].ToString().Replace(",", ".");
                    row["tpni"] = dados.Rows[i]["tpni"].ToString();
                    row["numni"] = dados.Rows[i]["numni"].ToString().Replace(",", ".");
                    row["nome"] = dados.Rows[i]["nome"].ToString();
                    row["endereco"] = dados.Rows[i]["endereco"].ToString();
                    row["municipio"] = dados.Rows[i]["municipio"].ToString();
                    row["uf"] = dados.Rows[i]["uf"].ToString();
                    row["pais"] = dados.Rows[i]["pais"].ToString();
                    row["paisres"] = dados.Rows[i]["paisres"].ToString();

                    int1.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(int1);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Declared-person report. numni and numnif have commas replaced by periods. Dates and
            // countries are copied as the source renders them, with no date formatting applied
            // here.
            if (tipo_rel.Equals("DECLARADO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\declarado.rpt");
                declarado decla = new declarado();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = decla.DataTable.NewRow();

                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    row["nome_declarante"] = dados.Rows[i]["nome_declarante"].ToString();
                    row["tpni"] = dados.Rows[i]["tpni"].ToString();
                    row["numni"] = dados.Rows[i]["numni"].ToString().Replace(",", ".");
                    row["tpdecla"] = dados.Rows[i]["tpdecla"].ToString();
                    row["numnif"] = dados.Rows[i]["numnif"].ToString().Replace(",", ".");
                    row["paisnif"] = dados.Rows[i]["paisnif"].ToString();
                    row["nome"] = dados.Rows[i]["nome"].ToString();
                    row["dtnasc"] = dados.Rows[i]["dtnasc"].ToString();
                    row["endereco"] = dados.Rows[i]["endereco"].ToString();
                    row["paisend"] = dados.Rows[i]["paisend"].ToString();
                    row["paisres"] = dados.Rows[i]["paisres"].ToString();
                    row["paisnac"] = dados.Rows[i]["paisnac"].ToString();

                    decla.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(decla);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Owner report. It reads the same kinds of identification columns as DECLARADO plus
            // nome_declarado and reporta.
            if (tipo_rel.Equals("PROPRIETARIO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\proprietario.rpt");
                proprietario prop = new proprietario();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = prop.DataTable.NewRow();

                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    // The declarant name comes from the form field for every row, so all rows show
                    // the same name.
                    row["nome_declarante"] = nome_declarante;
                    row["nome_declarado"] = dados.Rows[i]["nome_declarado"].ToString();
                    row["tpni"] = dados.Rows[i]["tpni"].ToString();
                    row["numni"] = dados.Rows[i]["numni"].ToString().Replace(",", ".");
                    row["numnif"] = dados.Rows[i]["numnif"].ToString().Replace(",", ".");
                    row["paisnif"] = dados.Rows[i]["paisnif"].ToString();
                    row["nome"] = dados.Rows[i]["nome"].ToString();
                    row["dtnasc"] = dados.Rows[i]["dtnasc"].ToString();
                    row["endereco"] = dados.Rows[i]["endereco"].ToString();
                    row["paisend"] = dados.Rows[i]["paisend"].ToString();
                    row["paisres"] = dados.Rows[i]["paisres"].ToString();
                    row["paisnac"] = dados.Rows[i]["paisnac"].ToString();
                    row["reporta"] = dados.Rows[i]["reporta"].ToString();

                    prop.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(prop);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Financial-movement report. Three code columns are turned into labels, and six amount
            // columns are turned into formatted text.
            if (tipo_rel.Equals("MOVIMENTO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\movimento.rpt");
                movimento mov = new movimento();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = mov.DataTable.NewRow();

                    // Account type codes 1 to 5 become labels; for example, "3" becomes "Conta de
                    // Investimento". Any other value stays as received.
                    string tipoconta = dados.Rows[i]["tipoconta"].ToString();
                    switch (tipoconta)
                    {
                        case "1":
                            tipoconta = "Conta de Depósito";
                            break;
                        case "2":
                            tipoconta = "Conta de Custódia";
                            break;
                        case "3":
                            tipoconta = "Conta de Investimento";
                            break;
                        case "4":
                            tipoconta = "Conta de Seguro ou Previdência";
                            break;
                        case "5":
                            tipoconta = "Consórcio";
                            break;
                    }

                    // Subtype codes are three-digit strings whose first digit matches the account
                    // type, for example "102" becomes "Conta Poupança". Unlisted codes such as
                    // "105" remain as the raw code.
                    string subtipoconta = dados.Rows[i]["subtipoconta"].ToString();
                    switch (subtipoconta)
                    {
                        case "101":
                            subtipoconta = "Conta Corrente";
                            break;
                        case "102":
                            subtipoconta = "Conta Poupança";
                            break;
                        case "103":
                            subtipoconta = "Conta de Caução";
                            break;
                        case "104":
                            subtipoconta = "Conta de Consignação em Pagamento";
                            break;
                        case "198":
                            subtipoconta = "FGTS";
                            break;
                        case "199":
                            subtipoconta = "Demais Contas de Depósito";
                            break;
                        case "201":
                            subtipoconta = "Custódia em Ações";
                            break;
                        case "202":
                            subtipoconta = "Debêntures";
                            break;
                        case "203":
                            subtipoconta = "Derivativos";
                            break;
                        case "299":
                            subtipoconta = "Demais Contas de Custódia";
                            break;
                        case "301":
                            subtipoconta = "Fundos de Investimento";
                            break;
                        case "302":
                            subtipoconta = "Clube de Investimento";
                            break;
                        case "303":
                            subtipoconta = "Fundo de Investimento por Conta e Ordem ou Intermediário";
                            break;
                        case "399":
                            subtipoconta = "Demais Contas de Investimento";
                            break;
                        case "401":
                            subtipoconta = "Seguros";
                            break;
                        case "402":
                            subtipoconta = "Previdência";
                            break;
                        case "499":
                            subtipoconta = "Demais Produtos de Seguro, Previdência ou Assemelhados";
                            break;
                        case "599":
                            subtipoconta = "Consórcio de Bens ou Serviços";
                            break;
                    }

                    // Relationship codes 1 to 7 become labels, for example "5" becomes
                    // "Beneficiário Final". Other values pass through unchanged.
                    string tiporeldecla = dados.Rows[i]["tiporeldecla"].ToString();
                    switch (tiporeldecla)
                    {
                        case "1":
                            tiporeldecla = "Titular";
                            break;
                        case "2":
                            tiporeldecla = "Procurador";
                            break;
                        case "3":
                            tiporeldecla = "Representante legal";
                            break;
                        case "4":
                            tiporeldecla = "Intermediado";
                            break;
                        case "5":
                            tiporeldecla = "Beneficiário Final";
                            break;
                        case "6":
                            tiporeldecla = "Doador - Empréstimo de TVM BTC";
                            break;
                        case "7":
                            tiporeldecla = "Tomador - Empréstimo de TVM BTC";
                            break;
                    }

                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    // As in PROPRIETARIO, the declarant name is the form field, not a column of
                    // dados.
                    row["nome_declarante"] = nome_declarante;
                    row["nome_declarado"] = dados.Rows[i]["nome_declarado"].ToString();
                    row["anomes"] = dados.Rows[i]["anomes"].ToString();
                    row["reportavel"] = dados.Rows[i]["reportavel"].ToString();
                    row["tipoconta"] = tipoconta;
                    row["subtipoconta"] = subtipoconta;
                    row["tiponumconta"] = dados.Rows[i]["tiponumconta"].ToString();
                    row["numeroconta"] = dados.Rows[i]["numeroconta"].ToString();
                    row["tiporeldecla"] = tiporeldecla;
                    row["nomeint"] = dados.Rows[i]["nomeint"].ToString();
                    row["giinint"] = dados.Rows[i]["giinint"].ToString().Replace(",", ".");
                    row["tpniint"] = dados.Rows[i]["tpniint"].ToString();
                    row["numniint"] = dados.Rows[i]["numniint"].ToString().Replace(",", ".");
                    row["numtitular"] = dados.Rows[i]["numtitular"].ToString();
                    row["dtencerramento"] = dados.Rows[i]["dtencerramento"].ToString();
                    row["nomepat"] = dados.Rows[i]["nomepat"].ToString();
                    row["giinpat"] = dados.Rows[i]["giinpat"].ToString();
                    row["cnpjpat"] = dados.Rows[i]["cnpjpat"].ToString().Replace(",", ".");

                    double totcre = dados.Rows[i].IsNull("totalcredito") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totalcredito"]);
                    double totdeb = dados.Rows[i].IsNull("totaldebito") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totaldebito"]);
                    double totcrem = dados.Rows[i].IsNull("totalcreditom") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totalcreditom"]);
                    double totdebm = dados.Rows[i].IsNull("totaldebitom") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totaldebitom"]);
                    double totvalult = dados.Rows[i].IsNull("valorultdia") ? 0 : System.Convert.ToDouble(dados.Rows[i]["valorultdia"]);
                    double totpagacu = dados.Rows[i].IsNull("totalpagacum") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totalpagacum"]);

                    // The n2 format gives two decimals with group separators in the current
                    // culture. For example, 1234.5 becomes "1,234.50" under en-US or "1.234,50"
                    // under pt-BR, and a null amount shows as "0.00" or "0,00". The report
                    // therefore receives text, not numbers.
                    row["totalcredito"] = totcre.ToString("n2");
                    row["totaldebito"] = totdeb.ToString("n2");
                    row["totalcreditom"] = totcrem.ToString("n2");
                    row["totaldebitom"] = totdebm.ToString("n2");
                    row["valorultdia"] = totvalult.ToString("n2");
                    row["totalpagacum"] = totpagacu.ToString("n2");

                    mov.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(mov);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Exchange report. It takes code, period and declared name as text, with
            // nome_declarante from the form field. Purchase, sale and transfer totals get the same
            // null-to-zero and n2 treatment as in MOVIMENTO.
            if (tipo_rel.Equals("CAMBIO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\cambio.rpt");
                cambio mov = new cambio();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = mov.DataTable.NewRow();

                    row["codigo"] = dados.Rows[i]["codigo"].ToString();
                    row["anomes"] = dados.Rows[i]["anomes"].ToString();
                    row["nome_declarante"] = nome_declarante;
                    row["nome_declarado"] = dados.Rows[i]["nome_declarado"].ToString();

                    double totvalCom = dados.Rows[i].IsNull("totalcompra") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totalcompra"]);
                    double totvalven = dados.Rows[i].IsNull("totalvenda") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totalvenda"]);
                    double totvaltra = dados.Rows[i].IsNull("totaltransf") ? 0 : System.Convert.ToDouble(dados.Rows[i]["totaltransf"]);

                    row["totalcompra"] = totvalCom.ToString("n2");
                    row["totalvenda"] = totvalven.ToString("n2");
                    row["totaltransf"] = totvaltra.ToString("n2");

                    mov.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(mov);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Processing-receipt report. There is one row per processed event, and the event code
            // is translated into a label.
            if (tipo_rel.Equals("PROTOCOLO"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\protocolo.rpt");
                protocolo prot = new protocolo();
                DataRow row = null;
                string vnome = "";
                string vanomes = "";
                string trev = "";

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = prot.DataTable.NewRow();

                    // tpeve is a three-digit event code turned into an upper-case label; for
                    // example, "003" becomes "MOVIMENTO FINANCEIRO". Codes 000 to 011 are mapped,
                    // and anything else stays as received.
                    string valTP = dados.Rows[i]["tpeve"].ToString();
                    if (valTP.Equals("001")) valTP = "DECLARENTE";
                    if (valTP.Equals("002")) valTP = "ABERTURA";
                    if (valTP.Equals("003")) valTP = "MOVIMENTO FINANCEIRO";
                    if (valTP.Equals("004")) valTP = "MOVIMENTO PREVIDÊNCIA PRIVADA";
                    if (valTP.Equals("005")) valTP = "FECHAMENTO";
                    if (valTP.Equals("006")) valTP = "EXCLUSÃO";
                    if (valTP.Equals("007")) valTP = "INTERMEDIÁRIO";
                    if (valTP.Equals("008")) valTP = "PATROCINADO";
                    if (valTP.Equals("009")) valTP = "EXCLUSÃO FINANCEIRA";
                    if (valTP.Equals("010")) valTP = "RERCT";
                    if (valTP.Equals("011")) valTP = "MOVIMENTO ANUAL";
                    if (valTP.Equals("000")) valTP = "INDEFINIDO";

                    trev = valTP;

                    row["ideve"] = dados.Rows[i]["ideve"].ToString();
                    row["cnpj"] = dados.Rows[i]["cnpj"].ToString().Replace(",", ".");
                    row["dhproc"] = dados.Rows[i]["dhproc"].ToString();
                    row["tpeve"] = valTP;
                    row["hash"] = dados.Rows[i]["hash"].ToString();
                    row["numrec"] = dados.Rows[i]["numrec"].ToString();
                    row["cdret"] = dados.Rows[i]["cdret"].ToString();
                    row["descret"] = dados.Rows[i]["descret"].ToString();
                    row["ocortp"] = dados.Rows[i]["ocortp"].ToString();
                    row["ocorcod"] = dados.Rows[i]["ocorcod"].ToString();
                    row["ocordesc"] = dados.Rows[i]["ocordesc"].ToString();

                    string valnome = "";

                    // The name is the first non-empty value among nome_declarado, nome_declaradoC
                    // and nome_declaradoP. For example, "", "", "N" gives "N", and three empty
                    // values give "". A later column is read only when the earlier ones are empty,
                    // and DBNull counts as empty because its ToString is "".
                    if (!dados.Rows[i]["nome_declarado"].ToString().Equals(""))
                        valnome = dados.Rows[i]["nome_declarado"].ToString();

                    else if (!dados.Rows[i]["nome_declaradoC"].ToString().Equals(""))
                        valnome = dados.Rows[i]["nome_declaradoC"].ToString();

                    else if (!dados.Rows[i]["nome_declaradoP"].ToString().Equals(""))
                        valnome = dados.Rows[i]["nome_declaradoP"].ToString();

                    vnome = valnome;

                    string anomes = "";

                    // The period follows the same first-non-empty rule over anomes, anomesC and
                    // anomesP.
                    if (!dados.Rows[i]["anomes"].ToString().Equals(""))
                        anomes = dados.Rows[i]["anomes"].ToString();

                    else if (!dados.Rows[i]["anomesC"].ToString().Equals(""))
                        anomes = dados.Rows[i]["anomesC"].ToString();

                    else if (!dados.Rows[i]["anomesP"].ToString().Equals(""))
                        anomes = dados.Rows[i]["anomesP"].ToString();

                    vanomes = anomes;

                    row["nome"] = valnome;
                    row["numni"] = dados.Rows[i]["numni"].ToString();
                    row["anomes"] = anomes;
                    // Opening and closing events (codes 002 and 005) get blank nome, numni and
                    // anomes, overwriting the values set just above. This test compares against
                    // the label, not the code, so it must stay after the code-to-label mapping.
                    if (valTP.Equals("ABERTURA") || valTP.Equals("FECHAMENTO"))
                    {
                        row["nome"] = "";
                        row["numni"] = "";
                        row["anomes"] = "";
                    }
                    // The razao column always takes the form field, whatever the row holds.
                    row["razao"] = nome_declarante;

                    prot.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(prot);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Totals summary. Unlike MOVIMENTO and CAMBIO, the amounts are copied with plain
            // ToString and no n2 formatting or null-to-zero step. They appear as the source column
            // renders them, and DBNull shows as an empty string. Only cnpj has commas replaced.
            if (tipo_rel.Equals("SOMA"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\somatoria.rpt");
                somatoria soma = new somatoria();
                DataRow row = null;

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    row = soma.DataTable.NewRow();

                    row["cnpj"] = dados.Rows[i]["cnpj"].ToString().Replace(",", ".");
                    row["razao"] = dados.Rows[i]["razao"].ToString();
                    row["data"] = dados.Rows[i]["data"].ToString();
                    row["totcredito"] = dados.Rows[i]["totcredito"].ToString();
                    row["totdebito"] = dados.Rows[i]["totdebito"].ToString();
                    row["totcreditom"] = dados.Rows[i]["totcreditom"].ToString();
                    row["totdebitom"] = dados.Rows[i]["totdebitom"].ToString();
                    row["totvalultdia"] = dados.Rows[i]["totvalultdia"].ToString();
                    row["totpagacum"] = dados.Rows[i]["totpagacum"].ToString();

                    row["totcompra"] = dados.Rows[i]["totcompra"].ToString();
                    row["totvenda"] = dados.Rows[i]["totvenda"].ToString();
                    row["tottransf"] = dados.Rows[i]["tottransf"].ToString();

                    row["sdIniPri"] = dados.Rows[i]["sdIniPri"].ToString();
                    row["sdIniRen"] = dados.Rows[i]["sdIniRen"].ToString();
                    row["sdFinPri"] = dados.Rows[i]["sdFinPri"].ToString();
                    row["sdFinRen"] = dados.Rows[i]["sdFinRen"].ToString();

                    row["totContri"] = dados.Rows[i]["totContri"].ToString();
                    row["totManu"] = dados.Rows[i]["totManu"].ToString();
                    row["totPartPf"] = dados.Rows[i]["totPartPf"].ToString();
                    row["totPartPj"] = dados.Rows[i]["totPartPj"].ToString();
                    row["totPrincipal"] = dados.Rows[i]["totPrincipal"].ToString();
                    row["totRendimento"] = dados.Rows[i]["totRendimento"].ToString();
                    row["totIrrf"] = dados.Rows[i]["totIrrf"].ToString();
                    row["totMensal"] = dados.Rows[i]["totMensal"].ToString();
                    row["totBruto"] = dados.Rows[i]["totBruto"].ToString();
                    row["totLiqui"] = dados.Rows[i]["totLiqui"].ToString();
                    row["totIrrfB"] = dados.Rows[i]["totIrrfB"].ToString();
                    row["totValor"] = dados.Rows[i]["totValor"].ToString();

                    soma.DataTable.Rows.Add(row);
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(soma);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Free-form receipt. Source columns are read by position 0 to 8, so dados must keep
            // that column order regardless of column names.
            if (tipo_rel.Equals("PROTOCOLOLIVRE"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\protocoloLivre.rpt");
                dadosRecibo prot = new dadosRecibo();

                for (int i = 0; i < dados.Rows.Count; i++)
                {
                    DataRow row = null;
                    row = prot.DataTable.NewRow();

                    // Only the first source row fills the header fields: datahora, cnpj, tipomov,
                    // tiponi, ni, nome and anomes. Every later row sets just situacao and
                    // dadosprev from positions 7 and 8 and leaves the header columns unset. For
                    // example, three source rows give three dataset rows, and only the first
                    // carries header data.
                    if (i == 0)
                    {
                        row["datahora"] = dados.Rows[i][0].ToString();
                        row["cnpj"] = dados.Rows[i][1].ToString();
                        row["tipomov"] = dados.Rows[i][2].ToString();
                        row["tiponi"] = dados.Rows[i][3].ToString();
                        row["ni"] = dados.Rows[i][4].ToString();
                        row["nome"] = dados.Rows[i][5].ToString();
                        row["anomes"] = dados.Rows[i][6].ToString();
                        row["situacao"] = dados.Rows[i][7].ToString();
                        row["dadosprev"] = dados.Rows[i][8].ToString();
                        prot.DataTable.Rows.Add(row);
                    }
                    else
                    {
                        row["situacao"] = dados.Rows[i][7].ToString();
                        row["dadosprev"] = dados.Rows[i][8].ToString();
                        prot.DataTable.Rows.Add(row);
                    }
                }

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(prot);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }

            // Query receipt. A single output row is built from positions 0 to 3 of the first
            // source row, and any further rows are ignored.
            if (tipo_rel.Equals("PROTOCOLOCONSULTA"))
            {
                nomeArq = System.IO.Path.Combine(startupPath, @"reports\protocoloConsulta.rpt");
                protocoloConsulta prot = new protocoloConsulta();
                DataRow row = null;

                // dados needs at least one row here, because Rows[0] on an empty table throws
                // IndexOutOfRangeException before the report is loaded.
                row = prot.DataTable.NewRow();
                row["datahora"] = dados.Rows[0][0].ToString();
                row["cnpj"] = dados.Rows[0][1].ToString();
                row["tipo"] = dados.Rows[0][2].ToString();
                row["info"] = dados.Rows[0][3].ToString();

                prot.DataTable.Rows.Add(row);

                CrystalDecisions.CrystalReports.Engine.ReportDocument rel = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rel.Load(nomeArq);
                rel.SetDataSource(prot);
                this.crystalReportViewer.ReportSource = rel;
                this.crystalReportViewer.DisplayToolbar = true;
            }
        }
        
        /// <summary>
        /// Runs when the form loads, before it is first displayed. The report is built from
        /// whatever tipo_rel, dados and nome_declarante hold at that moment, so changing them
        /// afterwards does not rebuild it.
        /// </summary>
        private void view_visualizador_relatorio_Load(object sender, EventArgs e)
        {
            ConfiguraRelatorio();

        }
    }
}
