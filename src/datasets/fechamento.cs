namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\fechamento.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class fechamento : dataset_relatorio
    {
        public fechamento() : base("semestre", "ano", "nome_declarante", "situacao", "reportarcrs", "reportarfatca") { }
    }
}
