namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\protocoloConsulta.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class protocoloConsulta : dataset_relatorio
    {
        public protocoloConsulta() : base("datahora", "cnpj", "tipo", "info") { }
    }
}
