/*
 * Stand-in for the tax authority's e-Financeira web services (reception and queries), which can't be
 * reached here: a small HTTP server on 127.0.0.1 that answers what the program calls, every answer
 * computed from the requests it received. Base address per environment: http://127.0.0.1:<porta>/prod
 * (tpAmb 1) and http://127.0.0.1:<porta>/pre (tpAmb 2).
 * REST (classe/transmite_assincrono.cs, classe/consulta_rest.cs, view_consulta_assincrona):
 *   - POST {b}/recepcao/lotes/cripto: a lot as classe/assina.cs writes it (_crypt.xml: AES key+IV wrapped
 *     with RSA for this stand-in's certificate receita_standin.cer, the lot in AES-CBC; a plain lot is taken
 *     too). Answers 201 with its protocol; the same bytes again give 422 with MS1197 and that protocol.
 *   - GET {b}/recepcao/lotes/{protocolo}: the lot's result, one retornoEvento per event: no Signature gives
 *     error MS0030, an id this declarant already had accepted gives error MS0023 (with that receipt), any
 *     other event is accepted (SUCESSO) with a receipt number derived from cnpj and id.
 *   - POST {b}/consulta/<tipo> (form) and GET {b}/consulta/<tipo>/{protocolo}: the queries, answered from
 *     the accepted events (cadastro, abertura/fechamento, intermediário, patrocinado, movimentos);
 *     an exclusion event marks the event of its receipt as excluded.
 *   - DELETE {pre}/recepcao/limpezaDadosTesteProducaoRestrita?cnpjDeclarante=: forgets that declarant.
 * SOAP (classe/transmite.cs, view_consulta, the WsConsulta proxies):
 *   - {b}/WsEFinanceiraCripto/WsRecepcaoCripto.asmx: bufferXmlComLoteCriptografado[GZip] (base64 of the
 *     _crypt.xml, or of its gzip), answered at once with the lot's result.
 *   - {b}/WsEFinanceira/WsConsulta.asmx: ConsultarInformacoesCadastrais, ConsultarListaEFinanceira,
 *     ConsultarInformacoesIntermediario, ConsultarInformacoesPatrocinado, ConsultarInformacoesMovimento
 *     (arguments read by position; tipoMovimento 1 previdência, 2 operação financeira, 3 anual).
 * Occurrence codes it gives: MS0001 request not understood, MS0002 nothing found, MS0023, MS0030, MS1197,
 * MS9999 lot that can't be opened.
 * Start: mono ReceitaStandIn.exe <porta> [--pendentes N] [--falhas N]; tests create Servidor in-process.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace ReceitaStandIn
{
    public class Servidor
    {
        static readonly XNamespace nsLote = "http://www.eFinanceira.gov.br/schemas/retornoLoteEventosAssincrono/v1_0_0";
        static readonly XNamespace nsEvento = "http://www.eFinanceira.gov.br/schemas/retornoEvento/v1_3_0";
        static readonly XNamespace nsSolicitacao = "http://www.eFinanceira.gov.br/schemas/retornoSolicitacaoConsultaAssincrona/v1_0_0";
        static readonly XNamespace nsConsulta = "http://www.eFinanceira.gov.br/schemas/retornoConsulta/v1_0_0";
        static readonly XNamespace nsLoteSincrono = "http://www.eFinanceira.gov.br/schemas/retornoLoteEventos/v1_2_0";
        static readonly XNamespace nsSped = "http://sped.fazenda.gov.br/";

        static readonly Dictionary<string, string> tiposEvento = new Dictionary<string, string>
        {
            { "evtCadDeclarante", "001" }, { "evtAberturaeFinanceira", "002" }, { "evtMovOpFin", "003" },
            { "evtMovPP", "004" }, { "evtFechamentoeFinanceira", "005" }, { "evtExclusao", "006" },
            { "evtCadIntermediario", "007" }, { "evtCadPatrocinado", "008" }, { "evtExclusaoeFinanceira", "009" },
            { "evtRERCT", "010" }, { "evtMovOpFinAnual", "011" }
        };

        static readonly string[] tiposConsulta = { "informacoes-cadastrais", "lista-efinanceira-movimento", "informacoes-intermediario",
            "informacoes-patrocinado", "informacoes-mov-op-fin", "informacoes-mov-op-fin-anual", "informacoes-mov-pp", "informacoes-rerct" };

        /// <summary>GETs of a lot answered "em processamento" (cdResposta 1) before its result.</summary>
        public int PendentesLote;
        /// <summary>GETs of a query answered "em processamento" before its result.</summary>
        public int PendentesConsulta;
        /// <summary>The next receptions of a lot answered 503 (service unavailable).</summary>
        public int FalhasRecepcao;
        public readonly int Porta;

        class Evento { public string Ambiente, Cnpj, Id, Recibo, Tipo; public XElement Evt; public bool Excluido; }
        class Lote { public string Ambiente, Protocolo, Hash, Cnpj; public List<XElement> Retornos; public int Gets; }
        class Consulta { public string Tipo; public NameValueCollection Parametros; public int Gets; }

        readonly object trava = new object();
        /// <summary>
        /// Events, lots and queries live only in these in-memory collections, so a restart of the
        /// server forgets every accepted event, receipt and protocol, while the tax authority's
        /// services keep them.
        /// </summary>
        readonly List<Evento> eventos = new List<Evento>();
        readonly Dictionary<string, Lote> lotes = new Dictionary<string, Lote>();
        readonly Dictionary<string, Consulta> consultas = new Dictionary<string, Consulta>();
        int seqConsulta;
        readonly RSA chavePrivada;
        readonly HttpListener listener = new HttpListener();

        public static string Pasta => Path.GetDirectoryName(typeof(Servidor).Assembly.Location);
        /// <summary>The public certificate the program encrypts the lot key with (settings CertificadoRFB*).</summary>
        public static string CertificadoPublico => Path.Combine(Pasta, "receita_standin.cer");

        public Servidor(int porta)
        {
            Porta = porta;
            // Lots are decrypted with the private key of receita_standin.pfx. The program's lots
            // only open here when its CertificadoRFB settings name receita_standin.cer instead of
            // the tax authority's certificate. A lot encrypted for any other certificate fails in
            // Abre, and its result carries MS9999.
            chavePrivada = new X509Certificate2(Path.Combine(Pasta, "receita_standin.pfx"), "standin").GetRSAPrivateKey();
            // The server listens on plain HTTP on loopback only, with no TLS and no client
            // certificate. The tax authority's services are reached over HTTPS with the
            // declarant's certificate.
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            new Thread(Escuta) { IsBackground = true }.Start();
        }

        /// <summary>Base address of an environment ("1" production, "2" homologation).</summary>
        public string Base(string ambiente) => "http://127.0.0.1:" + Porta + (ambiente == "1" ? "/prod" : "/pre");

        public static int PortaLivre()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        void Escuta()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Atende(ctx));
            }
        }

        void Atende(HttpListenerContext ctx)
        {
            try
            {
                byte[] corpo;
                using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); corpo = ms.ToArray(); }
                string[] seg = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
                string metodo = ctx.Request.HttpMethod;
                string amb = seg[0] == "prod" ? "1" : seg[0] == "pre" ? "2" : null;
                int status = 404;
                string resposta = "", tipoConteudo = "application/xml; charset=utf-8";
                lock (trava)
                {
                    if (amb == null) { }
                    else if (metodo == "POST" && seg.Length == 4 && seg[1] == "recepcao" && seg[2] == "lotes" && seg[3] == "cripto")
                        status = RecebeLote(amb, corpo, out resposta);
                    else if (metodo == "GET" && seg.Length == 4 && seg[1] == "recepcao" && seg[2] == "lotes")
                        status = ResultadoLote(amb, seg[3], out resposta);
                    else if (metodo == "DELETE" && amb == "2" && seg.Length == 3 && seg[1] == "recepcao" && seg[2] == "limpezaDadosTesteProducaoRestrita")
                        status = Limpa(ctx.Request.QueryString["cnpjDeclarante"], out resposta);
                    else if (metodo == "POST" && seg.Length == 3 && seg[1] == "consulta")
                        status = SolicitaConsulta(amb, seg[2], HttpUtility.ParseQueryString(Encoding.UTF8.GetString(corpo)), out resposta);
                    else if (metodo == "GET" && seg.Length == 4 && seg[1] == "consulta")
                        status = ResultadoSolicitacao(amb, seg[2], seg[3], out resposta);
                    else if (metodo == "POST" && seg[seg.Length - 1].Equals("WsRecepcaoCripto.asmx", StringComparison.OrdinalIgnoreCase))
                        status = Soap(amb, corpo, true, out resposta, out tipoConteudo);
                    else if (metodo == "POST" && seg[seg.Length - 1].Equals("WsConsulta.asmx", StringComparison.OrdinalIgnoreCase))
                        status = Soap(amb, corpo, false, out resposta, out tipoConteudo);
                }
                byte[] saida = Encoding.UTF8.GetBytes(resposta);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = tipoConteudo;
                ctx.Response.ContentLength64 = saida.Length;
                ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            }
            catch (Exception ex)
            {
                try { ctx.Response.StatusCode = 500; byte[] b = Encoding.UTF8.GetBytes(ex.Message); ctx.Response.OutputStream.Write(b, 0, b.Length); } catch { }
            }
            finally
            {
                try { ctx.Response.Close(); } catch { }
            }
        }

        // ------------------------------------------------------------------ reception

        int RecebeLote(string amb, byte[] corpo, out string resposta)
        {
            // Failures are scripted. Each REST reception decrements FalhasRecepcao and returns 503
            // before the XML is parsed, and once N receptions have been refused the next one is
            // handled normally. SOAP reception never reads this count.
            if (FalhasRecepcao > 0)
            {
                FalhasRecepcao--;
                resposta = "<erro>Servico temporariamente indisponivel</erro>";
                return 503;
            }
            XDocument doc = LeXml(corpo);
            if (doc == null)
            {
                resposta = RespostaLote("2", "Requisicao invalida", null, Ocorrencia("MS0001", "O conteudo enviado nao e um XML valido.")).ToString(SaveOptions.DisableFormatting);
                return 400;
            }
            string hash = Hex(SHA256.Create().ComputeHash(corpo));
            Lote anterior = lotes.Values.FirstOrDefault(l => l.Ambiente == amb && l.Hash == hash);
            if (anterior != null)
            {
                resposta = RespostaLote("2", "Lote rejeitado", null, Ocorrencia("MS1197", "Lote ja recepcionado anteriormente, protocolo: " + anterior.Protocolo)).ToString(SaveOptions.DisableFormatting);
                return 422;
            }
            Lote lote = Processa(amb, doc, hash);
            resposta = RespostaLote("1", "Lote recebido com sucesso", lote.Protocolo, null).ToString(SaveOptions.DisableFormatting);
            return 201;
        }

        int ResultadoLote(string amb, string protocolo, out string resposta)
        {
            Lote lote;
            if (!lotes.TryGetValue(amb + "|" + protocolo, out lote))
            {
                resposta = RespostaLote("5", "Lote nao encontrado", protocolo, null).ToString(SaveOptions.DisableFormatting);
                return 404;
            }
            XElement r;
            // Processing is instantaneous here, because the lot's result is fixed at reception.
            // The "em processamento" answer comes only from counting GETs against PendentesLote.
            // With PendentesLote 2, the first two GETs get cdResposta 1 and the third gets the
            // result. Queries count against PendentesConsulta in the same way, and SOAP reception
            // skips both counts.
            if (lote.Gets++ < PendentesLote)
                r = RespostaLote("1", "Lote em processamento", protocolo, null);
            else if (lote.Retornos == null)
                r = RespostaLote("4", "Lote processado com ocorrencias", protocolo, Ocorrencia("MS9999", "Nao foi possivel abrir o lote criptografado."));
            else
            {
                r = RespostaLote("3", "Lote processado", protocolo, null);
                r.Element(nsLote + "retornoLoteEventosAssincrono").Add(new XElement(nsLote + "dadosProcessamentoLote",
                    new XElement(nsLote + "versaoAplicativoProcessamentoLote", "1.0")),
                    new XElement(nsLote + "retornoEventos", lote.Retornos));
            }
            resposta = r.ToString(SaveOptions.DisableFormatting);
            return 200;
        }

        int Limpa(string cnpj, out string resposta)
        {
            resposta = "";
            if (string.IsNullOrEmpty(cnpj)) return 400;
            cnpj = Digitos(cnpj);
            eventos.RemoveAll(e => e.Ambiente == "2" && e.Cnpj == cnpj);
            foreach (var k in lotes.Where(l => l.Value.Ambiente == "2" && l.Value.Cnpj == cnpj).Select(l => l.Key).ToList())
                lotes.Remove(k);
            return 200;
        }

        static XElement RespostaLote(string cd, string desc, string protocolo, XElement ocorrencia)
        {
            var status = new XElement(nsLote + "status", new XElement(nsLote + "cdResposta", cd), new XElement(nsLote + "descResposta", desc));
            if (ocorrencia != null)
                status.Add(new XElement(nsLote + "ocorrencias", ocorrencia));
            var r = new XElement(nsLote + "retornoLoteEventosAssincrono", status);
            if (protocolo != null)
                r.Add(new XElement(nsLote + "dadosRecepcaoLote", new XElement(nsLote + "dhRecepcao", Agora()),
                    new XElement(nsLote + "versaoAplicativoRecepcao", "1.0"), new XElement(nsLote + "protocoloEnvio", protocolo)));
            return new XElement(nsLote + "eFinanceira", r);
        }

        static XElement Ocorrencia(string codigo, string descricao)
        {
            return new XElement(nsLote + "ocorrencia", new XElement(nsLote + "codigo", codigo), new XElement(nsLote + "descricao", descricao));
        }

        /// <summary>Opens the lot (decrypting it when it is a loteCriptografado) and gives each event its result.</summary>
        Lote Processa(string amb, XDocument doc, string hash)
        {
            var lote = new Lote { Ambiente = amb, Hash = hash, Protocolo = "1." + amb + "." + (Convert.ToUInt64(hash.Substring(0, 15), 16) % 10000000000UL).ToString("D10") };
            lotes[amb + "|" + lote.Protocolo] = lote;
            XDocument conteudo = Abre(doc);
            if (conteudo == null) return lote;
            lote.Cnpj = Digitos(Valor(conteudo.Root, "cnpjDeclarante"));
            lote.Retornos = conteudo.Descendants().Where(e => e.Name.LocalName == "evento" && e.Attribute("id") != null)
                .Select(e => RetornoEvento(amb, e, lote.Cnpj, lote.Protocolo)).ToList();
            return lote;
        }

        XDocument Abre(XDocument doc)
        {
            XElement cripto = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "loteCriptografado");
            if (cripto == null) return doc;
            try
            {
                byte[] chaveIV = chavePrivada.Decrypt(Convert.FromBase64String(Valor(cripto, "chave")), RSAEncryptionPadding.Pkcs1);
                int n = chaveIV.Length - 16;
                using (Aes aes = Aes.Create())
                using (ICryptoTransform t = aes.CreateDecryptor(chaveIV.Take(n).ToArray(), chaveIV.Skip(n).ToArray()))
                {
                    byte[] cifrado = Convert.FromBase64String(Valor(cripto, "lote"));
                    return LeXml(t.TransformFinalBlock(cifrado, 0, cifrado.Length));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        XElement RetornoEvento(string amb, XElement evento, string cnpjLote, string protocolo)
        {
            string id = evento.Attribute("id").Value;
            XElement evt = evento.Descendants().FirstOrDefault(e => e.Name.LocalName.StartsWith("evt"));
            string tipo = evt != null ? evt.Name.LocalName : "";
            string cnpj = Digitos(Valor(evt, "cnpjDeclarante") ?? cnpjLote);
            string hash = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(evt != null ? evt.ToString(SaveOptions.DisableFormatting) : "")));
            string codigo = null, descricao = null, recibo = null;
            Evento aceito = eventos.FirstOrDefault(e => e.Ambiente == amb && e.Cnpj == cnpj && e.Id == id);
            // Only the presence of an element named Signature is checked. The signature is never
            // verified and the event is not validated against any schema, unlike the tax
            // authority's service, so an event with any Signature element and any content is
            // accepted.
            if (!evento.Descendants().Any(e => e.Name.LocalName == "Signature"))
            {
                codigo = "MS0030";
                descricao = "O evento nao esta assinado digitalmente.";
            }
            else if (aceito != null)
            {
                codigo = "MS0023";
                descricao = "Evento com o mesmo id ja recebido anteriormente. Recibo: " + aceito.Recibo;
            }
            else
            {
                recibo = Recibo(amb, cnpj, id);
                eventos.Add(new Evento { Ambiente = amb, Cnpj = cnpj, Id = id, Recibo = recibo, Tipo = tipo, Evt = evt });
                if (tipo == "evtExclusao" || tipo == "evtExclusaoeFinanceira")
                    foreach (Evento e in eventos.Where(e => e.Ambiente == amb && e.Recibo == Valor(evt, "nrReciboEvento")))
                        e.Excluido = true;
            }

            XNamespace r = nsEvento;
            string tpEvento;
            var status = new XElement(r + "status", new XElement(r + "cdRetorno", codigo == null ? "0" : "1"), new XElement(r + "descRetorno", codigo == null ? "SUCESSO" : "ERRO"));
            if (codigo != null)
                status.Add(new XElement(r + "dadosRegistroOcorrenciaEvento", new XElement(r + "ocorrencias",
                    new XElement(r + "tipo", "1"), new XElement(r + "localizacaoErroAviso", "/eFinanceira/" + tipo),
                    new XElement(r + "codigo", codigo), new XElement(r + "descricao", descricao))));
            var retorno = new XElement(r + "retornoEvento", new XAttribute("id", "R" + id),
                new XElement(r + "identificacaoEmpresaDeclarante", new XElement(r + "cnpjEmpresaDeclarante", cnpj)),
                new XElement(r + "dadosRecepcaoEvento", new XElement(r + "dhProcessamento", Agora()),
                    new XElement(r + "tipoEvento", tiposEvento.TryGetValue(tipo, out tpEvento) ? tpEvento : "000"),
                    new XElement(r + "idEvento", id), new XElement(r + "hash", hash), new XElement(r + "nrProtocolo", protocolo)),
                status);
            if (recibo != null)
                retorno.Add(new XElement(r + "dadosReciboEntrega", new XElement(r + "numeroRecibo", recibo)));
            return new XElement(nsLote + "evento", new XAttribute("id", id), new XElement(r + "eFinanceira", retorno));
        }

        /// <summary>"amb-NN-NNNN-NNNN-NNNNNN", from SHA-256 of cnpj|id.</summary>
        static string Recibo(string amb, string cnpj, string id)
        {
            byte[] h = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(cnpj + "|" + id));
            string d = (BitConverter.ToUInt64(h, 0) % 10000000000000000UL).ToString("D16");
            return amb + "-" + d.Substring(0, 2) + "-" + d.Substring(2, 4) + "-" + d.Substring(6, 4) + "-" + d.Substring(10, 6);
        }

        // ------------------------------------------------------------------ queries (REST)

        int SolicitaConsulta(string amb, string tipo, NameValueCollection form, out string resposta)
        {
            if (!tiposConsulta.Contains(tipo))
            {
                resposta = "";
                return 404;
            }
            if (string.IsNullOrEmpty(Primeiro(form, "cnpj")))
            {
                resposta = RespostaSolicitacao("2", "Parametro cnpj nao informado.", tipo, null, null).ToString(SaveOptions.DisableFormatting);
                return 422;
            }
            string protocolo = amb + "." + (++seqConsulta).ToString("D10");
            consultas[amb + "|" + protocolo] = new Consulta { Tipo = tipo, Parametros = form };
            resposta = RespostaSolicitacao("1", "Consulta recebida", tipo, protocolo, null).ToString(SaveOptions.DisableFormatting);
            return 200;
        }

        int ResultadoSolicitacao(string amb, string tipo, string protocolo, out string resposta)
        {
            Consulta c;
            if (!consultas.TryGetValue(amb + "|" + protocolo, out c) || c.Tipo != tipo)
            {
                resposta = RespostaSolicitacao("5", "Solicitacao de consulta nao encontrada", tipo, protocolo, null).ToString(SaveOptions.DisableFormatting);
                return 404;
            }
            resposta = (c.Gets++ < PendentesConsulta
                ? RespostaSolicitacao("1", "Consulta em processamento", tipo, protocolo, null)
                : RespostaSolicitacao("3", "Consulta processada", tipo, protocolo,
                    Resultado(amb, tipo, k => Primeiro(c.Parametros, k), false).ToString(SaveOptions.DisableFormatting))).ToString(SaveOptions.DisableFormatting);
            return 200;
        }

        static XElement RespostaSolicitacao(string cd, string desc, string tipo, string protocolo, string resultado)
        {
            XNamespace s = nsSolicitacao;
            var r = new XElement(s + "retornoSolicitacaoConsultaAssincrona",
                new XElement(s + "status", new XElement(s + "cdResposta", cd), new XElement(s + "descRetorno", desc)),
                new XElement(s + "dhProcessamento", Agora()));
            if (protocolo != null)
                r.Add(new XElement(s + "dadosSolicitacaoConsulta", new XElement(s + "tipoConsulta", tipo),
                    new XElement(s + "dhSolicitacao", Agora()), new XElement(s + "protocoloConsulta", protocolo)));
            if (resultado != null)
                r.Add(new XElement(s + "xmlResultadoConsulta", new XCData(resultado)));
            return new XElement(s + "eFinanceira", r);
        }

        /// <summary>
        /// The query's result from the accepted events of the declarant. soap: the WsConsulta form of it
        /// (situations as text, tipoMovimento as the SOAP caller numbers it).
        /// </summary>
        XElement Resultado(string amb, string tipo, Func<string, string> p, bool soap)
        {
            XNamespace n = nsConsulta;
            string cnpj = Digitos(p("cnpj"));
            var doDeclarante = eventos.Where(e => e.Ambiente == amb && e.Cnpj == cnpj && !e.Excluido).ToList();
            var itens = new List<XElement>();
            Func<string, object, XElement> E = (nome, valor) => new XElement(n + nome, valor ?? "");

            if (tipo == "informacoes-cadastrais")
            {
                Evento cad = doDeclarante.LastOrDefault(e => e.Tipo == "evtCadDeclarante");
                if (cad != null)
                {
                    itens.Add(E("informacoesCadastrais", new[] { E("cnpj", cnpj), E("nome", Valor(cad.Evt, "nome")),
                        E("endereco", Valor(cad.Evt, "enderecoLivre")), E("municipio", Valor(cad.Evt, "municipio")), E("uf", Valor(cad.Evt, "UF")) }));
                    itens.Add(E("numeroRecibo", cad.Recibo));
                    itens.Add(E("id", cad.Id));
                }
            }
            else if (tipo == "lista-efinanceira-movimento")
            {
                DateTime ini, fim;
                bool temIni = Data(p("dataInicio"), out ini), temFim = Data(p("dataFim"), out fim);
                foreach (Evento ab in doDeclarante.Where(e => e.Tipo == "evtAberturaeFinanceira"))
                {
                    string dtIni = Valor(ab.Evt, "dtInicio"), dtFim = Valor(ab.Evt, "dtFim");
                    DateTime d;
                    if (Data(dtIni, out d) && ((temFim && d > fim) || (temIni && Data(dtFim, out d) && d < ini))) continue;
                    Evento fe = doDeclarante.LastOrDefault(e => e.Tipo == "evtFechamentoeFinanceira" && Valor(e.Evt, "dtInicio") == dtIni && Valor(e.Evt, "dtFim") == dtFim);
                    itens.Add(E("informacoesEFinanceira", new[] { E("dhInicial", dtIni), E("dhFinal", dtFim),
                        E("situacaoEFinanceira", fe == null ? (soap ? "Em Andamento" : "1") : (soap ? "Ativa" : "2")),
                        E("numeroReciboAbertura", ab.Recibo), E("idAbertura", ab.Id),
                        E("numeroReciboFechamento", fe?.Recibo), E("idFechamento", fe?.Id) }));
                }
            }
            else if (tipo == "informacoes-intermediario")
            {
                string giin = p("giin"), tpNI = p("tipoNi"), ni = Digitos(p("numeroIdentificacao"));
                foreach (Evento ev in doDeclarante.Where(e => e.Tipo == "evtCadIntermediario"))
                {
                    if ((giin != "" && Valor(ev.Evt, "GIIN") != giin) || (tpNI != "" && Valor(ev.Evt, "tpNI") != tpNI)
                        || (ni != "" && Digitos(Valor(ev.Evt, "NIIntermediario")) != ni)) continue;
                    itens.Add(E("identificacaoIntermediario", new[] { E("GIIN", Valor(ev.Evt, "GIIN")), E("tpNI", Valor(ev.Evt, "tpNI")),
                        E("NIIntermediario", Valor(ev.Evt, "NIIntermediario")), E("numeroRecibo", ev.Recibo), E("id", ev.Id) }));
                }
            }
            else if (tipo == "informacoes-patrocinado")
            {
                string cnpjPat = Digitos(p("cnpjPatrocinado")), giin = p("giinPatrocinado");
                foreach (Evento ev in doDeclarante.Where(e => e.Tipo == "evtCadPatrocinado"))
                {
                    XElement info = ev.Evt.Descendants().FirstOrDefault(x => x.Name.LocalName == "infoPatrocinado") ?? ev.Evt;
                    if ((cnpjPat != "" && Digitos(Valor(info, "CNPJ")) != cnpjPat) || (giin != "" && Valor(info, "GIIN") != giin)) continue;
                    // cadastroPatrocinadoEncerrado is always N, and the closing receipt and date
                    // are always empty, whatever events were received, so a sponsored registration
                    // is never reported as closed.
                    itens.Add(E("identificacaoPatrocinado", new[] { E("GIIN", Valor(info, "GIIN")), E("CNPJ", Valor(info, "CNPJ")),
                        E("numeroRecibo", ev.Recibo), E("id", ev.Id), E("cadastroPatrocinadoEncerrado", "N"),
                        E("numeroReciboFechamento", ""), E("dataEncerramento", "") }));
                }
            }
            else if (tipo.StartsWith("informacoes-mov"))
            {
                string evt = tipo == "informacoes-mov-pp" ? "evtMovPP" : tipo == "informacoes-mov-op-fin-anual" ? "evtMovOpFinAnual" : "evtMovOpFin";
                string tpMov = soap ? p("tipoMovimento") : (evt == "evtMovOpFin" ? "1" : evt == "evtMovPP" ? "2" : "3");
                string ini = Digitos(p("anoMesInicioVigencia")), fim = Digitos(p("anoMesTerminoVigencia")), ni = Digitos(p("identificacao"));
                foreach (Evento ev in eventos.Where(e => e.Ambiente == amb && e.Cnpj == cnpj && e.Tipo == evt))
                {
                    string anoMes = Valor(ev.Evt, "anoMesCaixa") ?? (Valor(ev.Evt, "anoCaixa") + (Valor(ev.Evt, "semestre") == "1" ? "06" : "12"));
                    string niDecl = Digitos(Valor(ev.Evt, "NIDeclarado"));
                    if ((ini != "" && string.CompareOrdinal(anoMes, ini) < 0) || (fim != "" && string.CompareOrdinal(anoMes, fim) > 0) || (ni != "" && niDecl != ni)) continue;
                    itens.Add(E("informacoesMovimento", new[] { E("tipoMovimento", tpMov), E("tipoNI", Valor(ev.Evt, "tpNI")), E("NI", niDecl),
                        E("anoMesCaixa", anoMes), E("situacao", ev.Excluido ? (soap ? "Excluido" : "3") : (soap ? "Ativo" : "1")),
                        E("numeroRecibo", ev.Recibo), E("id", ev.Id) }));
                }
            }

            var status = E("status", new[] { E("cdRetorno", itens.Count > 0 ? "0" : "1"), E("descRetorno", itens.Count > 0 ? "SUCESSO" : "ERRO") });
            if (itens.Count == 0)
                status.Add(E("ocorrencias", new[] { E("tipo", "1"), E("codigo", "MS0002"), E("descricao", "Nenhuma informacao encontrada para os parametros informados.") }));
            return new XElement(n + "eFinanceira", E("retornoConsulta", new object[] { status,
                E(tipo == "lista-efinanceira-movimento" ? "dhProcessamento" : "dataHoraProcessamento", Agora()),
                E("identificacaoEmpresaDeclarante", E("cnpjEmpresaDeclarante", cnpj)), itens }));
        }

        // ------------------------------------------------------------------ SOAP

        int Soap(string amb, byte[] corpo, bool recepcao, out string resposta, out string tipoConteudo)
        {
            XDocument doc = LeXml(corpo);
            XElement body = doc?.Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            XElement op = body?.Elements().FirstOrDefault();
            XNamespace env = doc?.Root?.Name.Namespace ?? "http://schemas.xmlsoap.org/soap/envelope/";
            tipoConteudo = (env == "http://www.w3.org/2003/05/soap-envelope" ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
            if (op == null)
            {
                resposta = "";
                return 400;
            }
            string nome;
            XElement resultado;
            // SOAP arguments are taken by position among the operation's child elements, and the
            // element names are ignored. A value therefore lands in whichever parameter its
            // position gives, whereas an ASMX service binds arguments by element name.
            List<string> a = op.Elements().Select(e => e.Value).ToList();
            Func<int, string> arg = i => i < a.Count ? a[i] : "";
            if (recepcao)
            {
                nome = op.Name.LocalName.EndsWith("GZip") ? "ReceberLoteEventoCriptoGZip" : "ReceberLoteEventoCripto";
                byte[] lote = Convert.FromBase64String(op.Value);
                if (nome.EndsWith("GZip"))
                    using (var gz = new GZipStream(new MemoryStream(lote), CompressionMode.Decompress))
                    using (var ms = new MemoryStream()) { gz.CopyTo(ms); lote = ms.ToArray(); }
                resultado = RetornoSincrono(amb, lote);
            }
            else
            {
                nome = op.Name.LocalName;
                var p = new Dictionary<string, string> { { "cnpj", arg(0) } };
                string tipo = null;
                switch (nome)
                {
                    case "ConsultarInformacoesCadastrais": tipo = "informacoes-cadastrais"; break;
                    // situacaoInformacao here, and tipoIdentificacao for movements, are put in p,
                    // but Resultado never reads them. These queries are therefore not filtered by
                    // situation or by identification type.
                    case "ConsultarListaEFinanceira": tipo = "lista-efinanceira-movimento"; p["situacaoInformacao"] = arg(1); p["dataInicio"] = arg(2); p["dataFim"] = arg(3); break;
                    case "ConsultarInformacoesIntermediario": tipo = "informacoes-intermediario"; p["giin"] = arg(1); p["tipoNi"] = arg(2); p["numeroIdentificacao"] = arg(3); break;
                    case "ConsultarInformacoesPatrocinado": tipo = "informacoes-patrocinado"; p["giinPatrocinado"] = arg(1); p["cnpjPatrocinado"] = arg(2); break;
                    case "ConsultarInformacoesMovimento":
                        tipo = arg(4) == "1" ? "informacoes-mov-pp" : arg(4) == "3" ? "informacoes-mov-op-fin-anual" : "informacoes-mov-op-fin";
                        p["situacaoInformacao"] = arg(1); p["anoMesInicioVigencia"] = arg(2); p["anoMesTerminoVigencia"] = arg(3);
                        p["tipoMovimento"] = arg(4); p["tipoIdentificacao"] = arg(5); p["identificacao"] = arg(6);
                        break;
                }
                if (tipo == null)
                {
                    resposta = "";
                    return 400;
                }
                resultado = Resultado(amb, tipo, k => p.ContainsKey(k) ? p[k] : "", true);
            }
            resposta = new XElement(env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", env.NamespaceName),
                new XElement(env + "Body", new XElement(nsSped + (nome + "Response"), new XElement(nsSped + (nome + "Result"), resultado))))
                .ToString(SaveOptions.DisableFormatting);
            return 200;
        }

        /// <summary>The synchronous reception's answer: the lot is received and processed at once.</summary>
        XElement RetornoSincrono(string amb, byte[] corpo)
        {
            XNamespace s = nsLoteSincrono;
            XDocument doc = LeXml(corpo);
            Lote lote = doc == null ? null : Processa(amb, doc, Hex(SHA256.Create().ComputeHash(corpo)) + "." + Guid.NewGuid().ToString("N"));
            var status = new XElement(s + "status");
            if (lote == null || lote.Retornos == null)
                status.Add(new XElement(s + "cdStatus", "1"), new XElement(s + "descRetorno", "Lote com ocorrencias"),
                    new XElement(s + "ocorrencias", new XElement(s + "ocorrencia", new XElement(s + "codigo", doc == null ? "MS0001" : "MS9999"),
                        new XElement(s + "descricao", doc == null ? "O conteudo enviado nao e um XML valido." : "Nao foi possivel abrir o lote criptografado."))));
            else
                status.Add(new XElement(s + "cdStatus", "0"), new XElement(s + "descRetorno", "Lote processado"));
            return new XElement(s + "eFinanceira", new XElement(s + "retornoLoteEventos", status,
                new XElement(s + "retornoEventos", lote?.Retornos?.Select(e => new XElement(s + "evento", e.Attributes(), e.Elements())))));
        }

        // ------------------------------------------------------------------ helpers

        static XDocument LeXml(byte[] bytes)
        {
            try { return XDocument.Load(new MemoryStream(bytes)); }
            catch (Exception) { return null; }
        }

        /// <summary>Text of the first element of that local name under raiz (null when none).</summary>
        static string Valor(XElement raiz, string nome)
        {
            return raiz?.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == nome)?.Value.Trim();
        }

        static string Primeiro(NameValueCollection form, string chave)
        {
            string[] v = form.GetValues(chave);
            return v != null && v.Length > 0 ? v[0] : "";
        }

        static bool Data(string s, out DateTime d)
        {
            return DateTime.TryParse(s ?? "", new CultureInfo("pt-BR"), DateTimeStyles.None, out d);
        }

        static string Digitos(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        static string Hex(byte[] b) => string.Concat(b.Select(x => x.ToString("x2")));

        static string Agora() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
    }
}
