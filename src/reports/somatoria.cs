using CrystalDecisions.CrystalReports.Engine;

namespace efinanceira.reports
{
    /// <summary>Report class of reports\somatoria.rpt (the .rpt layout itself is not in the tree).</summary>
    public class somatoria : ReportClass
    {
    }
}
