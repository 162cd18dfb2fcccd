/*
 * Finds, among one declarante's declarados, groups that share the key built by Chave, and lets the
 * user merge each group into its first row. CarregaDuplicados reads all declarados in id order,
 * keeps only the groups with more than one row and shows them with the id each row will end up in.
 * btnAjustar_Click works from that same grid table: it moves the child rows, deletes the extra
 * declarados and then reloads, so the grid shows what still remains.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>
    /// Declarados of the declarante registered more than once (same tipo NI + número NI, apart from the
    /// punctuation of the number): the first registered is kept, the rows of the others (movimentos, câmbio,
    /// previdência, proprietários, NIFs, países, contas no exterior, lotes) move to it, and the others are deleted.
    /// </summary>
    public partial class view_ajuste_declarado : Form
    {
        /// <summary>
        /// Set by the caller before the form loads; a null value is queried as an empty string.
        /// </summary>
        public string id_declarante = "";

        private Conexao conexao = new Conexao();
        /// <summary>
        /// Every member of each duplicated group, the kept one included, plus a manter column
        /// holding the id the group merges into.
        /// </summary>
        private DataTable duplicados = new DataTable();

        // tabelas com os registros de um declarado
        private static readonly string[] tabelas = { "movimento", "cambio", "previdencia", "proprietario", "nif", "paisresid", "paisnacionalidade", "contaexterior", "lotedeclarado" };

        public view_ajuste_declarado()
        {
            InitializeComponent();
        }

        private void view_ajuste_declarado_Load(object sender, EventArgs e)
        {
            CarregaDuplicados();
        }

        /// <summary>
        /// Only the number loses commas, dots, dashes, slashes and spaces; the tipo is just
        /// trimmed. Tipo "1" with number "123.456.789-00" gives "1|12345678900", the same key as
        /// "12345678900".
        /// </summary>
        private static string Chave(DataRow row)
        {
            return row["tpni"].ToString().Trim() + "|" + row["numni"].ToString().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
        }

        private void CarregaDuplicados()
        {
            DataTable todos = conexao.executeQueryParametros("Select id, codigo, tpni, numni, nome from declarado where id_declarante = @id_declarante order by id", "@id_declarante", id_declarante ?? "");
            duplicados = todos.Clone();
            duplicados.Columns.Add("manter");
            // GroupBy keeps each group's rows in query order, so First() is the earliest row in id
            // order, and that row is the one kept.
            foreach (var grupo in todos.Rows.Cast<DataRow>().GroupBy(Chave).Where(g => g.Count() > 1))
            {
                string mantido = grupo.First()["id"].ToString();
                foreach (DataRow row in grupo)
                {
                    DataRow nova = duplicados.Rows.Add(row.ItemArray);
                    nova["manter"] = mantido;
                }
            }
            gridView.DataSource = duplicados;
            if (gridView.Columns.Count > 5)
            {
                gridView.Columns[0].HeaderText = "ID";
                gridView.Columns[1].HeaderText = "CÓDIGO";
                gridView.Columns[2].HeaderText = "TIPO NI";
                gridView.Columns[3].HeaderText = "NÚMERO NI";
                gridView.Columns[4].HeaderText = "NOME";
                gridView.Columns[5].HeaderText = "FICA NO ID";
                gridView.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            // Kept rows have id equal to manter, so only the rows to be deleted are counted.
            lblTotal.Text = "Declarados a excluir: " + duplicados.Rows.Cast<DataRow>().Count(r => r["id"].ToString() != r["manter"].ToString());
            btnAjustar.Enabled = duplicados.Rows.Count > 0;
        }

        private void btnAjustar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Os registros dos declarados duplicados passarão para o primeiro cadastrado e os demais serão excluídos." + Environment.NewLine + "Deseja continuar?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            int erros = 0;
            // Kept rows are left out and the rest are grouped by the id they merge into, giving
            // one batch of commands per kept declarado.
            foreach (var grupo in duplicados.Rows.Cast<DataRow>().Where(r => r["id"].ToString() != r["manter"].ToString()).GroupBy(r => r["manter"].ToString()))
            {
                string[] ids = grupo.Select(r => r["id"].ToString()).ToArray();
                string mantido = "@mantido";
                // For ids 9 and 12 kept in 5, outros becomes "@p0,@p1" and valores becomes @p0, 9,
                // @p1, 12, @mantido, 5, passed as alternating names and values.
                string outros = string.Join(",", ids.Select((v, i) => "@p" + i));
                object[] valoresOutros = ids.SelectMany((v, i) => new object[] { "@p" + i, v }).ToArray();
                object[] valores = valoresOutros.Concat(new object[] { "@mantido", grupo.Key }).ToArray();

                // NIFs e países que o mantido já tem não são repetidos
                conexao.executeCommandParametros("DELETE FROM nif WHERE id_declarado IN (" + outros + ") AND numeronif IN (SELECT numeronif FROM (SELECT numeronif FROM nif WHERE id_declarado = " + mantido + ") x)", valores);
                // This is the same pruning as for nif, run before the updates so that moving rows
                // does not give the kept declarado a repeated country.
                conexao.executeCommandParametros("DELETE FROM paisresid WHERE id_declarado IN (" + outros + ") AND pais IN (SELECT pais FROM (SELECT pais FROM paisresid WHERE id_declarado = " + mantido + ") x)", valores);
                conexao.executeCommandParametros("DELETE FROM paisnacionalidade WHERE id_declarado IN (" + outros + ") AND pais IN (SELECT pais FROM (SELECT pais FROM paisnacionalidade WHERE id_declarado = " + mantido + ") x)", valores);
                // Each table in tabelas is repointed from the other ids to the kept one; a
                // negative return counts as one error and the loop goes on.
                foreach (string tabela in tabelas)
                {
                    if (conexao.executeCommandParametros("UPDATE " + tabela + " SET id_declarado = " + mantido + " WHERE id_declarado IN (" + outros + ")", valores) < 0)
                    {
                        erros++;
                    }
                }
                // The declarados are deleted only after their rows have moved, and this needs only
                // the @p parameters.
                if (conexao.executeCommandParametros("DELETE FROM declarado WHERE id IN (" + outros + ")", valoresOutros) < 0)
                {
                    erros++;
                }
            }
            if (erros > 0)
            {
                MessageBox.Show("Ajuste concluído com " + erros + " erro(s).", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Ajuste concluído.", "Declarados", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // When every group has merged, the reload leaves the grid empty and the button
            // disabled.
            CarregaDuplicados();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
