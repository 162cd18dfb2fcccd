/*
 * Lists the countries of the pais table, filters them as the user types, and returns the chosen
 * code in cod_ret. Double-click and btnOk, which Enter also triggers, go through Seleciona; it
 * sets cod_ret and closes with DialogResult.OK. btnSair, which Esc also triggers, clears cod_ret
 * before closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>Picks a country of the table pais; cod_ret is its code ("" when closed without a choice).</summary>
    public partial class view_pesquisa_pais : Form
    {
        public string cod_ret = "";

        private Conexao conexao = new Conexao();
        private DataTable tabela = new DataTable();

        public view_pesquisa_pais()
        {
            InitializeComponent();
        }

        private void view_pesquisa_pais_Load(object sender, EventArgs e)
        {
            tabela = conexao.executeQuery("Select codigo, descricao from pais order by descricao");
            gridView.DataSource = tabela.DefaultView;
            // Both generated columns must exist before they are formatted.
            if (gridView.Columns.Count > 1)
            {
                gridView.Columns[0].HeaderText = "CÓDIGO";
                gridView.Columns[1].HeaderText = "PAÍS";
                gridView.Columns[0].Width = 80;
                gridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            string texto = txtPesquisa.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            // Codes match only from their start, while names match anywhere: "10" finds a code
            // beginning with 10 or a name containing 10.
            tabela.DefaultView.RowFilter = "codigo LIKE '" + texto + "%' OR descricao LIKE '%" + texto + "%'";
        }

        private void Seleciona()
        {
            if (gridView.CurrentRow != null)
            {
                // Column 0 is codigo, following the select order.
                cod_ret = gridView.CurrentRow.Cells[0].Value.ToString();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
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
            cod_ret = "";
            Close();
        }
    }
}
