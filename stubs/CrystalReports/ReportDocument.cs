/*
 * Stand-in for CrystalDecisions.CrystalReports.Engine (ReportDocument, ReportClass) of the Crystal
 * Reports runtime, a Windows report renderer that is not rebuilt. No .rpt file is shipped, so Load only
 * records the path; SetDataSource keeps the data set the report was given, which CrystalReportViewer shows.
 */
using System.ComponentModel;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        public string FileName { get; private set; }
        public DataSet DataSource { get; private set; }

        public virtual void Load(string fileName)
        {
            FileName = fileName;
        }

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }
    }

    /// <summary>Base of the report classes generated from a .rpt.</summary>
    public class ReportClass : ReportDocument
    {
    }
}
