namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\protocoloLivre.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class dadosRecibo : dataset_relatorio
    {
        public dadosRecibo() : base("datahora", "cnpj", "tipomov", "tiponi", "ni", "nome", "anomes", "situacao", "dadosprev") { }
    }
}
