/*
 * Sends an e-Financeira batch file to the production (ambiente 1) or pre-production (ambiente 2)
 * receiving web service over SOAP 1.2, authenticating with a client certificate. EnviarXML reads
 * the file at locXML and places it as Base64 inside the chosen operation element. It posts that
 * through the HttpWebRequest built by CreateWebRequest, saves the response XML under folderRet and
 * returns it indented. Errors do not propagate; the method returns a log string instead. Service
 * addresses come from the application settings.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Linq;
using efinanceira.classe;

namespace efinanceira.classe
{
    public class transmite
    {
        string appPath = Application.StartupPath;
        /// <summary>
        /// Request timeout in milliseconds, passed to CreateWebRequest on every EnviarXML call.
        /// </summary>
        public int timeoutAUX = 0;

        /// <summary>
        /// Generated service proxies; EnviarXML only sets the certificate, SOAP version and timeout
        /// on the Crypto ones, while the actual post goes through HttpWebRequest.
        /// </summary>
        ProducaoWsRecepcao.WsRecepcao recepcaoProducao = new ProducaoWsRecepcao.WsRecepcao();
        ProducaoWsRecepcaoCrypto.WsRecepcaoCripto recepcaoProducaoCrypto = new ProducaoWsRecepcaoCrypto.WsRecepcaoCripto();

        preProducaoWsRecepcao.WsRecepcao recepcaoPreProducao = new preProducaoWsRecepcao.WsRecepcao();
        preProducaoWsRecepcaoCrypto.WsRecepcaoCripto recepcaoPreProducaoCrypto = new preProducaoWsRecepcaoCrypto.WsRecepcaoCripto();


        /// <summary>
        /// nomeArq names the saved response file, locXML is the file that is sent, crypt_gzip picks
        /// the operation and folderRet is the root folder for saved responses.
        /// </summary>
        public string EnviarXML(XmlDocument xml, X509Certificate2 cert, string nomeArq, string ambiente, string locXML, string cnpj, string crypt_gzip, string folderRet)
        {


            string xmlOriginalPegar = GetXMLAsString(xml);
            string log = "";



            XmlDocument doc = new XmlDocument();

            // With an ambiente other than 1 or 2, no proxy is configured and CreateWebRequest has
            // no URL to use.
            if (ambiente.Equals("1"))
            {
                recepcaoProducaoCrypto.ClientCertificates.Add(cert);
                recepcaoProducaoCrypto.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                recepcaoProducaoCrypto.Timeout = 100000;

            }
            else if (ambiente.Equals("2"))
            {
                recepcaoPreProducaoCrypto.ClientCertificates.Add(cert);
                recepcaoPreProducaoCrypto.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                recepcaoPreProducaoCrypto.Timeout = 100000;
            }

            xmlOriginalPegar = xmlOriginalPegar.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?", "");

            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n                               <soap:Envelope\r\n                               xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"\r\n                               xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" \r\n                               xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n                               <soap:Body>\r\n                               <loteEventos xmlns=\"http://sped.fazenda.gov.br/\">" + xmlOriginalPegar + "</loteEventos></soap:Body></soap:Envelope>");

            try
            {
                XmlNode node = xml.DocumentElement;

                XmlDocument xmlreturnAUX = new XmlDocument();

                string XMLRet = "";
                /////CONVERTE XML COM INFO DO LOTE //////////////
                 string method = crypt_gzip.Equals("1") ? "bufferXmlComLoteCriptografado" : "bufferXmlComLoteCriptografadoGZip";
                
                HttpWebRequest req = CreateWebRequest(cert, ambiente, this.timeoutAUX);
                XmlDocument soapEnvelopeXml = new XmlDocument();
                // The request body is the Base64 content of the whole file at locXML, wrapped in
                // the selected operation element.
                soapEnvelopeXml.LoadXml("<soap12:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body><" + method + " xmlns=\"http://sped.fazenda.gov.br/\">" + ConvertTo64(locXML) + "</" + method + "></soap12:Body></soap12:Envelope>");

                // The envelope must be written to the request stream before GetResponse; the reply
                // is then read fully into XMLRet.
                using (Stream stream = req.GetRequestStream())
                {
                    soapEnvelopeXml.Save(stream);
                }

                using (WebResponse Serviceres = req.GetResponse())
                {
                    using (StreamReader rd = new StreamReader(Serviceres.GetResponseStream()))
                    {
                        XMLRet = rd.ReadToEnd();
                    }
                }
                
                // log keeps the raw reply, so if a later step fails (for example LoadXml on a
                // non-XML reply) the reply is still returned along with the error message.
                log = XMLRet;
                ////retorno SincrXML///////
                xmlreturnAUX.LoadXml(XMLRet);
                string failedPath = folderRet.Replace("/", "\\") + "\\retorno_xmls_transmitidos\\sucesso\\";
                string successPath = folderRet.Replace("/", "\\") + "\\retorno_xmls_transmitidos\\erro\\";

                string ambienteRetPath = ambiente.Equals("1") ? "PRODUCAO" : "HOMOLOGACAO";

                // Replies are sorted by whether they contain a codigo element holding MS followed
                // by four digits, matched case-insensitively anywhere in the response text.
                const string MyPattern = @"(?:<codigo>MS\d{4}</codigo>)";
                Regex pattern = new Regex(MyPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
                MatchCollection matches = pattern.Matches(xmlreturnAUX.OuterXml.ToString());

                // Both target folders are created on demand under
                // folderRet\retorno_xmls_transmitidos.
                if (!Directory.Exists(failedPath))
                {
                    Directory.CreateDirectory(failedPath);
                }
                if (!Directory.Exists(successPath))
                {
                    Directory.CreateDirectory(successPath);
                }


                if (matches.Count > 0)
                {
                    // The file name is ret_, then the time as ddMMyyyyHHmmss_, then PRODUCAO or
                    // HOMOLOGACAO, then an underscore and nomeArq without .gz. For ambiente 2 and
                    // lote.xml.gz this gives ret_<time>_HOMOLOGACAO_lote.xml.
                    xmlreturnAUX.Save(successPath + "\\ret_" + System.DateTime.Now.ToString("ddMMyyyyHHmmss_") + ambienteRetPath + "_" + nomeArq.Replace(".gz",""));
                }
                else
                {
                    xmlreturnAUX.Save(failedPath + "\\ret_" + System.DateTime.Now.ToString("ddMMyyyyHHmmss_") + ambienteRetPath + "_" + nomeArq.Replace(".gz",""));
                }

                // The reply is reparsed through XDocument so the returned text is indented.
                return System.Xml.Linq.XDocument.Parse(xmlreturnAUX.InnerXml).ToString();
            }
            catch (Exception exx)
            {
                // Any exception becomes a returned string prefixed SUCESSO or ERRO, chosen by
                // whether the message contains SUCESSO, placed after any reply text already read.
                if (exx.Message.Contains("SUCESSO"))
                {
                    log = log + "SUCESSO :" + exx.Message;

                }
                else
                {
                    log = log + "ERRO :" + exx.Message;
                }
                return log;
            }

        }

        /// <summary>
        /// Serializes the whole document, including any XML declaration node, into a string.
        /// </summary>
        public string GetXMLAsString(XmlDocument myxml)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter tx = new XmlTextWriter(sw);
            myxml.WriteTo(tx);
            string str = sw.ToString();
            return str;
        }


        /// <summary>
        /// Reads a whole file into a byte array sized from the file length, using a single Read
        /// call.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

            // Create a byte array of file stream length
            byte[] ImageData = new byte[fs.Length];

            //Read block of bytes from stream into the byte array
            fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));

            //Close the File Stream
            fs.Close();
            return ImageData; //return the byte data

        }

        private string ConvertTo64(string filename)
        {
            byte[] ImageData;
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // Create a byte array of file stream length
                ImageData = new byte[fs.Length];

                //Read block of bytes from stream into the byte array
                fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
            }

            // InsertLineBreaks wraps the Base64 text every 76 characters.
            string content_Base64 = System.Convert.ToBase64String(ImageData, System.Base64FormattingOptions.InsertLineBreaks);

            return content_Base64;
        }



        /// <summary>
        /// Picks the Crypto service URL from settings by ambiente; any other value leaves the URL
        /// empty, and WebRequest.Create then fails.
        /// </summary>
        public HttpWebRequest CreateWebRequest(X509Certificate2 cert, string ambiente, int timeout)
        {
            string comandourl = "";
            if (ambiente.Equals("1"))
            {
                comandourl = Properties.Settings.Default.efinanceira_ProducaoWsRecepcaoCrypto_WsRecepcaoCripto;
            }
            if (ambiente.Equals("2"))
            {
                comandourl = Properties.Settings.Default.efinanceira_preProducaoWsRecepcaoCrypto_WsRecepcaoCripto;
            }

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(comandourl);
            // Uses HTTP/1.0, posts text/xml in UTF-8 and attaches the client certificate for TLS
            // authentication.
            webRequest.ProtocolVersion = HttpVersion.Version10;

            webRequest.Headers.Add("SOAP:Action");
            webRequest.ContentType = "text/xml;charset=\"utf-8\"";
            webRequest.Method = "POST";
            webRequest.Timeout = timeout;
            webRequest.ClientCertificates.Add(cert);
            return webRequest;
        }



    }

}
