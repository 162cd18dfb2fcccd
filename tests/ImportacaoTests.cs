/*
 * Drives the application's import screens, converters and backup end to end, then checks the
 * database rows or files they leave behind. Each test writes its input files to a temp folder and
 * opens a form. It sets the form's controls and invokes its private click or load handlers by name
 * through Ambiente, with Mensagens.Captura collecting the message boxes. Most tests start by
 * importing a declarante, and that declarante's id keys every later query in the test. The
 * DataLoad tests chain DeclaranteDataLoad, Layout and DataLoad in that order, because the import
 * needs the configuration counters and a saved layout id.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Importação: CSV padrão CYRERIX, XML padrão RFB, CSV Elvolix, layouts + DataLoad, lotes por DataLoad, conversores, backup.</summary>
    public class ImportacaoTests
    {
        /// <summary>
        /// The CNPJ and CPF in punctuated form, which the CSV importers accept. The XML tests use
        /// digit-only numbers instead.
        /// </summary>
        const string Cnpj = "61.358.572/0001-31", Cpf = "417.392.658-82";

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so Ambiente.Prepara runs before
        /// every Fact.
        /// </summary>
        public ImportacaoTests() => Ambiente.Prepara();

        /// <summary>
        /// Writes the given lines to a file in a shared temp folder and returns its full path.
        /// Reusing a name overwrites the earlier file, as the repeated type 9 and type 6 imports in
        /// the first test do.
        /// </summary>
        static string Arquivo(string nome, params string[] linhas)
        {
            var dir = Path.Combine(Path.GetTempPath(), "importacao_testes");
            // CreateDirectory does nothing when the folder already exists, so every call can make
            // it.
            Directory.CreateDirectory(dir);
            var f = Path.Combine(dir, nome);
            // WriteAllLines ends every line with a newline, including the last, so the importers
            // see exactly the given lines.
            File.WriteAllLines(f, linhas);
            return f;
        }

        /// <summary>
        /// The count comes back as an object of whatever integer type the query yields.
        /// Convert.ToInt64 makes it comparable with the long literals in the assertions.
        /// </summary>
        static long Conta(string sql) => Convert.ToInt64(Ambiente.Valor(sql));

        /// <summary>
        /// The declarante table keeps the CNPJ with commas where the input had dots, as the backup
        /// test's ";61,358,572/0004-84;" also shows. For example, "61.358.572/0001-31" is looked up
        /// as "61,358,572/0001-31". Convert.ToString turns a missing row (null) into "", which is
        /// why callers assert the id is not "".
        /// </summary>
        static string IdDeclarante(string cnpj) => Convert.ToString(Ambiente.Valor("select id from declarante where cnpj='" + cnpj.Replace(".", ",") + "'"));

        // view_importar: the record type's radio, the file in txtArquivo, Importar; returns what the output box shows.
        static string Csv(int tipo, string idDeclarante, params string[] linhas)
        {
            // The using block disposes the form after each import, so every call starts from a
            // fresh screen.
            using (var f = new view_importar())
            {
                // Left empty for record type 1, which creates the declarante itself. Every other
                // type is attached to the declarante id passed in.
                f.id_declaranteAUX = idDeclarante;
                // The radios are named radioButton1 to radioButton10, one per record type. The
                // tests map 2 to 10 onto abertura, fechamento, patrocinado, intermediario,
                // declarado, proprietário, movimento, câmbio and previdência.
                Ambiente.Campo<RadioButton>(f, "radioButton" + tipo).Checked = true;
                Ambiente.Campo<TextBox>(f, "txtArquivo").Text = Arquivo("cyrerix_" + tipo + ".csv", linhas);
                // The handler is called directly with a null sender, and any message boxes it
                // raises are captured rather than shown.
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnImportar_Click", null, EventArgs.Empty));
                // An empty output box means every line was accepted. Rejected lines appear here as
                // "LINHA : n | ..." text.
                return Ambiente.Campo<TextBox>(f, "txtSaida").Text;
            }
        }

        [Fact]
        public void CsvCyrerix_CadaTipoNaSuaTabela()
        {
            // Type 1 runs first and with no declarante id, because it is the record that creates
            // the declarante all later lines point to.
            Assert.Equal("", Csv(1, "", Cnpj + ";;EMPRESA CSV;RUA X 1;3550308;SP;BR;BR"));
            var id = IdDeclarante(Cnpj);
            Assert.NotEqual("", id);
            Assert.Equal("", Csv(2, id, Cnpj + ";1;2024;" + Cpf + ";FULANO;DIR;011;99999999;;RUA A;100;;CENTRO;01020-000;3550308;SP;" + Cpf + ";DIR;011;99999999;"));
            Assert.Equal("", Csv(3, id, Cnpj + ";1;2024;0;BR;0;0;0;0;0;0"));
            Assert.Equal("", Csv(4, id, Cnpj + ";61.358.572/0002-12;;FUNDO X;RUA B;3550308;SP;BR;BR"));
            Assert.Equal("", Csv(5, id, Cnpj + ";;1;417.392.659-63;INTERM;RUA C;3550308;SP;BR;BR"));
            Assert.Equal("", Csv(6, id, Cnpj + ";1;" + Cpf + ";FATCA101;;;FULANO DE TAL;01/01/1980;RUA A 100;BR;BR;BR"));
            Assert.Equal("", Csv(7, id, "1;" + Cpf + ";1;417.392.660-05;;;BR;DONO;01/01/1970;RUA D;BR;BR;BR"));
            Assert.Equal("", Csv(8, id, "1;" + Cpf + ";2024/01;BR;1;199;OECD605;12345;1;1;;;;;1000,00;500,00;0;0;500,00;0"));
            Assert.Equal("", Csv(9, id, "1;" + Cpf + ";2024/01;100,00;50,00;0"));
            // A type 10 file has a previdência header line followed by sub-lines tagged A, R, B
            // and P. The assertion at the end of the test expects them to land in aplicacao,
            // resgate, beneficio and portabilidade respectively.
            Assert.Equal("", Csv(10, id, "1;" + Cpf + ";2024/01;12345;54321;01;1;01;0;0;0;0",
                "A;150,00;0;100,00;50,00;" + Cnpj, "R;0;0;10,00;1,00;0", "B;41739265882;3579;1;0;100,00;90,00;10,00;10,00;01", "P;1;" + Cnpj + ";123;100,00"));

            // Only tables holding exactly one row for the declarante survive the Where. Joining
            // their names and comparing with the full list makes a failure show which table was
            // missed or duplicated.
            Assert.Equal("abertura fechamento patrocinado intermediario declarado", string.Join(" ",
                new[] { "abertura", "fechamento", "patrocinado", "intermediario", "declarado" }.Where(t => Conta("select count(*) from " + t + " where id_declarante=" + id) == 1)));
            var idDeclarado = Convert.ToString(Ambiente.Valor("select id from declarado where id_declarante=" + id));
            Assert.Equal(1, Conta("select count(*) from proprietario where id_declarado=" + idDeclarado));
            // The CSV value "1000,00" uses a comma as the decimal separator and is stored as the
            // decimal 1000.
            Assert.Equal(1000m, Ambiente.Valor("select totalcredito from movimento where id_declarado=" + idDeclarado));
            // A freshly imported câmbio row is marked as not yet generated. The lot-generation
            // test expects these flags to be cleared after GeraLotes.
            Assert.Equal("NAO", Ambiente.Valor("select geradoXML from cambio where id_declarado=" + idDeclarado));
            var idPrev = Convert.ToString(Ambiente.Valor("select id from previdencia where id_declarado=" + idDeclarado));
            Assert.Equal("aplicacao resgate beneficio portabilidade", string.Join(" ",
                new[] { "aplicacao", "resgate", "beneficio", "portabilidade" }.Where(t => Conta("select count(*) from " + t + " where id_previdencia=" + idPrev) == 1)));

            // a bad line is reported in the output box, and nothing is written
            Assert.Contains("LINHA : 1 | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO", Csv(9, id, "9;" + Cpf + ";2024/02;1,00;0;0"));
            // The câmbio count stays at the one row from the earlier import, so the rejected line
            // added nothing.
            Assert.Equal(1, Conta("select count(*) from cambio where id_declarado=" + idDeclarado));
            // a short line is reported too, instead of stopping the import
            Assert.Contains("LINHA : 1 | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 12 CAMPOS", Csv(6, id, Cnpj + ";1;" + Cpf));
        }

        // view_importar_xml: the event's radio, the file in txtArquivo, Importar; returns the message boxes shown.
        internal static System.Collections.Generic.List<string> ImportaXml(int tipo, string arquivo)
        {
            using (var f = new view_importar_xml())
            {
                Ambiente.Campo<RadioButton>(f, "radioButton" + tipo).Checked = true;
                Ambiente.Campo<TextBox>(f, "txtArquivo").Text = arquivo;
                return Mensagens.Captura(() => Ambiente.Invoca(f, "btnImportar_Click", null, EventArgs.Empty));
            }
        }

        /// <summary>
        /// Wraps the event body in an eFinanceira root whose namespace is built from the event
        /// name. It adds an ideDeclarante with a fixed digit-only CNPJ, so every event lands on the
        /// declarante created by event 1.
        /// </summary>
        static System.Collections.Generic.List<string> Xml(int tipo, string evento, string corpo) =>
            ImportaXml(tipo, Arquivo("rfb_" + tipo + ".xml",
                "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/" + evento + "/v1_2_0\"><" + evento + " id=\"ID1\">" +
                "<ideDeclarante><cnpjDeclarante>61358572000301</cnpjDeclarante></ideDeclarante>" + corpo + "</" + evento + "></eFinanceira>"));

        [Fact]
        public void XmlRfb_CadaEventoNaSuaTabela()
        {
            // The XML importer stores the declarante's CNPJ in punctuated form, so the next line
            // finds it by "61.358.572/0003-01" although the file carries only digits.
            Xml(1, "evtCadDeclarante", "<infoCadastro><nome>EMPRESA XML</nome><enderecoLivre>RUA X</enderecoLivre><municipio>3550308</municipio><UF>SP</UF><Pais>BR</Pais><paisResid><Pais>US</Pais></paisResid></infoCadastro>");
            var id = IdDeclarante("61.358.572/0003-01");
            Assert.NotEqual("", id);
            // The same telephone block is placed in both ResponsavelRMF and RepresLegal.
            string tel = "<Telefone><DDD>11</DDD><Numero>99999999</Numero></Telefone>";
            Xml(2, "evtAberturaeFinanceira", "<ideEvento/><infoAbertura><dtInicio>2024-01-01</dtInicio><dtFim>2024-06-30</dtFim></infoAbertura><AberturaMovOpFin><ResponsavelRMF><CPF>41739265882</CPF><Nome>RESP</Nome><Setor>DIR</Setor>" + tel +
                "<Endereco><Logradouro>RUA A</Logradouro><Numero>1</Numero><Bairro>CENTRO</Bairro><CEP>01020000</CEP><Municipio>3550308</Municipio><UF>SP</UF></Endereco></ResponsavelRMF>" +
                "<RepresLegal><CPF>41739265963</CPF><Setor>JUR</Setor>" + tel + "</RepresLegal></AberturaMovOpFin>");
            // Range(1, 6) yields the months 202401 to 202406. The "20240" prefix only works for
            // single-digit months.
            Xml(3, "evtFechamentoeFinanceira", "<infoFechamento><dtInicio>2024-01-01</dtInicio><dtFim>2024-06-30</dtFim><sitEspecial>0</sitEspecial></infoFechamento><FechamentoMovOpFin>" +
                string.Concat(Enumerable.Range(1, 6).Select(m => "<FechamentoMes><anoMesCaixa>20240" + m + "</anoMesCaixa><quantArqTrans>1</quantArqTrans></FechamentoMes>")) + "</FechamentoMovOpFin>");
            Xml(4, "evtCadPatrocinado", "<infoPatrocinado><CNPJ>61358572000484</CNPJ><nomePatrocinado>FUNDO</nomePatrocinado><endereco><enderecoLivre>RUA B</enderecoLivre><municipio>3550308</municipio><pais>BR</pais></endereco><paisResid><Pais>US</Pais></paisResid></infoPatrocinado>");
            Xml(5, "evtCadIntermediario", "<infoIntermediario><tpNI>1</tpNI><NIIntermediario>41739266188</NIIntermediario><nomeIntermediario>INTERM</nomeIntermediario><endereco><enderecoLivre>RUA C</enderecoLivre><municipio>3550308</municipio><pais>BR</pais></endereco><paisResidencia>BR</paisResidencia></infoIntermediario>");
            // One ideDeclarado block is shared by the movimento and previdência events, so both
            // attach to the same declarado.
            string declarado = "<ideDeclarado><tpNI>1</tpNI><NIDeclarado>41739266269</NIDeclarado><NomeDeclarado>FULANO XML</NomeDeclarado><EnderecoLivre>R</EnderecoLivre><PaisEndereco><Pais>BR</Pais></PaisEndereco></ideDeclarado>";
            Xml(6, "evtMovOpFin", declarado + "<mesCaixa><anoMesCaixa>202401</anoMesCaixa><movOpFin><Conta><infoConta><Reportavel><Pais>BR</Pais></Reportavel><tpConta>1</tpConta><subTpConta>199</subTpConta><tpNumConta>OECD605</tpNumConta><numConta>123</numConta><tpRelacaoDeclarado>1</tpRelacaoDeclarado><NoTitulares>1</NoTitulares>" +
                "<BalancoConta><totCreditos>1000,00</totCreditos><totDebitos>500,00</totDebitos><totCreditosMesmaTitularidade>0,00</totCreditosMesmaTitularidade><totDebitosMesmaTitularidade>0,00</totDebitosMesmaTitularidade><vlrUltDia>500,00</vlrUltDia></BalancoConta>" +
                "<PgtosAcum><tpPgto>999</tpPgto><totPgtosAcum>0,00</totPgtosAcum></PgtosAcum></infoConta></Conta><Cambio><totCompras>10,00</totCompras><totVendas>0,00</totVendas><totTransferencias>0,00</totTransferencias></Cambio></movOpFin></mesCaixa>");
            Xml(7, "evtMovPP", declarado + "<mesCaixa><anoMesCaixa>202401</anoMesCaixa><infoPrevPriv><numProposta>P1</numProposta><numProcesso>PR1</numProcesso><Produto><tpProduto>01</tpProduto><opcaoTributacao>1</opcaoTributacao></Produto><tpPlano>01</tpPlano><opPrevPriv>" +
                "<saldoInicial><vlrPrincipal>0,00</vlrPrincipal><vlrRendimentos>0,00</vlrRendimentos></saldoInicial><aplic><vlrContribuicao>100,00</vlrContribuicao><vlrCarregamento>0,00</vlrCarregamento><vlrPartPF>100,00</vlrPartPF><vlrPartPJ>0,00</vlrPartPJ><cnpj>61358572000301</cnpj></aplic>" +
                "<resg><vlrAliquotaIRRF>0</vlrAliquotaIRRF><numAnosCarencia>0</numAnosCarencia><vlrResgatePrincipal>10,00</vlrResgatePrincipal><vlrResgateRendimentos>0,00</vlrResgateRendimentos><vlrIRRF>0,00</vlrIRRF></resg>" +
                "<benef><tpNI>1</tpNI><NIParticipante>41739266269</NIParticipante><CodReceita>3579</CodReceita><PrazoVigencia>1</PrazoVigencia><vlrMensalInicial>0,00</vlrMensalInicial><vlrBruto>10,00</vlrBruto><vlrLiquido>10,00</vlrLiquido><vlrIRRF>0,00</vlrIRRF><vlrAliquotaIRRF>0</vlrAliquotaIRRF><competenciaPgto>01</competenciaPgto></benef>" +
                "<portabilidade><indPortabilidade>1</indPortabilidade><CNPJ>61358572000301</CNPJ><CNPB_numProcesso>1</CNPB_numProcesso><vlrPortabilidade>5,00</vlrPortabilidade></portabilidade>" +
                "<saldoFinal><vlrPrincipal>90,00</vlrPrincipal><vlrRendimentos>0,00</vlrRendimentos></saldoFinal></opPrevPriv></infoPrevPriv></mesCaixa>");

            // setorR is read from RepresLegal's Setor ("JUR"), not from ResponsavelRMF's "DIR", so
            // the two blocks are kept apart.
            Assert.Equal("JUR", Ambiente.Valor("select setorR from abertura where id_declarante=" + id));
            // Unlike the CSV test, movimento, câmbio and previdência are also counted by
            // id_declarante, so the XML import fills that column on them too.
            Assert.Equal("abertura fechamento patrocinado intermediario declarado movimento cambio previdencia", string.Join(" ",
                new[] { "abertura", "fechamento", "patrocinado", "intermediario", "declarado", "movimento", "cambio", "previdencia" }.Where(t => Conta("select count(*) from " + t + " where id_declarante=" + id) == 1)));
            var idPrev = Convert.ToString(Ambiente.Valor("select id from previdencia where id_declarante=" + id));
            Assert.Equal("aplicacao resgate beneficio portabilidade", string.Join(" ",
                new[] { "aplicacao", "resgate", "beneficio", "portabilidade" }.Where(t => Conta("select count(*) from " + t + " where id_previdencia=" + idPrev) == 1)));
            // the residence country is read where the generator writes it, and the declarado's NI is stored as the CSV import looks it up
            Assert.Equal("BR US", Ambiente.Valor("select concat(pais,' ',paisres) from declarante where id=" + id));
            // The patrocinado's residence country comes from paisResid/Pais ("US"), not from its
            // endereco's pais ("BR").
            Assert.Equal("US", Ambiente.Valor("select paisres from patrocinado where id_declarante=" + id));
            // The CSV line names the declarado by punctuated CPF while the XML gave only digits.
            // An empty output box shows the movimento found that declarado.
            Assert.Equal("", Csv(8, id, "1;417.392.662-69;2024/02;BR;1;199;OECD605;12345;1;1;;;;;1000,00;500,00;0;0;500,00;0"));
            // a lot in Gerar XMLs' shape (Endereco, paisResid) imports beside the older shape (EnderecoLivre, PaisEndereco), with its proprietário
            Xml(6, "evtMovOpFin", "<ideDeclarado><tpNI>2</tpNI><NIDeclarado>61358572000565</NIDeclarado><NomeDeclarado>EMPRESA LOTE</NomeDeclarado><Endereco><EnderecoLivre>RUA L</EnderecoLivre><Pais>BR</Pais></Endereco><paisResid><Pais>US</Pais></paisResid>" +
                "<Proprietarios><tpNI>1</tpNI><NIProprietario>41739266340</NIProprietario><Nome>SOCIO</Nome><Endereco><EnderecoLivre>RUA P</EnderecoLivre><Pais>PT</Pais></Endereco><paisResid><Pais>PT</Pais></paisResid><PaisNacionalidade><Pais>BR</Pais></PaisNacionalidade><Reportavel><Pais>US</Pais></Reportavel></Proprietarios>" +
                "</ideDeclarado><mesCaixa><anoMesCaixa>202402</anoMesCaixa></mesCaixa>");
            // concat_ws joins the declarados, in id order, and then the proprietário with '|'. The
            // first declarado has endereco "R", paisend "BR" and an empty paisres, so it renders
            // "R BR " with a trailing space: concat_ws skips NULLs but keeps empty strings. The
            // second gives "RUA L BR US" from the newer tags, and the proprietário gives "RUA P PT
            // PT".
            Assert.Equal("R BR |RUA L BR US|RUA P PT PT", Ambiente.Valor("select concat_ws('|',(select group_concat(concat_ws(' ',endereco,paisend,paisres) order by id separator '|') from declarado where id_declarante=" + id +
                "),(select concat_ws(' ',endereco,paisend,paisres) from proprietario where id_declarante=" + id + "))"));
        }

        [Fact]
        public void CsvElvolix_DeclaradoEMovimento()
        {
            // Creates the declarante through the CSV importer with an empty id; its id is then
            // looked up by CNPJ.
            Csv(1, "", "61.358.572/0005-65;;EMPRESA ELVOLIX;RUA X 1;3550308;SP;BR;BR");
            var id = IdDeclarante("61.358.572/0005-65");
            // The line is positional: a 100-field row where only the indexes below carry values
            // and every other field stays empty.
            var f = new string[100];
            for (int i = 0; i < f.Length; i++) f[i] = "";
            f[6] = "61358572000565"; f[8] = "1"; f[12] = "41739266005"; f[17] = "FULANO ELVOLIX"; f[19] = "RUA A"; f[21] = f[24] = f[27] = "BR";
            f[55] = "202401"; f[67] = "BR"; f[69] = "1"; f[71] = "199"; f[73] = "OECD605"; f[75] = "123"; f[76] = "1"; f[83] = "1";
            f[89] = "1000,00"; f[90] = "500,00"; f[91] = f[92] = "0"; f[93] = "500,00"; f[99] = "0";
            using (var form = new view_importar_elvolix())
            {
                form.id_declaranteAUX = id;
                // The Load event is raised only when a form is shown, so its handler is invoked by
                // name before the import runs.
                Ambiente.Invoca(form, "view_importar_elvolix_Load", null, EventArgs.Empty);
                Ambiente.Campo<TextBox>(form, "txtArquivo").Text = Arquivo("elvolix.csv", string.Join(";", f));
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(form, "btnImportar_Click", null, EventArgs.Empty));
                // Only the last captured message is checked, because the run ends by announcing
                // that the process finished.
                Assert.Contains("Processo Finalizado.", msgs.Last());
            }
            // The declarado is looked up by the digit-only NI exactly as it appeared in field 12.
            var idDeclarado = Convert.ToString(Ambiente.Valor("select id from declarado where numni='41739266005' and id_declarante=" + id));
            Assert.Equal(1000m, Ambiente.Valor("select totalcredito from movimento where id_declarado=" + idDeclarado));

            // previdência: an application whose parts don't add up is refused, and the line's valid benefit is still stored
            var p = Enumerable.Repeat("", 34).ToArray();
            p[1] = "1"; p[2] = "41739266005"; p[3] = "FULANO ELVOLIX"; p[4] = "202401"; p[5] = "P1"; p[6] = "S1"; p[7] = p[9] = "01"; p[8] = "1";
            p[12] = "100,00"; p[14] = "50,00"; p[15] = "40,00";
            p[23] = "41739266005"; p[24] = "3223"; p[25] = "12"; p[26] = p[27] = "100,00"; p[28] = "90,00"; p[29] = p[30] = "10,00"; p[31] = "01";
            using (var form = new view_importar_elvolix())
            {
                form.id_declaranteAUX = id;
                Ambiente.Invoca(form, "view_importar_elvolix_Load", null, EventArgs.Empty);
                // Switches the importer from the movement layout used above to previdência lines.
                Ambiente.Campo<RadioButton>(form, "radioButton2").Checked = true;
                Ambiente.Campo<TextBox>(form, "txtArquivo").Text = Arquivo("elvolix_prev.csv", string.Join(";", p));
                Mensagens.Captura(() => Ambiente.Invoca(form, "btnImportar_Click", null, EventArgs.Empty));
                // Trim removes the line break that follows the message in the output box.
                Assert.Equal("LINHA : 1 |APLICAÇÃO| O VLR. CONTRIBUICAO DEVE SER A SOMA DA VLR. PARTPF MAIS VLR. PARTPJ : 34", Ambiente.Campo<TextBox>(form, "txtSaida").Text.Trim());
            }
            // The joins through previdencia count by declarado. The result "0|1" means no
            // aplicacao was stored but the benefit was, so one bad part does not drop the whole
            // line.
            Assert.Equal("0|1", Ambiente.Valor("select concat((select count(*) from aplicacao a join previdencia p on p.id=a.id_previdencia where p.id_declarado=" + idDeclarado +
                "),'|',(select count(*) from beneficio b join previdencia p on p.id=b.id_previdencia where p.id_declarado=" + idDeclarado + "))"));
        }

        /// <summary>
        /// Each converter test gets its own named subfolder under importacao_testes, obtained
        /// through Ambiente.PastaVazia.
        /// </summary>
        static string Pasta(string nome) => Ambiente.PastaVazia(Path.Combine("importacao_testes", nome));

        [Fact]
        public void ConversorRalrevo_UmaLinhaPorEvento()
        {
            // Builds a fixed-width record: the record type padded to 42 characters, followed by
            // its data.
            Func<string, string, string> L = (t, d) => t.PadRight(42) + d;
            // Two EVTMOVOPFIN events. In the first, IDEDECLARADO packs fixed-width fields: a
            // 1-character type, FATCA101, the NI padded to 25, the name padded to 100, an 8-digit
            // date and the address padded to 200. The second event has only the declarante and a
            // month.
            var txt = Arquivo("ralrevo.txt", L("EVTMOVOPFIN", ""), L("IDEDECLARANTE", "61358572000131"),
                L("IDEDECLARADO", "1" + "FATCA101" + "41739265882".PadRight(25) + "FULANO".PadRight(100) + "01011980" + "RUA A".PadRight(200)),
                L("PAISENDERECO", "BR"), L("MESCAIXA", "202401"), L("EVTMOVOPFIN", ""), L("IDEDECLARANTE", "61358572000131"), L("MESCAIXA", "202402"));
            using (var f = new view_conversor_ralrevo())
            {
                Ambiente.Campo<TextBox>(f, "txtCSV").Text = txt;
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnExecutar_Click", null, EventArgs.Empty));
            }
            // The converter writes beside its input, replacing ".txt" with "_convert.csv". Each
            // event becomes one line with padding trimmed and 01011980 rewritten as 01/01/1980.
            // Blank lines are ignored.
            Assert.Equal(new[] { "61358572000131;1;FATCA101;41739265882;FULANO;01/01/1980;RUA A;BR;202401;", "61358572000131;202402;" },
                File.ReadAllLines(txt.Replace(".txt", "_convert.csv")).Where(l => l != ""));
        }

        [Fact]
        public void ConversorQuariza_SaldoComAplicacao()
        {
            var dir = Pasta("quariza");
            // The converter is given the folder, not the files, and reads saldos.csv and
            // aplicacao.csv from it.
            File.WriteAllText(Path.Combine(dir, "saldos.csv"), "123;FULANO;x;1;2024;x;x;P1;PR1;1;PROP;PROC;01;1;01;0;0;100;0;;;1;;0\n");
            File.WriteAllText(Path.Combine(dir, "aplicacao.csv"), "123;FULANO;x;1;2024;PR1;P1;PROP;PROC;50,00;0;30,00;20,00;61358572000131\n");
            using (var f = new view_conversor_quariza())
            {
                // The converter receives the CNPJ in the commas form used by the declarante table,
                // and writes it out as digits only.
                f.cnpjDeclarante = Cnpj.Replace(".", ",");
                Ambiente.Campo<TextBox>(f, "txtCSV").Text = dir;
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnExecutar_Click", null, EventArgs.Empty));
            }
            // One output line per saldo: the saldo's "1;2024" month and year become "2024/01". The
            // matching aplicacao line follows the "A" marker field for field, then empty R, B and
            // P sections, and finally CRS901.
            Assert.Equal("61358572000131;1;123;FULANO;2024/01;PROP;PROC;01;1;01;0;0;100;0;1;;0;A;123;FULANO;x;1;2024;PR1;P1;PROP;PROC;50,00;0;30,00;20,00;61358572000131;;" +
                ";R;;;;;;;;;;;;;;;;;;B;;;;;;;;;;;;;;;;;;;;;;P;;;;;;;;;;;;;;;;;;;CRS901;",
                File.ReadAllLines(dir + "\\fileSWPD.csv").Single(l => l != ""));
        }

        [Fact]
        public void ConversorCalbenor_MovimentoPorCliente()
        {
            var dir = Pasta("calbenor");
            // Only client C1 has an address and movements, so C2 ("SEM MOVIMENTO") must produce no
            // output line.
            var clientes = Arquivo("clientes.csv", "FULANO;x;C1;x;41739265882", "SEM MOVIMENTO;x;C2;x;61358572000131");
            var enderecos = Arquivo("enderecos.csv", "x;C1;x;x;x;x;x;x;x;SAO PAULO;BR;SP");
            // HOUSE counts as a credit and anything else as a debit, so C1 gets 100,00 in credits
            // and 30,00 in debits.
            var diario = Arquivo("diario.csv", MovDiario("HOUSE", "100,00"), MovDiario("ATM", "30,00"));
            using (var f = new view_juncao_sytero())
            {
                // Like the other converters, this one takes the CNPJ in the commas form.
                f.cnpjDeclarante = Cnpj.Replace(".", ",");
                Ambiente.Campo<TextBox>(f, "txtArquivoClientes").Text = clientes;
                Ambiente.Campo<TextBox>(f, "txtArquivoEnderecoClientes").Text = enderecos;
                Ambiente.Campo<TextBox>(f, "txtArquivoSaqueDeposito").Text = diario;
                Ambiente.Campo<TextBox>(f, "txtAnomes").Text = "2024/01";
                Ambiente.Campo<TextBox>(f, "txtSalvar").Text = dir;
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnProcessaDados_Click", null, EventArgs.Empty));
            }
            // The single line belongs to C1. Its address columns come out as "BR,SP,SAO PAULO",
            // its account is "9" from field 13, and its credit and debit totals are 100,00 and
            // 30,00.
            Assert.Equal("61,358,572/0001-31;1;41739265882;FULANO;;BR,SP,SAO PAULO;BR;BR;BR;2024/01;BR;1;199;OECD605;9;1;BRL;1;;;;100,00;30,00;0;0;0;0;0;;",
                File.ReadAllLines(dir + "\\arqMovimento.csv").Single(l => l != ""));
        }

        // a saque/depósito line: [6] HOUSE (crédito) or other (débito), [13] conta, [15] valor, [33] cliente
        static string MovDiario(string tipo, string valor)
        {
            // 34 empty fields so that index 33, the client, exists.
            var f = Enumerable.Repeat("", 34).ToArray();
            f[6] = tipo; f[13] = "9"; f[15] = valor; f[33] = "C1";
            return string.Join(";", f);
        }

        [Fact]
        public void BackupMySql_CsvPorTabela()
        {
            // Imports a declarante first, so that declarante.csv has a row to find.
            Csv(1, "", "61.358.572/0004-84;;EMPRESA BACKUP;RUA X 1;3550308;SP;BR;BR");
            var dir = Pasta("backup");
            System.Diagnostics.Process.Start("chmod", "777 " + dir).WaitForExit();   // the database server writes the files
            using (var f = new view_backup_mysql())
            {
                Ambiente.Campo<TextBox>(f, "txtLog").Text = dir;
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnExecutar_Click", null, EventArgs.Empty));
            }
            Assert.Contains(File.ReadAllLines(Path.Combine(dir, "declarante.csv")), l => l.Contains(";61,358,572/0004-84;"));
            // The backup writes one CSV per table into the folder, 21 files in all.
            Assert.Equal(21, Directory.GetFiles(dir, "*.csv").Length);
        }

        // Declarante with its Configurações (ID sequencial) and controle counters, as a new user sets them up.
        static string DeclaranteDataLoad(string cnpj)
        {
            // Each DataLoad test uses its own CNPJ, so counts by id_declarante see only that
            // test's rows.
            Csv(1, "", cnpj + ";;EMPRESA DATALOAD;RUA X 1;3550308;SP;BR;BR");
            var id = IdDeclarante(cnpj);
            // tpgeraid 'SEQUENCIAL' makes event ids come from the controle counters inserted next.
            Ambiente.Valor("insert into configuracoes (id_declarante,certificado,logs,tpgeraid,idseq,idmisto) values (" + id + ",'A1','','SEQUENCIAL','','')");
            // The counters start at 100 and 200. The first DataLoad test expects ids
            // ID000000000000000101 and ID000000000000000201, and then counters of 101 and 201, so
            // each generated event takes the next value and stores it back.
            Ambiente.Valor("insert into controle (id_declarante,movimento,previdencia) values ('" + id + "',100,200)");
            return id;
        }

        // view_layouts: Novo, the name and the CSV column of each field, Gravar; returns the layout's id.
        static string Layout(string nome, params (string campo, int coluna)[] colunas)
        {
            using (var f = new view_layouts())
            {
                // The layout screen's Load handler runs before Novo, the same order as when a user
                // opens the screen.
                Ambiente.Invoca(f, "view_layouts_Load", null, EventArgs.Empty);
                Ambiente.Invoca(f, "btnNovo_Click", null, EventArgs.Empty);
                Ambiente.Campo<TextBox>(f, "txtNome").Text = nome;
                var painel = Ambiente.Campo<Panel>(f, "pnlCampos");
                foreach (var c in colunas)
                    ((NumericUpDown)painel.Controls["num" + c.campo]).Value = c.coluna;
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnGravar_Click", null, EventArgs.Empty));
            }
            // The layout id is found by name, so each test saves under a distinct name to keep
            // this lookup to one row.
            return Convert.ToString(Ambiente.Valor("select id from layouts where nome='" + nome + "'"));
        }

        // view_loadData: layout, CSV, Ano/Mês and blocks, Executar; returns the output box.
        static string DataLoad(string idDeclarante, string cnpj, string layout, string csv, params string[] blocos)
        {
            // The form's public fields are set in the initializer before any handler runs, with
            // the CNPJ in the commas form.
            using (var f = new view_loadData { idDeclarante = idDeclarante, NomeDeclarante = "EMPRESA DATALOAD", CNPJDeclarante = cnpj.Replace(".", ","), admUser = "S" })
            {
                Ambiente.Campo<TextBox>(f, "txtIdLayout").Text = layout;
                Ambiente.Campo<TextBox>(f, "txtCSV").Text = csv;
                // The Ano/Mês every line's month is checked against; a line dated 202402 is
                // reported as differing.
                Ambiente.Campo<MaskedTextBox>(f, "txtAnoMes").Text = "2024/01";
                foreach (var b in blocos)
                    Ambiente.Campo<CheckBox>(f, "chk" + b).Checked = true;
                Ambiente.Campo<TextBox>(f, "txtRetornos").Text = Pasta("retornos");   // read only by a correction (chkRetificacao)
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnExecutar_Click", null, EventArgs.Empty));
                return Ambiente.Campo<TextBox>(f, "txtSaida").Text;
            }
        }

        // CSV column of each layout field: declarado 1-12, movimento 1,2,13-28, câmbio 1,2,13,29-31, previdência 1,2,13,32-48
        static readonly (string, int)[] LayoutCompleto =
        {
            ("tpnid", 1), ("numnid", 2), ("tpdeclad", 3), ("numnifd", 4), ("paisnifd", 5), ("nomed", 6), ("dtnascd", 7), ("ended", 8), ("paised", 9), ("paisrd", 10), ("paisnd", 11), ("inddecpropcrs", 12),
            ("tpnim", 1), ("numnim", 2), ("anomesm", 13), ("paisrm", 14), ("tpcontam", 15), ("tpsubcontam", 16), ("tpnumconta", 17), ("numcontam", 18), ("relacaom", 19), ("numtitm", 20),
            ("totcredm", 21), ("totdebm", 22), ("totcredmm", 23), ("totdebmm", 24), ("valvultm", 25), ("totpagm", 26), ("dtabertura", 27), ("forma", 28),
            ("tpnic", 1), ("numnic", 2), ("anomesc", 13), ("totcompc", 29), ("totvendac", 30), ("tottransfc", 31),
            ("tpnip", 1), ("numnip", 2), ("anomesp", 13), ("numpropp", 32), ("numprocep", 33), ("tpprodp", 34), ("opctribp", 35), ("tpplanop", 36), ("sdiniprip", 37), ("sdinirenp", 38),
            ("sdfimprip", 39), ("sdfimrenp", 40), ("plfechado", 41), ("cnpjplano", 42), ("tpplanofechado", 43), ("valtotcontrpa", 44), ("valtotmanupa", 45), ("valpartpfpa", 46), ("valpartpjpa", 47), ("cnpjpartpa", 48),
        };

        /// <summary>
        /// Builds one DataLoad line whose fields match LayoutCompleto's columns. Field 0 is a
        /// placeholder "x" that no column uses, so column 1 is the "1" before the NI. With the
        /// defaults, the contribution is 100,00 and the parts are pf 60,00 and PJ 40,00, which
        /// balances. With pf "70,00" they sum to 110,00 and the aplicação is rejected.
        /// </summary>
        static string Linha(string ni, string crs = "CRS902", string anomes = "202401", string tipoConta = "1", string produto = "01", string pf = "60,00", string pais = "US") =>
            "x;1;" + ni + ";;;;FULANO " + ni + ";01/01/1980;RUA A 100;BR;BR;BR;" + crs + ";" + anomes + ";" + pais + ";" + tipoConta + ";199;OECD605;12345;1;1;1000,00;500,00;0;0;500,00;0;15/01/2020;1;" +
            "100,00;50,00;0;P1;PR1;" + produto + ";1;01;0;0;0;0;0;;;100,00;0;" + pf + ";40,00;";

        [Fact]
        public void LayoutEDataLoad_PreenchemAsTabelasComOsEventos()
        {
            var id = DeclaranteDataLoad("61.358.572/0006-46");
            var layout = Layout("LAYOUT COMPLETO", LayoutCompleto);
            // The layout stores column numbers, so inddecpropcrs reads back as 12, its place in
            // LayoutCompleto.
            Assert.Equal(12L, Conta("select inddecpropcrs from layouts where id=" + layout));

            Csv(4, id, "61.358.572/0006-46;61.358.572/0009-99;;FUNDO X;RUA B;3550308;SP;BR;BR");   // a patrocinado with no CEP, category or NIF
            var saida = DataLoad(id, "61.358.572/0006-46", layout, Arquivo("dataload.csv", Linha("41739265882")), "Declarado", "Movimento", "Cambio", "Previdencia");
            // The run reports completion in the output box rather than in a message box.
            Assert.Contains("Processo finalizado", saida);

            var idDeclarado = Convert.ToString(Ambiente.Valor("select id from declarado where id_declarante=" + id));
            // Column 12 of the line supplies the declarado's CRS value, "CRS902" by default.
            Assert.Equal("CRS902", Ambiente.Valor("select inddecpropcrs from declarado where id=" + idDeclarado));
            var xmlMov = Convert.ToString(Ambiente.Valor("select xml from movimento where id_declarado=" + idDeclarado));
            var evento = new System.Xml.XmlDocument();
            evento.LoadXml(xmlMov);
            // The movimento counter was 100, so this event gets 101, padded to 18 digits after
            // "ID".
            Assert.Equal("ID000000000000000101", evento.DocumentElement.GetAttribute("id"));
            // Câmbio totals are written into the movimento event as text, keeping the comma form
            // "100,00", while the cambio table stores the decimal 100.
            Assert.Equal("100,00", evento.GetElementsByTagName("totCompras")[0].InnerText);
            Assert.Equal(100m, Ambiente.Valor("select totalcompra from cambio where id_declarado=" + idDeclarado));
            Assert.Contains("<evtMovPP id=\"ID000000000000000201\">", Convert.ToString(Ambiente.Valor("select xml from previdencia where id_declarado=" + idDeclarado)));
            Assert.Contains("<opcaoTributacao>1</opcaoTributacao>", Convert.ToString(Ambiente.Valor("select xml from previdencia where id_declarado=" + idDeclarado)));
            Assert.Equal(60m, Ambiente.Valor("select valpartpf from aplicacao where id_declarante=" + id));
            // Both counters advanced by exactly one for the single line.
            Assert.Equal("101|201", Ambiente.Valor("select concat(movimento,'|',previdencia) from controle where id_declarante=" + id));
        }

        [Fact]
        public void DataLoad_RegrasDeValidacao()
        {
            var id = DeclaranteDataLoad("61.358.572/0007-27");
            var layout = Layout("LAYOUT VALIDACAO", LayoutCompleto);
            // The six lines break one rule each after the first valid one: an empty CRS, month
            // 202402, account type 9, product 88, and pf 70,00.
            var saida = DataLoad(id, "61.358.572/0007-27", layout, Arquivo("dataload_regras.csv",
                Linha("52800000198"), Linha("52800000279", crs: ""), Linha("52800000350", anomes: "202402"),
                Linha("52800000430", tipoConta: "9"), Linha("52800000511", produto: "88"), Linha("52800000600", pf: "70,00")),
                "Declarado", "Movimento", "Cambio", "Previdencia");

            Assert.Contains("LINHA DO ARQUIVO : 2 | DECLARADO ERRO : Declaração Própria do CRS não informada.", saida);
            Assert.Contains("LINHA DO ARQUIVO : 3 | MOVIMENTO FINANCEIRO ERRO : Ano/Mês difere do informado.", saida);
            // A month mismatch is reported by both the movimento and the previdência blocks for
            // the same file line.
            Assert.Contains("LINHA DO ARQUIVO : 3 | PREVIDENCIA PRIVADA ERRO :  Ano/Mês difere do informado.", saida);
            Assert.Contains("LINHA DO ARQUIVO : 4 | MOVIMENTO FINANCEIRO ERRO : Tipo de Conta inválida.", saida);
            Assert.Contains("LINHA DO ARQUIVO : 5 | PREVIDENCIA PRIVADA ERRO : Tipo de Produto inválido", saida);
            Assert.Contains("LINHA DO ARQUIVO : 6 | PREVIDENCIA PRIVADA APLICACAO ERRO : O Valor Contribuição deve ser a soma", saida);
            // only the accepted records reach the tables
            Assert.Equal(5L, Conta("select count(*) from declarado where id_declarante=" + id));
            Assert.Equal(3L, Conta("select count(*) from movimento where id_declarante=" + id));
            Assert.Equal(3L, Conta("select count(*) from previdencia where id_declarante=" + id));
            Assert.Equal(2L, Conta("select count(*) from aplicacao where id_declarante=" + id));

            // the same account reported for two countries: both rows are kept
            DataLoad(id, "61.358.572/0007-27", layout, Arquivo("dataload_paises.csv", Linha("52800000783"), Linha("52800000783", pais: "DE")), "Declarado", "Movimento");
            // Both lines share the NI, and so the name, but differ in the reportable country (US
            // and DE), so the count by name is two.
            Assert.Equal(2L, Conta("select count(*) from movimento where nome_declarado='FULANO 52800000783'"));

            // a correction whose stored event has no receipt among the returns stays an original, and the log says so
            saida = DataLoad(id, "61.358.572/0007-27", layout, Arquivo("dataload_retifica.csv", Linha("52800000198")), "Declarado", "Movimento", "Retificacao");
            Assert.Contains("ERRO RETIFICAÇÃO | DECLARADO NAO CONTEM NUMERO RECIBO: 52800000198", saida);
            // Two movimento rows carry indRetificacao 1: the one from the first run in this test
            // and the one from this correction, which was kept as an original.
            Assert.Equal(2L, Conta("select count(*) from movimento where nome_declarado='FULANO 52800000198' and xml like '%<indRetificacao>1</indRetificacao>%' and id_declarante=" + id));
        }

        [Fact]
        public void GeracaoXmlPorDataLoad_LotesEmLoteDeclarado()
        {
            var id = DeclaranteDataLoad("61.358.572/0008-08");
            var layout = Layout("LAYOUT LOTES", LayoutCompleto);
            DataLoad(id, "61.358.572/0008-08", layout, Arquivo("dataload_lotes.csv", Linha("52800000198"), Linha("52800000279")), "Declarado", "Movimento", "Cambio", "Previdencia");
            var pasta = Pasta("lotes");
            // The generator takes the CNPJ in the commas form plus its own public fields, which
            // are set before Load runs.
            using (var f = new view_geraXmlDataload { id_declarante = id, cnpj_declarante = "61,358,572/0008-08", versao_sistema = "1", nome_declarante = "EMPRESA DATALOAD" })
            {
                Ambiente.Invoca(f, "view_geraXmlDataload_Load", null, EventArgs.Empty);
                Ambiente.Campo<TextBox>(f, "txtLocal").Text = pasta;
                Ambiente.Campo<MaskedTextBox>(f, "txtAno").Text = "2024/01";
                // GeraLotes is invoked with no arguments, after txtLocal and txtAno have been set.
                Mensagens.Captura(() => Ambiente.Invoca(f, "GeraLotes"));
            }
            // Returns the distinct lot_identify values of one type joined by commas. The test
            // loads the result as a single file path, so each type must have produced one lot.
            Func<string, string> lote = tipo => Convert.ToString(Ambiente.Valor("select group_concat(distinct lote_identify) from loteDeclarado where id_declarante='" + id + "' and tipo='" + tipo + "'"));
            var movimento = new System.Xml.XmlDocument();
            movimento.Load(lote("MOV_OPER"));
            // Both declarados' movement events are in the same lot file, and that path contains
            // "xml_gerado".
            Assert.Equal(2, movimento.GetElementsByTagName("evtMovOpFin").Count);
            Assert.Contains("xml_gerado", lote("MOV_OPER"));
            var previdencia = new System.Xml.XmlDocument();
            previdencia.Load(lote("MOV_PREV"));
            Assert.Equal(2, previdencia.GetElementsByTagName("evtMovPP").Count);
            // Two declarados, each with one movimento and one previdência event, account for the
            // four loteDeclarado rows.
            Assert.Equal(4L, Conta("select count(*) from loteDeclarado where id_declarante='" + id + "'"));
            // Adding the three 'NAO' counts checks that the movimento, câmbio and previdência rows
            // were all marked as generated.
            Assert.Equal(0L, Conta("select (select count(*) from movimento where geradoXML='NAO' and id_declarante=" + id + ") + (select count(*) from cambio where geradoXML='NAO' and id_declarante=" + id +
                ") + (select count(*) from previdencia where geradoXML='NAO' and id_declarante=" + id + ")"));
        }
    }
}
