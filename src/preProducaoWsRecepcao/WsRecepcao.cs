/*
 * SOAP client (web reference proxy) of the tax authority's reception (WsRecepcao.asmx) service.
 * Its address is the application setting efinanceira_preProducaoWsRecepcao_WsRecepcao;
 * the delegates of its asynchronous calls are in Reference.cs.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace efinanceira.preProducaoWsRecepcao
{
    [WebServiceBinding(Name = "WsRecepcaoSoap", Namespace = "http://sped.fazenda.gov.br/")]
    public partial class WsRecepcao : SoapHttpClientProtocol
    {
        public WsRecepcao()
        {
            Url = global::efinanceira.Properties.Settings.Default.efinanceira_preProducaoWsRecepcao_WsRecepcao;
        }
    }

    public partial class ReceberLoteEventoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ReceberLoteEventoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }
}
