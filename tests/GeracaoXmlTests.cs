/*
 * Runs view_xml's generation worker against declarantes seeded into the database. It then reads
 * back the files written under a temporary folder, along with the idxml, idevento, geradoXML and
 * controle values the worker updates. The Decl helper creates a declarante and a configuracoes row
 * pointing generation at its own folder, and opens view_xml through its Load handler. Gera ticks
 * boxes and invokes GerarXMLs, and each test loads the files in name order and checks chosen tag
 * values with V. Other tests drive the XML merge, the geradoXML reset and the lote repacking forms
 * through their button handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using efinanceira.view;
using MySql.Data.MySqlClient;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Gerar XMLs (view_xml's generation worker, behind the licence check), Ajusta GeradoXML and Reprocessar Lote.</summary>
    public class GeracaoXmlTests
    {
        /// <summary>
        /// Runs before every test, since xUnit creates a new instance for each test.
        /// </summary>
        public GeracaoXmlTests() => Ambiente.Prepara();

        [Fact]
        public void UnificaXml_JuntaOsMovimentosEApontaOQueNaoEEFinanceira()
        {
            // Each run works in a new GUID-named temp folder, and the merged file goes into a
            // saida subfolder of it.
            string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unifica-" + Guid.NewGuid().ToString("N"))).FullName, saida = Path.Combine(pasta, "saida", "unificado.xml");
            const string ns = "http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1";
            File.WriteAllText(Path.Combine(pasta, "b.xml"), "<eFinanceira xmlns='" + ns + "'><evtMovOpFin id='ID2'/><evtMovOpFin id='ID3'/></eFinanceira>");
            // b.xml is written before a.xml, yet the merged output lists ID1 first, so inputs are
            // taken in file name order, not creation order.
            File.WriteAllText(Path.Combine(pasta, "a.xml"), "<eFinanceira xmlns='" + ns + "'><evtMovOpFin id='ID1'/></eFinanceira>");
            // A well-formed file whose root is not eFinanceira is the one counted under Arquivos
            // com falha.
            File.WriteAllText(Path.Combine(pasta, "c.xml"), "<outro/>");
            Directory.CreateDirectory(Path.GetDirectoryName(saida));
            Action unifica = () =>
            {
                using (var tela = new view_unificaXml())
                {
                    Ambiente.Campo<TextBox>(tela, "txtPastaEntrada").Text = pasta;
                    Ambiente.Campo<TextBox>(tela, "txtArquivoSaida").Text = saida;
                    // The merge reports in a single message that includes the failure count.
                    Assert.Contains("Arquivos com falha: 1", Mensagens.Captura(() => Ambiente.Invoca(tela, "btnUnificar_Click", null, EventArgs.Empty)).Single());
                }
            };
            unifica();
            var doc = new XmlDocument();
            doc.Load(saida);
            // The merged root keeps the eFinanceira namespace and holds the events of every valid
            // input as direct children, three here.
            Assert.Equal(ns, doc.DocumentElement.NamespaceURI);
            Assert.Equal(new[] { "ID1", "ID2", "ID3" }, doc.DocumentElement.ChildNodes.Cast<XmlElement>().Select(e => e.GetAttribute("id")));

            // a merged file left in the folder under the default name is not read again by the next merge
            File.Copy(saida, Path.Combine(pasta, "eFinanceira_unificado_20240101_000000.xml"));
            // The second run still reports one failure and still yields exactly ID1, ID2 and ID3.
            // So the copied merge is neither counted as a failure nor merged again.
            unifica();
            doc.Load(saida);
            Assert.Equal(new[] { "ID1", "ID2", "ID3" }, doc.DocumentElement.ChildNodes.Cast<XmlElement>().Select(e => e.GetAttribute("id")));
            // The temp folder is removed only when every assertion above has passed.
            Directory.Delete(pasta, true);
        }

        [Fact]
        public void Cadastros_ArquivosComOsDadosEIdsDoControle()
        {
            var d = new Decl();
            // An ampersand in the address checks that text is escaped when written into the XML.
            Ambiente.Valor($"update declarante set endereco='Rua A & B' where id={d.Id}");
            Insere("abertura", ("id_declarante", d.Id), ("semestre", "1"), ("ano", "2023"), ("cpf", "123.456.789-09"), ("nome", "Resp RMF"), ("previdencia", "S"), ("tipoprev", "2 - Seguradora"), ("cnpj", d.Cnpj));
            string f1 = Insere("fechamento", ("id_declarante", d.Id), ("semestre", "1"), ("ano", "2023"), ("situacao", "0"));
            // Two fechamento rows for the same semester, each with its own patrocinado_fechamento
            // row.
            string f2 = Insere("fechamento", ("id_declarante", d.Id), ("semestre", "1"), ("ano", "2023"), ("situacao", "0"));
            Insere("patrocinado_fechamento", ("id_fechamento", f1), ("cnpj", "11111111000111"), ("giin", "AAAAAA.00000.SP.076"));
            Insere("patrocinado_fechamento", ("id_fechamento", f2), ("cnpj", "22222222000122"), ("giin", "BBBBBB.00000.SP.076"));
            // Two patrocinados exist; only the one whose id goes into txtIDPatroc is generated.
            string pat = Insere("patrocinado", ("id_declarante", d.Id), ("cnpj", "33.333.333/0001-33"), ("nome", "Fundo Patrocinado"), ("reportarcrs", "1 - Sim"), ("reportarfatca", "0 - Não"));
            Insere("patrocinado", ("id_declarante", d.Id), ("cnpj", "55.555.555/0001-55"), ("nome", "Outro Fundo"), ("reportarcrs", "1 - Sim"), ("reportarfatca", "0 - Não"));
            Insere("intermediario", ("id_declarante", d.Id), ("tpni", "2"), ("numni", "44.444.444/0001-44"), ("nome", "Corretora X"));
            var f = d.Abre();
            // The first fechamento in the combo is selected, yet controle below still counts two
            // fechamento events.
            Ambiente.Campo<ComboBox>(f, "cboFechamento").SelectedIndex = 0;
            Ambiente.Campo<TextBox>(f, "txtIDPatroc").Text = pat;   // the patrocinado picked
            d.Gera(f, "2023/06", "chkDeclarante", "chkAbertura", "chkFechamento", "chkPatrocinado", "chkIntermediario");

            var dec = d.Xmls("declarante").Single();
            // The first event gets the sequential id: ID followed by 18 digits ending in 1. The
            // same digits are saved in declarante.idxml.
            Assert.Equal("ID000000000000000001", ((XmlElement)dec.GetElementsByTagName("evento")[0]).GetAttribute("id"));
            // Stored values are reduced to what the schema wants. The CNPJ becomes its digits, the
            // GIIN's commas become dots, "01001-000" becomes "01001000", and "OECD301 -
            // Residencial" becomes its code.
            Assert.Equal(new[] { "1", "112223330001" + d.N, "Banco Teste", "ABC123.00000.LE.076", "OECD301", "01001000" }, V(dec, "indRetificacao", "cnpjDeclarante", "nome", "GIIN", "tpEndereco", "CEP"));
            // An original submission, with indRetificacao 1, carries no nrRecibo element.
            Assert.Empty(dec.GetElementsByTagName("nrRecibo"));
            Assert.Equal("Rua A & B", V(dec, "enderecoLivre")[0]);
            Assert.Equal("000000000000000001", Ambiente.Valor($"select idxml from declarante where id={d.Id}"));
            var abe = d.Xmls("abertura").Single();
            // Semester 1 of 2023 becomes the period 2023-01-01 to 2023-06-30. "2 - Seguradora" is
            // reduced to its code and the CPF to its digits.
            Assert.Equal(new[] { "2023-01-01", "2023-06-30", "2", "12345678909" }, V(abe, "dtInicio", "dtFim", "tpPrevPriv", "CPF"));
            // each fechamento row carries its own patrocinados
            Assert.Contains(d.Xmls("fechamento"), x => x.OuterXml.Contains("<CNPJ>22222222000122</CNPJ>") && !x.OuterXml.Contains("11111111000111"));
            Assert.Equal("Fundo Patrocinado", V(d.Xmls("patrocinado").Single(), "nomePatrocinado")[0]);
            // The intermediario file is named after the digits of its NI.
            Assert.Equal("Corretora X", V(Load(Path.Combine(d.Pasta, "intermediario", "intermediario_44444444000144.xml")), "nomeIntermediario")[0]);
            // controle counts the events written for each kind for this declarante: one each,
            // except two for the two fechamento rows.
            Assert.Equal("1,1,2,1,1", Ambiente.Valor($"select concat_ws(',',declarante,abertura,fechamento,patrocinado,intermediario) from controle where id_declarante='{d.Id}'"));
        }

        [Fact]
        public void DeclaranteEPatrocinadoGerados_VoltamPelaImportacaoXmlComOPaisDeResidencia()
        {
            var d = new Decl();
            Ambiente.Valor($"update declarante set paisres='US' where id={d.Id}");
            // The patrocinado's country of residence differs from its country, so the round trip
            // shows that paisres is the value carried back.
            string pat = Insere("patrocinado", ("id_declarante", d.Id), ("cnpj", "66.666.666/0001-66"), ("nome", "Fundo US"), ("pais", "BR"), ("paisres", "US"), ("reportarcrs", "1 - Sim"), ("reportarfatca", "0 - Não"));
            var f = d.Abre();
            Ambiente.Campo<TextBox>(f, "txtIDPatroc").Text = pat;
            d.Gera(f, "2023/06", "chkDeclarante", "chkPatrocinado");
            // The generated declarante file is imported with option 1 of the import form and the
            // patrocinado file with option 4.
            foreach (var (radio, pasta) in new[] { (1, "declarante"), (4, "patrocinado") })
                ImportacaoTests.ImportaXml(radio, Directory.GetFiles(Path.Combine(d.Pasta, pasta)).Single());
            // The imported CNPJ is looked up in the form the import stores it, with commas in
            // place of the dots.
            Assert.Equal("US", Ambiente.Valor($"select paisres from declarante where cnpj='11,222,333/0001-{d.N}'"));
            Assert.Equal("US", Ambiente.Valor("select paisres from patrocinado where cnpj='66,666,666/0001-66'"));
        }

        [Fact]
        public void MovimentoLote_CambiosEMedJudic_MarcaLinhas_SegundaVezNadaGera()
        {
            var d = new Decl();
            string a = Declarado(d, "1", "123.456.789-09", "Joao");
            string b = Declarado(d, "2", "12.345.678/0001-95", "Empresa B");
            // Only this movimento has a judicial process, so the concession and cassation dates
            // below come from it.
            string m = Movimento(d, a, "2023/06", ("numprocjud", "0001234"), ("dtconcessao", "10/01/2023"), ("dtcassacao", "20/02/2023"));
            Movimento(d, b, "2023/06");
            // Both câmbios belong to declarado a, with purchase totals of 10 and 20.
            Insere("cambio", ("id_declarante", d.Id), ("id_declarado", a), ("anomes", "2023/06"), ("totalcompra", 10m), ("geradoXML", "NAO"));
            Insere("cambio", ("id_declarante", d.Id), ("id_declarado", a), ("anomes", "2023/06"), ("totalcompra", 20m), ("geradoXML", "NAO"));
            var f = d.Abre();
            d.Gera(f, "2023/06", "chkMovimentoLote");

            // These two events land in one lote file under movimento_lote/202306/xml_gerado,
            // inside the declarante's CNPJ folder.
            var lote = d.Xmls(@"movimento_lote/202306/xml_gerado").Single();
            Assert.Equal(2, lote.GetElementsByTagName("evento").Count);
            // Decimals are written with a comma and two places, as in "10,00". dd/MM/yyyy dates
            // become yyyy-MM-dd, so "10/01/2023" becomes "2023-01-10".
            Assert.Equal(new[] { "10,00", "20,00" }, lote.GetElementsByTagName("totCompras").Cast<XmlNode>().Select(x => x.InnerText));
            Assert.Equal(new[] { "2023-01-10", "2023-02-20", "1500,50", "2020-03-05" }, V(lote, "dtConcessao", "dtCassacao", "totCreditos", "dtAberturaConta"));
            // One event id is ID followed by the idevento saved on the movimento row.
            Assert.Contains("ID" + Ambiente.Valor($"select idevento from movimento where id={m}"), lote.GetElementsByTagName("evento").Cast<XmlElement>().Select(x => x.GetAttribute("id")));
            // Every movimento and câmbio of the declarante ends as SIM, so the sum of both counts
            // of other values must be zero.
            Assert.Equal(0L, Ambiente.Valor($"select (select count(*) from movimento where id_declarante='{d.Id}' and geradoXML<>'SIM') + (select count(*) from cambio where id_declarante='{d.Id}' and geradoXML<>'SIM')"));
            // controle.movimento holds 2, matching the two events of the lote.
            Assert.Equal(2L, Convert.ToInt64(Ambiente.Valor($"select movimento from controle where id_declarante='{d.Id}'")));

            string pasta = Path.Combine(d.Pasta, "movimento_lote", "202306", "xml_gerado");
            // With the files deleted and every row SIM, a second run writes nothing, so generation
            // picks only pending rows.
            foreach (var x in Directory.GetFiles(pasta)) File.Delete(x);
            d.Gera(f, "2023/06", "chkMovimentoLote");
            Assert.Empty(Directory.GetFiles(pasta));
        }

        [Fact]
        public void MovimentoUnicoEAnual()
        {
            var d = new Decl();
            string a = Declarado(d, "1", "123.456.789-09", "Joao");
            Movimento(d, a, "2023/07");
            Movimento(d, a, "2023/12", ("valorultdia", 777m));
            Movimento(d, a, "2023/12", ("valorultdia", 0m), ("numeroconta", "999-2"));   // the last account with a zero balance
            var f = d.Abre();
            // Single-declarado generation reads the declarado from txtIDDecla; the name box is
            // filled as well.
            Ambiente.Campo<TextBox>(f, "txtIDDecla").Text = a;
            Ambiente.Campo<TextBox>(f, "txtDeclarado").Text = "Joao";
            d.Gera(f, "2023/07", "chkMovimentoUnico");
            var unico = d.Xmls(@"movimento_unico/202307/xml_gerado").Single();
            // Only the July movimento is exported, with anoMesCaixa 202307 and the default account
            // number 999-1.
            Assert.Equal(new[] { "12345678909", "Joao", "202307", "999-1" }, V(unico, "NIDeclarado", "NomeDeclarado", "anoMesCaixa", "numConta"));
            // That row is marked SIM once its file is written.
            Assert.Equal("SIM", Ambiente.Valor($"select geradoXML from movimento where id_declarado='{a}' and anomes='2023/07'"));

            // The unico box must be unticked by hand, because Gera only ticks boxes. With
            // radioButton2 checked, the annual file reports semester 2.
            Ambiente.Campo<CheckBox>(f, "chkMovimentoUnico").Checked = false;
            Ambiente.Campo<RadioButton>(f, "radioButton2").Checked = true;
            d.Gera(f, "2023/12", "chkMovimentoLoteAnual");
            var anual = d.Xmls(@"movimento_anual/202312/xml_gerado").Single();
            Assert.Equal("http://www.eFinanceira.gov.br/schemas/evtMovOpFinAnual/v1_3_0", anual.GetElementsByTagName("evtMovOpFinAnual")[0].NamespaceURI);
            // anoCaixa is 2023 for the December month. The first vlrUltDia in the file is 777,00.
            Assert.Equal(new[] { "2023", "2", "777,00" }, V(anual, "anoCaixa", "semestre", "vlrUltDia"));
            // The annual event holds two Conta elements for the declarado.
            Assert.Equal(2, anual.GetElementsByTagName("Conta").Count);
        }

        [Fact]
        public void Previdencia_UnicoELote()
        {
            var d = new Decl();
            string c = Declarado(d, "1", "111.222.333-96", "Carla");
            string e = Declarado(d, "1", "999.888.777-66", "Edu");
            string pc = Previdencia(d, c);
            Previdencia(d, e);
            Insere("aplicacao", ("id_previdencia", pc), ("valtotcontri", 100m), ("cnpjpart", "55.555.555/0001-55"));
            var f = d.Abre();
            // The single-plan option reads its declarado from txtIDDeclaPrev, here Edu.
            Ambiente.Campo<TextBox>(f, "txtIDDeclaPrev").Text = e;
            d.Gera(f, "2023/06", "chkPrevidenciaPrivadaUnico");
            Assert.Equal("Edu", V(d.Xmls(@"previdencia_unico/202306/xml_gerado").Single(), "NomeDeclarado")[0]);

            Ambiente.Campo<CheckBox>(f, "chkPrevidenciaPrivadaUnico").Checked = false;
            // The lote run takes only pending plans. Edu's plan is already SIM, so the single
            // evtMovPP is Carla's.
            d.Gera(f, "2023/06", "chkPrevidenciaPrivada");
            var lote = d.Xmls(@"previdencia/202306/xml_gerado").Single();
            // The values come from Carla's plan: tpProduto reduced to "01", the aplicacao's
            // contribution and CNPJ digits, and vlrPrincipal from sdini_valpri 2500.
            Assert.Equal(new[] { "11122233396", "01", "100,00", "55555555000155", "2500,00" }, V(lote, "NIDeclarado", "tpProduto", "vlrContribuicao", "cnpj", "vlrPrincipal"));
            Assert.Single(lote.GetElementsByTagName("evtMovPP"));
            // Carla's plan is SIM with an idevento ending in 2, because Edu's earlier event took 1
            // from the same sequence.
            Assert.Equal("SIM|000000000000000002", Ambiente.Valor($"select concat(geradoXML,'|',idevento) from previdencia where id={pc}"));
        }

        [Fact]
        public void Ids_SequencialContinuaDoControle_PersonalizadoPeloNI()
        {
            var d = new Decl();
            Movimento(d, Declarado(d, "1", "123.456.789-09", "Joao"), "2023/06");
            var f = d.Abre();
            var caixa = Ambiente.Campo<MaskedTextBox>(f, "txtControleMovimento2");
            caixa.Text = "41";
            // Typing 41 in the movement control box and leaving it sets the last used number, so
            // the next event is 42. The box then shows that new value.
            Ambiente.Invoca(f, "txtControleMovimento2_Leave", caixa, EventArgs.Empty);
            d.Gera(f, "2023/06", "chkMovimentoLote");
            Assert.Equal("ID000000000000000042", IdEvento(d.Xmls(@"movimento_lote/202306/xml_gerado").Single()));
            Assert.Equal("42", caixa.Text.Trim());

            // With PERSONALIZADO ids, idmisto fixes the order of the parts. "1 - AnoMes+NI" gives
            // 0 + 202306 + 12345678909 = 020230612345678909 for a CPF, and 2306 + 12345678000195
            // for a CNPJ. "3 - NI+AnoMes" puts the NI first. Every id has 18 characters.
            foreach (var (misto, cpf, cnpj) in new[] { ("1 - AnoMes+NI", "020230612345678909", "230612345678000195"), ("3 - NI+AnoMes", "012345678909202306", "123456780001952306") })
            {
                var p = new Decl("PERSONALIZADO", misto);
                Movimento(p, Declarado(p, "1", "123.456.789-09", "Joao"), "2023/06");
                Movimento(p, Declarado(p, "2", "12.345.678/0001-95", "Empresa B"), "2023/06");
                p.Gera(p.Abre(), "2023/06", "chkMovimentoLote");
                var ids = p.Xmls(@"movimento_lote/202306/xml_gerado").Single().GetElementsByTagName("evento").Cast<XmlElement>().Select(x => x.GetAttribute("id"));
                // Both ids are compared as sets, so the order of events inside the lote does not
                // matter here.
                Assert.Equal(new[] { "ID" + cpf, "ID" + cnpj }.OrderBy(x => x), ids.OrderBy(x => x));
            }
        }

        [Fact]
        public void Recibos_RetificacaoLevaIndRetificacaoENrRecibo()
        {
            var d = new Decl();
            string c = Declarado(d, "1", "111.222.333-96", "Carla");
            Previdencia(d, c);
            string lista = Path.Combine(d.Raiz, "lista.txt"), protocolos = Path.Combine(d.Raiz, "protocolos.txt");
            File.WriteAllText(lista, "1;111.222.333-96\n");
            // Protocol lines have the form NI|anomes|recibo. The NADA CONSTA line does not follow
            // that layout.
            File.WriteAllText(protocolos, "NADA CONSTA\n11122233396|202306|1.2.0000000000000000009\n");
            var f = d.Abre();
            // Index 1 of the transmission combo makes the events rectifications: indRetificacao 2,
            // each with the recibo given for it.
            Ambiente.Campo<ComboBox>(f, "cboTransmissao").SelectedIndex = 1;
            Ambiente.Campo<TextBox>(f, "txtNumRecDeclarante").Text = "1.1.0000000000000000001";
            Ambiente.Campo<TextBox>(f, "txtNumRecExclu").Text = "1.1.0000000000000000002";
            Ambiente.Campo<TextBox>(f, "txtArquivo").Text = lista;
            Ambiente.Campo<TextBox>(f, "txtListaProtocolos").Text = protocolos;
            // With a list file, previdencia is generated for each listed declarado into
            // previdencia_unico. Its recibo is taken from the protocol line matching NI and month.
            d.Gera(f, "2023/06", "chkDeclarante", "chkExclusao", "chkPrevidenciaPrivadaLista");

            Assert.Equal(new[] { "2", "1.1.0000000000000000001" }, V(d.Xmls("declarante").Single(), "indRetificacao", "nrRecibo"));
            Assert.Equal("1.1.0000000000000000002", V(d.Xmls("exclusao").Single(), "nrReciboEvento")[0]);
            Assert.Equal(new[] { "2", "1.2.0000000000000000009" }, V(d.Xmls(@"previdencia_unico/202306/xml_gerado").Single(), "indRetificacao", "nrRecibo"));
        }

        [Fact]
        public void Recusas_Demo_AnoMesVazio_ArquivoComErroNaoMarcaLinhas()
        {
            var d = new Decl();
            string a = Declarado(d, "1", "123.456.789-09", "Joao & Filhos");
            string m = Movimento(d, a, "2023/06");
            var f = d.Abre();
            Ambiente.Campo<CheckBox>(f, "chkDeclarante").Checked = true;
            // A DEMO version is refused at the button itself, with one message, before any file is
            // written.
            f.versao_sistema = "DEMO";
            Assert.Contains("VERSÃO DEMONSTRAÇÃO", Mensagens.Captura(() => Ambiente.Invoca(f, "btnGerar_Click", f, EventArgs.Empty)).Single());
            Assert.Empty(Directory.GetFiles(Path.Combine(d.Pasta, "declarante")));

            // With an empty Ano/Mês, a movimento lote is refused and its folder is never created.
            // The declarante alone needs no month and is still generated.
            Assert.Contains("Por favor informe o Ano/Mês.", d.Gera(f, "", "chkMovimentoLote"));
            Assert.False(Directory.Exists(Path.Combine(d.Pasta, "movimento_lote")));
            Ambiente.Campo<CheckBox>(f, "chkMovimentoLote").Checked = false;
            d.Gera(f, "", "chkDeclarante");
            Assert.Single(d.Xmls("declarante"));

            // a name that breaks the XML: the file is not written and the row stays pending
            Ambiente.Campo<CheckBox>(f, "chkDeclarante").Checked = false;
            Ambiente.Campo<TextBox>(f, "txtIDDecla").Text = a;
            // The XmlException is not turned into a message; it escapes GerarXMLs and Gera.
            Assert.Throws<XmlException>(() => d.Gera(f, "2023/06", "chkMovimentoUnico"));
            Assert.Equal("NAO", Ambiente.Valor($"select geradoXML from movimento where id={m}"));
        }

        [Fact]
        public void AjustaGeradoXML_VoltaLinhasDoMesParaGerarDeNovo()
        {
            var d = new Decl();
            string a = Declarado(d, "1", "123.456.789-09", "Joao");
            string b = Declarado(d, "1", "111.222.333-96", "Carla");
            string ma = Movimento(d, a, "2023/06", ("geradoXML", "SIM"));
            string mb = Movimento(d, b, "2023/06", ("geradoXML", "SIM"));
            string maio = Movimento(d, a, "2023/05", ("geradoXML", "SIM"));
            string pa = Previdencia(d, a, ("geradoXML", "SIM"));
            using (var aj = new ajustaGeradoXML { idUser = "-1", id_declarante = d.Id })
            {
                // Without a month, the button shows only the request for one.
                Assert.Contains("Por favor informe o Ano/Mês.", Mensagens.Captura(() => Ambiente.Invoca(aj, "btnAjustar_Click", aj, EventArgs.Empty)).Single());
                Ambiente.Campo<MaskedTextBox>(aj, "txtAno").Text = "2023/06";
                Ambiente.Campo<TextBox>(aj, "txtIDDecla").Text = a;
                // Two rows are reset: a's June movimento and a's previdencia, whose month is
                // 2023/06. b's June row and a's May row keep SIM.
                Assert.Contains("Registros ajustados : 2", Mensagens.Captura(() => Ambiente.Invoca(aj, "btnAjustar_Click", aj, EventArgs.Empty)).Single());
            }
            Assert.Equal("NAO,SIM,SIM,NAO", Ambiente.Valor($"select concat_ws(',',(select geradoXML from movimento where id={ma}),(select geradoXML from movimento where id={mb}),(select geradoXML from movimento where id={maio}),(select geradoXML from previdencia where id={pa}))"));

            // A new lote then contains only the reset movimento, whose NI is a's.
            d.Gera(d.Abre(), "2023/06", "chkMovimentoLote");
            Assert.Equal("12345678909", V(d.Xmls(@"movimento_lote/202306/xml_gerado").Single(), "NIDeclarado")[0]);
        }

        [Fact]
        public void ReprocessarLote_ReempacotaEm50SemAssinatura()
        {
            // PastaVazia gives an empty root, under which the same movimento_lote/202306 layout
            // that generation writes is built.
            string raiz = Ambiente.PastaVazia("reprocessar_lote");
            string pasta = Path.Combine(raiz, "movimento_lote", "202306", "xml_nao_transmitidos");
            Directory.CreateDirectory(pasta);
            const string ns = "http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0";
            // Fifty-one signed events, with ids ID plus 18 digits running from 1 to 51, inside one
            // asynchronous lote file.
            var eventos = string.Concat(Enumerable.Range(1, 51).Select(i => $"<evento id=\"ID{i:D18}\"><eFinanceira xmlns=\"{ns}\"><evtMovOpFin id=\"ID{i:D18}\"><x>{i}</x></evtMovOpFin><Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignatureValue>abc</SignatureValue></Signature></eFinanceira></evento>"));
            string arquivo = Path.Combine(pasta, "movimento_lote_202306_1.xml");
            File.WriteAllText(arquivo, $"<?xml version=\"1.0\" encoding=\"utf-8\"?><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0\"><loteEventosAssincrono><cnpjDeclarante>12345678000195</cnpjDeclarante><eventos>{eventos}</eventos></loteEventosAssincrono></eFinanceira>");

            using (var r = new view_reprocessar_lote())
            {
                Ambiente.Campo<TextBox>(r, "txtArquivo").Text = arquivo;
                // Reprocessing splits the events into files of at most 50. The 51 events give two
                // files, written to xml_gerado beside xml_nao_transmitidos.
                Assert.Contains("2 arquivo(s) gerado(s)", Mensagens.Captura(() => Ambiente.Invoca(r, "btnReprocessar_Click", r, EventArgs.Empty)).Single());
            }
            // Sorted by name, the first file holds 50 events and the second the remaining one.
            var lotes = Directory.GetFiles(Path.Combine(raiz, "movimento_lote", "202306", "xml_gerado")).OrderBy(x => x).Select(Load).ToList();
            Assert.Equal(new[] { 50, 1 }, lotes.Select(x => x.GetElementsByTagName("evento").Count));
            var ultimo = lotes[1];
            // The new lote root is loteEventosAssincrono with no namespace, and cnpjDeclarante is
            // copied from the input. Each inner event keeps its own namespace, while its Signature
            // is dropped.
            Assert.Equal("loteEventosAssincrono", ultimo.DocumentElement.Name);
            Assert.Equal("", ultimo.DocumentElement.NamespaceURI);
            Assert.Equal("12345678000195", V(ultimo, "cnpjDeclarante")[0]);
            Assert.Equal("ID000000000000000051", IdEvento(ultimo));
            Assert.Equal(ns, ultimo.GetElementsByTagName("evtMovOpFin")[0].NamespaceURI);
            Assert.Empty(ultimo.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#"));
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>A declarante with its configuracoes row (generation root in a temporary folder).</summary>
        private class Decl
        {
            /// <summary>
            /// Counts Decl instances in the run. Its two-digit form, N, keeps codigo, CNPJ and
            /// output folders apart between tests.
            /// </summary>
            private static int seq;
            public readonly string Id, Cnpj, N, Raiz, Pasta;

            public Decl(string tpgeraid = "SEQUENCIAL", string idmisto = "")
            {
                N = (++seq).ToString("00");
                // The stored CNPJ is masked. Its digit form, 112223330001 followed by N, names the
                // output folder.
                Cnpj = $"11.222.333/0001-{N}";
                // The GIIN is stored with commas, and the indicator and address-type columns hold
                // "code - text" values, which the generated XML reduces as the tests check.
                Id = Insere("declarante", ("codigo", N), ("cnpj", Cnpj), ("giin", "ABC123,00000,LE,076"), ("nome", "Banco Teste"), ("endereco", "Rua A, 1"),
                    ("municipio", "3550308"), ("uf", "SP"), ("pais", "BR"), ("paisres", "BR"), ("cep", "01001-000"), ("indcrs", "1 - Sim"), ("indfatca", "0 - Não"),
                    ("tpentidad", "2 - Outra"), ("tpendereco", "OECD301 - Residencial"));
                Raiz = Ambiente.PastaVazia("geracao_xml_" + Id);
                Pasta = Path.Combine(Raiz, "112223330001" + N);
                Ambiente.Valor("delete from configuracoes where id_declarante = " + Id); // a row another test left for this id
                // tpgeraid and idmisto choose between sequential and personalized event ids.
                // localgeraxml points generation at Raiz, under which the CNPJ folder appears.
                Insere("configuracoes", ("id_declarante", Id), ("certificado", "USER"), ("logs", "N"), ("tpgeraid", tpgeraid), ("idmisto", idmisto), ("localgeraxml", Raiz));
            }

            public view_xml Abre()
            {
                // view_xml is set up for the full version and loaded through its Load handler, so
                // its combos hold this declarante's data before Gera runs.
                var f = new view_xml { idUser = "-1", versao_sistema = "COMPLETA", nome_declarante = "Banco Teste", id_declarante = Id, cnpj_declarante = Cnpj };
                Ambiente.Invoca(f, "view_xml_Load", f, EventArgs.Empty);
                return f;
            }

            /// <summary>Ticks the boxes and runs the generation worker; returns the messages shown.</summary>
            public List<string> Gera(view_xml f, string anoMes, params string[] caixas)
            {
                // Boxes are only ticked, never cleared, so a later call on the same form also runs
                // the earlier kinds unless the test unticks them.
                Ambiente.Campo<MaskedTextBox>(f, "txtAno").Text = anoMes;
                foreach (var c in caixas) Ambiente.Campo<CheckBox>(f, c).Checked = true;
                // GerarXMLs is invoked directly, so an exception thrown inside it reaches the test
                // instead of a message.
                return Mensagens.Captura(() => Ambiente.Invoca(f, "GerarXMLs"));
            }

            /// <summary>
            /// Loads the files of one kind in file name order, with '/' in sub mapped to the
            /// platform separator.
            /// </summary>
            public List<XmlDocument> Xmls(string sub) =>
                Directory.GetFiles(Path.Combine(Pasta, sub.Replace('/', Path.DirectorySeparatorChar)), "*.xml").OrderBy(x => x).Select(Load).ToList();
        }

        /// <summary>
        /// Every seeded declarado shares the birth date, address and countries; only the document
        /// type, number and name vary.
        /// </summary>
        private static string Declarado(Decl d, string tpni, string ni, string nome) =>
            Insere("declarado", ("id_declarante", d.Id), ("tpni", tpni), ("numni", ni), ("nome", nome), ("dtnasc", "01/02/1980"), ("endereco", "Rua B"), ("paisend", "BR"), ("paisres", "BR"), ("paisnac", "BR"));

        /// <summary>
        /// Defaults for a pending monthly account. Extra pairs are appended, and since Insere
        /// writes them into a dictionary, a repeated column such as geradoXML replaces the default.
        /// </summary>
        private static string Movimento(Decl d, string declarado, string anomes, params (string, object)[] outros) =>
            Insere("movimento", new[] { ("id_declarante", (object)d.Id), ("id_declarado", declarado), ("anomes", anomes), ("reportavel", "US"), ("tipoconta", "1"), ("subtipoconta", "101"),
                ("tiponumconta", "OECD605"), ("numeroconta", "999-1"), ("tiporeldecla", "1"), ("numtitular", "1"), ("totalcredito", 1500.5m), ("valorultdia", 1000m),
                ("dtabertura", "05/03/2020"), ("forma", "1 - Presencial"), ("geradoXML", "NAO") }.Concat(outros).ToArray());

        /// <summary>
        /// Defaults for a pending June plan with 2500 as its initial principal; extra pairs
        /// override these the same way as in Movimento.
        /// </summary>
        private static string Previdencia(Decl d, string declarado, params (string, object)[] outros) =>
            Insere("previdencia", new[] { ("id_declarante", (object)d.Id), ("id_declarado", declarado), ("anomes", "2023/06"), ("num_proposta", "P1"), ("num_processo", "S1"),
                ("tp_produto", "01 - PGBL"), ("tp_plano", "01 - Individual"), ("opc_tributacao", "1 - Progressiva"), ("sdini_valpri", 2500m), ("geradoXML", "NAO") }.Concat(outros).ToArray());

        /// <summary>Inserts a row; the columns not given get '' (text) or 0 (numbers), as the program's readers need them non-null.</summary>
        internal static string Insere(string tabela, params (string col, object val)[] valores)
        {
            // Case-insensitive keys let the caller's column names match the schema's regardless of
            // case when defaults are filled in.
            var dados = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var v in valores) dados[v.col] = v.val;
            using (var c = new MySqlConnection("Server=127.0.0.1;Uid=efinanceira;Pwd=efinanceira;Database=efinanceira"))
            {
                c.Open();
                var tipos = new List<(string, string)>();
                // Column names and types come from information_schema for this table, skipping the
                // id column the database assigns.
                using (var r = new MySqlCommand($"select column_name, data_type from information_schema.columns where table_schema='efinanceira' and table_name='{tabela}' and column_name<>'id'", c).ExecuteReader())
                    while (r.Read()) tipos.Add((r.GetString(0), r.GetString(1)));
                foreach (var (col, tipo) in tipos)
                    if (!dados.ContainsKey(col)) dados[col] = tipo == "decimal" || tipo == "int" ? (object)0 : "";
                // All values go in as parameters, and last_insert_id in the same command returns
                // the new id, read as a string.
                var cmd = new MySqlCommand($"insert into {tabela} ({string.Join(",", dados.Keys)}) values ({string.Join(",", dados.Keys.Select(k => "@" + k))}); select last_insert_id()", c);
                foreach (var kv in dados) cmd.Parameters.AddWithValue("@" + kv.Key, kv.Value);
                return cmd.ExecuteScalar().ToString();
            }
        }

        private static XmlDocument Load(string arquivo)
        {
            var x = new XmlDocument();
            x.Load(arquivo);
            return x;
        }

        /// <summary>
        /// Returns the first element's text for each tag, or null when the document has none. For
        /// example, V(x, "anoCaixa", "semestre") gives {"2023", "2"}.
        /// </summary>
        private static string[] V(XmlDocument x, params string[] tags) => tags.Select(t => x.GetElementsByTagName(t)[0]?.InnerText).ToArray();

        /// <summary>
        /// Returns the id attribute of the first evento element.
        /// </summary>
        private static string IdEvento(XmlDocument x) => ((XmlElement)x.GetElementsByTagName("evento")[0]).GetAttribute("id");
    }
}
