namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\somatoria.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class somatoria : dataset_relatorio
    {
        public somatoria() : base("cnpj", "razao", "data", "totcredito", "totdebito", "totcreditom", "totdebitom", "totvalultdia", "totpagacum", "totcompra", "totvenda", "tottransf", "sdIniPri", "sdIniRen", "sdFinPri", "sdFinRen", "totContri", "totManu", "totPartPf", "totPartPj", "totPrincipal", "totRendimento", "totIrrf", "totMensal", "totBruto", "totLiqui", "totIrrfB", "totValor") { }
    }
}
