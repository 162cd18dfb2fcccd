/*
 * Maintains the usuario table on the view_padrao screen. ReloadDados loads every row into tabela
 * and the grid, and AtualizaCampos copies the selected row into the fields. btnGravar_Click and
 * btnExcluir_Click pass a dto_usuario to dal_usuario and then reload. One dto instance is reused
 * across calls, so the Codigo_aux set in btnAlterar_Click is still there when btnGravar_Click
 * runs. Grid columns are addressed by position in the Select * result, so ConfiguraGrid,
 * AtualizaCampos and the table's column order must stay in step. Typing in txtInformacao filters
 * the loaded rows in memory.
 */
using efinanceira.classe;
using System;
using System.Data;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_usuario : view_padrao
    {
        #region VARIAVEIS
        private dto.dto_usuario dto;
        private bll.bll_usuario bll;
        private dal.dal_usuario dal;
        private Crypt crypt = new Crypt();
        #endregion

        public view_usuario()
        {
            InitializeComponent();

            this.dto = new dto.dto_usuario();
            this.bll = new bll.bll_usuario();
            this.dal = new dal.dal_usuario();
        }

        private void view_usuario_Load(object sender, EventArgs e)
        {
            ReloadDados();
            ConfiguraGrid();
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            base.btnNovo_Click(sender, e);
            // The base handler runs first. Then a new control code comes from funn.NewCod, renova
            // defaults to 0 (no expiry), and the change-on-next-access box starts checked.
            txtCodigo.Text = funn.NewCod("usuario");
            txtRenova.Text = "0";
            chkTroca.Checked = true;
            txtNome.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            base.btnAlterar_Click(sender, e);
            // Records the code of the row being edited in the shared dto before editing starts.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtNome.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtNome.Text = string.Empty;
            txtSenha.Text = string.Empty;
            txtDtini.Text = string.Empty;
            txtDtfim.Text = string.Empty;
            txtRenova.Text = string.Empty;
            txtDtvenc.Text = string.Empty;
            chkAdmin.Checked = false;
            chkTroca.Checked = false;
            chkAD.Checked = false;
        }

        /// <summary>
        /// txtCodigo, txtDtvenc and the hidden txtID are never enabled. The code comes from NewCod
        /// or the grid, and the expiry is computed in btnGravar_Click.
        /// </summary>
        public override void HabilitaCampos(bool acao)
        {
            txtNome.Enabled = acao;
            txtSenha.Enabled = acao;
            txtDtini.Enabled = acao;
            txtDtfim.Enabled = acao;
            txtRenova.Enabled = acao;
            chkAdmin.Enabled = acao;
            chkTroca.Enabled = acao;
            chkAD.Enabled = acao;
        }

        private void ConfiguraGrid()
        {
            // Indexes follow the column order of Select * from usuario, so the table needs at
            // least 14 columns or these lines throw. Column 0 (the id), column 3 (the stored
            // password) and columns 11 to 13 are hidden.
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[2].HeaderText = "NOME USUÁRIO";
            this.gridView.Columns[4].HeaderText = "VALIDADE INICIAL";
            this.gridView.Columns[5].HeaderText = "VALIDADE FINAL";
            this.gridView.Columns[6].HeaderText = "ADMIN";
            this.gridView.Columns[7].HeaderText = "RENOVA (DIAS)";
            this.gridView.Columns[8].HeaderText = "TROCA SENHA";
            this.gridView.Columns[9].HeaderText = "VENCIMENTO SENHA";
            this.gridView.Columns[10].HeaderText = "AD";

            this.gridView.Columns[2].Width = 250;
            this.gridView.Columns[0].Visible = false;
            this.gridView.Columns[3].Visible = false;
            this.gridView.Columns[11].Visible = false;
            this.gridView.Columns[12].Visible = false;
            this.gridView.Columns[13].Visible = false;
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount minus one is 0 or more only when the grid has a row; otherwise the fields
            // are cleared. A flag box is checked only for the exact value "S".
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                txtID.Text = gridView.Rows[indice].Cells[0].Value.ToString();
                txtCodigo.Text = gridView.Rows[indice].Cells[1].Value.ToString();
                txtNome.Text = gridView.Rows[indice].Cells[2].Value.ToString();
                // dal_usuario encrypts the password on every save, so the form holds it in plain text.
                txtSenha.Text = crypt.Decrypt(gridView.Rows[indice].Cells[3].Value.ToString());
                txtDtini.Text = gridView.Rows[indice].Cells[4].Value.ToString();
                txtDtfim.Text = gridView.Rows[indice].Cells[5].Value.ToString();
                chkAdmin.Checked = gridView.Rows[indice].Cells[6].Value.ToString().Equals("S");
                txtRenova.Text = gridView.Rows[indice].Cells[7].Value.ToString();
                chkTroca.Checked = gridView.Rows[indice].Cells[8].Value.ToString().Equals("S");
                txtDtvenc.Text = gridView.Rows[indice].Cells[9].Value.ToString();
                chkAD.Checked = gridView.Rows[indice].Cells[10].Value.ToString().Equals("S");
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            tabela = conexao.executeQuery("Select * from usuario order by nome_usuario");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            int resultado = -1;
            int renova;
            // A blank or non-numeric entry leaves renova at 0, which means no expiry. With 45, a
            // save today sets the expiry 45 days ahead.
            int.TryParse(txtRenova.Text.Trim(), out renova);

            dto.Codigo = txtCodigo.Text;
            dto.Nome_usuario = txtNome.Text.Trim();
            dto.Senha = txtSenha.Text.Trim();
            dto.Dtini = txtDtini.Text;
            dto.Dtfim = txtDtfim.Text;
            dto.Admin = chkAdmin.Checked ? "S" : "N";
            dto.Renova = renova.ToString();
            dto.Troca = chkTroca.Checked ? "S" : "N";
            dto.Ad = chkAD.Checked ? "S" : "N";

            // A new record reaches dal_usuario with status "G".
            if (status == "N")
            {
                status = "G";
            }

            // The password expires renova days after this save; renova 0: it does not expire.
            dto.Dtvenc = renova == 0 ? "99/99/9999" : DateTime.Now.AddDays(renova).ToString("dd/MM/yyyy");
            // The row id is sent only when status is "A"; in every other case it is empty.
            dto.Id = status == "A" ? this.txtID.Text : "";

            // ValidaDados returns true when the data is invalid. Only false reaches
            // dal_usuario.InserirDados.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                if (resultado > 0)
                {
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
                else
                {
                    MessageBox.Show("Erro ao gravar o usuário!", "Erro!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A negative result shows an error, but the base handler and the reload still run.
                // A result of 0 shows no message.
                resultado = dal.ExcluirDados(dto);
                if (resultado < 0)
                {
                    MessageBox.Show("Erro ao excluir o registro!", "Erro!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";

            // Doubling single quotes keeps the text valid inside the DataTable.Select string
            // literal; for example, d'a becomes d''a.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            // With any other filter the expression stays empty, and Select returns every row.
            if (cboFiltro.Text.Equals("NOME USUÁRIO"))
            {
                consulta = "nome_usuario LIKE '%" + texto + "%'";
            }
            // CopyToDataTable throws when no row matches, so the catch hides the grid instead of
            // showing it empty. A pattern that Select rejects also lands in the catch.
            try
            {
                gridView.DataSource = (tabela.Select(consulta).CopyToDataTable());
                ConfiguraGrid();
                this.gridView.Visible = true;
            }
            catch (Exception)
            {
                this.gridView.Visible = false;
                ConfiguraGrid();
            }
        }
    }
}
