/*
 * Sends encrypted report batches to the tax authority's reception service over HTTPS with a client
 * certificate, and queries submitted information, returning either the service's XML or a readable
 * error text. There are three upload paths. EnviarXML uses a synchronous web client,
 * EnviarXMLAsync uses a per-call HttpClient, and EnviarXMLAsyncV2 reuses a shared client from
 * GetOrCreateHttpClient, retries transient failures with growing waits and reports through a
 * TransmissaoResultado. ConsultaXMLAsyncPost posts a query form, takes the protocol from the reply
 * and calls ConsultaXMLAsyncGet repeatedly until the answer is no longer pending. The shared
 * client, its certificate and its environment are static and guarded by one lock, so
 * ResetHttpClient affects every instance.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using efinanceira.entidades;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.IO.Compression;

namespace efinanceira.classe
{
    /// <summary>
    /// Instances hold only appPath and timeoutAUX; the HTTP client used by the V2 upload is static
    /// and shared across all instances.
    /// </summary>
    public class transmite_assincrono
    {
        string appPath = Application.StartupPath;

        /// <summary>
        /// Timeout in milliseconds that EnviarXMLAsyncV2 hands to GetOrCreateHttpClient. It takes
        /// effect only when a new client is built, so changing it has no effect until the
        /// certificate or environment changes or ResetHttpClient runs. Example: 5000 gives a
        /// 5-second request timeout; zero or negative gives 120 seconds.
        /// </summary>
        public int timeoutAUX = 5000;

        // HttpClient singleton thread-safe para o fluxo assíncrono V2
        private static HttpClient _httpClient;
        /// <summary>
        /// Certificate the cached client was built with; its thumbprint is compared on each request
        /// to decide whether to rebuild.
        /// </summary>
        private static X509Certificate2 _httpClientCert;
        /// <summary>
        /// Environment code ("1" or "2") of the cached client, compared with the caller's value so
        /// switching environments forces a rebuild.
        /// </summary>
        private static string _httpClientAmbiente;
        /// <summary>
        /// Single lock guarding the three static fields above, so creation, comparison and reset
        /// never interleave.
        /// </summary>
        private static readonly object _httpClientLock = new object();

        /// <summary>
        /// Returns the cached client, building a new one when there is none, when the caller's
        /// certificate has a different thumbprint, or when the environment differs. Example: a call
        /// with ambiente "2" after one with "1" disposes the old client and builds another, while
        /// two calls with the same certificate and "1" get the same instance.
        /// </summary>
        private static HttpClient GetOrCreateHttpClient(X509Certificate2 cert, string ambiente, int timeoutMs)
        {
            lock (_httpClientLock)
            {
                // Recria se cert ou ambiente mudou (cert pode ser rotacionado durante sessão)
                bool precisaRecriar = _httpClient == null
                                      || _httpClientCert == null
                                      || (cert != null && _httpClientCert.Thumbprint != cert.Thumbprint)
                                      || _httpClientAmbiente != ambiente;
                if (precisaRecriar)
                {
                    // Disposal errors are ignored so a broken previous client cannot block
                    // building its replacement.
                    DescartarDepois(_httpClient);
                    // The handler presents the given certificate itself and negotiates only TLS
                    // 1.2.
                    var handler = new HttpClientHandler
                    {
                        SslProtocols = SslProtocols.Tls12,
                        ClientCertificateOptions = ClientCertificateOption.Manual
                    };
                    handler.ClientCertificates.Add(cert);
                    _httpClient = new HttpClient(handler)
                    {
                        Timeout = TimeSpan.FromMilliseconds(timeoutMs > 0 ? timeoutMs : 120000)
                    };
                    // Recorded only after the client exists, so the next comparison matches what
                    // this client really uses.
                    _httpClientCert = cert;
                    _httpClientAmbiente = ambiente;
                }
                return _httpClient;
            }
        }

        /// <summary>
        /// Disposes a replaced client only after its own timeout, so requests already posting
        /// through it can complete first.
        /// </summary>
        private static void DescartarDepois(HttpClient antigo)
        {
            if (antigo == null) return;
            Task.Delay(antigo.Timeout).ContinueWith(_ => { try { antigo.Dispose(); } catch { } });
        }

        /// <summary>
        /// Força reset do HttpClient singleton.
        /// </summary>
        public static void ResetHttpClient()
        {
            // Clearing all three fields under the lock makes the next GetOrCreateHttpClient call
            // build a fresh client whatever certificate and environment it receives.
            lock (_httpClientLock)
            {
                DescartarDepois(_httpClient);
                _httpClient = null;
                _httpClientCert = null;
                _httpClientAmbiente = null;
            }
        }

        /// <summary>
        /// Synchronous upload: posts the file at locXML and returns the service's XML reply,
        /// indented. Errors come back as plain message text instead of exceptions, so a caller gets
        /// a string either way and must inspect its content.
        /// </summary>
        public string EnviarXML(XmlDocument xml, X509Certificate2 cert, String nomeArq, String ambiente, String locXML, String cnpj, String crypt_gzip, String folderRet)
        {
            string mensagemRetorno = GetXMLAsString(xml);
            try
            {
                XmlNode xNomeRaiz;
                String textoRead = "";

                xNomeRaiz = xml.DocumentElement;

                mensagemRetorno = mensagemRetorno.Replace(@"<?xml version=""1.0"" encoding=""utf-8""?>", "");

                MyClient myWebClient = new MyClient();
                myWebClient.cert = cert;
                myWebClient.Headers[HttpRequestHeader.ContentType] = "application/xml";
                myWebClient.Headers[HttpRequestHeader.AcceptEncoding] = "Encoding.UTF8";

                string webservice = "";

                // Ambiente de Produção
                if (ambiente.Equals("1"))
                {
                    // "1" selects production and "2" homologation; any other value leaves
                    // webservice empty.
                    webservice = Properties.Settings.Default.UrlEfinanceiraProducao + "/recepcao/lotes/cripto";
                }

                // Ambiente de Homologação
                if (ambiente.Equals("2"))
                {
                    webservice = Properties.Settings.Default.UrlEfinanceiraHomologacao + "/recepcao/lotes/cripto";
                }

                XmlDocument retWs = new XmlDocument();

                try
                {
                    // The file is read as text and encoded again as UTF-8, so the bytes sent
                    // follow the decoded text rather than the file's raw bytes.
                    textoRead = File.ReadAllText(locXML);
                    byte[] bytes = Encoding.UTF8.GetBytes(textoRead);
                    string str64 = Convert.ToBase64String(bytes);

                    // ServicePointManager settings are process-wide, so they also apply to later
                    // WebClient and HttpWebRequest connections, not only this call.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    byte[] Str64 = myWebClient.UploadData(webservice, "POST", bytes);

                    String stresp = Encoding.UTF8.GetString(Str64);
                    
                    retWs.LoadXml(stresp);

                }
                catch (WebException webExcp)
                {
                    // An HTTP error status arrives as a WebException; its response body is read
                    // and parsed so the service's error XML is returned like a normal reply.
                    if (webExcp.Response == null) throw;
                    var webResponse = new StreamReader(webExcp.Response.GetResponseStream()).ReadToEnd();
                    retWs.LoadXml(webResponse);
                }

                // Re-parsing with XDocument returns the reply indented.
                return XDocument.Parse(retWs.InnerXml).ToString();
            }
            catch (Exception ex)
            {
                // Any failure, including a reply that is not XML, returns only the exception
                // message.
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Upload with a typed result: posts the file's raw bytes with the shared client and
        /// classifies each reply. It returns on the first success, duplicate batch or non-retryable
        /// status, and retries timeouts, transport errors and HTTP 408, 429 and 5xx. There are four
        /// attempts in total, with waits of 2 s, 8 s and 30 s after the first three, so a caller
        /// may wait about 40 s plus four request timeouts. Cancellation through ct stops the loop
        /// with Sucesso false.
        /// </summary>
        public async Task<TransmissaoResultado> EnviarXMLAsyncV2(X509Certificate2 cert, String ambiente, String locXML, System.Threading.CancellationToken ct = default)
        {
            // Recebe cert pronto, usa HttpClient singleton,
            // retry com backoff (2s, 8s, 30s), retorna TransmissaoResultado tipado (Protocolo separado do cdResposta).
            TransmissaoResultado result = new TransmissaoResultado();

            string ws;
            if (ambiente.Equals("1")) ws = Properties.Settings.Default.UrlEfinanceiraProducao + "/recepcao/lotes/cripto";
            else if (ambiente.Equals("2")) ws = Properties.Settings.Default.UrlEfinanceiraHomologacao + "/recepcao/lotes/cripto";
            else
            {
                // Returns before reading the file or touching the shared client, so an invalid
                // environment never rebuilds it.
                result.Sucesso = false;
                result.CodigoErro = "AMBIENTE_INVALIDO";
                result.MensagemErro = "Ambiente nao especificado corretamente.";
                return result;
            }

            byte[] bytes;
            try
            {
                // The bytes are sent unchanged, unlike EnviarXML, which re-encodes the file text.
                bytes = File.ReadAllBytes(locXML);
            }
            catch (Exception ex)
            {
                result.Sucesso = false;
                result.CodigoErro = "IO_READ";
                result.MensagemErro = "Falha ao ler arquivo: " + ex.Message;
                return result;
            }

            // timeoutAUX only applies if this call is the one that builds the client.
            var client = GetOrCreateHttpClient(cert, ambiente, timeoutAUX);
            int[] backoffMs = new[] { 2000, 8000, 30000 };
            // One initial attempt plus one retry per backoff entry: 1 + 3 = 4.
            int maxTentativas = 1 + backoffMs.Length;
            // Measures total time including waits; it is copied to LatenciaMs on every exit.
            var sw = System.Diagnostics.Stopwatch.StartNew();

            for (int tentativa = 1; tentativa <= maxTentativas; tentativa++)
            {
                // Set before the cancellation check, so a loop stopped by ct still counts the
                // attempt it skipped.
                result.TentativasFeitas = tentativa;
                if (ct.IsCancellationRequested) break;

                HttpResponseMessage response = null;
                string responseString = null;
                bool ehErroTransitorio = false;

                try
                {
                    // New content is created per attempt because each one is disposed after its
                    // post.
                    using (var content = new ByteArrayContent(bytes))
                    {
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/xml");
                        response = await client.PostAsync(ws, content, ct).ConfigureAwait(false);
                        responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    }
                }
                catch (TaskCanceledException) when (!ct.IsCancellationRequested)
                {
                    // A TaskCanceledException while ct is not canceled is the client timeout. If
                    // ct was canceled, the exception reaches the general catch below and ends the
                    // loop as non-transient.
                    ehErroTransitorio = true;
                    result.CodigoErro = "TIMEOUT";
                    result.MensagemErro = "Timeout aguardando resposta da Receita.";
                }
                catch (HttpRequestException httpEx)
                {
                    ehErroTransitorio = true;
                    result.CodigoErro = "HTTP_REQUEST";
                    result.MensagemErro = httpEx.Message;
                }
                catch (Exception ex)
                {
                    // Any other failure ends the loop after this pass, because ehErroTransitorio
                    // stays false.
                    result.CodigoErro = "EXCEPTION";
                    result.MensagemErro = ex.Message;
                    // erro não-transitório → sai do loop
                }

                if (response != null)
                {
                    int statusCode = (int)response.StatusCode;

                    // Extrair cdResposta + ocorrencias quando disponíveis
                    string codigoOcorrencia = "";
                    string descricaoOcorrencia = "";
                    string protocoloMS1197 = "";
                    string cdResposta = "";
                    XmlDocument xmlRet = null;
                    if (!string.IsNullOrEmpty(responseString))
                    {
                        try
                        {
                            // A body that is not XML leaves every extracted value empty, so only
                            // the status code decides below.
                            xmlRet = new XmlDocument();
                            xmlRet.LoadXml(responseString);
                            // cdResposta "1" = recepção bem-sucedida.
                            XmlNodeList nodesCd = xmlRet.GetElementsByTagName("cdResposta");
                            if (nodesCd.Count > 0) cdResposta = nodesCd[0].InnerText;
                            XmlNodeList nodeOcor = xmlRet.GetElementsByTagName("ocorrencias");
                            if (nodeOcor.Count > 0)
                            {
                                // Each occurrence overwrites codigoOcorrencia and
                                // descricaoOcorrencia, so after the loop they hold the last
                                // occurrence, while protocoloMS1197 keeps the value from any
                                // MS1197 entry. Example: the description "Lote recebido: 123"
                                // yields "123"; only the text between the first and second colon
                                // is taken.
                                for (int i = 0; i < nodeOcor[0].ChildNodes.Count; i++)
                                {
                                    codigoOcorrencia = nodeOcor[0].ChildNodes[i]["codigo"]?.InnerText ?? "";
                                    descricaoOcorrencia = nodeOcor[0].ChildNodes[i]["descricao"]?.InnerText ?? "";
                                    if (codigoOcorrencia.Equals("MS1197") && descricaoOcorrencia.Contains(":"))
                                    {
                                        protocoloMS1197 = descricaoOcorrencia.Split(':')[1].Trim();
                                    }
                                }
                            }
                        }
                        catch { /* body não-XML — segue com responseString bruto */ }
                    }

                    // Success requires both a 2xx status and cdResposta "1"; a 2xx with any other
                    // code falls through to the checks below.
                    if (response.IsSuccessStatusCode && cdResposta.Equals("1"))
                    {
                        result.Sucesso = true;
                        result.XmlRetorno = responseString;
                        result.LatenciaMs = sw.ElapsedMilliseconds;
                        return result;
                    }
                    // Only the last occurrence's code is tested, so MS1197 is recognized here only
                    // when it is the final entry.
                    if (codigoOcorrencia.Equals("MS1197"))
                    {
                        // Lote duplicado — tratado como recuperável
                        result.Sucesso = true;
                        result.XmlRetorno = responseString;
                        result.Protocolo = protocoloMS1197;
                        result.CodigoErro = "MS1197";
                        result.MensagemErro = "Lote ja recepcionado pela RFB (protocolo: " + protocoloMS1197 + ")";
                        result.LatenciaMs = sw.ElapsedMilliseconds;
                        return result;
                    }

                    // HTTP erro 5xx, 408 ou 429 → candidato a retry. Demais → erro terminal.
                    if (statusCode == 429 || statusCode == 408 || (statusCode >= 500 && statusCode <= 599))
                    {
                        // These statuses do not return here and go on to the wait below.
                        ehErroTransitorio = true;
                        result.CodigoErro = "HTTP_" + statusCode;
                        result.MensagemErro = "HTTP " + statusCode + ": " + response.ReasonPhrase;
                    }
                    else
                    {
                        // Any other status, including a 2xx whose cdResposta is not "1" and that
                        // has no MS1197, ends the call with the service's occurrence when there is
                        // one.
                        result.Sucesso = false;
                        result.XmlRetorno = responseString;
                        // Example: HTTP 400 with no occurrences gives CodigoErro "HTTP_400" and
                        // the reason phrase as the message.
                        result.CodigoErro = string.IsNullOrEmpty(codigoOcorrencia) ? ("HTTP_" + statusCode) : codigoOcorrencia;
                        result.MensagemErro = string.IsNullOrEmpty(descricaoOcorrencia) ? response.ReasonPhrase : descricaoOcorrencia;
                        result.LatenciaMs = sw.ElapsedMilliseconds;
                        return result;
                    }
                    response.Dispose();
                    xmlRet = null;
                }

                // Retry com backoff se houve erro transitório e ainda há tentativas
                if (ehErroTransitorio && tentativa < maxTentativas)
                {
                    try
                    {
                        // Index tentativa − 1 maps attempt 1 to 2000 ms, 2 to 8000 ms and 3 to
                        // 30000 ms; attempt 4 never waits because the check above fails. Canceling
                        // during the wait leaves the loop.
                        await Task.Delay(backoffMs[tentativa - 1], ct).ConfigureAwait(false);
                    }
                    catch (TaskCanceledException) { break; }
                }
                else if (!ehErroTransitorio)
                {
                    // Non-transient outcomes, such as a general exception without a response, stop
                    // here instead of retrying.
                    break;
                }

                response = null;
                responseString = null;
            }

            // Reached only after exhausted retries, cancellation or a non-transient exception; the
            // error fields from the last attempt are kept.
            result.Sucesso = false;
            result.LatenciaMs = sw.ElapsedMilliseconds;
            // Fallback message when no attempt recorded one. Example: canceling before the first
            // post gives "Falha apos 1 tentativas." because the counter was already set.
            if (string.IsNullOrEmpty(result.MensagemErro))
                result.MensagemErro = "Falha apos " + result.TentativasFeitas + " tentativas.";
            return result;
        }

        // Chamada assíncrona com HttpClient direto.
        public async Task<String> EnviarXMLAsync(XmlDocument xml, X509Certificate2 cert, String ambiente, String locXML)
        {
            // These three are declared outside the try so the HttpRequestException handler can
            // still read the occurrence values parsed before EnsureSuccessStatusCode threw.
            String codigoErro = "";
            String descricaoErro = "";
            String numeroProtocolo = "";

            try
            {
                String ws = "";

                if (ambiente.Equals("1"))
                {
                    ws = Properties.Settings.Default.UrlEfinanceiraProducao + "/recepcao/lotes/cripto";
                }
                else if (ambiente.Equals("2"))
                {
                    ws = Properties.Settings.Default.UrlEfinanceiraHomologacao + "/recepcao/lotes/cripto";
                }
                else
                {
                    return "Erro: Ambiente não especificado corretamente.";
                }

                // A new handler and client are built per call, so the certificate never carries
                // over and the default HttpClient timeout applies.
                var handler = new HttpClientHandler
                {
                    SslProtocols = SslProtocols.Tls12,
                    ClientCertificateOptions = ClientCertificateOption.Manual
                };
                handler.ClientCertificates.Add(cert);

                using (var client = new HttpClient(handler))
                {
                    // The file text is re-encoded as UTF-8, the same way EnviarXML does it.
                    string fileContents = File.ReadAllText(locXML);
                    byte[] bytes = Encoding.UTF8.GetBytes(fileContents);

                    var content = new ByteArrayContent(bytes);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/xml");

                    HttpResponseMessage response = await client.PostAsync(ws, content);
                    string responseString = await response.Content.ReadAsStringAsync();

                    try
                    {
                        XmlDocument xmlRet = new XmlDocument();
                        xmlRet.LoadXml(responseString);

                        XmlNodeList xmlNode = xmlRet.GetElementsByTagName("ocorrencias");
                        // Parsing happens before the status check, so an error reply still yields
                        // its occurrence code. A reply without ocorrencias, codigo or descricao
                        // throws here, and the catch below ignores it, leaving the values empty.
                        for (int i = 0; i < xmlNode[0].ChildNodes.Count; i++)
                        {
                            codigoErro = xmlNode[0].ChildNodes[i]["codigo"].InnerText;
                            descricaoErro = xmlNode[0].ChildNodes[i]["descricao"].InnerText;
                            numeroProtocolo = "";

                            if (codigoErro.Equals("MS1197"))
                            {
                                // Unlike V2, the protocol is not trimmed, so it keeps any spaces
                                // around it.
                                numeroProtocolo = descricaoErro.Split(':')[1].ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // OK segue como está
                    }

                    // Throws HttpRequestException for a non-2xx status, which routes to the
                    // handler below carrying the parsed occurrence.
                    response.EnsureSuccessStatusCode();
                    return XDocument.Parse(responseString).ToString();
                }
            }
            catch (HttpRequestException httpEx)
            {
                String mensagemMS1197 = "";
                // codigoErro holds the value from the final loop pass, so only the last occurrence
                // decides whether the receipt text is added.
                if (codigoErro.Equals("MS1197"))
                {
                    mensagemMS1197 = "Lote já recepcionado pela RFB, número de recibo: " + numeroProtocolo;
                }
                return "Erro na requisição HTTP: " + httpEx.Message + Environment.NewLine + mensagemMS1197;
            }
            catch (Exception ex)
            {
                // Non-HTTP failures end here, such as a file read error or a 2xx reply that
                // XDocument cannot parse.
                return "Erro geral: " + ex.Message + " | Detalhes: " + ex.InnerException?.Message;
            }
        }

        // Chamada assíncrona com HttpClient direto para consulta de protocolo.
        public async Task<string> ConsultaXMLAsyncPost(
            string tipo,
            X509Certificate2 cert,
            String ambiente,
            List<consulta> listDados)
        {
            try
            {
                string retorno = "";
                string ws = "";

                if (ambiente.Equals("1"))
                {
                    // Base consultation address; each tipo branch below appends its own path, and
                    // the resulting address is reused for the GET polling.
                    ws = Properties.Settings.Default.UrlEfinanceiraProducao + "/consulta";
                }
                else if (ambiente.Equals("2"))
                {
                    ws = Properties.Settings.Default.UrlEfinanceiraHomologacao + "/consulta";
                }
                else
                {
                    return "Erro: Ambiente não especificado corretamente.";
                }

                var handler = new HttpClientHandler
                {
                    SslProtocols = SslProtocols.Tls12,
                    ClientCertificateOptions = ClientCertificateOption.Manual
                };
                handler.ClientCertificates.Add(cert);

                string dadosProtocolo = "";

                using (HttpClient client = new HttpClient(handler))
                {
                    // Monta parâmetros base para cada tipo de consulta
                    List<KeyValuePair<string, string>> parametros_INFORMACOES_CADASTRAIS = new List<KeyValuePair<string, string>>();
                    // All five parameter lists are built on every call, whatever tipo is, and each
                    // listDados entry adds its own repeated set of keys. Example: two entries give
                    // two "cnpj" pairs here and eight pairs in the list query.
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_CADASTRAIS.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                    }

                    List<KeyValuePair<string, string>> parametros_INFORMACOES_LISTA = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("situacaoInformacao", listDados[i].Situacao));
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("dataInicio", listDados[i].DataInicio));
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("dataFim", listDados[i].DataFim));
                    }

                    List<KeyValuePair<string, string>> parametros_INFORMACOES_INTERMEDIARIO = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("giin", listDados[i].Giin));
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("tipoNi", listDados[i].TipoNI));
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("numeroIdentificacao", listDados[i].NumeroIdentificacao));
                    }

                    List<KeyValuePair<string, string>> parametros_INFORMACOES_PATROCINADO = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_PATROCINADO.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_PATROCINADO.Add(new KeyValuePair<string, string>("cnpjPatrocinado", listDados[i].CnpjPatrocinado));
                        // The sponsored query sends Giin under the key giinPatrocinado.
                        parametros_INFORMACOES_PATROCINADO.Add(new KeyValuePair<string, string>("giinPatrocinado", listDados[i].Giin));
                    }

                    // This list is shared by INFORMACOES_PP, INFORMACOES_MOVIMENTO and
                    // INFORMACOES_ANUAL. DataInicio and DataFim go out as anoMesInicioVigencia and
                    // anoMesTerminoVigencia, and TipoNI and NumeroIdentificacao go under the
                    // identification keys.
                    List<KeyValuePair<string, string>> parametros_INFORMACOES_PP_MOVIMENTO = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_PP_MOVIMENTO.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_PP_MOVIMENTO.Add(new KeyValuePair<string, string>("situacaoInformacao", listDados[i].Situacao));
                        parametros_INFORMACOES_PP_MOVIMENTO.Add(new KeyValuePair<string, string>("anoMesInicioVigencia", listDados[i].DataInicio));
                        parametros_INFORMACOES_PP_MOVIMENTO.Add(new KeyValuePair<string, string>("anoMesTerminoVigencia", listDados[i].DataFim));
                        parametros_INFORMACOES_PP_MOVIMENTO.Add(new KeyValuePair<string, string>("tipoIdentificacao", listDados[i].TipoNI));
                        parametros_INFORMACOES_PP_MOVIMENTO.Add(new KeyValuePair<string, string>("identificacao", listDados[i].NumeroIdentificacao));
                    }

                    // Set when the POST reply is not 2xx or not XML; the raw body is then returned
                    // without polling.
                    bool erro = false;

                    // CONSULTA INFORMACOES CADASTRAIS
                    if (tipo.Equals("INFORMACOES_CADASTRAIS"))
                    {
                        // Each branch appends its path to ws, so ws ends as base plus path, and
                        // ConsultaXMLAsyncGet later adds "/" and the protocol to it.
                        ws += "/informacoes-cadastrais";

                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_CADASTRAIS);
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();
                        try
                        {
                            // A failing status and a body XDocument cannot parse both keep the raw
                            // body in dadosProtocolo and set erro.
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // CONSULTA INFORMACOES LISTA
                    if (tipo.Equals("INFORMACOES_LISTA"))
                    {
                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_LISTA);

                        ws += "/lista-efinanceira-movimento";

                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();
                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // CONSULTA INFORMACOES INTERMEDIARIO
                    if (tipo.Equals("INFORMACOES_INTERMEDIARIO"))
                    {
                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_INTERMEDIARIO);

                        ws += "/informacoes-intermediario";

                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();

                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // CONSULTA INFORMACOES PATROCINADO
                    if (tipo.Equals("INFORMACOES_PATROCINADO"))
                    {
                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_PATROCINADO);

                        ws += "/informacoes-patrocinado";

                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();

                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // CONSULTA INFORMACOES PP
                    if (tipo.Equals("INFORMACOES_PP"))
                    {
                        ws += "/informacoes-mov-pp";

                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_PP_MOVIMENTO);

                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();

                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // CONSULTA INFORMACOES MOVIMENTO INFORMACOES_MOVIMENTO
                    if (tipo.Equals("INFORMACOES_MOVIMENTO"))
                    {
                        ws += "/informacoes-mov-op-fin";

                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_PP_MOVIMENTO);

                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();

                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // CONSULTA INFORMACOES ANUAIS INFORMACOES_ANUAL
                    if (tipo.Equals("INFORMACOES_ANUAL"))
                    {
                        ws += "/informacoes-mov-op-fin-anual";

                        var content = new FormUrlEncodedContent(parametros_INFORMACOES_PP_MOVIMENTO);

                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        HttpResponseMessage response = await client.PostAsync(ws, content);
                        string responseString = await response.Content.ReadAsStringAsync();

                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception ex)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // Polling counter; with the condition tentativa <= 3, up to four GET calls are
                    // made.
                    int tentativa = 0;
                    // "1" is the pending marker returned by ConsultaXMLAsyncGet; starting with it
                    // makes the loop run at least once.
                    string retornoConsulta = "1";

                    // If tipo matches no branch, dadosProtocolo stays empty and erro false, so
                    // LoadXml below throws and the general catch returns its message.
                    if (!erro)
                    {
                        XmlDocument xmlProt = new XmlDocument();
                        xmlProt.LoadXml(dadosProtocolo);

                        XmlNodeList node = xmlProt.GetElementsByTagName("dadosSolicitacaoConsulta");
                        // The protocol is taken by position, not by name: it is the third child
                        // node of the first dadosSolicitacaoConsulta element.
                        string numProtocolo = node[0].ChildNodes[2].InnerText.ToString();

                        // Each pass queries and counts; while the result is pending and another
                        // query follows, it waits 30 s without holding the caller's thread.
                        // Example: replies pending, pending, done stop after the third call with
                        // the final XML.
                        while (retornoConsulta.Equals("1") && tentativa <= 3)
                        {
                            retornoConsulta = await ConsultaXMLAsyncGet(numProtocolo, ws, tipo, client);
                            tentativa++;
                            if (retornoConsulta.Equals("1") && tentativa <= 3) await Task.Delay(30000);
                        }

                        // Still "1" after four queries means the result never left the pending
                        // state within the loop.
                        if (retornoConsulta.Equals("1"))
                        {
                            retornoConsulta = "Tempo de limite de consulta excedido, tente mais tarde.";
                        }
                    }
                    else
                    {
                        // Error bodies from the POST are returned as they are, without parsing.
                        retornoConsulta = dadosProtocolo;
                    }

                    return retornoConsulta;
                }
            }
            catch (HttpRequestException httpEx)
            {
                return "Erro na requisição HTTP: " + httpEx.Message;
            }
            catch (Exception ex)
            {
                return "Erro geral: " + ex.Message + " | Detalhes: " + ex.InnerException?.Message;
            }
        }

        /// <summary>
        /// Queries one protocol by GET on webservice plus "/" plus protocolo, reusing the caller's
        /// client and certificate. It returns "1" while cdResposta is "1", the full reply XML for
        /// any other cdResposta, or a text with the status code and body for a non-2xx reply. A 2xx
        /// body that is not XML or has no cdResposta throws to the caller.
        /// </summary>
        public async Task<String> ConsultaXMLAsyncGet(string protocolo, String webservice, String tipo, HttpClient client)
        {
            string retorno = "";

            webservice = webservice + "/" + protocolo;

            HttpResponseMessage responseConsulta = await client.GetAsync(webservice);

            if (responseConsulta.IsSuccessStatusCode)
            {
                retorno = await responseConsulta.Content.ReadAsStringAsync();

                XmlDocument retConsulta = new XmlDocument();
                retConsulta.LoadXml(retorno);

                XmlNodeList nodeStatus = retConsulta.GetElementsByTagName("cdResposta");
                XmlNodeList nodeEventos = retConsulta.GetElementsByTagName("evento");

                // Only the first cdResposta element decides the outcome.
                string status = nodeStatus[0].InnerText.ToString();

                if (status.Equals("1"))
                {
                    retorno = "1";
                }
                else
                {
                    return retorno;
                }
            }
            else
            {
                string erroMsg = await responseConsulta.Content.ReadAsStringAsync();
                retorno = string.Format("Erro ao buscar dados. Código: {0}", responseConsulta.StatusCode) + Environment.NewLine + erroMsg;
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Serializes the whole document into a string without indentation, including any XML
        /// declaration node it contains.
        /// </summary>
        public String GetXMLAsString(XmlDocument myxml)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter tx = new XmlTextWriter(sw);
            myxml.WriteTo(tx);
            String str = sw.ToString();
            return str;
        }

        /// <summary>
        /// Builds a POST request to the reception address with the client certificate attached. It
        /// writes no body and sends nothing, so the caller must write the content and read the
        /// response. An ambiente other than "1" or "2" leaves ws empty.
        /// </summary>
        public HttpWebRequest CreateWebRequest(X509Certificate2 cert, String ambiente, int timeout)
        {
            String ws = "";

            // Ambiente de Produção
            if (ambiente.Equals("1"))
            {
                ws = Properties.Settings.Default.UrlEfinanceiraProducao + "/recepcao/lotes/cripto";
            }

            // Ambiente de Homologacao
            if (ambiente.Equals("2"))
            {
                ws = Properties.Settings.Default.UrlEfinanceiraHomologacao + "/recepcao/lotes/cripto";
            }

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ws);
            // Uses an HTTP 1.0 request; timeout is in milliseconds, as HttpWebRequest.Timeout
            // expects.
            req.ProtocolVersion = HttpVersion.Version10;
            req.Headers.Add("SOAP:Action");
            req.ContentType = "application/xml;charset=\"utf-8\"";
            req.Method = "POST";
            req.Timeout = timeout;

            req.ClientCertificates.Add(cert);
            return req;
        }
    }

    /// <summary>
    /// Resultado tipado de consulta de protocolo/limpeza.
    /// </summary>
    public class ConsultaResultado
    {
        /// <summary>
        /// Public fields with no validation; unset fields keep false, null or zero, so readers
        /// should check Sucesso before relying on the rest.
        /// </summary>
        public bool Sucesso;
        public string XmlBruto;
        public string Protocolo;
        public string CdResposta;
        public string DescResposta;
        public string CodigoErro;
        public string MensagemErro;
        public int TentativasGet;
        public long LatenciaMs;
    }

    /// <summary>
    /// Progress snapshot with public fields; nothing enforces that Tentativa stays within Total.
    /// </summary>
    public class ConsultaProgresso
    {
        public int Tentativa;
        public int Total;
        public long MsAcumulados;
        public string Fase;
    }

    /// <summary>
    /// Public fields with no validation; StatusCode stays zero and Body null until something
    /// assigns them.
    /// </summary>
    public class LimpezaResultado
    {
        public bool Sucesso;
        public int StatusCode;
        public string Body;
        public string Mensagem;
        public long LatenciaMs;
    }
}
