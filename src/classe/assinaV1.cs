/*
 * Signs every event in a batch file with an X.509 certificate and then writes an encrypted copy
 * for upload. Assina drives the flow. AssinarEventosDoArquivo loads the file and handles each
 * evento node; obtemElementoAssinar picks the element to sign and assinarXML adds an enveloped
 * RSA-SHA256 signature. The signed batch is rewrapped in an eFinanceira root and written over the
 * input file. That file is reread, encrypted with a fresh key through Crypt, and saved beside it
 * as a _crypt envelope. caminhoXML and cert must be set before Assina runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Linq;
using System.Text;
 
namespace efinanceira.classe
{
    public class assinaV1
    {
        /// <summary>
        /// Path of the batch file. It is overwritten with the signed batch and also gives the name
        /// of the encrypted output.
        /// </summary>
        public string caminhoXML;
        /// <summary>
        /// Certificate used by Assina. Without a private key, assinarXML shows a message and
        /// signing yields null.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 cert;
        /// <summary>
        /// Set as SignedInfo.SignatureMethod and registered with CryptoConfig in Assina.
        /// </summary>
        string signatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        /// <summary>
        /// Digest URI (SHA-256) used for every Reference.
        /// </summary>
        string digestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";
        /// <summary>
        /// Used only by ObterChavePrivada.
        /// </summary>
        private const int KEY_SIZE = 2048;

        public void Assina()
        {
            // Maps the signature-method URI to RSAPKCS1SHA256SignatureDescription, so SignedXml
            // can resolve it when ComputeSignature runs. It runs on every call, before the path
            // checks.
            System.Security.Cryptography.CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), new string[] { signatureMethod });

            if (string.IsNullOrEmpty(this.caminhoXML))
            {
                MessageBox.Show("Selecione um arquivo XML para assinar.");
                return;
            }

            if (!File.Exists(caminhoXML))
            {
                MessageBox.Show("Arquivo não existe no disco.");
                return;
            }

            // Null when the file cannot be loaded, has no evento nodes, or any single event
            // cannot be signed.
            XmlDocument arquivoAssinado = AssinarEventosDoArquivo(this.cert, caminhoXML);

            if (arquivoAssinado != null)
            {
                var Xml = arquivoAssinado.DocumentElement.OuterXml;

                string xmlMontado = "";


                xmlMontado = "<?xml version=\"1.0\" encoding=\"utf-8\"?> <eFinanceira xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0\">";


                XmlDocument doc = new XmlDocument();


                Xml = Xml + "</eFinanceira>";

                // The signed text is placed inside a new eFinanceira root in the
                // envioLoteEventosAssincrono namespace. LoadXml requires the concatenation to be
                // well-formed before it replaces the input file.
                doc.LoadXml(xmlMontado + Xml);

                doc.Save(caminhoXML);


                Crypt c = new Crypt();

                // The file's extension is replaced with _crypt.xml. For example
                // C:\lotes\lote.xml becomes C:\lotes\lote_crypt.xml.
                string path = Path.ChangeExtension(caminhoXML, null) + "_crypt.xml";

                XmlDocument doc2 = new XmlDocument();

                // Reloads the file just saved, so the encrypted payload is the wrapped batch as
                // written to disk.
                doc2.Load(caminhoXML);

                XmlDocument doc3 = new XmlDocument();

                // A new key is generated on each run. The same string goes to Encrypt2 and is
                // decoded below for CryptKeyAES, so both uses must receive this one value.
                string chave = c.GenerateKey(128);

                string lote = c.Encrypt2(GetXMLAsString(doc2), chave, 128);

                // The first tpAmb element's trimmed text becomes idCertificado, and a blank tpAmb
                // leaves it empty. With no tpAmb element the indexer returns null, and reading
                // InnerText throws.
                XmlNodeList tpAmb = doc2.GetElementsByTagName("tpAmb");
                string idCertificado = "";
                string xml_certificado = "";

                if (!(tpAmb[0].InnerText.Equals("")))
                {
                    idCertificado = tpAmb[0].InnerText.Trim();
                }

                // The key string is base64 of UTF-8 text holding two base64 parts separated by a
                // comma. The first part is decoded as the key bytes and the second as the IV
                // bytes.
                byte[] senhaEmByte = Convert.FromBase64String(Encoding.UTF8.GetString(Convert.FromBase64String(chave)).Split(',')[0]);
                byte[] ivEmByte = Convert.FromBase64String(Encoding.UTF8.GetString(Convert.FromBase64String(chave)).Split(',')[1]);
                // copiar arrays em 1
                byte[] aux = new byte[ivEmByte.Length + senhaEmByte.Length];
                // aux holds the IV first, then the key. With a 16-byte IV and a 16-byte key, bytes
                // 0-15 are the IV and bytes 16-31 the key. This combined block, plus
                // idCertificado, is what CryptKeyAES receives.
                System.Buffer.BlockCopy(ivEmByte, 0, aux, 0, ivEmByte.Length);
                System.Buffer.BlockCopy(senhaEmByte, 0, aux, ivEmByte.Length, senhaEmByte.Length);

                string key = c.CryptKeyAES(aux, idCertificado);

                // tpAmb values "1" and "2" each select a fixed string for the envelope's
                // idCertificado element. Any other value leaves that element empty, while
                // CryptKeyAES has already received the raw tpAmb text.
                if (idCertificado.Equals("1"))
                {
                    xml_certificado = "33ff3179bda29a7e25daa52631defc19d1105b2d";
                }

                if (idCertificado.Equals("2"))
                {
                    xml_certificado = "cc242988a739caa7757b29e2a900ae35519cdb39";
                }

                string xmlMontado2 = "";


                // The envelope uses the envioLoteCriptografado namespace and carries a fixed id,
                // the selected idCertificado, the encrypted key in chave and the encrypted batch
                // in lote.
                xmlMontado2 = "<?xml version=\"1.0\" encoding=\"utf-8\"?> <eFinanceira xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteCriptografado/v1_2_0\"><loteCriptografado><id>00000000001</id><idCertificado>" + xml_certificado + "</idCertificado><chave>" + key + "</chave><lote>" + lote + "</lote></loteCriptografado></eFinanceira>";


                doc3.LoadXml(xmlMontado2);

                // Saving replaces any file already at the _crypt path.
                doc3.Save(path);
            }
            else
            {
                MessageBox.Show("Erro ao assinar arquivo. arquivoXML = null");
            }
        }

        private string obtemElementoAssinar(System.Xml.XmlDocument arquivo)
        {
            string elementoAssinar = null;
            // Searches the event's whole text, namespace URIs included, for each name in turn and
            // returns the first match, or null. evtExclusaoeFinanceira is tested before
            // evtExclusao because the shorter name is contained in the longer one. The two
            // movement events are told apart by the "/v1_3_0" suffix, so only that schema version
            // is recognised for them.
            if (arquivo.OuterXml.Contains("evtCadDeclarante"))
                elementoAssinar = "evtCadDeclarante";
            else if (arquivo.OuterXml.Contains("evtAberturaeFinanceira"))
                elementoAssinar = "evtAberturaeFinanceira";
            else if (arquivo.OuterXml.Contains("evtCadIntermediario"))
                elementoAssinar = "evtCadIntermediario";
            else if (arquivo.OuterXml.Contains("evtCadPatrocinado"))
                elementoAssinar = "evtCadPatrocinado";
            else if (arquivo.OuterXml.Contains("evtExclusaoeFinanceira"))
                elementoAssinar = "evtExclusaoeFinanceira";
            else if (arquivo.OuterXml.Contains("evtExclusao"))
                elementoAssinar = "evtExclusao";
            else if (arquivo.OuterXml.Contains("evtFechamentoeFinanceira"))
                elementoAssinar = "evtFechamentoeFinanceira";
            else if (arquivo.OuterXml.Contains("evtMovOpFin/v1_3_0"))
                elementoAssinar = "evtMovOpFin";
            else if (arquivo.OuterXml.Contains("evtMovOpFinAnual/v1_3_0"))
                elementoAssinar = "evtMovOpFinAnual";
            else if (arquivo.OuterXml.Contains("evtMovPP"))
                elementoAssinar = "evtMovPP";

            return elementoAssinar;
        }

        private XmlDocument AssinarEventosDoArquivo(X509Certificate2 certificadoAssinatura, string caminhoXML)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(caminhoXML);
            }
            catch (Exception e)
            {
                // Load failures are shown here and return null, after which Assina shows its own
                // message too.
                MessageBox.Show("Não foi possivel carregar XML indicado : " + e.Message);
                return null; ;
            }

            XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
            // The prefix is bound to whatever namespace the root element declares. eventos is
            // matched in that namespace as well.
            mgr.AddNamespace("eFinanceira", doc.DocumentElement.NamespaceURI);

            XmlNodeList listaEventos = doc.SelectNodes("//eFinanceira:loteEventosAssincrono/eFinanceira:eventos/eFinanceira:evento", mgr)
                ;

            if (listaEventos.Count <= 0)
            {
                MessageBox.Show("Não encontrou eventos no arquivo de lotes selecionado");
                return null;
            }
            else
            {
                foreach (XmlNode node in listaEventos)
                {
                    XmlDocument eventoAssinar = new XmlDocument();
                    // Each event's inner XML is parsed as a separate document, so it must have
                    // exactly one root element. It is then signed on its own.
                    eventoAssinar.LoadXml(node.InnerXml);
                    string elementoAssinar = obtemElementoAssinar(eventoAssinar);
                    if (elementoAssinar != null)
                    {
                        XmlDocument eventoAssinado = new XmlDocument();

                        // Signs the element found above, referenced by its id attribute. For
                        // example id="ID1" gives the reference URI #ID1. The empty XmlDocument
                        // created just before is discarded.
                        eventoAssinado = assinarXML(eventoAssinar, certificadoAssinatura, elementoAssinar, "id");
                        if (eventoAssinado == null)
                        {
                            // A null result abandons the whole batch and null is returned, so no
                            // partly signed document reaches the caller.
                            return null;
                        }

                        // Writing InnerXml replaces the evento node's children with the signed
                        // copy, so doc accumulates every event signed so far.
                        node.InnerXml = eventoAssinado.InnerXml;
                    }
                    else
                    {
                        // An unrecognised event also abandons the whole batch and null is
                        // returned.
                        MessageBox.Show("Processo de assinatura abortado. Existe eventos invalido para a eFinanciera");
                        return null;
                    }
                }

                return doc;
            }
        }
        /// <summary>
        /// Shows the CurrentUser personal store filtered to certificates whose key usage includes
        /// digital signature. Returns the single certificate chosen, or null after a warning when
        /// the dialog is cancelled or nothing is picked.
        /// </summary>
        public X509Certificate2 SelecionarCertificadoAssinaturaArquivo()
        {
            X509Certificate2 retorno;

            X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2();

            //Seleciona o certificado digital para uso no aplicativo
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection collection = (X509Certificate2Collection)store.Certificates;
            X509Certificate2Collection collection1;

            collection1 = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

            X509Certificate2Collection collection2 = collection1.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);

            X509Certificate2Collection collection3 = X509Certificate2UI.SelectFromCollection(collection2, "Certificado(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", X509SelectionFlag.SingleSelection);

            if (collection3.Count == 0)
            {
                string coloqueCartao = "Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.";
                MessageBox.Show(coloqueCartao, "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                retorno = null;
            }
            else
            {
                cert = collection3[0];
                retorno = cert;
            }

            return retorno;
        }

        /// <summary>
        /// Metodo para assinatura de qualquer documento XML com Certificado Digital da familia x509
        /// </summary>
        /// <param name="documentoXML">Objeto do tipo xmldocument a ser assinado</param>
        /// <param name="certificadoX509">Objeto do tipo x509certificate2 que representa o certificado que será utilizado na assinatura</param>
        /// <param name="tagAAssinar">String que informa a tag XML que será assinada</param>
        /// <param name="idAtributoTag">String que informa o nome do atributo da tag XML que será assinada que contém Id da tag, sem "#" antes do nome do id</param>
        /// <returns>
        /// Retorna o objeto XmlDocument assinado, caso tenha conseguido assinar. 
        /// Caso tenha algum erro no processo, retorna null para o objeto XmlDocument  .
        /// </returns>
        public XmlDocument assinarXML(XmlDocument documentoXML, X509Certificate2 certificadoX509, string tagAAssinar, string idAtributoTag)
        {
            XmlNodeList nList = null;    // nodos a serem avaliados para assinatura
            SignedXml signedXml = null;  // objetivo é receber a assinatura e acompanha-la
            Reference reference = null;  // tag de referencia para cálculo do hash
            KeyInfo keyInfo = null;      // informações de chave
            XmlElement xmlDigitalSignature = null;      // assinatura digital em XML
            XmlDocument xmldoc = null;      // retorno assinado
            bool ChavePrivada = false;
            bool retorno = true;

            if (retorno)
            {
                // verifica se foi passado um objeto certificado válido
                try
                {
                    // Reading HasPrivateKey throws when certificadoX509 is null. The message is
                    // shown and ChavePrivada stays false, so the no-private-key message follows as
                    // well.
                    ChavePrivada = certificadoX509.HasPrivateKey;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Objeto X509Certificate2 passado por parâmetro não foi carregado." + e.Message);
                }

                if (ChavePrivada)
                {
                    // verifica se a tag a ser assinada está vazia
                    if (!tagAAssinar.Equals(string.Empty))
                    {
                        // verifica se o ID da tag que contém o atributo que se seja assinado está vazio
                        if (!idAtributoTag.Equals(string.Empty))
                        {
                            try
                            {
                                //obtem lista de nós da tag XML a ser assinada
                                nList = documentoXML.GetElementsByTagName(tagAAssinar);

                                int cont = 1;

                                if (nList.Count > 1)
                                {

                                    // The cast needs a CryptoAPI RSA key. Any exception in this
                                    // try, such as a failed cast or a missing id attribute, shows
                                    // a message and leaves the result null.
                                    RSACryptoServiceProvider chavePrivada = (RSACryptoServiceProvider)certificadoX509.PrivateKey;
                                    // Hardware keys are used as they are. Software keys are
                                    // reopened from the same container under the provider type and
                                    // name of a new default RSACryptoServiceProvider. The
                                    // machine-store flag is kept, so the container is looked up in
                                    // the same store.
                                    if (!chavePrivada.CspKeyContainerInfo.HardwareDevice)
                                    {
                                        var csp = new RSACryptoServiceProvider().CspKeyContainerInfo;
                                        var cspparams = new CspParameters(csp.ProviderType, csp.ProviderName, chavePrivada.CspKeyContainerInfo.KeyContainerName);

                                        if (chavePrivada.CspKeyContainerInfo.MachineKeyStore)
                                        {
                                            cspparams.Flags |= CspProviderFlags.UseMachineKeyStore;
                                        }

                                        chavePrivada = new RSACryptoServiceProvider(cspparams);
                                    }

                                    // One KeyInfo carrying the certificate is shared by every
                                    // signature in the loop.
                                    keyInfo = new KeyInfo();

                                    keyInfo.AddClause(new KeyInfoX509Data(certificadoX509));

                                    for (int h = 0; h < nList.Count; h++)
                                    {
                                        //cria o objeto para a assinatura do documento XML
                                        signedXml = new SignedXml((XmlElement)nList[h]);

                                        signedXml.SignedInfo.SignatureMethod = signatureMethod;
                                        signedXml.SigningKey = chavePrivada;

                                        //cria a referencia para o objeto a ser assinado
                                        reference = new Reference();
                                        // Every matched element must have the idAtributoTag
                                        // attribute.
                                        reference.Uri = "#" + nList[h].Attributes[idAtributoTag].Value;

                                        // aplica um filtro para envelopar a assinatura
                                        reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                                        // Transforms run in the order added: enveloped-signature,
                                        // then inclusive C14N without comments.
                                        reference.AddTransform(new XmlDsigC14NTransform(false));
                                        reference.DigestMethod = digestMethod;

                                        //adiciona a referencia ao objeto de assinatura
                                        signedXml.AddReference(reference);

                                        // Acrescenta a Informação do Certificado para ser colocada no corpo da mensagem XML
                                        signedXml.KeyInfo = keyInfo;

                                        // Efetua o cálculo do valor da assinatura
                                        signedXml.ComputeSignature();

                                        // Obtem a representação do valor da assinatura em  XML
                                        xmlDigitalSignature = signedXml.GetXml();

                                        XmlElement elemento = documentoXML.DocumentElement;
                                        XmlNodeList filhos = elemento.ChildNodes;
                                        // Signatures go into the root's live child list, each
                                        // after its element. Trace with root children A, B, C: h=0
                                        // inserts after A, giving A,S0,B,C. h=1 starts at cont=1,
                                        // skips S0, inserts after B (A,S0,B,S1,C) and sets cont=3.
                                        // h=2 skips S1 and inserts after C. This assumes the h-th
                                        // signed element is the h-th non-signature child of the
                                        // root.
                                        if (h == 0)
                                        {
                                            documentoXML.DocumentElement.InsertAfter(xmlDigitalSignature, filhos[h]);
                                        }
                                        else
                                        {
                                            while (filhos[cont].LocalName.Equals("Signature"))
                                            {
                                                cont = cont + 1;
                                            }

                                            documentoXML.DocumentElement.InsertAfter(xmlDigitalSignature, filhos[cont]);
                                            cont = cont + 1;
                                        }
                                    }

                                    // The result is a fresh copy reparsed from the signed text
                                    // with whitespace preserved.
                                    xmldoc = new XmlDocument();
                                    xmldoc.PreserveWhitespace = true;
                                    xmldoc.LoadXml(documentoXML.OuterXml);

                                }
                                else
                                {
                                    //cria o objeto para a assinatura do documento XML
                                    signedXml = new SignedXml((XmlElement)nList[0]);

                                    signedXml.SignedInfo.SignatureMethod = signatureMethod;

                                    // Same key handling as the loop branch: hardware keys are kept
                                    // and software keys are reopened by container name.
                                    RSACryptoServiceProvider chavePrivada = (RSACryptoServiceProvider)certificadoX509.PrivateKey;
                                    if (!chavePrivada.CspKeyContainerInfo.HardwareDevice)
                                    {
                                        var csp = new RSACryptoServiceProvider().CspKeyContainerInfo;
                                        var cspparams = new CspParameters(csp.ProviderType, csp.ProviderName, chavePrivada.CspKeyContainerInfo.KeyContainerName);

                                        if (chavePrivada.CspKeyContainerInfo.MachineKeyStore)
                                        {
                                            cspparams.Flags |= CspProviderFlags.UseMachineKeyStore;
                                        }

                                        chavePrivada = new RSACryptoServiceProvider(cspparams);
                                    }

                                    signedXml.SigningKey = chavePrivada;

                                    //cria a referencia para o objeto a ser assinado
                                    reference = new Reference();
                                    reference.Uri = "#" + nList[0].Attributes[idAtributoTag].Value;

                                    // aplica um filtro para envelopar a assinatura
                                    reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                                    reference.AddTransform(new XmlDsigC14NTransform(false));
                                    reference.DigestMethod = digestMethod;

                                    //adiciona a referencia ao objeto de assinatura
                                    signedXml.AddReference(reference);

                                    keyInfo = new KeyInfo();

                                    keyInfo.AddClause(new KeyInfoX509Data(certificadoX509));

                                    // Acrescenta a Informação do Certificado para ser colocada no corpo da mensagem XML
                                    signedXml.KeyInfo = keyInfo;

                                    // Efetua o cálculo do valor da assinatura
                                    signedXml.ComputeSignature();

                                    // Obtem a representação do valor da assinatura em  XML
                                    xmlDigitalSignature = signedXml.GetXml();

                                    //escreve no xml a tag da assinatura e seu conteúdo
                                    documentoXML.GetElementsByTagName(tagAAssinar)[0].ParentNode.AppendChild(xmlDigitalSignature);

                                    // The signature was appended as the last child of the signed
                                    // element's parent, so it follows the element rather than
                                    // sitting inside it.
                                    xmldoc = new XmlDocument();
                                    xmldoc.PreserveWhitespace = true;
                                    xmldoc.LoadXml(documentoXML.OuterXml);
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

            // Null whenever a check failed or an exception was caught, otherwise the signed copy.
            return xmldoc;
        }

        public string GetXMLAsString(XmlDocument myxml)
        {
            // Writes the document with XmlTextWriter defaults, so no indentation is added.
            StringWriter sw = new StringWriter();
            XmlTextWriter tx = new XmlTextWriter(sw);
            myxml.WriteTo(tx);
            string str = sw.ToString();
            return str;
        }

        private RSA ObterChavePrivada(X509Certificate2 certificado)
        {
            // Opens the certificate's key container by name as a CNG key, under the provider name
            // reported by a new 2048-bit RSACryptoServiceProvider. It wraps the key in RSACng with
            // KeySize set to KEY_SIZE. The cast throws when the certificate's key is not an
            // RSACryptoServiceProvider.
            var chavePrivada = (RSACryptoServiceProvider)certificado.PrivateKey;

            var csp2048 = new RSACryptoServiceProvider(KEY_SIZE).CspKeyContainerInfo;
            var cngProvider = new CngProvider(csp2048.ProviderName);

            using (var key = CngKey.Open(chavePrivada.CspKeyContainerInfo.KeyContainerName, cngProvider))
            {
                return new RSACng(key) { KeySize = KEY_SIZE };
            }
        }
    }
}
