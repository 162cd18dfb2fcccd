namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\patrocinado.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class patrocinado : dataset_relatorio
    {
        public patrocinado() : base("codigo", "nome_declarante", "cnpj", "giin", "nome", "endereco", "municipio", "uf", "pais", "paisres") { }
    }
}
