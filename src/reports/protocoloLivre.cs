using CrystalDecisions.CrystalReports.Engine;

namespace efinanceira.reports
{
    /// <summary>Report class of reports\protocoloLivre.rpt (the .rpt layout itself is not in the tree).</summary>
    public class protocoloLivre : ReportClass
    {
    }
}
