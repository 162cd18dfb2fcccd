/*
 * Builds e-Financeira private-pension movement events (evtMovPP) for the declared persons listed
 * in dtDados and writes them to batch XML files. For each input row, Processa loads that person's
 * previdencia rows for the declarant and month, and turns each row's aplicacao, resgate, beneficio
 * and portabilidade rows into child elements. It then tags every row it used with the event
 * number. One MySQL connection, opened in the constructor, serves every query through the
 * NoCloseConn helpers and is closed in the finally block. Events collect in a string that is
 * written out every 50 events, and once more when every input row has been handled.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Xml;

namespace efinanceira.classe
{
    public class ProcessaBlocoPrevXML
    {
        string versao = "2";
        string id_declarante = "";
        string anomes = "";
        string transmissao = "";
        string ambiente = "";
        string aplicacao = "";
        string localSave = "";
        /// <summary>
        /// Seed for event numbers; Processa increments it before each input row, so the first event
        /// gets idIniDistri plus one.
        /// </summary>
        int idIniDistri = 0;
        string cnpjDeclarante = "";

        MySql.Data.MySqlClient.MySqlConnection connopen;
        System.Data.DataTable dtDados;
        Conexao conn;
        /// <summary>
        /// Opens the connection during construction. dtDadosIN must carry the row id in column 0
        /// and id_declarado in column 2.
        /// </summary>
        public ProcessaBlocoPrevXML(DataTable dtDadosIN, string cnpjDeclarante, string versao, string id_declarante, string anomes, string transmissao, string ambiente, string aplicacao, string localSave, int idIniDistri)
        {
            this.dtDados = dtDadosIN;
            this.cnpjDeclarante = cnpjDeclarante;
            this.id_declarante = id_declarante;
            this.anomes = anomes;
            this.transmissao = transmissao;
            this.ambiente = ambiente;
            this.aplicacao = aplicacao;
            this.localSave = localSave;
            this.versao = versao;
            this.idIniDistri = idIniDistri;
            this.conn = new Conexao();
            connopen = conn.AbriConexaoMySql();
        }


        public void Processa()
        {
            // Holds each id_declarado already seen in this run; it is used to skip repeated
            // persons.
            ArrayList arr = new ArrayList();
            string evento = "";
            string xml = "";
            string eventoXml = "";
            int count = 0;
            // count_lote_name numbers this run's batch files starting at 1; count is the number of
            // events waiting in the current batch.
            int count_lote_name = 0;
            // Counts input rows that were either turned into an event or skipped; it decides when
            // the last partial batch is written.
            int contstats = 0;
            // Reopens the connection if an earlier Processa call closed it in its finally block.
            if (connopen.State != ConnectionState.Open)
                connopen = conn.AbriConexaoMySql();
            try
            {

            // Strips separators, so 12.345.678/0001-99 becomes 12345678000199.
            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

            // versao is replaced by the complete verAplic element placed in each event header; any
            // value other than 1 produces the form ending in 2.
            if (this.versao.Equals("1"))
            {
                versao = "<verAplic>00000000000000000001</verAplic>";
            }
            else
            {
                versao = "<verAplic>00000000000000000002</verAplic>";
            }

            bool processado = false;
            for (int countLinha = 0; countLinha < dtDados.Rows.Count; countLinha++)
            {
                // Incremented for every input row, whether skipped or not, so event numbers can
                // have gaps.
                this.idIniDistri++;
                // Loads all previdencia rows for this declarant, month and declared person; every
                // one of them goes into the same event.
                string str = "Select * From previdencia where id_declarante = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.id_declarante ?? "") + "' and anomes = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.anomes ?? "") + "' and id_declarado = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.dtDados.Rows[countLinha][2].ToString()) + "'";
                System.Data.DataTable dtPrevPriv = new System.Data.DataTable();
                dtPrevPriv = conn.executeQueryNoCloseConn(str, connopen);

                // A repeat is skipped only when the person has more than one previdencia row and
                // was already seen. For example, the same person listed twice with three rows
                // yields one event containing three infoPrevPriv blocks. With a single row, the
                // second listing is processed again.
                if (dtPrevPriv.Rows.Count > 1 && arr.Contains(this.dtDados.Rows[countLinha][2].ToString()))
                {
                    processado = true;
                    contstats++;
                }
                else
                {
                    arr.Add(this.dtDados.Rows[countLinha][2].ToString());
                    processado = false;
                }
                
                if (processado == false)
                {
                    // The event number is the counter padded to 18 digits, so 42 gives
                    // 000000000000000042. It forms both ID attributes and is stored back in
                    // previdencia and controle.
                    evento = idIniDistri.ToString().PadLeft(18, '0');

                    System.Data.DataTable dtDeclarado = new System.Data.DataTable();
                    string stmDados = "Select tpni,numni,nome from declarado where id = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.dtDados.Rows[countLinha][2].ToString()) + "'";
                    dtDeclarado = conn.executeQueryNoCloseConn(stmDados, connopen);
                    string Prev = "";
                    // anoMesCaixa comes from the first previdencia row with slashes removed; if
                    // the query returned no rows, Rows[0] throws.
                    string AnoMesCompleta = dtPrevPriv.Rows[0][4].ToString().Replace("/", "");
                    for (int previd = 0; previd < dtPrevPriv.Rows.Count; previd++)
                    {
                        string id_principal = dtPrevPriv.Rows[previd][0].ToString();
                        string anomes = dtPrevPriv.Rows[previd][4].ToString().Replace("/", "");
                        string numProposta = dtPrevPriv.Rows[previd][5].ToString();
                        string numProcesso = dtPrevPriv.Rows[previd][6].ToString();
                        // tpProduto keeps the first two characters and the tax option the first
                        // one, and Substring throws when the stored value is shorter. tpPlano uses
                        // Take(2) instead, which accepts short or empty values.
                        string tpProd = dtPrevPriv.Rows[previd][7].ToString().Substring(0, 2);
                        string opTrib = dtPrevPriv.Rows[previd][14].ToString().Substring(0, 1);
                        string tpPlano = new string(dtPrevPriv.Rows[previd][8].ToString().Take(2).ToArray());
                        string vlrPSal = dtPrevPriv.Rows[previd][9].ToString();
                        string vlrRSal = dtPrevPriv.Rows[previd][10].ToString();
                        string vlrPFinal = dtPrevPriv.Rows[previd][11].ToString();
                        string vlrRFinal = dtPrevPriv.Rows[previd][12].ToString();

                        //plano
                        string PlanoFechado = dtPrevPriv.Rows[previd][18].ToString();
                        string vltPF = dtPrevPriv.Rows[previd][19].ToString();
                        string tpPlanoFechado = dtPrevPriv.Rows[previd][20].ToString();

                        string Plano = "";

                        // The plan CNPJ is reduced to digits by the same stripping used for the
                        // declarant CNPJ.
                        vltPF = vltPF.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                        // A Plano element is written only when at least one plan field has data.
                        // planoFechado defaults to 0, and when it is 0 the cnpjPlano and
                        // tpPlanoFechado parts are dropped, giving for example
                        // <Plano><tpPlano>01</tpPlano><planoFechado>0</planoFechado></Plano>.
                        if (!tpPlano.Equals("") || !PlanoFechado.Equals("") || !vltPF.Equals("") || !tpPlanoFechado.Equals(""))
                        {
                            tpPlano = !tpPlano.Equals("") ? "<tpPlano>" + tpPlano + "</tpPlano>" : "";
                            PlanoFechado = !PlanoFechado.Equals("") ? "<planoFechado>" + PlanoFechado.Substring(0, 1) + "</planoFechado>" : "<planoFechado>0</planoFechado>";
                            vltPF = !vltPF.Equals("") ? "<cnpjPlano>" + vltPF + "</cnpjPlano>" : "";
                            tpPlanoFechado = !tpPlanoFechado.Equals("") ? "<tpPlanoFechado>" + tpPlanoFechado.Substring(0, 1) + "</tpPlanoFechado>" : "";
                            if (PlanoFechado.Equals("<planoFechado>0</planoFechado>"))
                            {
                                vltPF = "";
                                tpPlanoFechado = "";
                            }
                            Plano = "<Plano>" + tpPlano + PlanoFechado + vltPF + tpPlanoFechado + "</Plano>";
                        }

                        string aplic = "";
                        string aplicstm = "Select valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart from aplicacao where id_previdencia = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id_principal) + "'";
                        System.Data.DataTable dtAplicacao1 = new System.Data.DataTable();
                        dtAplicacao1 = conn.executeQueryNoCloseConn(aplicstm, connopen);
                        // Writes one aplic element per aplicacao row, in query order; the cnpj
                        // child appears only when the stripped participant CNPJ is not empty.
                        for (int countAP1 = 0; countAP1 < dtAplicacao1.Rows.Count; countAP1++)
                        {
                            string cnppart = dtAplicacao1.Rows[countAP1][4].ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                            string cnpjAUX1 = cnppart.Equals("") ? "" : "<cnpj>" + cnppart + "</cnpj>";
                            aplic = aplic + "<aplic><vlrContribuicao>" + dtAplicacao1.Rows[countAP1][0].ToString() + "</vlrContribuicao><vlrCarregamento>" + dtAplicacao1.Rows[countAP1][1].ToString()
                                + "</vlrCarregamento><vlrPartPF>" + dtAplicacao1.Rows[countAP1][2].ToString() + "</vlrPartPF><vlrPartPJ>" + dtAplicacao1.Rows[countAP1][3].ToString() + "</vlrPartPJ>" + cnpjAUX1 + "</aplic>";
                        }

                        string resg = "";
                        string resgstm = "Select valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf from resgate where id_previdencia = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id_principal) + "'";
                        System.Data.DataTable dtResgate = new System.Data.DataTable();
                        dtResgate = conn.executeQueryNoCloseConn(resgstm, connopen);
                        // Writes one resg element per resgate row, with values copied exactly as
                        // stored.
                        for (int countAP1 = 0; countAP1 < dtResgate.Rows.Count; countAP1++)
                        {
                            resg = resg + "<resg><vlrAliquotaIRRF>" + dtResgate.Rows[countAP1][0].ToString() + "</vlrAliquotaIRRF><numAnosCarencia>" + dtResgate.Rows[countAP1][1].ToString()
                                + "</numAnosCarencia><vlrResgatePrincipal>" + dtResgate.Rows[countAP1][2].ToString() + "</vlrResgatePrincipal><vlrResgateRendimentos>" + dtResgate.Rows[countAP1][3].ToString()
                                + "</vlrResgateRendimentos><vlrIRRF>" + dtResgate.Rows[countAP1][4].ToString() + "</vlrIRRF></resg>";

                        }
                        string benef = "";
                        string benefstm = "Select cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc from beneficio where id_previdencia = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id_principal) + "'";
                        System.Data.DataTable dtBeneficio = new System.Data.DataTable();
                        dtBeneficio = conn.executeQueryNoCloseConn(benefstm, connopen);
                        // Writes one benef element per beneficio row; tpNI is always 1, the CPF
                        // loses its separators and CodReceita keeps its first four characters,
                        // throwing if it has fewer.
                        for (int countAP1 = 0; countAP1 < dtBeneficio.Rows.Count; countAP1++)
                        {
                            benef = benef + "<benef><tpNI>1</tpNI><NIParticipante>" + dtBeneficio.Rows[countAP1][0].ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIParticipante><CodReceita>"
                                + dtBeneficio.Rows[countAP1][1].ToString().Substring(0, 4) + "</CodReceita><PrazoVigencia>" + dtBeneficio.Rows[countAP1][2].ToString() + "</PrazoVigencia><vlrMensalInicial>"
                                + dtBeneficio.Rows[countAP1][3].ToString() + "</vlrMensalInicial><vlrBruto>" + dtBeneficio.Rows[countAP1][4].ToString() + "</vlrBruto><vlrLiquido>"
                                + dtBeneficio.Rows[countAP1][5].ToString() + "</vlrLiquido><vlrIRRF>" + dtBeneficio.Rows[countAP1][6].ToString() + "</vlrIRRF><vlrAliquotaIRRF>"
                                + dtBeneficio.Rows[countAP1][7].ToString() + "</vlrAliquotaIRRF><competenciaPgto>" + dtBeneficio.Rows[countAP1][8].ToString() + "</competenciaPgto></benef>";

                        }

                        string port = "";
                        string portstm = "Select indicativo,cnpj,cnpb,valor from portabilidade where id_previdencia = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id_principal) + "'";
                        System.Data.DataTable dtPort = new System.Data.DataTable();
                        dtPort = conn.executeQueryNoCloseConn(portstm, connopen);
                        // Writes one portabilidade element per row; indPortabilidade keeps the
                        // first character and the CNPJ loses its separators.
                        for (int countAP1 = 0; countAP1 < dtPort.Rows.Count; countAP1++)
                        {
                            string cnpjAUX = dtPort.Rows[countAP1][1].ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();

                            port = port + "<portabilidade><indPortabilidade>" + dtPort.Rows[countAP1][0].ToString().Substring(0, 1) + "</indPortabilidade><CNPJ>"
                                + cnpjAUX + "</CNPJ><CNPB_numProcesso>" + dtPort.Rows[countAP1][2].ToString() + "</CNPB_numProcesso><vlrPortabilidade>"
                                + dtPort.Rows[countAP1][3].ToString() + "</vlrPortabilidade></portabilidade>";

                        }

                        // opcaoTributacao is left out when the character is blank or 0.
                        string opTribAUX = (opTrib.Trim().Equals("") || opTrib.Equals("0")) ? "" : "<opcaoTributacao>" + opTrib + "</opcaoTributacao>";

                        // Children are written in a fixed order: saldoInicial, then the aplic,
                        // resg, benef and portabilidade groups, then saldoFinal. Each previdencia
                        // row adds one infoPrevPriv block to Prev.
                        Prev = Prev + "<infoPrevPriv><numProposta>" + numProposta + "</numProposta><numProcesso>" + numProcesso + "</numProcesso><Produto><tpProduto>"
                            + tpProd + "</tpProduto>" + opTribAUX + "</Produto>" + Plano + "<opPrevPriv><saldoInicial><vlrPrincipal>" + vlrPSal
                            + "</vlrPrincipal><vlrRendimentos>" + vlrRSal + "</vlrRendimentos></saldoInicial>" + aplic + resg + benef + port
                            + "<saldoFinal><vlrPrincipal>" + vlrPFinal + "</vlrPrincipal><vlrRendimentos>" + vlrRFinal + "</vlrRendimentos></saldoFinal></opPrevPriv></infoPrevPriv>";

                        string id_aux = dtPrevPriv.Rows[previd][0].ToString();
                        // Each previdencia row placed in the event is tagged with the event number
                        // and geradoXML = 'SIM' before the next row is read.
                        string stmUpProcessado = "Update previdencia set idevento = '" + evento + "',geradoXML = 'SIM' where id = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id_aux) + "'";
                        conn.executeCommandNoCloseConn(stmUpProcessado, connopen);

                    }

                    // indRetificacao, tpAmb and aplicEmi take the first character of transmissao,
                    // ambiente and aplicacao, so all three must be non-empty. NomeDeclarado goes
                    // through SecurityElement.Escape, so characters such as & become entities. The
                    // person data comes from the first declarado row.
                    eventoXml = "<evento id=\"ID" + evento + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\">"
                        + "<evtMovPP id=\"ID" + evento + "\"><ideEvento><indRetificacao>"
                        + transmissao.Substring(0, 1) + "</indRetificacao><tpAmb>" + ambiente.Substring(0, 1) + "</tpAmb><aplicEmi>" + aplicacao.Substring(0, 1) + "</aplicEmi>"
                        + versao + "</ideEvento><ideDeclarante><cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante></ideDeclarante><ideDeclarado><tpNI>"
                        + dtDeclarado.Rows[0][0].ToString() + "</tpNI><NIDeclarado>" + dtDeclarado.Rows[0][1].ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIDeclarado><NomeDeclarado>"
                        + System.Security.SecurityElement.Escape(dtDeclarado.Rows[0][2].ToString()) + "</NomeDeclarado></ideDeclarado><mesCaixa><anoMesCaixa>"
                        + AnoMesCompleta + "</anoMesCaixa>" + Prev + "</mesCaixa></evtMovPP></eFinanceira></evento>";


                    xml += eventoXml;

                    count++;
                    Prev = "";

                    // controle.previdencia keeps the last event number used for this declarant;
                    // the padded number is written without quotes, so MySQL reads it as a number
                    // (42).
                    string stmupdateNid = "Update controle set previdencia = " + evento + " where id_declarante = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.id_declarante ?? "") + "'";
                    int exeAux = conn.executeCommandNoCloseConn(stmupdateNid, connopen);


                    contstats++;
                    // Also tags the dtDados row by its id in column 0, which may be one of the
                    // rows already tagged in the loop above.
                    string id_linha = this.dtDados.Rows[countLinha][0].ToString();
                    string stmUpLinha = "Update previdencia set idevento = '" + evento + "',geradoXML = 'SIM' where id = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id_linha) + "'";
                    conn.executeCommandNoCloseConn(stmUpLinha, connopen);
                }
                // A full batch of 50 events is parsed with LoadXml, which throws on malformed
                // content, then saved; count and xml then restart for the next batch.
                if (count == 50)
                {
                    count_lote_name++;
                    lock (this)
                    {
                        XmlDocument docX = new XmlDocument();
                        docX.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante><eventos>" + xml + "</eventos></loteEventosAssincrono>");
                        // The path is localSave\previdencia\previdencia_lote_, then anomes without
                        // slashes, the batch number and the current time's text without slashes or
                        // colons, ending in .xml. The previdencia folder is not created here.
                        docX.Save(this.localSave.Trim() + "\\previdencia\\previdencia_lote_" + this.anomes.Replace("/", "") + "_" + count_lote_name.ToString().Trim() + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                        count = 0;
                        xml = "";
                    }
                }
                else
                {
                    // Once every input row has been counted, the remaining events are written. For
                    // example, 120 distinct rows give files after rows 50 and 100, then a last
                    // file with 20 events.
                    if (contstats == dtDados.Rows.Count)
                    {
                        count_lote_name++;
                        lock (this)
                        {
                            XmlDocument docX = new XmlDocument();
                            docX.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante><eventos>" + xml + "</eventos></loteEventosAssincrono>");
                            docX.Save(this.localSave.Trim() + "\\previdencia\\previdencia_lote_" + this.anomes.Replace("/", "") + "_" + count_lote_name.ToString().Trim() + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                            xml = "";
                        }
                    }
                }


            }
            }
            finally
            {
                // The shared connection is closed even when building or saving fails.
                connopen.Close();
            }

        }
    }
}
