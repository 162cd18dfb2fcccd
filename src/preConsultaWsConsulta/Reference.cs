namespace efinanceira.preConsultaWsConsulta
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ConsultarInformacoesCadastraisCompletedEventHandler(object sender, ConsultarInformacoesCadastraisCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ConsultarInformacoesIntermediarioCompletedEventHandler(object sender, ConsultarInformacoesIntermediarioCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ConsultarInformacoesMovimentoCompletedEventHandler(object sender, ConsultarInformacoesMovimentoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ConsultarInformacoesPatrocinadoCompletedEventHandler(object sender, ConsultarInformacoesPatrocinadoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ConsultarListaEFinanceiraCompletedEventHandler(object sender, ConsultarListaEFinanceiraCompletedEventArgs e);
}
