namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\cambio.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class cambio : dataset_relatorio
    {
        public cambio() : base("codigo", "anomes", "nome_declarante", "nome_declarado", "totalcompra", "totalvenda", "totaltransf") { }
    }
}
