using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.entidades;
using efinanceira.view;
using ReceitaStandIn;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>
    /// The tax authority's stand-in (stubs/ReceitaStandIn), started once in-process on a free port; the
    /// program's settings point every address and the authority's certificate at it. Lots are signed and
    /// encrypted by the program's assina.
    /// </summary>
    public static class Receita
    {
        /// <summary>
        /// Declarant CNPJ written into every lot header by Lote and used by Evento and Mov unless
        /// another is passed.
        /// </summary>
        public const string Cnpj = "12345678000195";
        /// <summary>
        /// Declarante id keyed into the configuracoes, controle and protocolo rows and passed to
        /// every screen.
        /// </summary>
        public const string Declarante = "901";
        /// <summary>
        /// Stays null until the Servidor getter first runs; from then on every access returns this
        /// same instance.
        /// </summary>
        private static Servidor servidor;
        /// <summary>
        /// Starts from the clock so ids and folder names differ between runs; the value stays below
        /// 100000000000, so Id's D18 format always pads it, e.g. seq 42 gives
        /// "ID000000000000000042". Both Id and Pasta increment it, so consecutive ids may skip
        /// numbers.
        /// </summary>
        private static long seq = DateTime.Now.Ticks % 100000000000L;
        /// <summary>Any certificate does as the client's over plain http: the stand-in's own key pair.</summary>
        public static readonly X509Certificate2 Cert = new X509Certificate2(Path.Combine(Servidor.Pasta, "receita_standin.pfx"), "standin");

        public static Servidor Servidor
        {
            get
            {
                // Later calls skip the settings rewrite, which only needs doing once per process.
                if (servidor != null) return servidor;
                // PortaLivre supplies the port, so parallel runs on the same machine need not
                // share a fixed one.
                servidor = new Servidor(Servidor.PortaLivre());
                foreach (var amb in new[] { "1", "2" })
                {
                    string pre = amb == "1" ? "" : "pre", b = servidor.Base(amb);
                    // Base URL the program reads for this environment.
                    Ambiente.Ajusta(amb == "1" ? "UrlEfinanceiraProducao" : "UrlEfinanceiraHomologacao", b);
                    Ambiente.Ajusta(amb == "1" ? "CertificadoRFBProducao" : "CertificadoRFBHomologacao", Servidor.CertificadoPublico);
                    // For "2" this sets "efinanceira_preConsultaWsConsulta_WsConsulta"; for "1"
                    // the key has no infix.
                    Ambiente.Ajusta("efinanceira_" + pre + "ConsultaWsConsulta_WsConsulta", b + "/WsEFinanceira/WsConsulta.asmx");
                    // Reception endpoint for encrypted lots, under the same base address as the
                    // query service.
                    Ambiente.Ajusta("efinanceira_" + pre + "ProducaoWsRecepcaoCrypto_WsRecepcaoCripto", b + "/WsEFinanceiraCripto/WsRecepcaoCripto.asmx");
                }
                return servidor;
            }
        }

        /// <summary>A new event id, unique in the run.</summary>
        public static string Id() => "ID" + (++seq).ToString("D18");

        /// <summary>
        /// Wraps a body in the event envelope; id is repeated on the outer evento and on the evt
        /// element, evt also names the schema namespace, and the header always declares
        /// indRetificacao 1 and tpAmb 2 whatever environment the lot is later sent to.
        /// </summary>
        public static string Evento(string id, string evt, string corpo, string cnpj = Cnpj) =>
            "<evento id=\"" + id + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/" + evt + "/v1_3_0\"><" + evt + " id=\"" + id + "\">"
            + "<ideEvento><indRetificacao>1</indRetificacao><tpAmb>2</tpAmb><aplicEmi>1</aplicEmi><verAplic>1</verAplic></ideEvento>"
            + "<ideDeclarante><cnpjDeclarante>" + cnpj + "</cnpjDeclarante></ideDeclarante>" + corpo + "</" + evt + "></eFinanceira></evento>";

        /// <summary>
        /// Movement event whose declared name is derived from the NI, e.g. ni "11122233344" gives
        /// "DECLARADO 11122233344"; anoMes is a six-digit year-month such as "202401".
        /// </summary>
        public static string Mov(string id, string ni, string anoMes, string cnpj = Cnpj) =>
            Evento(id, "evtMovOpFin", "<ideDeclarado><tpNI>1</tpNI><NIDeclarado>" + ni + "</NIDeclarado><NomeDeclarado>DECLARADO " + ni
                + "</NomeDeclarado></ideDeclarado><mesCaixa><anoMesCaixa>" + anoMes + "</anoMesCaixa></mesCaixa>", cnpj);

        /// <summary>An event assina leaves unsigned (no evt element to sign); it must close the lot.</summary>
        public static string SemAssinatura(string id) =>
            "<evento id=\"" + id + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/outro/v1_0_0\"><outro id=\"" + id + "\"/></eFinanceira></evento>";

        /// <summary>A lot file signed and encrypted by the program's assina; returns the _crypt.xml path.</summary>
        public static string Lote(string pasta, string nome, params string[] eventos)
        {
            // Tests pass fresh folders from Pasta, but Lote also creates subfolders such as
            // "lotes" or "anterior" that do not exist yet.
            Directory.CreateDirectory(pasta);
            string arq = Path.Combine(pasta, nome + ".xml");
            // Events are concatenated as given, so a lot may hold the same id twice or an unsigned
            // event; the header CNPJ is always Cnpj, even when the events carry another.
            File.WriteAllText(arq, "<loteEventosAssincrono><cnpjDeclarante>" + Cnpj + "</cnpjDeclarante><eventos>" + string.Concat(eventos) + "</eventos></loteEventosAssincrono>");
            // Assina writes the encrypted copy beside the plain file; the returned name is only
            // derived here, not checked.
            AssinaturaTests.Assina(arq, Cert);
            // e.g. nome "movimento_lote_202401_1" yields "movimento_lote_202401_1_crypt.xml" in
            // the same folder.
            return arq.Replace(".xml", "_crypt.xml");
        }

        /// <summary>The result of a task of the program's (its own awaits don't need the test thread).</summary>
        public static T Aguarda<T>(Task<T> tarefa) => tarefa.GetAwaiter().GetResult();

        /// <summary>Sends a lot (to homologation unless told) and returns the reception's answer.</summary>
        public static TransmissaoResultado Envia(string crypt, string ambiente = "2") => Aguarda(new transmite_assincrono().EnviarXMLAsyncV2(Cert, ambiente, crypt));

        /// <summary>The lot's result as view_consulta_assincrona fetches it.</summary>
        public static string Resultado(string protocolo)
        {
            // A separate HttpClient per call; ConsultaXMLAsyncGet takes the client as an argument
            // instead of creating one.
            var handler = new System.Net.Http.HttpClientHandler();
            // Disposing the client after the awaited result is safe because Aguarda blocks until
            // the task completes.
            using (var client = new System.Net.Http.HttpClient(handler))
                return Aguarda(new transmite_assincrono().ConsultaXMLAsyncGet(protocolo, Servidor.Base("2") + "/recepcao/lotes", "LOTE", client));
        }

        /// <summary>
        /// Several tests reuse lot names such as movimento_lote_202401_1; the seq suffix gives each
        /// call its own folder so their files and return folders never collide.
        /// </summary>
        public static string Pasta(string nome)
        {
            string p = Path.Combine(Ambiente.Pasta, "transmissao", nome + "_" + (++seq));
            Directory.CreateDirectory(p);
            return p;
        }

        /// <summary>The declarante 901's parameters (generation/return folder) and control counters.</summary>
        public static string Configura()
        {
            // Prepare runs on every test's constructor; the count check below keeps the inserts
            // from duplicating rows for declarante 901.
            Ambiente.Prepara();
            string pasta = Path.Combine(Ambiente.Pasta, "transmissao");
            Directory.CreateDirectory(pasta);
            // The rows are inserted only when none exist yet, so a database already holding them
            // keeps its values.
            if (Convert.ToInt64(Ambiente.Valor("select count(*) from configuracoes where id_declarante = " + Declarante)) == 0)
            {
                // Generation and return folders both point to the shared transmissao folder, and
                // the certificate mode is the literal 'USER'.
                Ambiente.Valor("insert into configuracoes (id_declarante, certificado, logs, tpgeraid, localretxml, localgeraxml) values (" + Declarante + ", 'USER', '', 'AUTO', '" + pasta + "', '" + pasta + "')");
                // Control row starts with exclusao 0; it is inserted only together with the
                // configuration row.
                Ambiente.Valor("insert into controle (id_declarante, exclusao) values ('" + Declarante + "', 0)");
            }
            // Callers such as the general query test use this folder to find files the program
            // writes under it.
            return pasta;
        }
    }

    /// <summary>Transmission of the lots and the queries to the tax authority (its stand-in).</summary>
    public class TransmissaoTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test body.
        /// </summary>
        public TransmissaoTests()
        {
            Receita.Configura();
            // ToString is only there to trigger the Servidor getter and its settings rewrite.
            Receita.Servidor.ToString();
        }

        [Fact]
        public void EnviaLote_ReenvioDevolveOProtocoloDaMS1197()
        {
            // The event id is fresh, so the first send cannot collide with lots from other tests.
            string crypt = Receita.Lote(Receita.Pasta("envio"), "movimento_lote_202401_1", Receita.Mov(Receita.Id(), "11122233344", "202401"));
            var r = Receita.Envia(crypt);
            Assert.True(r.Sucesso, r.CodigoErro + " " + r.MensagemErro);
            // Sending the identical encrypted file again is a resend of the same lot.
            var r2 = Receita.Envia(crypt);
            Assert.True(r2.Sucesso);
            // The resend still counts as success, but carries code MS1197 instead of a fresh
            // acceptance.
            Assert.Equal("MS1197", r2.CodigoErro);
            // The protocol carried with MS1197 must be the one issued in the first reply's XML, so
            // the resend points back to the original lot.
            Assert.Contains("<protocoloEnvio>" + r2.Protocolo + "</protocoloEnvio>", r.XmlRetorno);
        }

        [Fact]
        public void EnviaLote_RepeteAposIndisponibilidade()
        {
            string crypt = Receita.Lote(Receita.Pasta("envio"), "movimento_lote_202401_1", Receita.Mov(Receita.Id(), "11122233344", "202401"));
            Receita.Servidor.FalhasRecepcao = 2;
            var r = Receita.Envia(crypt);
            Assert.True(r.Sucesso);
            Assert.Equal(3, r.TentativasFeitas);
            Assert.Contains("<protocoloEnvio>", r.XmlRetorno);
        }

        [Fact]
        public void Licenca_RecusadaNasDuasTelasNadaEnviado()
        {
            // Only the plain lot file matters here; the screen loads it from this folder.
            string pasta = Receita.Pasta("licenca");
            Receita.Lote(pasta, "movimento_lote_202401_1", Receita.Mov(Receita.Id(), "11122233344", "202401"));
            // Both screens get the same declarante, version and certificate, so only the screen
            // type differs between them.
            var assincrona = new view_transmissao_assincrona { idUser = "-1", id_declarante = Receita.Declarante, versao_sistema = "COMPLETA", cnpj_declarante = Receita.Cnpj, nome_declarante = "DECLARANTE", cert = Receita.Cert };
            var sincrona = new view_transmitir { idUser = "-1", id_declarante = Receita.Declarante, versao_sistema = "COMPLETA", cnpj_declarante = Receita.Cnpj, nome_declarante = "DECLARANTE", cert = Receita.Cert };
            assincrona.Show();
            sincrona.Show();
            Ambiente.Campo<TextBox>(assincrona, "txtLocal").Text = pasta;
            // Loading the folder must list exactly one lot, which proves the transmission below
            // had something to send.
            Ambiente.Invoca(assincrona, "btnCarregar_Click", null, EventArgs.Empty);
            Assert.Single(Ambiente.Campo<DataGridView>(assincrona, "gridViewTransmissao").Rows.Cast<DataGridViewRow>());
            List<Form> chaves = null;
            // Fecha catches the view_chave forms the two handlers open and returns them; messages
            // shown meanwhile are collected as msgs.
            var msgs = Mensagens.Captura(() => chaves = Ambiente.Fecha(f =>
            {
                Ambiente.Invoca(assincrona, "btnTransmissao_Click", null, EventArgs.Empty);
                Ambiente.Invoca(sincrona, "btnTransmissao_Click", null, EventArgs.Empty);
            }, "view_chave"));
            assincrona.Close();
            sincrona.Close();
            // One view_chave form per screen and no message boxes: each screen stops at the
            // license prompt.
            Assert.Equal(2, chaves.Count);
            Assert.Empty(msgs);
            // The return folder is never created, so the asynchronous screen saved no reception
            // reply.
            Assert.False(Directory.Exists(pasta + "\\retorno_protocolo_assincrono"));
        }

        [Fact]
        public void TransmissaoSincrona_GravaOsProtocolosDoRetorno()
        {
            string pasta = Receita.Pasta("sincrona"), id = Receita.Id();
            string crypt = Receita.Lote(pasta, "movimento_lote_202401_1", Receita.Mov(id, "11122233344", "202401"));
            // Sends synchronously through transmite with a fresh XmlDocument, the lot's file name,
            // homologation "2" and the lot folder.
            string retorno = new transmite { timeoutAUX = 120000 }.EnviarXML(new System.Xml.XmlDocument(), Receita.Cert, Path.GetFileName(crypt), "2", crypt, Receita.Cnpj, "1", pasta);
            Assert.DoesNotMatch(@"<codigo>MS\d{4}</codigo>", retorno);
            using (var tela = new view_transmitir { id_declarante = Receita.Declarante, tipoDB = "MYSQL" })
                Mensagens.Captura(() => tela.GravaProtocolos(new List<string> { retorno }, "HOMOLOGAÇÃO"));
            // For this evtMovOpFin lot the stored row must read success, homologation and event
            // type 003.
            Assert.Equal("SUCESSO|HOMOLOGAÇÃO|003", Ambiente.Valor("select concat(descret, '|', ambiente, '|', tpeve) from protocolo where ideve = '" + id + "'"));
            // Receipt numbers for homologation take the form 2-n-n-n-n.
            Assert.Matches(@"^2-\d+-\d+-\d+-\d+$", Ambiente.Valor("select numrec from protocolo where ideve = '" + id + "'").ToString());
        }

        [Fact]
        public void ConsultaAssincrona_SalvaRecibosEGravaProtocolos()
        {
            // aceito goes into lot 1 twice, sem is unsigned, and outro goes alone into lot 2.
            string pasta = Receita.Pasta("consulta"), aceito = Receita.Id(), sem = Receita.Id(), outro = Receita.Id();
            string crypt1 = Receita.Lote(pasta, "movimento_lote_202401_1", Receita.Mov(aceito, "11122233344", "202401"), Receita.Mov(aceito, "11122233344", "202401"), Receita.SemAssinatura(sem));
            string crypt2 = Receita.Lote(pasta, "movimento_lote_202401_2", Receita.Mov(outro, "55566677788", "202401"));
            // Return files are read from this subfolder, named after the lot with _crypt_ret.xml.
            string retornos = Directory.CreateDirectory(pasta + "\\retorno_protocolo_assincrono").FullName;
            File.WriteAllText(retornos + "\\movimento_lote_202401_1_crypt_ret.xml", Receita.Envia(crypt1).XmlRetorno);
            // The first send of lot 2 is discarded; only the resend's reply is saved.
            Receita.Envia(crypt2);
            // The MS1197 reply still names the original protocol, so the screen can query lot 2
            // from it.
            File.WriteAllText(retornos + "\\movimento_lote_202401_2_crypt_ret.xml", Receita.Envia(crypt2).XmlRetorno);   // MS1197

            using (var tela = new view_consulta_assincrona { id_declarante = Receita.Declarante, cert = Receita.Cert })
            {
                // Picks the screen mode this test relies on before the folder is loaded.
                Ambiente.Campo<RadioButton>(tela, "radioButton1").Checked = true;
                Ambiente.Campo<TextBox>(tela, "txtLocal").Text = pasta;
                Ambiente.Invoca(tela, "btnCarregar_Click", null, EventArgs.Empty);
                var msgs = Mensagens.Captura(() =>
                {
                    // The query runs in the background; Espera polls until the status label
                    // reports completion.
                    Ambiente.Invoca(tela, "btnConsultar_Click", null, EventArgs.Empty);
                    Ambiente.Espera(() => Ambiente.Campo<Label>(tela, "lblStatus").Text.Contains("finalizado"));
                });
                // Only one message box appears, and it reports completion.
                Assert.Contains("Processo finalizado.", msgs.Single());
            }
            // One receipt file per lot, including the lot whose saved return was an MS1197 reply.
            Assert.Equal(2, Directory.GetFiles(pasta + "\\recibos", "*_recibo.xml").Length);
            // All protocol rows for an event, in insertion order, as descret:ocorcod:ambiente
            // joined by commas.
            Func<string, string> linhas = id => Ambiente.Valor("select group_concat(concat(descret, ':', ocorcod, ':', ambiente) order by id) from protocolo where ideve = '" + id + "'").ToString();
            // The first copy of aceito is accepted and the duplicate gets MS0023, giving two rows
            // for one id.
            Assert.Equal("SUCESSO::HOMOLOGAÇÃO,ERRO:MS0023:HOMOLOGAÇÃO", linhas(aceito));
            // The unsigned event is refused with MS0030.
            Assert.Equal("ERRO:MS0030:HOMOLOGAÇÃO", linhas(sem));
            Assert.Equal("SUCESSO::HOMOLOGAÇÃO", linhas(outro));
        }

        [Fact]
        public void AnaliseRecibos_ClassificaRejeitadoENaoEnviado()
        {
            string pasta = Receita.Pasta("analise"), id = Receita.Id(), sem = Receita.Id();
            string lotes = Path.Combine(pasta, "lotes"), recibos = Directory.CreateDirectory(Path.Combine(pasta, "recibos")).FullName;
            // Lot sent earlier from another folder so that the same id in the next lot is rejected
            // as already sent.
            Receita.Envia(Receita.Lote(Path.Combine(pasta, "anterior"), "movimento_lote_202401_1", Receita.Mov(id, "11122233344", "202401")));
            // This lot repeats id and adds the unsigned event sem; its files alone sit in the
            // lotes folder the screen reads.
            var envio = Receita.Envia(Receita.Lote(lotes, "movimento_lote_202401_2", Receita.Mov(id, "11122233344", "202401"), Receita.SemAssinatura(sem)));
            // The protocol is cut from the reception reply XML to fetch the lot's result.
            string protocolo = System.Text.RegularExpressions.Regex.Match(envio.XmlRetorno, "<protocoloEnvio>(.*)</protocoloEnvio>").Groups[1].Value;
            // The receipt is named after the lot's encrypted file so the screen can pair it with
            // the lot.
            File.WriteAllText(Path.Combine(recibos, "movimento_lote_202401_2_crypt_recibo.xml"), Receita.Resultado(protocolo));

            using (var tela = new view_analise_recibos())
            {
                Ambiente.Campo<TextBox>(tela, "txtPastaRecibos").Text = recibos;
                Ambiente.Campo<TextBox>(tela, "txtPastaLotes").Text = lotes;
                Ambiente.Campo<TextBox>(tela, "txtPastaLotesOcorrencia").Text = lotes;
                Ambiente.Campo<TextBox>(tela, "txtSaida").Text = pasta;
                // Only error lines are wanted, which the single ERRO CSV checked at the end
                // reflects.
                Ambiente.Campo<CheckBox>(tela, "chkSucesso").Checked = false;
                Ambiente.Campo<CheckBox>(tela, "chkErro").Checked = true;
                Mensagens.Captura(() =>
                {
                    Ambiente.Invoca(tela, "btnProcessar_Click", null, EventArgs.Empty);
                    // Processing runs in the background and the button is enabled again when it
                    // ends.
                    Ambiente.Espera(() => Ambiente.Campo<Button>(tela, "btnProcessar").Enabled);
                });
                // The screen's result lines are read directly from its field.
                var linhas = Ambiente.Campo<List<LinhaResultadoRecibo>>(tela, "linhasResultado");
                var rejeitado = linhas.Single(l => l.IdEvento == id);
                Assert.Equal(SituacaoLinha.Rejeitado, rejeitado.Situacao);
                // The rejection text must quote the line's receipt number.
                Assert.Contains(rejeitado.NumeroRecibo, rejeitado.DescErro);
                // The declared NI is recovered for the rejected line, here the one from the Mov
                // event.
                Assert.Equal("11122233344", rejeitado.NiDeclarado);
                // The unsigned event is classed as not sent, not as rejected.
                Assert.Equal(SituacaoLinha.NaoEnviado, linhas.Single(l => l.IdEvento == sem).Situacao);
            }
            Assert.Single(Directory.GetFiles(pasta, "analise_recibos_ERRO_*.csv"));
        }

        [Fact]
        public void Protocolo_ListaComNomeEPeriodoEImprime()
        {
            // Drops the "ID" prefix: cambio stores the event id without it, while protocolo below
            // stores it with "ID".
            string id = Receita.Id().Substring(2), ni = "99988877766";
            Ambiente.Valor("insert into declarado (codigo, id_declarante, nome_declarante, tpni, numni) values ('1', '" + Receita.Declarante + "', 'DECLARANTE', '1', '" + ni + "')");
            // The newest declarado row is taken as the one just inserted, to link the cambio row.
            string idDeclarado = Ambiente.Valor("select max(id) from declarado").ToString();
            Ambiente.Valor("insert into cambio (codigo, id_declarado, nome_declarado, anomes, id_declarante, idevento) values ('1', '" + idDeclarado + "', 'FULANO DE TAL', '2024/01', '" + Receita.Declarante + "', '" + id + "')");
            // Protocol row for the same event, tied to the cambio row only through the event id.
            Ambiente.Valor("insert into protocolo (id_declarante, ideve, cnpj, dhproc, tpeve, hash, numrec, cdret, descret, ocortp, ocorcod, ocordesc, localizacaoErroAviso, ambiente) values ('"
                + Receita.Declarante + "', 'ID" + id + "', '" + Receita.Cnpj + "', '2024-02-01', '003', 'h', '1-2-3-4-5', '0', 'SUCESSO', '', '', '', '', 'PRODUÇÃO')");
            using (var tela = new view_protocolo { idUser = "-1", id_declarante = Receita.Declarante, nome_declarante = "DECLARANTE" })
            {
                // Load fills the screen's dados table, which the listing and the print share.
                Ambiente.Invoca(tela, "view_protocolo_Load", null, EventArgs.Empty);
                var dados = Ambiente.Campo<System.Data.DataTable>(tela, "dados");
                var linha = dados.Select("ideve = 'ID" + id + "'").Single();
                // The listing must bring the declared name and period from cambio and the NI from
                // declarado.
                Assert.Equal("FULANO DE TAL|2024/01|" + ni, linha["nome_declaradoC"] + "|" + linha["anomesC"] + "|" + linha["numni"]);
                // Printing opens a report viewer, caught by Fecha.
                var relatorios = Ambiente.Fecha(f => Ambiente.Invoca(tela, "btnImprimir_Click", null, EventArgs.Empty), "view_visualizador_relatorio");
                var relatorio = (view_visualizador_relatorio)relatorios.Single();
                Assert.Equal("PROTOCOLO", relatorio.tipo_rel);
                // The report receives the same DataTable instance, not a copy.
                Assert.Same(dados, relatorio.dados);
            }
        }

        [Fact]
        public void ConsultaRest_MovimentoFormatadoELimpeza()
        {
            // A CNPJ used by no other test keeps this test's restricted-production data apart.
            string cnpj = "11222333000181", id = Receita.Id(), anoMes = "202403";
            Receita.Envia(Receita.Lote(Receita.Pasta("rest"), "movimento_lote_202403_1", Receita.Mov(id, "11122233344", anoMes, cnpj)));
            // DelaysMs is given a single zero entry.
            var rest = new consulta_rest { DelaysMs = new[] { 0 } };
            // The query covers a one-month range, 202403 to 202403, for the declared CPF.
            var dados = new consulta { Cnpj = cnpj, Situacao = "0", AnoMesInicioVigencia = anoMes, AnoMesTerminoVigencia = anoMes, TipoNI = "1", NumeroIdentificacao = "11122233344" };
            var r = Receita.Aguarda(rest.ConsultarInformacoesMovOpFin(Receita.Cert, "2", dados));
            Assert.True(r.Sucesso, r.CodigoErro + " " + r.MensagemErro);
            string texto = consulta_rest_parser.Formatar("informacoes_mov_op_fin", r.XmlBruto);
            // Formatar shows the period as 2024/03 and the CPF punctuated.
            Assert.Contains("[1] 2024/03  -  ATIVO", texto);
            Assert.Contains("CPF: 111.222.333-44", texto);
            Assert.Contains(id, texto);

            // Clearing the CNPJ's restricted-production data must succeed before the same query is
            // repeated.
            Assert.True(Receita.Aguarda(rest.LimparDadosProducaoRestrita(Receita.Cert, cnpj)).Sucesso);
            r = Receita.Aguarda(rest.ConsultarInformacoesMovOpFin(Receita.Cert, "2", dados));
            // After clearing, the same query formats to the no-movement message.
            Assert.Contains("(nenhum movimento de Op. Financeira encontrado", consulta_rest_parser.Formatar("informacoes_mov_op_fin", r.XmlBruto));
        }

        [Fact]
        public void ConsultaGeral_MovimentoSoapGravaProtocolosEGeraExclusao()
        {
            // The period is May of the current year, and the Configura folder is where the screen
            // writes the exclusion files.
            string pasta = Receita.Configura(), id = Receita.Id(), anoMes = DateTime.Now.Year + "05";
            Receita.Envia(Receita.Lote(Receita.Pasta("geral"), "movimento_lote_1", Receita.Mov(id, "11122233344", anoMes)));
            using (var tela = new view_consulta { idUser = "-1", id_declarante = Receita.Declarante, cnpjDeclarante = Receita.Cnpj, adm_user = "S", cert = Receita.Cert })
            {
                Ambiente.Invoca(tela, "view_consulta_Load", null, EventArgs.Empty);
                Ambiente.Campo<RadioButton>(tela, "rbHomo5").Checked = true;
                // Selects the movement type by position; the text box must then list the sent
                // event.
                Ambiente.Campo<ComboBox>(tela, "cboTpMov").SelectedIndex = 1;
                Ambiente.Invoca(tela, "btnConsulOper_Click", null, EventArgs.Empty);
                string texto = Ambiente.Campo<TextBox>(tela, "txtRetOper").Text;
                Assert.Contains("ID : " + id, texto);
                // The receipt number is taken from the formatted result text to check the later
                // steps.
                string recibo = System.Text.RegularExpressions.Regex.Match(texto, @"Número Recibo : (\S+)").Groups[1].Value;

                Mensagens.Captura(() => Ambiente.Invoca(tela, "btnGravaProtocolo_Click", null, EventArgs.Empty));
                // Recording the protocol stores the same receipt the query showed.
                Assert.Equal(recibo, Ambiente.Valor("select numrec from protocolo where ideve = '" + id + "'"));

                string exclusao = Path.Combine(pasta, Receita.Cnpj, "exclusao");
                // Removing earlier output ensures the files checked below come from this click.
                if (Directory.Exists(exclusao)) Directory.Delete(exclusao, true);
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(tela, "btnGerarXMLExclusao_Click", null, EventArgs.Empty));
                Assert.Contains("Processo finalizado", msgs.Last());
                // At least one generated exclusion file must reference the receipt number.
                Assert.Contains(Directory.GetFiles(exclusao), f => File.ReadAllText(f).Contains("<nrReciboEvento>" + recibo + "</nrReciboEvento>"));
            }
        }

        [Fact]
        public void ConsultaMovprev_ProtocolosDoDeclaradoNaViradaDoAno()
        {
            string ni = "44455566677", dez = Receita.Id(), jan = Receita.Id();
            // Sent to production "1", with one event for December and one for January of the next
            // year.
            Receita.Envia(Receita.Lote(Receita.Pasta("movprev"), "movimento_lote_1", Receita.Mov(dez, ni, "202412"), Receita.Mov(jan, ni, "202501")), "1");
            using (var tela = new view_consulta_movprev { id_declarante = Receita.Declarante, cnpj_declarante = Receita.Cnpj, cert = Receita.Cert, tpni = "1", numni = ni, id_declarado = "0" })
            {
                Ambiente.Campo<MaskedTextBox>(tela, "txtDe").Text = "2024/12";
                Ambiente.Campo<MaskedTextBox>(tela, "txtAte").Text = "2025/01";
                Ambiente.Campo<TextBox>(tela, "txtDeclarado").Text = "DECLARADO";
                var relatorio = (view_visualizador_relatorio)Ambiente.Fecha(f =>
                {
                    Ambiente.Invoca(tela, "button1_Click", null, EventArgs.Empty);
                    // The report opens in the background, so Espera waits for Fecha to collect the
                    // viewer.
                    Ambiente.Espera(() => f.Count > 0);
                }, "view_visualizador_relatorio").Single();
                Assert.Equal("PROTOCOLOLIVRE", relatorio.tipo_rel);
                var linhas = relatorio.dados.Rows.Cast<System.Data.DataRow>().ToList();
                // One row per month, in month order, across the year boundary.
                Assert.Equal(2, linhas.Count);
                Assert.Contains(dez, linhas[0]["situacao"].ToString());
                Assert.Contains(jan, linhas[1]["situacao"].ToString());
                Assert.Equal(ni, linhas[1]["ni"]);

                // a range over three years asks for the months of the middle one too
                Ambiente.Campo<MaskedTextBox>(tela, "txtAte").Text = "2026/01";
                relatorio = (view_visualizador_relatorio)Ambiente.Fecha(f =>
                {
                    Ambiente.Invoca(tela, "button1_Click", null, EventArgs.Empty);
                    Ambiente.Espera(() => f.Count > 0);
                }, "view_visualizador_relatorio").Single();
                // A range up to 2026/01 still yields only the two rows that exist.
                Assert.Equal(2, relatorio.dados.Rows.Count);
                Assert.Contains(jan, relatorio.dados.Rows[1]["situacao"].ToString());

                // an error reply (no CNPJ sent) gives its month no row, and the report still opens
                tela.cnpj_declarante = "";
                relatorio = (view_visualizador_relatorio)Ambiente.Fecha(f =>
                {
                    Ambiente.Invoca(tela, "button1_Click", null, EventArgs.Empty);
                    Ambiente.Espera(() => f.Count > 0);
                }, "view_visualizador_relatorio").Single();
                // With an empty CNPJ each month's reply is an error, giving zero rows but still an
                // opened report.
                Assert.Equal(0, relatorio.dados.Rows.Count);
            }
        }

        [Fact]
        public void ConsultaGeral_IntermediarioNoAmbienteEscolhido()
        {
            string id = Receita.Id(), ni = "12312312387";
            // Intermediary registration event sent to homologation, carrying the NI queried below.
            Receita.Envia(Receita.Lote(Receita.Pasta("intermediario"), "intermediario_lote_1", Receita.Evento(id, "evtCadIntermediario",
                "<infoIntermediario><GIIN>ABC123.00000.ME.076</GIIN><tpNI>1</tpNI><NIIntermediario>" + ni + "</NIIntermediario><nomeIntermediario>INTERMEDIARIO</nomeIntermediario></infoIntermediario>")));
            using (var tela = new view_consulta { idUser = "-1", id_declarante = Receita.Declarante, cnpjDeclarante = Receita.Cnpj, cert = Receita.Cert })
            {
                Ambiente.Invoca(tela, "view_consulta_Load", null, EventArgs.Empty);
                // First NI type option, matching tpNI 1 in the event.
                Ambiente.Campo<ComboBox>(tela, "cboNI").SelectedIndex = 0;
                Ambiente.Campo<TextBox>(tela, "txtIdentificacao").Text = ni;
                var texto = Ambiente.Campo<TextBox>(tela, "txtRetConsulInter");
                Ambiente.Invoca(tela, "btnConsulInterAssinc_Click", null, EventArgs.Empty);
                // The result box shows an "Aguarde" text until the background query finishes.
                Ambiente.Espera(() => !texto.Text.StartsWith("Aguarde"));
                Assert.Contains("NI Intermediário : " + ni, texto.Text);
            }
        }
    }
}
