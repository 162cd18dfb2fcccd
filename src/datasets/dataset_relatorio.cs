using System.Data;

namespace efinanceira.datasets
{
    /// <summary>
    /// Base of the typed datasets the reports are given: one table named "DataTable" whose columns,
    /// all text, are in the order the code writes them (some readers take them by position).
    /// </summary>
    public class dataset_relatorio : DataSet
    {
        public DataTable DataTable { get; private set; }

        protected dataset_relatorio(params string[] colunas)
        {
            DataSetName = GetType().Name;
            DataTable = new DataTable("DataTable");
            foreach (string coluna in colunas)
                DataTable.Columns.Add(coluna, typeof(string));
            Tables.Add(DataTable);
        }
    }
}
