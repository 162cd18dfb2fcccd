namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\proprietario.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class proprietario : dataset_relatorio
    {
        public proprietario() : base("codigo", "nome_declarante", "nome_declarado", "tpni", "numni", "numnif", "paisnif", "nome", "dtnasc", "endereco", "paisend", "paisres", "paisnac", "reporta") { }
    }
}
