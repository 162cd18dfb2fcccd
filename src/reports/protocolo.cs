using CrystalDecisions.CrystalReports.Engine;

namespace efinanceira.reports
{
    /// <summary>Report class of reports\protocolo.rpt (the .rpt layout itself is not in the tree).</summary>
    public class protocolo : ReportClass
    {
    }
}
