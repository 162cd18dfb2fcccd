/*
 * Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer of the Crystal Reports runtime.
 * It does not lay out a report: it shows the tables of the ReportDocument's data source in a grid
 * (one tab per table), under a bar naming the report, so a person sees the rows the report was given.
 */
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None
    }

    public class CrystalReportViewer : Control
    {
        private readonly Label barra = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
        private readonly TabControl abas = new TabControl { Dock = DockStyle.Fill };
        private object reportSource;
        private bool displayToolbar = true;

        public CrystalReportViewer()
        {
            Controls.Add(abas);
            Controls.Add(barra);
        }

        public int ActiveViewIndex { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public bool DisplayToolbar
        {
            get { return displayToolbar; }
            set { displayToolbar = value; barra.Visible = value; }
        }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; Mostra(value as ReportDocument); }
        }

        private void Mostra(ReportDocument rel)
        {
            abas.TabPages.Clear();
            barra.Text = rel == null ? "" : System.IO.Path.GetFileName((rel.FileName ?? "").Replace('\\', '/'));
            if (rel == null || rel.DataSource == null) return;
            foreach (System.Data.DataTable t in rel.DataSource.Tables)
            {
                var pagina = new TabPage(t.TableName + " (" + t.Rows.Count + ")");
                pagina.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = t, ReadOnly = true, AllowUserToAddRows = false });
                abas.TabPages.Add(pagina);
            }
        }
    }
}
