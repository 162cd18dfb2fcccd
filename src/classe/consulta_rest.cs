/*
 * Runs e-Financeira queries as an asynchronous two-step exchange and clears test data in the test
 * environment. Each public query method builds its form parameters and hands them to
 * ExecutarConsultaAsync. That method POSTs them, reads cdResposta and the protocol from the reply,
 * then GETs the protocol URL after each delay in DelaysMs until a final code arrives or the delays
 * run out. Every call shares one static HttpClient, keyed by certificate thumbprint and
 * environment under a lock. The raw XML of the last reply is kept on the result so callers can
 * pass it to SalvarXml.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace efinanceira.classe
{
    /// <summary>
    /// Cliente REST das consultas da e-Financeira.
    /// O fluxo é assíncrono: POST retorna protocolo, depois GET polling até cdResposta=3.
    /// </summary>
    public class consulta_rest
    {
        /// <summary>
        /// Optional sink for polling progress; when null, no reports are made. Each attempt reports
        /// twice, AGUARDANDO before its delay and PROCESSANDO just before its GET.
        /// </summary>
        public IProgress<ConsultaProgresso> Progresso;

        // HttpClient estático para reusar TCP/TLS. Renovado se o certificado ou o ambiente trocar.
        private static HttpClient _httpClient;
        /// <summary>
        /// Certificate the cached client was built with; only its thumbprint is compared when
        /// deciding whether to rebuild.
        /// </summary>
        private static X509Certificate2 _httpClientCert;
        /// <summary>
        /// Environment code ("1" or "2") the cached client was built for. A change forces a new
        /// client even with the same certificate.
        /// </summary>
        private static string _httpClientAmbiente;
        /// <summary>
        /// Guards the three cached fields so that checking, disposing and replacing them happens as
        /// one step across threads.
        /// </summary>
        private static readonly object _httpClientLock = new object();

        /// <summary>
        /// Derived from DelaysMs rather than stored, so replacing that array changes the number of
        /// GET attempts and the Total sent in progress reports.
        /// </summary>
        public int MaxTentativasPolling
        {
            get { return DelaysMs.Length; }
        }

        /// <summary>
        /// Returns the shared client, building a new one only when the cache is empty, the
        /// certificate thumbprint differs or the environment differs. Calling twice with the same
        /// thumbprint and "1" gives the same instance. A null cert with a client already cached
        /// does not trigger a rebuild. The lock covers only the check and swap; requests run on the
        /// returned client outside it.
        /// </summary>
        private static HttpClient GetOrCreateHttpClient(X509Certificate2 cert, string ambiente)
        {
            lock (_httpClientLock)
            {
                // Any single mismatch is enough. The thumbprint test is skipped when cert is null,
                // so a null argument reuses whatever certificate is cached.
                bool recriar = _httpClient == null
                    || _httpClientCert == null
                    || (cert != null && _httpClientCert.Thumbprint != cert.Thumbprint)
                    || _httpClientAmbiente != ambiente;

                if (recriar)
                {
                    // The old client is disposed before replacement, and any error while disposing
                    // is swallowed so the rebuild still goes ahead.
                    try { _httpClient?.Dispose(); } catch { }
                    // Manual certificate selection with only the given certificate makes that
                    // certificate the one offered for TLS client authentication. The handler is
                    // limited to TLS 1.2.
                    var handler = new HttpClientHandler
                    {
                        SslProtocols = SslProtocols.Tls12,
                        ClientCertificateOptions = ClientCertificateOption.Manual
                    };
                    handler.ClientCertificates.Add(cert);
                    _httpClient = new HttpClient(handler)
                    {
                        // Timeout individual de cada requisição.
                        Timeout = TimeSpan.FromMinutes(2)
                    };
                    // The cache fields are only updated after the new client exists, so a failure
                    // while building leaves them pointing at the previous values.
                    _httpClientCert = cert;
                    _httpClientAmbiente = ambiente;
                }

                return _httpClient;
            }
        }

        /// <summary>
        /// Para troca de ambiente ou recomposição forçada do cliente HTTP.
        /// </summary>
        public static void ResetHttpClient()
        {
            // Clearing all three fields under the lock makes the next GetOrCreateHttpClient call
            // take the rebuild path whatever certificate or environment it passes.
            lock (_httpClientLock)
            {
                try { _httpClient?.Dispose(); } catch { }
                _httpClient = null;
                _httpClientCert = null;
                _httpClientAmbiente = null;
            }
        }

        /// <summary>
        /// Maps the environment code to the query base URL. Any value other than "1" or "2",
        /// including null, yields null, which ExecutarConsultaAsync reports as AMBIENTE_INVALIDO
        /// before any network call.
        /// </summary>
        private static string UrlBase(string ambiente)
        {
            if (ambiente == "1") return Properties.Settings.Default.UrlEfinanceiraProducao + "/consulta";
            if (ambiente == "2") return Properties.Settings.Default.UrlEfinanceiraHomologacao + "/consulta";
            return null;
        }

        // ================================================================== //
        //  API pública: cada método monta os parâmetros e delega pro Executar
        // ================================================================== //

        public Task<ConsultaResultado> ConsultarInformacoesCadastrais(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            // Only the declarant CNPJ is sent; the service path chooses what is returned.
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj)
            };
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-cadastrais", p, ct);
        }

        public Task<ConsultaResultado> ConsultarListaEFinanceira(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            // All four keys are always added, even when a field on dados is empty.
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj),
                new KeyValuePair<string, string>("situacaoInformacao", dados.Situacao),
                new KeyValuePair<string, string>("dataInicio", dados.DataInicio),
                new KeyValuePair<string, string>("dataFim", dados.DataFim)
            };
            return ExecutarConsultaAsync(cert, ambiente, "/lista-efinanceira-movimento", p, ct);
        }

        public Task<ConsultaResultado> ConsultarInformacoesMovOpFin(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            // Uses the same six keys as the annual and PP queries below; only the path differs.
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj),
                new KeyValuePair<string, string>("situacaoInformacao", dados.Situacao),
                new KeyValuePair<string, string>("anoMesInicioVigencia", dados.AnoMesInicioVigencia),
                new KeyValuePair<string, string>("anoMesTerminoVigencia", dados.AnoMesTerminoVigencia),
                new KeyValuePair<string, string>("tipoIdentificacao", dados.TipoNI),
                new KeyValuePair<string, string>("identificacao", dados.NumeroIdentificacao)
            };
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-mov-op-fin", p, ct);
        }

        public Task<ConsultaResultado> ConsultarInformacoesMovOpFinAnual(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj),
                new KeyValuePair<string, string>("situacaoInformacao", dados.Situacao),
                new KeyValuePair<string, string>("anoMesInicioVigencia", dados.AnoMesInicioVigencia),
                new KeyValuePair<string, string>("anoMesTerminoVigencia", dados.AnoMesTerminoVigencia),
                new KeyValuePair<string, string>("tipoIdentificacao", dados.TipoNI),
                new KeyValuePair<string, string>("identificacao", dados.NumeroIdentificacao)
            };
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-mov-op-fin-anual", p, ct);
        }

        public Task<ConsultaResultado> ConsultarInformacoesMovPP(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj),
                new KeyValuePair<string, string>("situacaoInformacao", dados.Situacao),
                new KeyValuePair<string, string>("anoMesInicioVigencia", dados.AnoMesInicioVigencia),
                new KeyValuePair<string, string>("anoMesTerminoVigencia", dados.AnoMesTerminoVigencia),
                new KeyValuePair<string, string>("tipoIdentificacao", dados.TipoNI),
                new KeyValuePair<string, string>("identificacao", dados.NumeroIdentificacao)
            };
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-mov-pp", p, ct);
        }

        public Task<ConsultaResultado> ConsultarInformacoesIntermediario(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            // Only cnpj is mandatory. The optional keys are added only when the field is
            // non-empty. TipoNI is sent here as "tipoNi", unlike the "tipoIdentificacao" key used
            // by the movement queries.
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj)
            };
            if (!string.IsNullOrEmpty(dados.Giin))
                p.Add(new KeyValuePair<string, string>("giin", dados.Giin));
            if (!string.IsNullOrEmpty(dados.TipoNI))
                p.Add(new KeyValuePair<string, string>("tipoNi", dados.TipoNI));
            if (!string.IsNullOrEmpty(dados.NumeroIdentificacao))
                p.Add(new KeyValuePair<string, string>("numeroIdentificacao", dados.NumeroIdentificacao));
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-intermediario", p, ct);
        }

        public Task<ConsultaResultado> ConsultarInformacoesPatrocinado(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj)
            };
            // Giin from dados is sent under the key "giinPatrocinado" here, not "giin".
            if (!string.IsNullOrEmpty(dados.CnpjPatrocinado))
                p.Add(new KeyValuePair<string, string>("cnpjPatrocinado", dados.CnpjPatrocinado));
            if (!string.IsNullOrEmpty(dados.Giin))
                p.Add(new KeyValuePair<string, string>("giinPatrocinado", dados.Giin));
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-patrocinado", p, ct);
        }

        /// <summary>
        /// Consulta das informações da Remessa RERCT.
        /// </summary>
        public Task<ConsultaResultado> ConsultarInformacoesRerct(X509Certificate2 cert, string ambiente,
            efinanceira.entidades.consulta dados, CancellationToken ct = default(CancellationToken))
        {
            // These three keys are always sent; the six optional ones that follow are added only
            // when present.
            var p = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("cnpj", dados.Cnpj),
                new KeyValuePair<string, string>("identificacaoEventoRerct", dados.IdentificacaoEventoRerct),
                new KeyValuePair<string, string>("situacaoInformacao", dados.Situacao)
            };
            if (!string.IsNullOrEmpty(dados.NumeroRecibo))
                p.Add(new KeyValuePair<string, string>("numeroRecibo", dados.NumeroRecibo));
            if (!string.IsNullOrEmpty(dados.TipoInscricaoDeclarado))
                p.Add(new KeyValuePair<string, string>("tipoInscricaoDeclarado", dados.TipoInscricaoDeclarado));
            if (!string.IsNullOrEmpty(dados.NumeroInscricaoDeclarado))
                p.Add(new KeyValuePair<string, string>("numeroInscricaoDeclarado", dados.NumeroInscricaoDeclarado));
            if (!string.IsNullOrEmpty(dados.TipoInscricaoTitular))
                p.Add(new KeyValuePair<string, string>("tipoInscricaoTitular", dados.TipoInscricaoTitular));
            if (!string.IsNullOrEmpty(dados.NumeroInscricaoTitular))
                p.Add(new KeyValuePair<string, string>("numeroInscricaoTitular", dados.NumeroInscricaoTitular));
            if (!string.IsNullOrEmpty(dados.CpfBeneficiarioFinal))
                p.Add(new KeyValuePair<string, string>("cpfBeneficiarioFinal", dados.CpfBeneficiarioFinal));
            return ExecutarConsultaAsync(cert, ambiente, "/informacoes-rerct", p, ct);
        }

        // ================================================================== //
        //              Fluxo: POST -> polling -> retorna
        // ================================================================== //

        private async Task<ConsultaResultado> ExecutarConsultaAsync(X509Certificate2 cert, string ambiente,
            string path, List<KeyValuePair<string, string>> parametros, CancellationToken ct)
        {
            // One result object carries state through the whole flow. Each early exit fills
            // CodigoErro, MensagemErro and LatenciaMs, and XmlBruto always holds the body of the
            // last reply received.
            var result = new ConsultaResultado();
            var sw = Stopwatch.StartNew();

            string baseUrl = UrlBase(ambiente);
            if (baseUrl == null)
            {
                result.CodigoErro = "AMBIENTE_INVALIDO";
                result.MensagemErro = "Ambiente nao especificado corretamente.";
                return result;
            }
            var endpoint = baseUrl + path;
            // The client is fetched after the URL check, so an invalid environment never replaces
            // the cached client.
            var client = GetOrCreateHttpClient(cert, ambiente);

            // ---------- POST ----------
            string respostaPost;
            int statusPost;
            try
            {
                using (var content = new FormUrlEncodedContent(parametros))
                {
                    // The content type is set again explicitly, replacing whatever header
                    // FormUrlEncodedContent placed there.
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    using (var resp = await client.PostAsync(endpoint, content, ct).ConfigureAwait(false))
                    {
                        // The body is read before the status is examined, so error replies still
                        // yield XmlBruto and any cdResposta or descRetorno they carry.
                        respostaPost = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                        statusPost = (int)resp.StatusCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure of the POST lands here, including cancellation through ct while the
                // request is in flight. That case reports EXCEPTION rather than CANCELADO.
                result.CodigoErro = "EXCEPTION";
                result.MensagemErro = "Falha no POST: " + ex.Message;
                result.LatenciaMs = sw.ElapsedMilliseconds;
                return result;
            }

            result.XmlBruto = respostaPost;
            // Each ExtrairTag call parses the whole body again. A body that is not XML gives empty
            // strings for all three values, which ends up as RESPOSTA_INESPERADA below.
            string cdResp = ExtrairTag(respostaPost, "cdResposta");
            string descResp = ExtrairTag(respostaPost, "descRetorno");
            string protocolo = ExtrairTag(respostaPost, "protocoloConsulta");

            result.CdResposta = cdResp;
            result.DescResposta = descResp;
            result.Protocolo = protocolo;

            // 429 / 422 tratados já na resposta do POST
            if (statusPost == 429)
            {
                result.CodigoErro = "HTTP_429";
                result.MensagemErro = "Excesso de requisicoes. Aguarde alguns minutos.";
                result.LatenciaMs = sw.ElapsedMilliseconds;
                return result;
            }
            // The code carries the actual HTTP status. A 200 reply with cdResposta 2 gives
            // HTTP_200, and a 422 gives HTTP_422 whatever cdResposta says.
            if (statusPost == 422 || cdResp == "2")
            {
                result.CodigoErro = "HTTP_" + statusPost;
                result.MensagemErro = string.IsNullOrEmpty(descResp) ? "Consulta invalida." : descResp;
                result.LatenciaMs = sw.ElapsedMilliseconds;
                return result;
            }
            // A cdResposta of 9 is reported as HTTP_500 whatever the real HTTP status was.
            if (cdResp == "9")
            {
                result.CodigoErro = "HTTP_500";
                result.MensagemErro = "Erro interno na e-Financeira.";
                result.LatenciaMs = sw.ElapsedMilliseconds;
                return result;
            }
            // Situação 3: POST retorna resposta direta junto com o protocolo, não precisa de GET.
            if (cdResp == "3")
            {
                result.Sucesso = true;
                result.LatenciaMs = sw.ElapsedMilliseconds;
                return result;
            }
            // From here on, only cdResposta 1 with a non-empty protocol starts polling; anything
            // else, such as an empty code from a non-XML body, stops here.
            if (cdResp != "1" || string.IsNullOrEmpty(protocolo))
            {
                result.CodigoErro = "RESPOSTA_INESPERADA";
                result.MensagemErro = "Resposta do POST sem protocolo ou com cdResposta inesperado: '" + cdResp + "'";
                result.LatenciaMs = sw.ElapsedMilliseconds;
                return result;
            }

            // ---------- Polling com backoff ----------
            var getUrl = endpoint + "/" + protocolo;
            // With the default delays there are ten attempts. Waiting alone adds up to
            // 1500+2000+3000+5000+8000+13000+21000+3×30000 = 143500 ms, about 2.4 minutes, before
            // GET time is counted. If DelaysMs is empty the loop never runs and the result is
            // TIMEOUT_POLLING.
            int total = DelaysMs.Length;

            // The attempt number is 1-based so it can be shown directly in progress reports and
            // error messages; the delay index is one less.
            for (int tentativa = 1; tentativa <= total; tentativa++)
            {
                // Cancellation is checked at the top of each attempt as well as during the delay.
                // A cancel raised during the GET itself is caught below as EXCEPTION.
                if (ct.IsCancellationRequested)
                    return Cancelado(result, sw);

                int espera = DelaysMs[tentativa - 1];

                Progresso?.Report(new ConsultaProgresso
                {
                    Tentativa = tentativa,
                    Total = total,
                    MsAcumulados = sw.ElapsedMilliseconds,
                    Fase = "AGUARDANDO"
                });

                // The delay comes before each GET, so even the first GET waits DelaysMs[0] (1500
                // ms by default) after the POST.
                try { await Task.Delay(espera, ct).ConfigureAwait(false); }
                catch (TaskCanceledException) { return Cancelado(result, sw); }

                // Set before the GET, so it counts attempted requests, including one that then
                // throws.
                result.TentativasGet = tentativa;
                Progresso?.Report(new ConsultaProgresso
                {
                    Tentativa = tentativa,
                    Total = total,
                    MsAcumulados = sw.ElapsedMilliseconds,
                    Fase = "PROCESSANDO"
                });

                string responseGet;
                int statusGet;
                try
                {
                    // Any exception from this request ends the whole query. A transient network
                    // failure is not retried by a later attempt.
                    using (var resp = await client.GetAsync(getUrl, ct).ConfigureAwait(false))
                    {
                        responseGet = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                        statusGet = (int)resp.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    result.CodigoErro = "EXCEPTION";
                    result.MensagemErro = "Falha no GET (tentativa " + tentativa + "): " + ex.Message;
                    result.LatenciaMs = sw.ElapsedMilliseconds;
                    return result;
                }

                // Overwritten on every attempt, so after a timeout XmlBruto holds the last pending
                // reply rather than the POST reply.
                result.XmlBruto = responseGet;
                string cd = ExtrairTag(responseGet, "cdResposta");
                string desc = ExtrairTag(responseGet, "descRetorno");
                result.CdResposta = cd;
                result.DescResposta = desc;

                // HTTP status is checked before cdResposta, so a 429 or 404 body is never treated
                // as a result even if it contains a code.
                if (statusGet == 429)
                {
                    result.CodigoErro = "HTTP_429";
                    result.MensagemErro = "Excesso de requisicoes. Aguarde alguns minutos.";
                    result.LatenciaMs = sw.ElapsedMilliseconds;
                    return result;
                }
                if (statusGet == 404)
                {
                    result.CodigoErro = "HTTP_404";
                    result.MensagemErro = "Solicitacao de consulta nao encontrada (protocolo: " + protocolo + ").";
                    result.LatenciaMs = sw.ElapsedMilliseconds;
                    return result;
                }
                if (cd == "3")
                {
                    result.Sucesso = true;
                    result.LatenciaMs = sw.ElapsedMilliseconds;
                    return result;
                }
                // Unlike the POST, the prefix here is CDRESPOSTA_ with the code, for example
                // CDRESPOSTA_4, and descRetorno is used when present.
                if (cd == "2" || cd == "4")
                {
                    result.CodigoErro = "CDRESPOSTA_" + cd;
                    result.MensagemErro = string.IsNullOrEmpty(desc) ? "Consulta com ocorrencias." : desc;
                    result.LatenciaMs = sw.ElapsedMilliseconds;
                    return result;
                }
                if (cd == "9")
                {
                    result.CodigoErro = "HTTP_500";
                    result.MensagemErro = "Erro interno na e-Financeira durante polling.";
                    result.LatenciaMs = sw.ElapsedMilliseconds;
                    return result;
                }
                // cd == "1" ou vazio -> próxima iteração
            }

            // Reached only after every delay has been used without a final code. The protocol goes
            // into the message so the caller can still identify the pending query.
            result.CodigoErro = "TIMEOUT_POLLING";
            result.MensagemErro = "Tempo limite de espera excedido. A consulta ainda esta sendo processada " +
                                  "(protocolo: " + protocolo + ").";
            result.LatenciaMs = sw.ElapsedMilliseconds;
            return result;
        }

        /// <summary>
        /// Records the cancellation on the partly filled result, keeping any protocol, code and XML
        /// already stored.
        /// </summary>
        private static ConsultaResultado Cancelado(ConsultaResultado r, Stopwatch sw)
        {
            r.CodigoErro = "CANCELADO";
            r.MensagemErro = "Consulta cancelada pelo usuario.";
            r.LatenciaMs = sw.ElapsedMilliseconds;
            return r;
        }

        /// <summary>
        /// Returns the inner text of the first element with that name anywhere in the document, at
        /// any depth. It gives an empty string, never null, for empty input, a missing element or
        /// XML that fails to parse, so callers can compare codes without null checks.
        /// </summary>
        private static string ExtrairTag(string xml, string tag)
        {
            if (string.IsNullOrEmpty(xml) || string.IsNullOrEmpty(tag)) return "";
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var nos = doc.GetElementsByTagName(tag);
                if (nos.Count > 0) return nos[0].InnerText;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Persiste o XML bruto de cada consulta na pasta CONSULTA_XML sob appPath, organizada por CNPJ da consulta.
        /// Retorna o caminho do arquivo gravado ou a mensagem de erro.
        /// </summary>
        public static string SalvarXml(string appPath, string cnpj, string tipoConsulta, string xml)
        {
            try
            {
                // A null appPath becomes empty, which places the folder relative to the current
                // directory. A null cnpj uses the sem_cnpj folder.
                string diretorio = Path.Combine(appPath ?? "", "CONSULTA_XML", cnpj ?? "sem_cnpj");
                // CreateDirectory also creates any missing parent folders, so CONSULTA_XML does
                // not need to exist beforehand.
                if (!Directory.Exists(diretorio)) Directory.CreateDirectory(diretorio);
                // The local time to the second goes into the name, for example
                // informacoes-rerct_20240102_153045.xml for tipoConsulta informacoes-rerct.
                string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                string arquivo = Path.Combine(diretorio, tipoConsulta + "_" + timestamp + ".xml");
                File.WriteAllText(arquivo, xml ?? "", Encoding.UTF8);
                return arquivo;
            }
            catch (Exception ex)
            {
                // Failures are returned as text with this prefix instead of being thrown, so
                // callers must check the prefix to tell a path from an error.
                return "ERRO_AO_SALVAR: " + ex.Message;
            }
        }

        // Cadência do polling assíncrono.
        public int[] DelaysMs = { 1500, 2000, 3000, 5000, 8000, 13000, 21000, 30000, 30000, 30000 };

        /// <summary>
        /// Sends a DELETE for the given CNPJ to the reception service of the environment the client
        /// uses as "2". It always takes the client for that environment, so after a query in "1"
        /// this call rebuilds the shared client, and the next "1" query rebuilds it again.
        /// </summary>
        public async Task<LimpezaResultado> LimparDadosProducaoRestrita(X509Certificate2 cert, string cnpjDeclarante, CancellationToken ct = default(CancellationToken))
        {
            var result = new LimpezaResultado();
            var sw = Stopwatch.StartNew();
            var client = GetOrCreateHttpClient(cert, "2");
            string url = Properties.Settings.Default.UrlEfinanceiraHomologacao + "/recepcao/limpezaDadosTesteProducaoRestrita?cnpjDeclarante=" + cnpjDeclarante;

            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Delete, url))
                using (var resp = await client.SendAsync(request, ct).ConfigureAwait(false))
                {
                    // The status, body and message are all filled from the response, so
                    // non-success codes such as 401 still return the server body for inspection.
                    result.StatusCode = (int)resp.StatusCode;
                    result.Body = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                    result.Sucesso = resp.IsSuccessStatusCode;
                    result.Mensagem = TraduzirStatusLimpeza(result.StatusCode);
                }
            }
            catch (Exception ex)
            {
                result.Sucesso = false;
                // Status 0 marks that no HTTP response was obtained. Body then holds the exception
                // message, and Mensagem names the exception type.
                result.StatusCode = 0;
                result.Body = ex.Message;
                result.Mensagem = "Excecao ao chamar o endpoint: " + ex.GetType().Name;
            }

            // Latency is recorded on both the success and the exception path, since it sits after
            // the try/catch.
            result.LatenciaMs = sw.ElapsedMilliseconds;
            return result;
        }

        /// <summary>
        /// Turns the cleanup endpoint's status codes into user messages. 495 and 496 share one
        /// text, and any other code falls back to its number, so 302 gives "HTTP 302".
        /// </summary>
        private static string TraduzirStatusLimpeza(int codigo)
        {
            switch (codigo)
            {
                case 200: return "Limpeza efetuada com sucesso.";
                case 400: return "Parametro cnpjDeclarante nao informado ou invalido.";
                case 401: return "Certificado invalido ou sem permissao para limpar dados do CNPJ informado.";
                case 404: return "URL informada incorretamente. Servico nao encontrado.";
                case 405: return "Metodo HTTP incorreto (o endpoint requer DELETE).";
                case 495:
                case 496: return "Certificado nao aceito na conexao (expirado, revogado ou nao instalado).";
                case 500: return "Erro interno na e-Financeira. Verifique o body de retorno.";
                default: return "HTTP " + codigo;
            }
        }
    }
}
