namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\movimento.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class movimento : dataset_relatorio
    {
        public movimento() : base("codigo", "nome_declarante", "nome_declarado", "anomes", "reportavel", "tipoconta", "subtipoconta", "tiponumconta", "numeroconta", "tiporeldecla", "nomeint", "giinint", "tpniint", "numniint", "numtitular", "dtencerramento", "nomepat", "giinpat", "cnpjpat", "totalcredito", "totaldebito", "totalcreditom", "totaldebitom", "valorultdia", "totalpagacum") { }
    }
}
