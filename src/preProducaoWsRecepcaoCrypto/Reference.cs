namespace efinanceira.preProducaoWsRecepcaoCrypto
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ReceberLoteEventoCriptoCompletedEventHandler(object sender, ReceberLoteEventoCriptoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.9221.0")]
    public delegate void ReceberLoteEventoCriptoGZipCompletedEventHandler(object sender, ReceberLoteEventoCriptoGZipCompletedEventArgs e);
}
