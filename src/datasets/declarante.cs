namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\declarante.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class declarante : dataset_relatorio
    {
        public declarante() : base("cnpj", "nome", "codigo", "giin", "endereco", "municipio", "uf", "pais", "paisres") { }
    }
}
