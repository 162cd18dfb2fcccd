/*
 * Exercises the program's signing, lot encryption, validation, lot listing and error analysis
 * against the shared MariaDB schema and a certificate made for the run. Each instance prepares the
 * environment, gets its own folder, makes sure the openssl key pair exists and sets the
 * homologation authority certificate to the .cer, so one key pair serves as both the declarante's
 * and the authority's. Lote writes an unsigned lot of two exclusion events, Assina signs it the
 * way the button handler does, and the tests read back files, grids and captured message-box text.
 * Form handlers are called by reflection, with the UI thread pumped while background work posts
 * back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using efinanceira.classe;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Assinar (assina behind the gated button), the _crypt.xml for the tax authority, Validar and Análisar Erros.</summary>
    public class AssinaturaTests
    {
        /// <summary>
        /// Declarante id for the configuracoes and loteDeclarado rows written here; the tests
        /// delete that id's rows before inserting, so earlier runs leave nothing behind.
        /// </summary>
        private const string IdDeclarante = "8";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh GUID folder and
        /// outputs such as lote_crypt.xml or xml_gerado never mix.
        /// </summary>
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "efin_assinatura", Guid.NewGuid().ToString("N"));

        public AssinaturaTests()
        {
            Ambiente.Prepara();
            Directory.CreateDirectory(pasta);
            CertificadoTeste.Cria();
            // Points the authority certificate at the test .cer, so the _crypt.xml key can be
            // opened with the test private key.
            Ambiente.Ajusta("CertificadoRFBHomologacao", CertificadoTeste.Cer);
        }

        /// <summary>
        /// The outer evento and the inner evtExclusao carry the same "ID"+id; the signature
        /// reference checked below must name the inner one.
        /// </summary>
        private static string Evento(string id, string recibo) =>
            "<evento id=\"ID" + id + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0\"><evtExclusao id=\"ID" + id + "\">" +
            "<ideEvento><tpAmb>2</tpAmb><aplicEmi>2</aplicEmi><verAplic>00000000000000000002</verAplic></ideEvento>" +
            "<ideDeclarante><cnpjDeclarante>12345678000195</cnpjDeclarante></ideDeclarante>" +
            "<infoExclusao><nrReciboEvento>" + recibo + "</nrReciboEvento></infoExclusao></evtExclusao></eFinanceira></evento>";

        /// <summary>A lot as Gerar XMLs writes it (no declaration, no namespace on the envelope).</summary>
        private string Lote(string nome)
        {
            string arq = Path.Combine(pasta, nome);
            // Two events with receipts ending 1 and 2, so the validation test can change only the
            // second receipt.
            File.WriteAllText(arq, "<loteEventosAssincrono><cnpjDeclarante>12345678000195</cnpjDeclarante><eventos>" +
                Evento("000000000000000001", "1-00-1234-1234-1") + Evento("000000000000000002", "1-00-1234-1234-2") + "</eventos></loteEventosAssincrono>");
            return arq;
        }

        /// <summary>The certificate as view_assinar finds it: configuracoes.pathcert with the encrypted passcert.</summary>
        private static X509Certificate2 CertificadoDaConfiguracao()
        {
            Ambiente.Valor("delete from configuracoes where id_declarante='" + IdDeclarante + "'");
            GeracaoXmlTests.Insere("configuracoes", ("id_declarante", IdDeclarante), ("certificado", "USER"), ("logs", ""), ("tpgeraid", "SEQUENCIAL"),
                ("pathcert", CertificadoTeste.Pfx), ("passcert", new Crypt().Encrypt(CertificadoTeste.Senha)));
            // The row comes back with fields joined by '|', and fields 3, 8 and 9 go to
            // ListaCertificados, so the certificate is loaded from the stored PFX path and the
            // encrypted password.
            string[] ret = new Conexao().executeQueryComStringRetorno("Select * from configuracoes where id_declarante = '" + IdDeclarante + "'", 9).Split('|');
            var certificado = new certificado();
            Assert.True(certificado.ListaCertificados(ret[3], ret[8], ret[9]));
            return certificado.cert;
        }

        /// <summary>assina as btnAssinarNew_Click runs it for each file.</summary>
        internal static void Assina(string arquivo, X509Certificate2 cert)
        {
            // assina needs the certificate, its private key and a KeyInfo holding the X509 data
            // set before Assina is called.
            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(cert));
            new assina { caminhoXML = arquivo, cert = cert, ChavePrivadaAberta = cert.GetRSAPrivateKey(), KeyInfoAberto = keyInfo }.Assina();
        }

        [Fact]
        public void Assinar_AssinaCadaEventoEGravaLoteCriptografadoParaAReceita()
        {
            X509Certificate2 cert = CertificadoDaConfiguracao();
            string arq = Lote("lote.xml");
            Assina(arq, cert);

            var assinado = new XmlDocument();
            assinado.Load(arq);
            // The unsigned lot has no namespace on its envelope; after signing it carries the
            // envioLoteEventosAssincrono one.
            Assert.Equal("http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0", assinado.DocumentElement.NamespaceURI);
            var eventos = assinado.GetElementsByTagName("eFinanceira", "http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0");
            Assert.Equal(2, eventos.Count);
            foreach (XmlElement evento in eventos)
            {
                // Each event is verified on its own, as the tax authority reads it.
                var doc = new XmlDocument { PreserveWhitespace = true };
                // PreserveWhitespace keeps the event's text as written, so the canonicalised bytes
                // match those that were hashed when signing.
                doc.LoadXml(evento.OuterXml);
                var signed = new SignedXml(doc);
                signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                // doc's root is eFinanceira and its first child is evtExclusao, so the reference
                // must be "#ID000000000000000001" (or 002) taken from that child.
                Assert.Equal("#" + doc.DocumentElement.FirstChild.Attributes["id"].Value, ((Reference)signed.SignedInfo.References[0]).Uri);
                Assert.True(signed.CheckSignature(cert.GetRSAPublicKey()));
            }

            // The _crypt.xml: the key and IV encrypted with the authority's certificate (tpAmb 2), the lot with them.
            var crypt = new XmlDocument();
            // Signing lote.xml writes lote_crypt.xml beside it in the same folder.
            crypt.Load(Path.Combine(pasta, "lote_crypt.xml"));
            Func<string, string> campo = n => crypt.GetElementsByTagName(n)[0].InnerText;
            Assert.Equal("cc242988a739caa7757b29e2a900ae35519cdb39", campo("idCertificado"));
            // The authority's .cer and the PFX share one key, so the test private key opens the
            // chave field, encrypted with PKCS#1 v1.5 padding.
            byte[] chaveIV = CertificadoTeste.ChavePrivada.Decrypt(Convert.FromBase64String(campo("chave")), RSAEncryptionPadding.Pkcs1);
            // The 32 bytes split as a 16-byte AES key followed by a 16-byte IV, as the Take and
            // Skip below do.
            Assert.Equal(32, chaveIV.Length);
            string lote;
            using (var aes = Aes.Create())
            using (var t = aes.CreateDecryptor(chaveIV.Take(16).ToArray(), chaveIV.Skip(16).ToArray()))
            {
                byte[] dados = Convert.FromBase64String(campo("lote"));
                // Aes.Create defaults to CBC with PKCS7 padding, which this decryption relies on.
                lote = Encoding.UTF8.GetString(t.TransformFinalBlock(dados, 0, dados.Length));
            }
            var aberto = new XmlDocument();
            aberto.LoadXml(lote);
            // The decrypted lot must equal the signed file's root exactly, so encryption has to
            // happen after signing.
            Assert.Equal(assinado.DocumentElement.OuterXml, aberto.DocumentElement.OuterXml);
        }

        [Fact]
        public void Assinar_BotaoVisivelRespeitaVersaoDemo()
        {
            // The file text is kept so the test can show that the DEMO handler wrote nothing.
            string arq = Lote("demo.xml");
            string antes = File.ReadAllText(arq);
            using (var form = new view_assinar { versao_sistema = "DEMO", id_declarante = IdDeclarante })
            {
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(form, "btnAssinarNew_Click", form, EventArgs.Empty));
                // Single fails unless exactly one message box appeared.
                Assert.Contains("VERSÃO DEMONSTRAÇÃO", msgs.Single());
            }
            Assert.Equal(antes, File.ReadAllText(arq));
        }

        [Fact]
        public void Certificado_RepositorioSemDialogoDeEscolha()
        {
            // Only the public .cer goes into the CurrentUser MY store, and finally removes it
            // again.
            var cert = new X509Certificate2(CertificadoTeste.Cer);
            var store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            try
            {
                var certificado = new certificado();
                // With "USER" and an empty path and password, ListaCertificados must return a
                // certificate without opening a picker dialog.
                Assert.True(certificado.ListaCertificados("USER", "", ""));
                Assert.NotNull(certificado.cert);
            }
            finally { store.Remove(cert); store.Close(); }
        }

        [Fact]
        public void Validar_AssinadoPassaSemAssinaturaEAlteradoSaoApontados()
        {
            X509Certificate2 cert = CertificadoDaConfiguracao();
            Assina(Lote("assinado.xml"), cert);
            Lote("sem_assinatura.xml");
            // The receipt is changed after signing, so only event ID000000000000000002 should fail
            // its digest check.
            File.WriteAllText(Path.Combine(pasta, "alterado.xml"), File.ReadAllText(Path.Combine(pasta, "assinado.xml")).Replace("1-00-1234-1234-2", "1-00-1234-1234-9"));

            // The chain check needs the self-signed certificate among the trusted roots, but only
            // while validation runs.
            CertificadoTeste.Confia(() =>
            {
                using (var form = new view_valida { versao_sistema = "COMPLETA", id_declarante = IdDeclarante, cnpj_declarante = "12345678000195" })
                {
                    var contexto = SynchronizationContext.Current;
                    // The handler's continuations return to this thread through the WinForms
                    // context, and Espera pumps it; the previous context is restored afterwards.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    var handle = form.Handle;   // the workers post each row's result to the form's handle
                    var lbl = Ambiente.Campo<Label>(form, "lblStatusValidacao");
                    Ambiente.Campo<TextBox>(form, "txtLocal").Text = pasta;
                    // The grid is prepared through its own method before the button handler fills
                    // it.
                    Ambiente.Invoca(form, "MontaGridValidacao");
                    var msgs = Mensagens.Captura(() =>
                    {
                        Ambiente.Invoca(form, "btnNewValida_Click", form, EventArgs.Empty);
                        // The status label going back to "Aguardando..." marks the end of the run;
                        // the summary box is captured while waiting, for up to 30 seconds.
                        Ambiente.Espera(() => lbl.Text == "Status : Aguardando...", 30);
                    });
                    SynchronizationContext.SetSynchronizationContext(contexto);
                    Assert.Contains("lotes com erros", msgs.Single());
                    var grid = Ambiente.Campo<DataGridView>(form, "gridViewValidacao");
                    // Column 0 holds the file name and column 5 the error text; Single fails if a
                    // file is missing or listed twice.
                    Func<string, string> estado = nome => grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == nome).Cells[5].Value.ToString();
                    Assert.Equal("", estado("assinado.xml"));
                    Assert.Contains("O evento não esta assinado.", estado("sem_assinatura.xml"));
                    Assert.Contains("Assinatura Digital do documento XML é inválida #ID000000000000000002", estado("alterado.xml"));
                }
            });
        }

        [Fact]
        public void DeclaradoLoteXml_ListaOsLotesDoDeclaradoComSuaSituacao()
        {
            // Lote 2's file sits in xml_transmitidos, yet both rows store the xml_gerado path, so
            // the form has to find where each file is now.
            string gerado = Path.Combine(pasta, "xml_gerado", "lote_1.xml"), transmitido = Path.Combine(pasta, "xml_transmitidos", "lote_2.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(gerado));
            Directory.CreateDirectory(Path.GetDirectoryName(transmitido));
            File.WriteAllText(gerado, "<x/>");
            File.WriteAllText(transmitido, "<x/>");
            // Clearing the declarante's rows leaves exactly the two inserted below.
            Ambiente.Valor("delete from loteDeclarado where id_declarante='" + IdDeclarante + "'");
            foreach (var lote in new[] { "1", "2" })
                new dal.dal_lote().InserirDados(new dto.dto_lote { IdDeclarante = IdDeclarante, IdDeclarado = "5", LoteCount = lote, LoteIdentify = Path.Combine(pasta, "xml_gerado", "lote_" + lote + ".xml"), AnoMes = "2024/01", Tipo = "MOV_OPER" });
            using (var form = new view_declarado_lote_xml { id_declarante = IdDeclarante })
            {
                var handle = form.Handle;
                // Stands in for the dialog that picks the declarado, so the filter runs for id 5.
                Ambiente.Define(form, "id_declarado", "5");
                Ambiente.Invoca(form, "btnFiltrar_Click", form, EventArgs.Empty);
                // Column 6 holds the status and column 3 the current path; rows must come in lote
                // order 1, 2.
                var linhas = Ambiente.Campo<DataGridView>(form, "gridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[6].Value + "|" + r.Cells[3].Value).ToList();
                Assert.Equal(new[] { "XML Gerado|" + gerado, "XML Transmitido|" + transmitido }, linhas);
            }
        }

        [Fact]
        public void AnalisarErros_CadaErroComSuaOcorrencia()
        {
            // Builds one error occurrence of the shape the return file uses.
            Func<string, string, string> ocorrencia = (codigo, descricao) =>
                "<ocorrencias><tipo>1</tipo><localizacaoErroAviso>/evtMovOpFin</localizacaoErroAviso><codigo>" + codigo + "</codigo><descricao>" + descricao + "</descricao></ocorrencias>";
            // One event carrying two occurrences, to check that each error keeps its own code and
            // description.
            File.WriteAllText(Path.Combine(pasta, "retorno.xml"),
                "<retornoLoteEventosAssincrono><retornoEventos><evento id=\"ID000000000000000001\"><eFinanceira><retornoEvento><status><cdRetorno>1</cdRetorno>" +
                "<descRetorno>ERRO</descRetorno><dadosRegistroOcorrenciaEvento>" + ocorrencia("MS0030", "Primeiro erro") + ocorrencia("MS0099", "Segundo erro") +
                "</dadosRegistroOcorrenciaEvento></status></retornoEvento></eFinanceira></evento></retornoEventos></retornoLoteEventosAssincrono>");
            using (var form = new view_erros())
            {
                var handle = form.Handle;
                Ambiente.Campo<TextBox>(form, "txtLocalErros").Text = pasta;
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(form, "btnCarregar_Click", form, EventArgs.Empty));
                // The first message lists the codes found, one per line in file order.
                Assert.Contains("MS0030" + Environment.NewLine + "MS0099", msgs[0]);
                string erros = Ambiente.Campo<TextBox>(form, "txtTodosErros").Text;
                Assert.Contains("ID000000000000000001", erros);
                // Each error shows its code and description on consecutive lines, together with
                // the event id.
                Assert.Contains("Código : MS0099" + Environment.NewLine + "Descrição : Segundo erro", erros);
            }
        }
    }

    /// <summary>A key pair and self-signed certificate made for the run with openssl: the declarante's PFX and the authority's .cer.</summary>
    public static class CertificadoTeste
    {
        /// <summary>
        /// Protects the PFX and is stored encrypted in configuracoes.pathcert's passcert.
        /// </summary>
        public const string Senha = "1234";
        /// <summary>
        /// A fixed folder, unlike the per-test ones, so the key pair is made once and reused across
        /// runs.
        /// </summary>
        private static readonly string pasta = Path.Combine(Path.GetTempPath(), "efin_certificado");
        public static readonly string Pfx = Path.Combine(pasta, "teste.pfx");
        public static readonly string Cer = Path.Combine(pasta, "teste.cer");
        /// <summary>
        /// Each read loads the PFX again and returns its private key.
        /// </summary>
        public static RSA ChavePrivada => new X509Certificate2(Pfx, Senha).GetRSAPrivateKey();

        public static void Cria()
        {
            // If only one of the two files exists, all are made again from a new key.
            if (File.Exists(Pfx) && File.Exists(Cer)) return;
            Directory.CreateDirectory(pasta);
            // A 2048-bit self-signed certificate with an unencrypted key.pem; its CN carries the
            // same number as cnpjDeclarante in the events.
            OpenSsl("req -x509 -newkey rsa:2048 -sha256 -days 365 -nodes -keyout key.pem -out cert.pem -subj \"/C=BR/O=TESTE/CN=EMPRESA TESTE LTDA:12345678000195\"");
            // Packs key and certificate into the password-protected PFX the program loads from
            // pathcert.
            OpenSsl("pkcs12 -export -out teste.pfx -inkey key.pem -in cert.pem -passout pass:" + Senha + " -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            // DER form of the public certificate, used as the authority's and as the trusted root.
            OpenSsl("x509 -in cert.pem -outform DER -out teste.cer");
        }

        /// <summary>Runs the action with the test certificate among the user's trusted roots (as a real one is), and takes it out again.</summary>
        public static void Confia(Action acao)
        {
            var cert = new X509Certificate2(Cer);
            // CurrentUser Root is enough for the chain built during validation.
            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            try { acao(); }
            finally { store.Remove(cert); store.Close(); }
        }

        private static void OpenSsl(string args)
        {
            // stderr is redirected so a failure's message can include it.
            using (var p = Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardError = true }))
            {
                // Reading stderr to the end before WaitForExit keeps openssl from blocking on a
                // full pipe.
                string erro = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // Any non-zero exit stops the test set-up with the arguments and openssl's own
                // error text.
                if (p.ExitCode != 0) throw new InvalidOperationException("openssl " + args + ": " + erro);
            }
        }
    }
}
