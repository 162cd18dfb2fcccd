/*
 * Sends batch XML files to the reception endpoints and runs follow-up queries, with "1" choosing
 * production and "2" pre-production, always presenting a client certificate. EnviarXML uses a
 * synchronous client that also sets a process-wide TLS setting, while EnviarXMLAsync and
 * ConsultaXMLAsyncPost each build their own HttpClient, limited to TLS 1.2 and holding the
 * certificate. ConsultaXMLAsyncPost first posts form data to get a protocol number, then hands its
 * HttpClient to ConsultaXMLAsyncGet to poll for the result, so the GET always runs on the same
 * certificate-bearing client. Every public send or query method reports failure as a returned
 * string instead of throwing.
 */
using System;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using efinanceira.entidades;
using System.Security.Authentication;
namespace efinanceira.classe
{
    /// <summary>
    /// Holds no per-request state besides two fields; each call builds its own client, so separate
    /// calls share only the process-wide TLS setting changed by EnviarXML.
    /// </summary>
    public class transmite_assincrono
    {

        /// <summary>
        /// Read once per instance, when the object is created, from the startup folder of the
        /// Windows Forms application.
        /// </summary>
        private String appPath = Application.StartupPath;
        public int timeoutAUX = 5000;
        /// <summary>
        /// Returns the server reply re-indented as XML, or the message of any exception, so callers
        /// must tell success from failure by the text itself.
        /// </summary>
        public String EnviarXML(XmlDocument xml, X509Certificate2 cert, String nomeArq, string ambiente, String locXML, string cnpj, String crypt_gzip, String folderRet)
        {
            // Runs before the try block, so an exception while serializing the document reaches
            // the caller instead of becoming a returned message.
            string strXml = GetXMLAsString(xml);
            try
            {
                XmlNode el = xml.DocumentElement;
                XmlDocument retorno_xml = new XmlDocument(); // Declara objeto para tratar o XMl de retorno
                // The exact declaration text must match for the removal to happen; any other
                // spelling or encoding value leaves the declaration in place.
                strXml = strXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                MyClient cli = new MyClient();
                // The certificate is stored on the client instance, which is used only for this
                // single upload.
                cli.cert = cert;
                cli.Headers[HttpRequestHeader.ContentType] = "application/xml";
                cli.Headers[HttpRequestHeader.AcceptEncoding] = "Encoding.UTF8";
                String web = "";

                // Two independent checks rather than if/else: with any value other than "1" or
                // "2", web keeps its initial empty string.
                if (ambiente.Equals("1"))
                {
                    web = "https://efinanceira.receita.fazenda.gov.br/recepcao/lotes/cripto";
                }
                if (ambiente.Equals("2"))
                {
                    web = "https://pre-efinanceira.receita.fazenda.gov.br/recepcao/lotes/cripto";
                }

                try
                {
                    // The request body comes from the file at locXML, read as text and re-encoded
                    // as UTF-8, not from the xml parameter or strXml.
                    string fileContents = File.ReadAllText(locXML);

                    byte[] bytes = Encoding.UTF8.GetBytes(fileContents);

                    var base64String = Convert.ToBase64String(bytes);

                    // ServicePointManager settings are static, so this changes the allowed
                    // protocols for every later ServicePointManager-based connection in the
                    // process, not just this one.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls |
                                      System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                    // UploadData blocks until the full response arrives; an HTTP error status
                    // raises a WebException, handled below.
                    Byte[] rets = cli.UploadData(web, "POST", bytes);
                    String result = Encoding.UTF8.GetString(rets);
                    // A body that is not well-formed XML throws XmlException, which is not a
                    // WebException, so it falls to the outer catch and its message is returned.
                    retorno_xml.LoadXml(result);

                }
                catch (WebException e)
                {
                    // The server's error body is kept and returned like a normal reply; when the
                    // exception has no response, e.Response is null, the stream access throws, and
                    // the outer catch returns that message instead.
                    using (WebResponse resposta = e.Response)
                    using (System.IO.StreamReader leitor = new System.IO.StreamReader(resposta.GetResponseStream()))
                    {
                        string retorno = leitor.ReadToEnd();
                        retorno_xml.LoadXml(retorno);
                    }
                }
                // InnerXml flattens the loaded document and XDocument.Parse(...).ToString()
                // re-emits it indented; an empty retorno_xml makes the parse throw and the error
                // message is returned.
                return (XDocument.Parse(retorno_xml.InnerXml).ToString());
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }

        /// <summary>
        /// Posts the batch file and returns the indented reply on success; on a non-success status
        /// it returns an error line that, for code MS1197, also carries the receipt number taken
        /// from the reply.
        /// </summary>
        public async Task<String> EnviarXMLAsync(XmlDocument xml, X509Certificate2 cert, string ambiente, String locXML)
        {
            // Declared outside the try so the HttpRequestException handler can still read what the
            // reply parsing found.
            string codigoErro = "";
            string descricaoErro = "";
            string numeroProtocolo = "";

            try
            {
                // Define URL de envio
                string ws = "";
                // Unlike EnviarXML, an unknown ambiente ends the call here with a message and
                // sends nothing.
                if (ambiente.Equals("1"))
                {
                    ws = "https://efinanceira.receita.fazenda.gov.br/recepcao/lotes/cripto";
                } else if (ambiente.Equals("2"))
                {
                    ws = "https://pre-efinanceira.receita.fazenda.gov.br/recepcao/lotes/cripto";
                } else
                {
                    return "Erro: Ambiente não especificado corretamente.";
                }
                        
                // Configura manipulador do HttpClient para aceitar certificado do cliente
                HttpClientHandler httpClientHandler = new HttpClientHandler
                {
                    SslProtocols = System.Security.Authentication.SslProtocols.Tls12,
                    ClientCertificateOptions = ClientCertificateOption.Manual
                };

                // With ClientCertificateOptions set to Manual, only certificates added to this
                // collection are offered during the TLS handshake.
                httpClientHandler.ClientCertificates.Add(cert);

                // Cria HttpClient
                using (HttpClient _httpClient = new HttpClient(httpClientHandler))
                {
                    // Lê o conteúdo do arquivo XML
                    string fileContents = File.ReadAllText(locXML);

                    // Converte string para byte[]
                    byte[] bytes = Encoding.UTF8.GetBytes(fileContents);

                    // The raw UTF-8 bytes are sent as-is; only the Content-Type header is set,
                    // without a charset parameter.
                    ByteArrayContent content = new ByteArrayContent(bytes);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/xml");

                    // Envia a requisição POST
                    HttpResponseMessage response = await _httpClient.PostAsync(ws, content);

                    // Lê a resposta
                    string responseString = await response.Content.ReadAsStringAsync();

                    // Parsing happens before EnsureSuccessStatusCode so that error codes from a
                    // rejected batch are captured before the status check throws.
                    try
                    {
                        XmlDocument xmlRet = new XmlDocument();
                        xmlRet.LoadXml(responseString); // Carrega o XML
                                                 
                         XmlNodeList xmlNode = xmlRet.GetElementsByTagName("ocorrencias"); // Busca informação de erro
                                                 
                         // Each child overwrites the three variables, so only the last occurrence
                         // in the list is reported; numeroProtocolo is reset each pass and
                         // survives only when that last code is MS1197.
                         for (int i = 0; i < xmlNode[0].ChildNodes.Count; i++)
                         {
                             codigoErro = xmlNode[0].ChildNodes[i]["codigo"].InnerText;
                             descricaoErro = xmlNode[0].ChildNodes[i]["descricao"].InnerText;
                             numeroProtocolo = "";
                                                     
                             if (codigoErro.Equals("MS1197")) //já tem condição de recibo
                             {
                                 // Takes the text between the first and second colon; for "Lote já
                                 // recebido: 12345" the result is " 12345", leading space
                                 // included, and a description without a colon throws
                                 // IndexOutOfRangeException, which the empty catch swallows.
                                 numeroProtocolo = descricaoErro.Split(':')[1].ToString();
                             }
                         }
                    }
                    catch (Exception ex) { }

                    // Verifica se a resposta foi bem-sucedida
                    response.EnsureSuccessStatusCode();

                    //  retorna resposta
                    return XDocument.Parse(responseString).ToString();

                }
            }
            catch (HttpRequestException httpEx)
            {
                // Stays empty unless the last parsed occurrence was MS1197, so the returned text
                // then ends with a bare line break.
                string mensagemMS1197 = "";
                if (codigoErro.Equals("MS1197"))
                {
                    mensagemMS1197 = "Lote já recepcionado pela RFB, número de recibo: " + numeroProtocolo;
                }

                return "Erro na requisição HTTP: " + httpEx.Message + Environment.NewLine + mensagemMS1197;
            }
            catch (Exception e)
            {
                // The null-conditional keeps this line from throwing when there is no inner
                // exception; the Details part is then empty.
                return "Erro geral: " + e.Message + " | Detalhes: " + e.InnerException?.Message;
            }
        }

        /// <summary>
        /// Sends one of four form-encoded queries selected by tipo, reads the protocol number from
        /// the reply, then polls for the result up to three times, 30 seconds apart.
        /// </summary>
        public async Task<String> ConsultaXMLAsyncPost(String tipo, X509Certificate2 cert, string ambiente, List<consulta> listDados)
        {

            try
            {
                //Declaração de varíaveis
                string retorno = "";
                string ws = "";

                // Define URL de envio
                
                if (ambiente.Equals("1"))
                {
                    ws = "https://efinanceira.receita.fazenda.gov.br/consulta";
                } else if (ambiente.Equals("2"))
                {
                    ws = "https://pre-efinanceira.receita.fazenda.gov.br/consulta";
                }
                else
                {
                    return "Erro: Ambiente não especificado corretamente.";
                }

                // Configura manipulador do HttpClient para aceitar certificado do cliente
                HttpClientHandler httpClientHandler = new HttpClientHandler
                {
                    SslProtocols = System.Security.Authentication.SslProtocols.Tls12,
                    ClientCertificateOptions = ClientCertificateOption.Manual
                };

                // The same handler and certificate serve both the POST here and the GET polls made
                // through ConsultaXMLAsyncGet.
                httpClientHandler.ClientCertificates.Add(cert);

                string dadosProtocolo = "";

                // Configura HttpClient para aceitar certificado do cliente
                using (HttpClient _httpClient = new HttpClient(httpClientHandler))
                {
                    // Lista de parâmetros para Informações cadastrais
                    List<KeyValuePair<string, string>> parametros_INFORMACOES_CADASTRAIS = new List<KeyValuePair<string, string>>();
                    // All four parameter lists are built for every call, whatever tipo is; keys
                    // repeat once per element of listDados, so two entries yield two "cnpj" pairs
                    // in the form body.
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_CADASTRAIS.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                    }
                    //Lista de parâmetros para buscar Listas
                    List<KeyValuePair<string, string>> parametros_INFORMACOES_LISTA = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("situacaoInformacao", listDados[i].Situacao));
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("dataInicio", listDados[i].DataInicio));
                        parametros_INFORMACOES_LISTA.Add(new KeyValuePair<string, string>("dataFim", listDados[i].DataFim));
                    }
                    //Lista de parâmetros para buscar Intermediário
                    List<KeyValuePair<string, string>> parametros_INFORMACOES_INTERMEDIARIO = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("giin", listDados[i].Giin));
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("tipoNi", listDados[i].TipoNI));
                        parametros_INFORMACOES_INTERMEDIARIO.Add(new KeyValuePair<string, string>("numeroIdentificacao", listDados[i].NumeroIdentificacao));
                    }
                    //Lista de parâmetros para buscar Patrocinador
                    List<KeyValuePair<string, string>> parametros_INFORMACOES_PATROCINADO = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < listDados.Count; i++)
                    {
                        parametros_INFORMACOES_PATROCINADO.Add(new KeyValuePair<string, string>("cnpj", listDados[i].Cnpj));
                        parametros_INFORMACOES_PATROCINADO.Add(new KeyValuePair<string, string>("cnpjPatrocinado", listDados[i].CnpjPatrocinado));
                        parametros_INFORMACOES_PATROCINADO.Add(new KeyValuePair<string, string>("giinPatrocinado", listDados[i].Giin));
                    }
                   
                    // Set when the chosen POST returns a non-success status or a reply that
                    // XDocument cannot parse; that raw reply is then returned without polling.
                    bool erro = false;
                    //Insre os parâmetros no webservice
                    if (tipo.Equals("INFORMACOES_CADASTRAIS"))
                    {
                        // Appending to ws matters beyond this POST: the extended path is the base
                        // that ConsultaXMLAsyncGet adds the protocol number to.
                        ws += "/informacoes-cadastrais";
                        FormUrlEncodedContent content = new FormUrlEncodedContent(parametros_INFORMACOES_CADASTRAIS);
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        // Envia a requisição POST
                        HttpResponseMessage response = await _httpClient.PostAsync(ws, content);

                        // Lê a resposta
                        string responseString = await response.Content.ReadAsStringAsync();

                        // Verifica se a resposta foi bem-sucedida
                        try
                        {
                            // Wrapped locally so a failed status is turned into a returned reply
                            // string rather than reaching the outer HttpRequestException handler.
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception e)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }

                    }

                    // Each tipo check is independent; a value matching none of the four sends no
                    // request and leaves dadosProtocolo empty, so LoadXml below throws and the
                    // general handler returns its message.
                    if (tipo.Equals("INFORMACOES_LISTA"))
                    {
                        FormUrlEncodedContent content = new FormUrlEncodedContent(parametros_INFORMACOES_LISTA);
                        ws += "/lista-efinanceira-movimento";
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        // Envia a requisição POST
                        HttpResponseMessage response = await _httpClient.PostAsync(ws, content);

                        // Lê a resposta
                        string responseString = await response.Content.ReadAsStringAsync();

                        // Verifica se a resposta foi bem-sucedida
                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception e)
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }
                    if (tipo.Equals("INFORMACOES_INTERMEDIARIO"))
                    {
                        FormUrlEncodedContent content = new FormUrlEncodedContent(parametros_INFORMACOES_INTERMEDIARIO);
                        ws += "/informacoes-intermediario";
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        // Envia a requisição POST
                        HttpResponseMessage response = await _httpClient.PostAsync(ws, content);

                        // Lê a resposta
                        string responseString = await response.Content.ReadAsStringAsync();

                        // Verifica se a resposta foi bem-sucedida
                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        } catch (Exception e) 
                        {
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    if (tipo.Equals("INFORMACOES_PATROCINADO"))
                    {
                        FormUrlEncodedContent content = new FormUrlEncodedContent(parametros_INFORMACOES_PATROCINADO);
                        ws += "/informacoes-patrocinado";
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                        // Envia a requisição POST
                        HttpResponseMessage response = await _httpClient.PostAsync(ws, content);

                        // Lê a resposta
                        string responseString = await response.Content.ReadAsStringAsync();

                        // Verifica se a resposta foi bem-sucedida
                        try
                        {
                            response.EnsureSuccessStatusCode();
                            dadosProtocolo = XDocument.Parse(responseString).ToString();
                        }
                        catch (Exception e) 
                        { 
                            dadosProtocolo = responseString;
                            erro = true;
                        }
                    }

                    // retornoConsulta starts as "1", the same marker ConsultaXMLAsyncGet returns
                    // while cdResposta is 1, so the loop runs at least once.
                    int tentativa = 0;
                    string retornoConsulta = "1";
                    if (!erro)
                    {
                        XmlDocument xmlProt = new XmlDocument();
                        xmlProt.LoadXml(dadosProtocolo); // Carrega o XML

                        XmlNodeList node = xmlProt.GetElementsByTagName("dadosSolicitacaoConsulta"); // Busca informação
                        // The protocol number is taken by position as the third child of the first
                        // dadosSolicitacaoConsulta element; a missing element or fewer children
                        // throws and the general handler reports it.
                        string numProtocolo = node[0].ChildNodes[2].InnerText.ToString();

                        // Trace with three "1" replies: try 1, wait; try 2, wait; try 3, no wait,
                        // loop ends, and the timeout message replaces "1", so at most 60 seconds
                        // are spent waiting.
                        while (retornoConsulta.Equals("1") && tentativa < 3) //tenta 3x a consulta
                        {
                            // The same HttpClient is passed in, so the call must finish before the
                            // using block disposes it, which the await guarantees.
                            retornoConsulta = await ConsultaXMLAsyncGet(numProtocolo, ws, tipo, _httpClient);

                            tentativa += 1;
                            if (retornoConsulta.Equals("1") && tentativa < 3) await Task.Delay(30000); //Espera 30segundos pra dar tempo de ter consultas, consulta dados externos.
                        }
                        if (retornoConsulta.Equals("1"))
                        {
                            retornoConsulta = "Tempo de limite de consulta excedido, tente mais tarde.";
                        }

                    } else
                    {
                        // On a failed POST the raw server body is returned, without the
                        // re-indentation given to successful replies.
                        retornoConsulta = dadosProtocolo;
                    }
                    return retornoConsulta;
                }
            }
            catch (HttpRequestException httpEx)
            {
                // Reached only by exceptions not handled inside the tipo branches, such as a
                // connection failure during PostAsync or a poll.
                return "Erro na requisição HTTP: " + httpEx.Message;
            }
            catch (Exception e)
            {
                return "Erro geral: " + e.Message + " | Detalhes: " + e.InnerException?.Message;
            }
        }

        /// <summary>
        /// Returns "1" while the reply's first cdResposta is 1, otherwise the whole reply body, or
        /// an error text with the status code when the GET fails.
        /// </summary>
        public async Task<String> ConsultaXMLAsyncGet(String protocolo, String webservice, String tipo, HttpClient client)
        {
            // declaração das variáveis
            string retorno = "";
            // Builds the poll address from the path used for the POST, e.g.
            // ".../informacoes-cadastrais" with protocol "123" becomes
            // ".../informacoes-cadastrais/123".
            webservice = webservice + "/" + protocolo;

            // Unlike the POST branches, exceptions here are not caught locally; they go to the
            // handlers of ConsultaXMLAsyncPost.
            HttpResponseMessage responseConsulta = await client.GetAsync(webservice);

            if (responseConsulta.IsSuccessStatusCode)
            {
                retorno = await responseConsulta.Content.ReadAsStringAsync();
                XmlDocument retConsulta = new XmlDocument();
                retConsulta.LoadXml(retorno);
                XmlNodeList nodeStatus = retConsulta.GetElementsByTagName("cdResposta");

                XmlNodeList nodeEventos = retConsulta.GetElementsByTagName("evento");

                // Only the first cdResposta is read; a reply without one makes nodeStatus[0] null
                // and throws NullReferenceException to the caller.
                string status = nodeStatus[0].InnerText.ToString();

                // Returning exactly "1" is how the caller's loop knows to wait and try again.
                if (status.Equals("1"))
                {
                    retorno = "1";
                    return retorno;
                }

            } else
            {
                // The body is read on failure too, so the server's explanation reaches the user
                // next to the status code.
                string erroMsg = await responseConsulta.Content.ReadAsStringAsync();
                retorno = $"Erro ao buscar dados. Código: {responseConsulta.StatusCode}" + Environment.NewLine + erroMsg;

                return retorno;
            }
            // Any success reply whose cdResposta is not 1 is returned unchanged as raw XML; since
            // it is not "1", the caller stops polling.
            return retorno;
        }

        /// <summary>
        /// Serializes the whole document, declaration included, into one string with no indentation
        /// added, since XmlTextWriter defaults to Formatting.None.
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
        /// Only prepares the request, with HTTP/1.0, POST, XML content type, a timeout in
        /// milliseconds and the client certificate; the caller must write the body and get the
        /// response.
        /// </summary>
        public HttpWebRequest CreateWebRequest(X509Certificate2 cert, String ambiente, int timeout)
        {
            String web = "";
            // As in EnviarXML, the two checks are independent, and any other ambiente leaves web
            // empty when passed to WebRequest.Create.
            if (ambiente.Equals("1"))
            {
                web = "https://efinanceira.receita.fazenda.gov.br/recepcao/lotes/cripto";
            }
            if (ambiente.Equals("2"))
            {
                web = "https://pre-efinanceira.receita.fazenda.gov.br/recepcao/lotes/cripto";
            }
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(web);
            webRequest.ProtocolVersion = HttpVersion.Version10;
            // Add with a single "name:value" string splits at the colon, so this adds a header
            // named "SOAP" with the value "Action".
            webRequest.Headers.Add("SOAP:Action");
            webRequest.ContentType = "application/xml;charset=\"utf-8\"";
            webRequest.Method = "POST";
            webRequest.Timeout = timeout;
            webRequest.ClientCertificates.Add(cert);
            return webRequest;
        }

        /// <summary>
        /// Returns the file's bytes as Base64 text, split into lines.
        /// </summary>
        private String ConvertTo64(String filename)
        {
           byte[] arrayByte;
           using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
           {
               // The buffer is sized from the file length; Convert.ToInt32 throws
               // OverflowException for files larger than int.MaxValue bytes.
               arrayByte = new byte[fs.Length];
               fs.Read(arrayByte, 0, Convert.ToInt32(fs.Length));
           }
           // InsertLineBreaks adds a line break after every 76 output characters, so the result is
           // multi-line for files of more than 57 bytes.
           String base64String = Convert.ToBase64String(arrayByte, Base64FormattingOptions.InsertLineBreaks);
           return base64String;
        }
    }
}
