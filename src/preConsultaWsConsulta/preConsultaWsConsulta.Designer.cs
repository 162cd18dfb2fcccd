namespace efinanceira.preConsultaWsConsulta {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void ConsultarListaEFinanceiraCompletedEventHandler(object sender, ConsultarListaEFinanceiraCompletedEventArgs e);
}
