namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\declarado.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class declarado : dataset_relatorio
    {
        public declarado() : base("codigo", "nome_declarante", "tpni", "numni", "tpdecla", "numnif", "paisnif", "nome", "dtnasc", "endereco", "paisend", "paisres", "paisnac") { }
    }
}
