/*
 * Signs each event of a batch XML file with an X.509 certificate key using RSA-SHA256, then wraps
 * the result and writes an encrypted copy for sending. SelecionarCertificadoAssinaturaArquivo lets
 * the user choose a certificate; Assina works from the cert and caminhoXML fields, which must be
 * set before it is called. Assina passes the file to AssinarEventosDoArquivo, which copies out
 * every evento, chooses the element to sign by text match and signs it through assinarXML. It then
 * writes the signed event back into the batch. The signed batch overwrites the input file, and an
 * encrypted copy with its encrypted key is written beside it. Failures are reported in message
 * boxes and returned as null rather than thrown.
 */
#region Using Directives
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Text;
#endregion
namespace efinanceira.classe
{
    /*Classe para realizar assinatura digital*/
    public class assina
    {
        /// <summary>
        /// Path of the batch file; Assina reads it and later overwrites it with the signed
        /// envelope.
        /// </summary>
        public string caminhoXML;
        /// <summary>
        /// Certificate whose private key signs every event in assinarXML.
        /// </summary>
        public X509Certificate2 cert;
        /// <summary>
        /// Used only in ObterChavePrivada.
        /// </summary>
        const int KEY_SIZE = 2048;
        string signatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        string digestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";
        public void Assina()
        {
            // Maps the RSA-SHA256 URI to RSAPKCS1SHA256SignatureDescription in CryptoConfig before
            // any signature is computed, so SignedXml resolves signatureMethod through that
            // description.
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), signatureMethod);
            if (string.IsNullOrEmpty(caminhoXML))
            {
                MessageBox.Show("Selecione um arquivo XML para assinar.");
            }
            else if (!File.Exists(caminhoXML))
            {
                MessageBox.Show("Arquivo não existe no disco.");
            }
            else
            {
                XmlDocument certidaoAssinada = AssinarEventosDoArquivo(cert, caminhoXML);
                if (certidaoAssinada != null)
                {
                    // The signed batch is serialized without indentation and becomes the content
                    // of a new eFinanceira root in the asynchronous batch namespace.
                    string xmlAString = certidaoAssinada.DocumentElement.OuterXml;
                    //Begin XML Envelope
                    string xmlEnvioLoteAssincrono = string.Empty;
                    xmlEnvioLoteAssincrono += @"<?xml version=""1.0"" encoding=""utf-8""?> <eFinanceira xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns=""http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0"">";
                    xmlEnvioLoteAssincrono += xmlAString;
                    XmlDocument doc = new System.Xml.XmlDocument();
                    //End XML Envelope
                    xmlEnvioLoteAssincrono += "</eFinanceira>";
                    doc.LoadXml(xmlEnvioLoteAssincrono);
                    //Pedido de Envio de Evento Open XML em arquivo (completo com certificado no envelope)
                    doc.Save(caminhoXML);
                    Crypt c = new Crypt();
                    // Replaces every ".xml" in the path, case-sensitively; for example, lote1.xml
                    // becomes lote1_crypt.xml.
                    string caminhoxml_saida = caminhoXML.Replace(".xml", "_crypt.xml");
                    XmlDocument xmlDoc_crypt = new XmlDocument();
                    // Reloads the envelope just saved, so what gets encrypted is exactly the
                    // content written to disk.
                    xmlDoc_crypt.Load(caminhoXML);
                    XmlDocument doc2 = new System.Xml.XmlDocument();
                    // A fresh 128-bit key is made for every batch; the whole envelope is encrypted
                    // with it, and the key itself is encrypted separately through CryptKeyAES.
                    string chave_key = c.GenerateKey(128);
                    string itens = c.Encrypt2(GetXMLAsString(xmlDoc_crypt), chave_key, 128);
                    XmlNodeList tpAmb = xmlDoc_crypt.GetElementsByTagName("tpAmb");
                    string tpAmb2 = "";
                    string id_cert = "";
                    // tpAmb2 holds the trimmed text of the first tpAmb element and stays empty
                    // when that element is empty. It chooses both the key encryption and the
                    // idCertificado.
                    if (!tpAmb[0].InnerText.Equals(""))
                    {
                        tpAmb2 = tpAmb[0].InnerText.Trim();
                    }
                    // chave_key is Base64 of UTF-8 text holding two comma-separated Base64 parts:
                    // the first decodes into key_kiv_encode and the second into iv_kiv_encode.
                    byte[] key_kiv_encode = System.Convert.FromBase64String(Encoding.UTF8.GetString(System.Convert.FromBase64String(chave_key)).Split(',')[0]);
                    byte[] iv_kiv_encode = System.Convert.FromBase64String(Encoding.UTF8.GetString(System.Convert.FromBase64String(chave_key)).Split(',')[1]);
                    // Joins the IV first and the key second. For example, a 16-byte IV and a
                    // 16-byte key give a 32-byte array, with the IV in bytes 0 to 15 and the key
                    // in bytes 16 to 31; this array is what gets encrypted into chave.
                    byte[] kiv_encode = new byte[(iv_kiv_encode.Length + key_kiv_encode.Length)];
                    System.Buffer.BlockCopy(iv_kiv_encode, 0, kiv_encode, 0, iv_kiv_encode.Length);
                    System.Buffer.BlockCopy(key_kiv_encode, 0, kiv_encode, iv_kiv_encode.Length, key_kiv_encode.Length);
                    string chave_key_encode = c.CryptKeyAES(kiv_encode, tpAmb2);
                    //idCertificado para o ambiente de producao e homologacao
                    if (tpAmb2.Equals("1"))
                    {
                        id_cert = "33ff3179bda29a7e25daa52631defc19d1105b2d";
                    }
                    // A tpAmb other than "1" or "2" leaves id_cert empty, and the output then
                    // carries an empty idCertificado element.
                    if (tpAmb2.Equals("2"))
                    {
                        id_cert = "cc242988a739caa7757b29e2a900ae35519cdb39";
                    }
                    // The output envelope, in the encrypted-batch namespace, holds a fixed id, the
                    // certificate id, the encrypted key and the encrypted batch. It is parsed
                    // before saving, so malformed content throws before the file is written.
                    string xml_saida = @"<?xml version=""1.0"" encoding=""utf-8""?> <eFinanceira xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns=""http://www.eFinanceira.gov.br/schemas/envioLoteCriptografado/v1_2_0""><loteCriptografado><id>00000000001</id><idCertificado>" + id_cert + "</idCertificado><chave>" + chave_key_encode + "</chave><lote>" + itens + "</lote></loteCriptografado></eFinanceira>";
                    doc2.LoadXml(xml_saida);
                    doc2.Save(caminhoxml_saida);

                }
                else
                {
                    MessageBox.Show("Erro ao assinar arquivo. arquivoXML = null");
                }
            }
        }
        /// <summary>
        /// Chooses the element to sign by searching the whole serialized event for known names. The
        /// first match wins, and null means no known event. Order matters because the names contain
        /// one another: evtExclusao also matches an evtExclusaoeFinanceira event, so the longer
        /// name is tested first. evtMovOpFin and evtMovOpFinAnual are told apart by the text that
        /// follows each name.
        /// </summary>
        string obtemElementoAssinar(XmlDocument arquivo)
        {
            string tp = null;
            if (arquivo.OuterXml.Contains("evtCadDeclarante"))
                tp = "evtCadDeclarante";
            else if (arquivo.OuterXml.Contains("evtAberturaeFinanceira"))
                tp = "evtAberturaeFinanceira";
            else if (arquivo.OuterXml.Contains("evtCadIntermediario"))
                tp = "evtCadIntermediario";
            else if (arquivo.OuterXml.Contains("evtCadPatrocinado"))
                tp = "evtCadPatrocinado";
            else if (arquivo.OuterXml.Contains("evtExclusaoeFinanceira"))
                tp = "evtExclusaoeFinanceira";
            else if (arquivo.OuterXml.Contains("evtExclusao"))
                tp = "evtExclusao";
            else if (arquivo.OuterXml.Contains("evtFechamentoeFinanceira"))
                tp = "evtFechamentoeFinanceira";
            else if (arquivo.OuterXml.Contains("evtMovOpFin/v1_2_1"))
                tp = "evtMovOpFin";
            else if (arquivo.OuterXml.Contains("evtMovOpFinAnual/v1_2_2"))
                tp = "evtMovOpFinAnual";
            else if (arquivo.OuterXml.Contains("evtMovPP"))
                tp = "evtMovPP";

            return tp;
        }
        /// <summary>
        /// Returns the loaded document with its events signed in place, or null when loading fails
        /// or no evento matches. The loop stops at the first event that cannot be signed or has no
        /// recognized type, and null is returned.
        /// </summary>
        private XmlDocument AssinarEventosDoArquivo(X509Certificate2 certificadoAssinatura, string caminhoXML)
        {
            XmlDocument arquivo = new XmlDocument();
            //Carregando arquivo XML
            try
            {
                arquivo.Load(caminhoXML);
            }
            catch (Exception erroXML)
            {
                MessageBox.Show("Não foi possivel carregar XML indicado : " + erroXML.Message);
                return null;
            }
            //Verificando se existe eventos no XML a ser assinado
            XmlNamespaceManager xmlns = new XmlNamespaceManager(arquivo.NameTable);
            // The prefix is bound to whatever namespace the root uses, so the XPath follows the
            // batch's own namespace. The eventos step uses the same prefix and matches an element
            // in that namespace.
            xmlns.AddNamespace("eFinanceira", arquivo.DocumentElement.NamespaceURI);
            XmlNodeList eventosAssinar = arquivo.SelectNodes("//eFinanceira:loteEventosAssincrono/eFinanceira:eventos/eFinanceira:evento", xmlns);
            if (eventosAssinar.Count > 0)
            {
                foreach (XmlNode evento in eventosAssinar)
                {
                    XmlDocument ev = new System.Xml.XmlDocument();
                    // Each event's inner markup is parsed as its own document, so it must have
                    // exactly one root element. Signing happens on that copy and is written back
                    // through InnerXml.
                    ev.LoadXml(evento.InnerXml);

                    string tpAssinado = obtemElementoAssinar(ev);
                    if (tpAssinado != null)
                    {
                        XmlDocument evAssinado = new System.Xml.XmlDocument();
                        // "id" names the attribute whose value forms the reference URI; for
                        // example, id="ID1" gives "#ID1".
                        evAssinado = assinarXML(ev, certificadoAssinatura, tpAssinado, "id");
                        if (evAssinado != null)
                        {
                            evento.InnerXml = evAssinado.InnerXml;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Processo de assinatura abortado. Existe eventos invalido para a eFinanciera");
                        return null;
                    }
                }
            }
            else
            {
                MessageBox.Show("Não encontrou eventos no arquivo de lotes selecionado");
                return null;
            }
            return arquivo;
        }
        /// <summary>
        /// Shows the Windows certificate picker over the current user's personal store. Only
        /// certificates valid now whose key usage includes digital signature are listed. Returns
        /// the chosen certificate, or null after a warning when none is picked.
        /// </summary>
        public X509Certificate2 SelecionarCertificadoAssinaturaArquivo()
        {
            X509Certificate2 Certificado = new X509Certificate2();
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            // OpenExistingOnly throws when the store does not exist instead of creating it.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection collection = store.Certificates;
            X509Certificate2Collection collection0 = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            X509Certificate2Collection collection1 = collection0.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);
            X509Certificate2Collection collection2 = X509Certificate2UI.SelectFromCollection(collection1, "Certificado(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", X509SelectionFlag.SingleSelection);
            store.Close();
            if (collection2.Count == 0)
            {
                string mensagem = "Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.";
                MessageBox.Show(mensagem, "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            else
            {
                Certificado = collection2[0];
                return Certificado;
            }
        }
        /// <summary>
        /// Signs each element named tagAAssinar, using an enveloped-signature transform, C14N and a
        /// SHA-256 digest, with the reference taken from the element's idAtributoTag attribute.
        /// Returns a fresh copy of the signed document. It returns null after a message when the
        /// certificate has no private key, an argument is empty or signing throws.
        /// </summary>
        public XmlDocument assinarXML(XmlDocument documentoXML, X509Certificate2 certificadoX509,
                                      string tagAAssinar, string idAtributoTag)
        {
            XmlNodeList ListaTags = null;
            SignedXml signedXml = null;
            Reference reference = null;
            KeyInfo keyInfo = null;
            XmlElement xmlDigitalSignature = null;
            XmlDocument docAssinado = null;
            bool isTemChavePrivada = false;
            bool erro = false;
            if (!erro)
            {
                try
                {
                    isTemChavePrivada = certificadoX509.HasPrivateKey;
                }
                catch (Exception excecao)
                {
                    // When reading HasPrivateKey throws, the flag stays false, so the
                    // no-private-key message follows this one.
                    MessageBox.Show("Objeto X509Certificate2 passado por parâmetro não foi carregado." + excecao.Message);
                }
                if (isTemChavePrivada)
                {
                    if (!tagAAssinar.Equals(string.Empty))
                    {
                        if (!idAtributoTag.Equals(string.Empty))
                        {
                            try
                            {
                                ListaTags = documentoXML.GetElementsByTagName(tagAAssinar);
                                int seq = 1;
                                // More than one match signs them all with one shared key and
                                // KeyInfo. Zero matches fall into the else branch, where
                                // ListaTags[0] is null; the exception is caught and null is
                                // returned.
                                if (ListaTags.Count > 1)
                                {
                                    RSACryptoServiceProvider rsaKeyLocal = (RSACryptoServiceProvider)certificadoX509.PrivateKey;
                                    // For software keys, the same key container is reopened under
                                    // the provider type and name of a freshly created
                                    // RSACryptoServiceProvider, keeping the machine-store flag.
                                    // The key is then used through that provider with the
                                    // RSA-SHA256 method; hardware keys are used as loaded.
                                    if (!rsaKeyLocal.CspKeyContainerInfo.HardwareDevice)
                                    {
                                        CspKeyContainerInfo infoCertificado = new RSACryptoServiceProvider().CspKeyContainerInfo;
                                        CspParameters cp = new CspParameters(infoCertificado.ProviderType,
                                                infoCertificado.ProviderName, rsaKeyLocal.CspKeyContainerInfo.KeyContainerName);
                                        if (rsaKeyLocal.CspKeyContainerInfo.MachineKeyStore)
                                            cp.Flags = CspProviderFlags.UseMachineKeyStore;
                                        rsaKeyLocal = new RSACryptoServiceProvider(cp);
                                    }
                                    keyInfo = new KeyInfo();
                                    keyInfo.AddClause(new KeyInfoX509Data(certificadoX509));
                                    for (var i = 0; i < ListaTags.Count; i++)
                                    {
                                        signedXml = new SignedXml((XmlElement)ListaTags[i]);
                                        signedXml.SignedInfo.SignatureMethod = (signatureMethod);
                                        signedXml.SigningKey = rsaKeyLocal;
                                        // A missing id attribute throws here, is caught below, and
                                        // the method returns null.
                                        reference = new Reference("#" + ListaTags[i].Attributes[idAtributoTag].Value);
                                        reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                                        reference.AddTransform(new XmlDsigC14NTransform(false));
                                        reference.DigestMethod = digestMethod;
                                        signedXml.AddReference(reference);
                                        signedXml.KeyInfo = keyInfo;
                                        signedXml.ComputeSignature();
                                        xmlDigitalSignature = signedXml.GetXml();
                                        XmlElement elem = documentoXML.DocumentElement;
                                        XmlNodeList teste = elem.ChildNodes;
                                        // Each signature goes among the root's children. With
                                        // children A, B and C, i = 0 inserts S1 after A, giving A,
                                        // S1, B, C. For i = 1, seq starts at 1, skips S1 to reach
                                        // B and inserts S2 after it, giving A, S1, B, S2, C; seq
                                        // then moves to 3.
                                        if (i == 0)
                                        {
                                            documentoXML.DocumentElement.InsertAfter(xmlDigitalSignature, teste[i]);
                                        }
                                        else
                                        {
                                            while (teste[seq].LocalName.Equals("Signature"))
                                            {
                                                seq++;
                                            }
                                            documentoXML.DocumentElement.InsertAfter(xmlDigitalSignature, teste[seq]);
                                            seq++;
                                        }
                                    }
                                    docAssinado = new XmlDocument();
                                    // The copy is reloaded from OuterXml with whitespace
                                    // preserved, so the text covered by each digest stays as it
                                    // was.
                                    docAssinado.PreserveWhitespace = true;
                                    docAssinado.LoadXml(documentoXML.OuterXml);
                                }
                                else
                                {
                                    signedXml = new SignedXml((XmlElement)ListaTags[0]);
                                    signedXml.SignedInfo.SignatureMethod = (signatureMethod);
                                    RSACryptoServiceProvider rsaKeyLocal = (RSACryptoServiceProvider)certificadoX509.PrivateKey;
                                    if (!rsaKeyLocal.CspKeyContainerInfo.HardwareDevice)
                                    {
                                        CspKeyContainerInfo infoCertificado = new RSACryptoServiceProvider().CspKeyContainerInfo;
                                        CspParameters cp = new CspParameters(infoCertificado.ProviderType,
                                            infoCertificado.ProviderName, rsaKeyLocal.CspKeyContainerInfo.KeyContainerName);
                                        if (rsaKeyLocal.CspKeyContainerInfo.MachineKeyStore)
                                            cp.Flags = CspProviderFlags.UseMachineKeyStore;
                                        rsaKeyLocal = new RSACryptoServiceProvider(cp);
                                    }
                                    signedXml.SigningKey = rsaKeyLocal;
                                    reference = new Reference("#" + ListaTags[0].Attributes[idAtributoTag].Value);
                                    reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                                    reference.AddTransform(new XmlDsigC14NTransform(false));
                                    reference.DigestMethod = digestMethod;
                                    signedXml.AddReference(reference);
                                    keyInfo = new KeyInfo();
                                    keyInfo.AddClause(new KeyInfoX509Data(certificadoX509));
                                    signedXml.KeyInfo = keyInfo;
                                    signedXml.ComputeSignature();
                                    xmlDigitalSignature = signedXml.GetXml();
                                    // With a single match, the signature is appended as the last
                                    // child of that element's parent, so it becomes a sibling
                                    // after the signed element.
                                    documentoXML.GetElementsByTagName(tagAAssinar)[0].ParentNode.AppendChild(xmlDigitalSignature);
                                    docAssinado = new XmlDocument();
                                    docAssinado.PreserveWhitespace = true;
                                    docAssinado.LoadXml(documentoXML.OuterXml);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Falha ao assinar documento XML. " + ex.Message);
                            }
                        }
                        else
                        {
                            MessageBox.Show("String que informa o id da tag XML a ser assinada está vazia");
                        }
                    }
                    else
                    {
                        MessageBox.Show("String que informa a tag XML a ser assinada está vazia");
                    }
                }
                else
                {
                    MessageBox.Show("Certificado Digital informado não possui chave privada");
                }
            }
            return docAssinado;
        }//fim assinarXML
        /// <summary>
        /// Serializes the whole document, including any XML declaration it holds, into a string
        /// with no added indentation.
        /// </summary>
        public string GetXMLAsString(System.Xml.XmlDocument myxml)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw);
            myxml.WriteTo(xw);
            string str = sw.ToString();
            return str;
        }//fim GetXMLAsString
        /// <summary>
        /// Opens the certificate's key container through CNG, using the provider name of a new
        /// 2048-bit RSACryptoServiceProvider. It wraps the opened key in RSACng with KeySize set to
        /// 2048.
        /// </summary>
        private RSA ObterChavePrivada(X509Certificate2 certificado)
        {
            RSACryptoServiceProvider key = (RSACryptoServiceProvider)certificado.PrivateKey;
            CspKeyContainerInfo cspKeyContainer = new RSACryptoServiceProvider(KEY_SIZE).CspKeyContainerInfo;
            CngProvider cngProvider = new CngProvider(cspKeyContainer.ProviderName);
            using (var cngKey = CngKey.Open(key.CspKeyContainerInfo.KeyContainerName, cngProvider)) // key name
            {
                var rsaCng = new RSACng(cngKey) { KeySize = KEY_SIZE };
                return rsaCng;
            }
        }
    }
}
