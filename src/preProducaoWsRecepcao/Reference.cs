namespace efinanceira.preProducaoWsRecepcao
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ReceberLoteEventoCompletedEventHandler(object sender, ReceberLoteEventoCompletedEventArgs e);
}
