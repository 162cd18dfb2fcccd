using CrystalDecisions.CrystalReports.Engine;

namespace efinanceira.reports
{
    /// <summary>Report class of reports\protocoloConsulta.rpt (the .rpt layout itself is not in the tree).</summary>
    public class protocoloConsulta : ReportClass
    {
    }
}
