/*
 * Signs each event of an asynchronous batch XML in place and then writes an encrypted envelope of
 * the signed batch. Callers set caminhoXML, ChavePrivadaAberta and KeyInfoAberto before calling
 * Assina. Assina loads the file and signs every event's evt element with an enveloped RSA-SHA256
 * signature. It then overwrites the source file with the signed content nested in a new
 * eFinanceira root. Finally it writes a second file ending in _crypt.xml that holds the
 * Crypt-encrypted batch, its wrapped key and a certificate id chosen by the tpAmb value.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace efinanceira.classe
{
    /// <summary>
    /// Pairs an XML path with a certificate and a row index.
    /// </summary>
    public class ArquivoParaAssinar
    {
        public string CaminhoXML { get; set; }
        public X509Certificate2 Certificado { get; set; }
        public int IndiceLinha { get; set; }
    }

    public class assina
    {
        /// <summary>
        /// The caller sets these before Assina; an empty or nonexistent path makes Assina return
        /// without writing anything.
        /// </summary>
        public string caminhoXML = null;
        public X509Certificate2 cert = null;
        /// <summary>
        /// ChavePrivadaAberta is the key that signs every event, and KeyInfoAberto is attached
        /// unchanged to each Signature element.
        /// </summary>
        public RSA ChavePrivadaAberta = null;
        public KeyInfo KeyInfoAberto = null;

        // Assinatura RSA-SHA256 com digest SHA-256
        private string signatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        /// <summary>
        /// These URIs set the SignedInfo signature method to RSA-SHA256 and each reference's digest
        /// to SHA-256.
        /// </summary>
        private string digestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

        public void Assina()
        {
            // Registra o descriptor customizado para RSA-SHA256
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), new[] { signatureMethod });

            // The algorithm registration above runs on every call, even when the path checks below
            // end the call silently.
            if (string.IsNullOrEmpty(caminhoXML))
            {
                return;
            }

            if (!File.Exists(caminhoXML))
            {
                return;
            }

            // A null result (unreadable XML or no events found) means neither output file is
            // written.
            XmlDocument xmlAssinado = AssinarEventosDoArquivo(cert, caminhoXML);

            if (xmlAssinado != null)
            {
                string xmlString = xmlAssinado.DocumentElement.OuterXml;
                // The whole signed document is nested inside a new eFinanceira root in the
                // asynchronous-batch namespace, and the combined text is parsed again before it
                // overwrites the source file.
                string xmlOrigemStr = "<?xml version=\"1.0\" encoding=\"utf-8\"?> <eFinanceira xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0\">";
                XmlDocument xmlOrigem = new XmlDocument();
                string nomeElemento = obtemElementoAssinar(xmlAssinado);
                xmlString += "</eFinanceira>";
                xmlOrigem.LoadXml(xmlOrigemStr + xmlString);
                xmlOrigem.Save(caminhoXML);

                // Criptografa o lote assinado e grava em arquivo separado (caminho_crypt.xml)
                Crypt cryptHelper = new Crypt();
                // The encrypted copy sits beside the source, named by replacing .xml with
                // _crypt.xml.
                string fileName = Path.Combine(Path.GetDirectoryName(caminhoXML), Path.GetFileNameWithoutExtension(caminhoXML) + "_crypt.xml");
                XmlDocument docCrypt = new XmlDocument();
                // A new key is generated on every run, and the serialized rewritten batch is
                // encrypted with it.
                string key = cryptHelper.GenerateKey(128);
                string crypt_xml = cryptHelper.Encrypt2(GetXMLAsString(xmlOrigem), key, 128);

                XmlNodeList tpAmbList = xmlOrigem.GetElementsByTagName("tpAmb");
                string tpAmbiente = "";
                string idCertificado = "";
                // tpAmb is taken from the first tpAmb element anywhere in the batch; if there is
                // none or it is empty, tpAmbiente stays empty.
                if (tpAmbList.Count > 0 && !tpAmbList[0].InnerText.Equals(""))
                {
                    tpAmbiente = tpAmbList[0].InnerText.Trim();
                }

                // The key string is parsed as Base64 of text holding two comma-separated Base64
                // parts, with the IV first and the key second.
                byte[] arrIV = Convert.FromBase64String(Encoding.UTF8.GetString(Convert.FromBase64String(key)).Split(',')[0]);
                byte[] arrChave = Convert.FromBase64String(Encoding.UTF8.GetString(Convert.FromBase64String(key)).Split(',')[1]);
                // The key bytes come first and the IV bytes follow in the buffer passed to
                // CryptKeyAES; for example, a 16-byte key and a 16-byte IV give a 32-byte buffer.
                byte[] arrKeyIV = new byte[arrChave.Length + arrIV.Length];
                Buffer.BlockCopy(arrChave, 0, arrKeyIV, 0, arrChave.Length);
                Buffer.BlockCopy(arrIV, 0, arrKeyIV, arrChave.Length, arrIV.Length);
                string chave_criptografada = cryptHelper.CryptKeyAES(arrKeyIV, tpAmbiente);

                // idCertificado is set only for tpAmb values 1 and 2; any other value leaves it
                // empty in the envelope.
                if (tpAmbiente.Equals("1"))
                {
                    idCertificado = "33ff3179bda29a7e25daa52631defc19d1105b2d";
                }
                if (tpAmbiente.Equals("2"))
                {
                    idCertificado = "cc242988a739caa7757b29e2a900ae35519cdb39";
                }

                // The envelope uses the encrypted-batch namespace and a fixed id, with the
                // certificate id, wrapped key and ciphertext inserted as text, and it is parsed
                // before saving.
                string xmlCrypt = "<?xml version=\"1.0\" encoding=\"utf-8\"?> <eFinanceira xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteCriptografado/v1_2_0\"><loteCriptografado><id>00000000001</id><idCertificado>" + idCertificado + "</idCertificado><chave>" + chave_criptografada + "</chave><lote>" + crypt_xml + "</lote></loteCriptografado></eFinanceira>";
                docCrypt.LoadXml(xmlCrypt);
                docCrypt.Save(fileName);
            }
        }

        private string obtemElementoAssinar(XmlDocument arquivo)
        {
            // 1) Caminho preferido: percorrer os filhos diretos do DocumentElement procurando um
            //    elemento de evento tipico (evt*).
            if (arquivo.DocumentElement != null)
            {
                // Only direct children of the root are checked, in document order, and the first
                // element whose local name starts with evt is returned.
                foreach (XmlNode filho in arquivo.DocumentElement.ChildNodes)
                {
                    if (filho.NodeType == XmlNodeType.Element && filho.LocalName.StartsWith("evt"))
                    {
                        return filho.LocalName;
                    }
                }
            }

            // 2) Fallback: varredura por substring.
            string str = arquivo.InnerXml;
            // The substring scan covers the whole markup, so the order matters: longer names such
            // as evtExclusaoeFinanceira and evtMovOpFinAnual are tested before the shorter names
            // they contain.
            if (str.Contains("evtCadDeclarante"))           return "evtCadDeclarante";
            if (str.Contains("evtAberturaeFinanceira"))     return "evtAberturaeFinanceira";
            if (str.Contains("evtCadIntermediario"))        return "evtCadIntermediario";
            if (str.Contains("evtCadPatrocinado"))          return "evtCadPatrocinado";
            if (str.Contains("evtExclusaoeFinanceira"))     return "evtExclusaoeFinanceira";
            if (str.Contains("evtExclusao"))                return "evtExclusao";
            if (str.Contains("evtFechamentoeFinanceira"))   return "evtFechamentoeFinanceira";
            if (str.Contains("evtMovOpFinAnual"))           return "evtMovOpFinAnual";
            if (str.Contains("evtMovOpFin"))                return "evtMovOpFin";
            if (str.Contains("evtMovPP"))                   return "evtMovPP";
            return null;
        }

        private XmlDocument AssinarEventosDoArquivo(X509Certificate2 certificadoAssinatura, string caminhoXML)
        {
            XmlDocument arquivoXML = new XmlDocument();

            // Sempre carrega o arquivo do disco.
            try
            {
                // Any load failure is swallowed and reported as null, which Assina treats as
                // nothing to do.
                arquivoXML.Load(caminhoXML);
            }
            catch (Exception)
            {
                return null;
            }

            // Namespace exato do root element do arquivo (ex: "http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0").
            // Usando o namespace do proprio documento o SelectNodes acha os nodes em qualquer versao de schema (1_0_0, 1_2_0, etc).
            XmlNamespaceManager xmlNsMan = new XmlNamespaceManager(arquivoXML.NameTable);
            // The prefix is bound to the root's own namespace, whatever schema version it names.
            xmlNsMan.AddNamespace("eFinanceira", arquivoXML.DocumentElement.NamespaceURI);

            // Selects evento elements under eventos inside any loteEventosAssincrono in the
            // document.
            XmlNodeList mylist = arquivoXML.SelectNodes("//eFinanceira:loteEventosAssincrono/eFinanceira:eventos/eFinanceira:evento", xmlNsMan);

            if (mylist.Count <= 0)
            {
                return null;
            }

            foreach (XmlNode no in mylist)
            {
                // Each event's inner markup is loaded as its own document, so it must have a
                // single root element; signing works on this copy.
                XmlDocument arquivoXMLStr = new XmlDocument();
                arquivoXMLStr.LoadXml(no.InnerXml);
                string strValue = obtemElementoAssinar(arquivoXMLStr);
                if (strValue != null)
                {
                    XmlDocument mysignedlist = new XmlDocument();
                    mysignedlist = assinarXML(arquivoXMLStr, strValue, "id");
                    if (mysignedlist == null)
                    {
                        break;
                    }

                    // The signed copy's markup replaces the event's content, which puts its
                    // Signature element into the original document.
                    no.InnerXml = mysignedlist.InnerXml;
                }
                else
                {
                    // Evento nao reconhecido -> interrompe a assinatura dos eventos seguintes
                    break;
                }
            }

            return arquivoXML;
        }

        public XmlDocument assinarXML(XmlDocument documentoXML, string tagAAssinar, string idAtributoTag)
        {
            try
            {
                // Every element with this tag name is signed, and each gets its own Signature
                // inserted right after it as a sibling.
                XmlNodeList lstEvtInfo = documentoXML.GetElementsByTagName(tagAAssinar);

                // Se o evento nao tem a tag esperada, devolve o doc original sem assinatura.
                if (lstEvtInfo.Count == 0)
                {
                    return documentoXML;
                }

                for (int i = 0; i < lstEvtInfo.Count; i++)
                {
                    XmlElement evtInfo = (XmlElement)lstEvtInfo[i];
                    SignedXml signedXml = new SignedXml(evtInfo);
                    signedXml.SignedInfo.SignatureMethod = signatureMethod;
                    signedXml.SigningKey = ChavePrivadaAberta;
                    // The reference points at the element's id value; for example, id "ID123"
                    // gives "#ID123", and an element without that attribute throws, which is
                    // rewrapped below.
                    Reference reference = new Reference("#" + evtInfo.Attributes[idAtributoTag].Value);
                    // The enveloped transform drops a Signature inside the signed element from the
                    // digest, and canonical XML without comments is applied after it.
                    reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                    reference.AddTransform(new XmlDsigC14NTransform(false));
                    reference.DigestMethod = digestMethod;
                    signedXml.AddReference(reference);
                    signedXml.KeyInfo = KeyInfoAberto;
                    // Needs ChavePrivadaAberta to be set; a missing key or an unresolvable
                    // reference fails here and is rewrapped below.
                    signedXml.ComputeSignature();
                    XmlElement xmlDigitalSignature = signedXml.GetXml();
                    evtInfo.ParentNode.InsertAfter(xmlDigitalSignature, evtInfo);
                }

                return documentoXML;
            }
            catch (Exception ex)
            {
                // The new exception carries only the original message text; the original exception
                // is not attached as its inner exception.
                throw new Exception("Falha na rotina de assinatura do XML: " + ex.Message);
            }
        }

        public string GetXMLAsString(XmlDocument myxml)
        {
            // Writes the document's nodes without indentation into an in-memory string.
            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            myxml.WriteTo(xw);
            string strMyXml = sw.ToString();
            return strMyXml;
        }
    }
}
