/*
 * Shows the declarados of one declarante in a grid, filters them as the user types, and returns
 * the chosen row through public fields. The caller sets id_declarante and idUser before showing
 * the form, because Load runs its queries with them. Load's select order also fixes the cell
 * indexes that Seleciona reads. Double-click and btnOk both end in Seleciona, which fills id,
 * codigo, numni and nome and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>Picks a declarado of the declarante; id stays null when the dialog is closed without a choice.</summary>
    public partial class view_pesquisa_declarado : Form
    {
        /// <summary>
        /// Read in Load to restrict the query; a null value is sent as an empty string.
        /// </summary>
        public string id_declarante = "";
        public string idUser = "";

        public string id = null;
        public string codigo = "";
        public string numni = "";
        public string nome = "";

        private Conexao conexao = new Conexao();
        /// <summary>
        /// Starts empty so the filter handler has a table before Load replaces it.
        /// </summary>
        private DataTable tabela = new DataTable();

        public view_pesquisa_declarado()
        {
            InitializeComponent();
        }

        private void view_pesquisa_declarado_Load(object sender, EventArgs e)
        {
            tabela = conexao.executeQueryParametros("Select id,codigo,tpni,numni,nome from declarado where id_declarante = @id_declarante order by nome", "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela.DefaultView;
            // Columns are generated from the query result, so formatting runs only when all five
            // columns are present.
            if (gridView.Columns.Count > 4)
            {
                gridView.Columns[0].Visible = false;
                gridView.Columns[1].HeaderText = "CÓDIGO";
                gridView.Columns[2].HeaderText = "TIPO NI";
                gridView.Columns[3].HeaderText = "NÚMERO NI";
                gridView.Columns[4].HeaderText = "NOME";
                gridView.Columns[1].Width = 80;
                gridView.Columns[2].Width = 60;
                gridView.Columns[3].Width = 130;
                gridView.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // NÚMERO NI is hidden when this user's permission value, with any "|" removed, is
                // exactly "S".
                string lgpd = conexao.executeQueryComStringRetornoParametros("Select lgpd from permissao where id_usuario = @id_usuario", 1, "@id_usuario", idUser ?? "").Replace("|", "");
                gridView.Columns[3].Visible = !lgpd.Equals("S");
            }
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            // Quotes are doubled for the filter literal, and [, % and * are bracketed so they
            // match literally. "[" is replaced first so the brackets added for % and * are not
            // escaped again: "50%" becomes "50[%]".
            string texto = txtPesquisa.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            tabela.DefaultView.RowFilter = "nome LIKE '%" + texto + "%' OR numni LIKE '%" + texto + "%'";
        }

        private void Seleciona()
        {
            if (gridView.CurrentRow != null)
            {
                // Cell indexes follow the select order id, codigo, tpni, numni, nome; the hidden
                // column 0 can still be read.
                id = gridView.CurrentRow.Cells[0].Value.ToString();
                codigo = gridView.CurrentRow.Cells[1].Value.ToString();
                numni = gridView.CurrentRow.Cells[3].Value.ToString();
                nome = gridView.CurrentRow.Cells[4].Value.ToString();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                Seleciona();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Seleciona();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
