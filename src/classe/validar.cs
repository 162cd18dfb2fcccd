/*
 * Checks XML files against XSD schemas, and ValidaXML also verifies the embedded XML digital
 * signatures. Both validation methods report problems as a returned message, with an empty string
 * meaning success. ValidaXML runs schema validation on the document text first and calls
 * ValidarAssinatura only when that produced no message, so signature errors surface only for
 * schema-valid documents.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace efinanceira.classe
{
    public class validar
    {
        /// <summary>
        /// Loads the file through a schema-validating reader. With ValidationType.Schema and no
        /// ValidationEventHandler, the first schema violation surfaces as an exception whose
        /// message is returned. A missing file and malformed XML are reported the same way.
        /// </summary>
        public string ValidarXml(String xmlFilename,
           String schemaFilename, String namespac)
        {
            String msg = "";
            XmlReaderSettings settings = new XmlReaderSettings();
            FileStream sourceFile = null;
            // Schemas.Add loads the XSD right away and outside the try, so a schema file that is
            // missing or invalid throws to the caller instead of becoming the returned message.
            settings.Schemas.Add(namespac, schemaFilename);
            XmlUrlResolver resolver = new XmlUrlResolver();
            resolver.Credentials = CredentialCache.DefaultCredentials;
            settings.XmlResolver = resolver;
            settings.ValidationType = ValidationType.Schema;

            try
            {
                sourceFile = new FileStream(xmlFilename, FileMode.Open, FileAccess.Read);
                XmlReader xmlFile = XmlReader.Create(sourceFile, settings);
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);
                msg = "";
            }
            catch (Exception exception)
            {
                msg = exception.Message;
            }

            // Closing after the try/catch releases the file whether loading succeeded or failed.
            if (sourceFile != null)
            {
                sourceFile.Close();
                sourceFile.Dispose();
            }
            return msg;
        }
        /// <summary>
        /// Overload that passes a null document, so the four-argument version loads it from
        /// xmlFilename.
        /// </summary>
        public string ValidaXML(string xmlFilename,
           string schemaFilename, string namespac)
        {
            return ValidaXML(xmlFilename, schemaFilename, namespac, null);
        }
        /// <summary>
        /// When doc is supplied, it is validated as it stands in memory and xmlFilename is not
        /// read.
        /// </summary>
        public string ValidaXML(string xmlFilename,
           string schemaFilename, string namespac, XmlDocument doc)
        {
            String msg = "";
            funcoes funn = new funcoes();
            string caminho = Application.StartupPath;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            XmlSchemaSet schemaSet = new XmlSchemaSet();

            settings.Schemas = schemaSet;
            // A null target namespace makes the schema set use the schema's own targetNamespace.
            schemaSet.Add(null, schemaFilename);
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.Load(xmlFilename);
            }
            // The document is turned into text by funcoes.ClasseParaXmlString and read again
            // through the validating reader, because it was loaded into XmlDocument without
            // validation.
            string xml = funn.ClasseParaXmlString(doc);
            XmlReader xml2 = XmlReader.Create(new StringReader(xml), settings);
            try
            {
                // Reading to the end drives validation, and the first error throws and is captured
                // below.
                while (xml2.Read()) { }
                msg = "";
            }
            catch (Exception t)
            {
                msg = t.Message.ToString();
            }
            finally
            {
                xml2.Close();
            }

            // The signature is checked only when the schema pass left no message, so at most one
            // kind of error is returned.
            if (msg.Equals(""))
            {
                msg = ValidarAssinatura(doc);
            }

            return msg;
        }
        /// <summary>
        /// Returns an empty string only when at least one Signature element exists and every one of
        /// them passes. A later failing signature overwrites the message from an earlier one, so
        /// only the last failure is reported.
        /// </summary>
        private string ValidarAssinatura(XmlDocument xmlAssinado)
        {
            string erros_ = "";
            try
            {
                // The "*" namespace argument matches Signature elements in any namespace.
                XmlNodeList ElementosDigSig = xmlAssinado.GetElementsByTagName("Signature", "*");

                if (ElementosDigSig.Count > 0)
                {
                }
                else
                {
                    erros_ = "O evento não esta assinado.";
                }

                bool resultado = true;
                foreach (XmlNode node in ElementosDigSig)
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.PreserveWhitespace = true;
                    // Each signature is verified against a copy of its parent element, loaded with
                    // whitespace preserved so the signed content is not reformatted before digests
                    // are recomputed.
                    xmldoc.LoadXml(node.ParentNode.OuterXml);
                    SignedXml signedXml = new SignedXml(xmldoc);
                    signedXml.LoadXml((XmlElement)node);
                    // The whole KeyInfo text is decoded as one base64 certificate. If KeyInfo
                    // holds anything else, FromBase64String or the X509Certificate2 constructor
                    // throws, and the catch below reports it.
                    string valorBase64 = signedXml.KeyInfo.GetXml().InnerText;
                    byte[] certBuffer = System.Convert.FromBase64String(valorBase64);
                    X509Certificate2 certificate = new X509Certificate2(certBuffer);
                    // A signature using any other algorithm URI is rejected without cryptographic
                    // checking, and the message names the URI of the first reference.
                    if (!signedXml.SignatureMethod.Equals("http://www.w3.org/2001/04/xmldsig-more#rsa-sha256"))
                    {
                        erros_ = "O documento  " + ((Reference)signedXml.SignedInfo.References[0]).Uri + " não possui uma assinatura digital rsa-sha256";
                    }
                    else
                    {
                        // With verifySignatureOnly set to false, CheckSignature also validates the
                        // certificate. If that fails, a second, signature-only check separates a
                        // bad certificate (the signature verifies on its own) from a bad
                        // signature.
                        bool chec = signedXml.CheckSignature(certificate, false);
                        if (!chec)
                        {
                            if (signedXml.CheckSignature(certificate, true))
                            {
                                erros_ = "Certificado Digital X509 extraído do documento XML é inválido " + ((Reference)signedXml.SignedInfo.References[0]).Uri;
                            }
                            else
                            {
                                erros_ = "Assinatura Digital do documento XML é inválida " + ((Reference)signedXml.SignedInfo.References[0]).Uri;
                            }
                            resultado = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                erros_ = "Falha ao verificar a assinatura do documento XML" + Environment.NewLine + e.Message;
            }
            return erros_;
        }
    }
}
