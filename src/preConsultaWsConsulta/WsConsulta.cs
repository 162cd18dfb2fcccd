/*
 * SOAP client (web reference proxy) of the tax authority's consultation (WsConsulta.asmx) service.
 * Its address is the application setting efinanceira_preConsultaWsConsulta_WsConsulta;
 * the delegates of its asynchronous calls are in Reference.cs.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace efinanceira.preConsultaWsConsulta
{
    [WebServiceBinding(Name = "WsConsultaSoap", Namespace = "http://sped.fazenda.gov.br/")]
    public partial class WsConsulta : SoapHttpClientProtocol
    {
        /// <summary>
        /// The endpoint is not fixed in code: each new instance reads its address from the
        /// application setting, so which server is called depends on the configuration, and an
        /// empty or invalid setting only fails when the first call is made.
        /// </summary>
        public WsConsulta()
        {
            Url = global::efinanceira.Properties.Settings.Default.efinanceira_preConsultaWsConsulta_WsConsulta;
        }

        /// <summary>
        /// Document/literal, wrapped: the cnpj argument travels as a child element of a
        /// ConsultarInformacoesCadastrais element in the sped namespace, and the first attribute
        /// argument is sent as the SOAPAction header, so both must stay in step with the service
        /// description.
        /// </summary>
        [SoapDocumentMethod("http://sped.fazenda.gov.br/ConsultarInformacoesCadastrais", RequestNamespace = "http://sped.fazenda.gov.br/", ResponseNamespace = "http://sped.fazenda.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode ConsultarInformacoesCadastrais(string cnpj)
        {
            // Invoke finds the method by this name through reflection on this class, so the string
            // must equal the C# method name; a SOAP fault returned by the service surfaces here as
            // a SoapException.
            object[] results = Invoke("ConsultarInformacoesCadastrais", new object[] { cnpj });
            // results[0] is the web method's return value; the response element comes back as an
            // untyped XmlNode, and reading its content is left to the caller.
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://sped.fazenda.gov.br/ConsultarListaEFinanceira", RequestNamespace = "http://sped.fazenda.gov.br/", ResponseNamespace = "http://sped.fazenda.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode ConsultarListaEFinanceira(string cnpj, int situacaoEFinanceira, DateTime dataInicio, DateTime dataFim)
        {
            // Invoke pairs the array with the method's parameters by position, so the order cnpj,
            // situation, start, end must match the signature; reordering one without the other
            // would send values under the wrong element names.
            object[] results = Invoke("ConsultarListaEFinanceira", new object[] { cnpj, situacaoEFinanceira, dataInicio, dataFim });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://sped.fazenda.gov.br/ConsultarInformacoesIntermediario", RequestNamespace = "http://sped.fazenda.gov.br/", ResponseNamespace = "http://sped.fazenda.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode ConsultarInformacoesIntermediario(string cnpj, string GIIN, string tipoNI, string numeroIdentificacao)
        {
            // All four filters are plain strings sent as given, so any formatting or digit-only
            // clean-up of cnpj and the identification must happen before the call.
            object[] results = Invoke("ConsultarInformacoesIntermediario", new object[] { cnpj, GIIN, tipoNI, numeroIdentificacao });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://sped.fazenda.gov.br/ConsultarInformacoesPatrocinado", RequestNamespace = "http://sped.fazenda.gov.br/", ResponseNamespace = "http://sped.fazenda.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode ConsultarInformacoesPatrocinado(string cnpj, string GIIN, string numeroIdentificacao)
        {
            // The same positional rule applies: cnpj, GIIN, then the identification number, as in
            // the parameter list.
            object[] results = Invoke("ConsultarInformacoesPatrocinado", new object[] { cnpj, GIIN, numeroIdentificacao });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://sped.fazenda.gov.br/ConsultarInformacoesMovimento", RequestNamespace = "http://sped.fazenda.gov.br/", ResponseNamespace = "http://sped.fazenda.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode ConsultarInformacoesMovimento(string cnpj, string situacaoMovimento, string anoMesInicioVigencia, string anoMesTerminoVigencia, string tipoMovimento, string tipoIdentificacao, string identificacao)
        {
            // The seven filters, including the year-month bounds, are strings passed through
            // unchanged, so their format is the caller's responsibility; the array must keep the
            // parameter order.
            object[] results = Invoke("ConsultarInformacoesMovimento", new object[] { cnpj, situacaoMovimento, anoMesInicioVigencia, anoMesTerminoVigencia, tipoMovimento, tipoIdentificacao, identificacao });
            return (XmlNode)results[0];
        }
    }

    public partial class ConsultarInformacoesCadastraisCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds what the completed asynchronous call produced, one entry per output of the web
        /// method.
        /// </summary>
        private object[] results;

        internal ConsultarInformacoesCadastraisCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // RaiseExceptionIfNecessary throws when the call failed (wrapping its Error) or
                // was cancelled, so results is read only after a successful completion.
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }

    public partial class ConsultarListaEFinanceiraCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ConsultarListaEFinanceiraCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // Same guard: reading Result of a failed or cancelled list query throws instead of
                // returning a node.
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }

    public partial class ConsultarInformacoesIntermediarioCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ConsultarInformacoesIntermediarioCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // Guarded the same way; on success, the single returned element is results[0].
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }

    public partial class ConsultarInformacoesPatrocinadoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ConsultarInformacoesPatrocinadoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // Same guard before the cast to XmlNode.
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }

    public partial class ConsultarInformacoesMovimentoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ConsultarInformacoesMovimentoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public XmlNode Result
        {
            get
            {
                // Same guard; a failed movement query throws here rather than returning null.
                RaiseExceptionIfNecessary();
                return (XmlNode)results[0];
            }
        }
    }
}
