namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\intermediario.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class intermediario : dataset_relatorio
    {
        public intermediario() : base("codigo", "nome_declarante", "giin", "tpni", "numni", "nome", "endereco", "municipio", "uf", "pais", "paisres") { }
    }
}
