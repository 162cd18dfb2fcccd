namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\protocolo.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class protocolo : dataset_relatorio
    {
        public protocolo() : base("ideve", "cnpj", "dhproc", "tpeve", "hash", "numrec", "cdret", "descret", "ocortp", "ocorcod", "ocordesc", "nome", "numni", "anomes", "razao") { }
    }
}
