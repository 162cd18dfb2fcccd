/*
 * SOAP client (web reference proxy) of the tax authority's encrypted-lot reception (WsRecepcaoCripto.asmx) service.
 * Its address is the application setting efinanceira_ProducaoWsRecepcaoCrypto_WsRecepcaoCripto;
 * the delegates of its asynchronous calls are in Reference.cs.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace efinanceira.ProducaoWsRecepcaoCrypto
{
    [WebServiceBinding(Name = "WsRecepcaoCriptoSoap", Namespace = "http://sped.fazenda.gov.br/")]
    public partial class WsRecepcaoCripto : SoapHttpClientProtocol
    {
        /// <summary>
        /// Like the other proxies, Url comes from the setting at construction and may be reassigned
        /// before a call.
        /// </summary>
        public WsRecepcaoCripto()
        {
            Url = global::efinanceira.Properties.Settings.Default.efinanceira_ProducaoWsRecepcaoCrypto_WsRecepcaoCripto;
        }
    }

    public partial class ReceberLoteEventoCriptoCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Result values of an asynchronous ReceberLoteEventoCripto call; only index 0 is read.
        /// </summary>
        private object[] results;

        internal ReceberLoteEventoCriptoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // Throws if the call was cancelled or failed, before results is indexed, so read
                // Error or Cancelled first when either may happen.
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }

    public partial class ReceberLoteEventoCriptoGZipCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Values of the GZip variant of the encrypted-lot call, handled the same way as the plain
        /// one.
        /// </summary>
        private object[] results;

        internal ReceberLoteEventoCriptoGZipCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // Same guard: a cancelled or failed call throws here instead of returning a node.
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }
}
