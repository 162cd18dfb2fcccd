/*
 * Maintains the foreign-account records of one declarant. ReloadDados loads that declarant's rows
 * into the shared table and the inherited grid, and AtualizaCampos copies the selected row into
 * the fields and reloads its holder and beneficiary lists. Saving writes the account first, then
 * deletes and reinserts its holders and beneficiaries from the two side grids, then records an
 * audit entry. Lookup dialogs fill the declarado and bank fields and add holder and beneficiary
 * rows. id_declarante must be set before the form loads, because every query and every saved
 * record is filtered or stamped with it.
 */
using efinanceira.classe;
using System;
using efinanceira.dal;
using efinanceira.dto;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_conta_exterior : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Passed to each lookup dialog, written into every saved account, child row and audit
        /// entry, and used as the ReloadDados filter, where null is sent as an empty string.
        /// </summary>
        public string id_declarante;
        public string cnpj_declarante;

        /// <summary>
        /// A single instance is reused for every save and delete; each save overwrites its fields
        /// from the form.
        /// </summary>
        private dto.dto_conta_exterior dto;
        private bll.bll_conta_exterior bll;
        private dal.dal_conta_exterior dal;
        private dal_rastro dalRastro = new dal_rastro();

        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "CONTA EXTERIOR";

        #endregion

        public view_conta_exterior()
        {
            InitializeComponent();

            this.dto = new dto.dto_conta_exterior();
            this.bll = new bll.bll_conta_exterior();
            this.dal = new dal.dal_conta_exterior();
        }

        private void view_conta_exterior_Load(object sender, EventArgs e)
        {
            cboMoeda.Items.Add("");
            // Index 0 is a blank entry so that no currency can be chosen. Every other item is
            // "codigo - descricao", and both save and AtualizaCampos treat the first three
            // characters as the stored currency code.
            foreach (DataRow r in conexao.executeQuery("Select codigo,descricao from moeda order by codigo").Rows) cboMoeda.Items.Add(r[0] + " - " + r[1]);
            ReloadDados();
            ConfiguraGrid();
        }

        private void btnPesquisaDeclarado_Click(object sender, EventArgs e)
        {
            view_pesquisa_declarado pesquisa = new view_pesquisa_declarado();
            pesquisa.id_declarante = id_declarante;
            pesquisa.idUser = idUser;
            pesquisa.ShowDialog();
            // The fields change only when the dialog returns an id, so closing it without a choice
            // keeps the current declarado.
            if (pesquisa.id != null)
            {
                txtIDDecla.Text = pesquisa.id;
                txtDeclarado.Text = pesquisa.nome;
            }
        }

        private void btnPesquisaBanco_Click(object sender, EventArgs e)
        {
            view_banco pesquisa = new view_banco();
            pesquisa.modo_pesquisa = true;
            pesquisa.idUser = idUser;
            pesquisa.nomeUser = nomeUser;
            pesquisa.id_declarante = id_declarante;
            pesquisa.cnpj_declarante = cnpj_declarante;
            pesquisa.ShowDialog();
            if (!string.IsNullOrEmpty(pesquisa.id))
            {
                txtIDBanco.Text = pesquisa.id;
                txtBanco.Text = pesquisa.nome;
            }
        }

        private void btnAddTitular_Click(object sender, EventArgs e)
        {
            view_titular pesquisa = new view_titular();
            pesquisa.idUser = idUser;
            pesquisa.nomeUser = nomeUser;
            pesquisa.id_declarante = id_declarante;
            pesquisa.cnpj_declarante = cnpj_declarante;
            pesquisa.ShowDialog();
            if (!string.IsNullOrEmpty(pesquisa.id))
            {
                // Holders live only in this grid until the next save, which rewrites them all.
                gridTitulares.Rows.Add(pesquisa.id, pesquisa.nome);
            }
        }

        private void btnAddBeneficiario_Click(object sender, EventArgs e)
        {
            view_beneficiario pesquisa = new view_beneficiario();
            pesquisa.idUser = idUser;
            pesquisa.nomeUser = nomeUser;
            pesquisa.id_declarante = id_declarante;
            pesquisa.cnpj_declarante = cnpj_declarante;
            pesquisa.ShowDialog();
            if (!string.IsNullOrEmpty(pesquisa.id))
            {
                gridBeneficiarios.Rows.Add(pesquisa.id, pesquisa.nome);
            }
        }

        private void btnRemTitular_Click(object sender, EventArgs e)
        {
            if (gridTitulares.CurrentRow != null) gridTitulares.Rows.Remove(gridTitulares.CurrentRow);
        }

        private void btnRemBeneficiario_Click(object sender, EventArgs e)
        {
            if (gridBeneficiarios.CurrentRow != null) gridBeneficiarios.Rows.Remove(gridBeneficiarios.CurrentRow);
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            base.btnNovo_Click(sender, e);
            // A new control code is taken from funn.NewCod for the contaexterior table, and focus
            // moves to the declarado lookup, the first editable field.
            txtCodigo.Text = funn.NewCod("contaexterior");
            btnPesquisaDeclarado.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            base.btnAlterar_Click(sender, e);
            // Keeps the control code as it was when editing began.
            dto.Codigo_aux = this.txtCodigo.Text;
        }

        public override void LimpaCampos()
        {
            foreach (Control c in tabPage1.Controls)
            {
                if (c is TextBoxBase) c.Text = string.Empty;
                // Numeric fields are reset to the comma-decimal zero used elsewhere in this form.
                if (c is NumericBox.NumericBox) c.Text = "0,00";
            }
            cboMoeda.SelectedIndex = -1;
            gridTitulares.Rows.Clear();
            gridBeneficiarios.Rows.Clear();
        }

        public override void HabilitaCampos(bool acao)
        {
            btnPesquisaDeclarado.Enabled = acao;
            btnPesquisaBanco.Enabled = acao;
            txtTipoConta.Enabled = acao;
            txtNumeroConta.Enabled = acao;
            txtValor.Enabled = acao;
            cboMoeda.Enabled = acao;
            btnAddTitular.Enabled = acao;
            btnRemTitular.Enabled = acao;
            btnAddBeneficiario.Enabled = acao;
            btnRemBeneficiario.Enabled = acao;
        }

        private void ConfiguraGrid()
        {
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[4].HeaderText = "DECLARADO";
            this.gridView.Columns[6].HeaderText = "BANCO";
            this.gridView.Columns[7].HeaderText = "TIPO CONTA";
            this.gridView.Columns[8].HeaderText = "Nº CONTA";
            this.gridView.Columns[9].HeaderText = "VALOR";
            this.gridView.Columns[10].HeaderText = "MOEDA";

            this.gridView.Columns[0].Visible = false;
            this.gridView.Columns[2].Visible = false;
            this.gridView.Columns[3].Visible = false;
            this.gridView.Columns[5].Visible = false;
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is at least 0 only when the grid has rows; an empty grid clears the
            // form instead.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                // Cell positions follow the column layout in ConfiguraGrid: 0 id, 1 code, 3 and 4
                // declarado, 5 and 6 bank, 7 to 10 type, number, value and currency. Hidden column
                // 2 is not read.
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                txtIDDecla.Text = c[3].Value.ToString();
                txtDeclarado.Text = c[4].Value.ToString();
                txtIDBanco.Text = c[5].Value.ToString();
                txtBanco.Text = c[6].Value.ToString();
                txtTipoConta.Text = c[7].Value.ToString();
                txtNumeroConta.Text = c[8].Value.ToString();
                double valor;
                // The stored value is parsed with the current culture and shown with two decimals;
                // text that does not parse shows "0,00".
                txtValor.Text = double.TryParse(c[9].Value.ToString(), out valor) ? valor.ToString("N2") : "0,00";
                cboMoeda.SelectedIndex = -1;
                // The search starts at 1 to skip the blank item. If several items match, the last
                // one wins; if none match, the selection stays at -1.
                for (int i = 1; i < cboMoeda.Items.Count; i++)
                {
                    if (cboMoeda.Items[i].ToString().Substring(0, 3).Equals(c[10].Value.ToString())) cboMoeda.SelectedIndex = i;
                }
                string id = txtID.Text;
                gridTitulares.Rows.Clear();
                // The child lists are read from their own tables by account id, ordered by their
                // row id, so they match what the last save inserted.
                foreach (DataRow r in conexao.executeQueryParametros("Select id_titular,nome_titular from titularrerct where id_contaexterior = @id order by id", "@id", id).Rows)
                {
                    gridTitulares.Rows.Add(r[0].ToString(), r[1].ToString());
                }
                gridBeneficiarios.Rows.Clear();
                foreach (DataRow r in conexao.executeQueryParametros("Select id_beneficiario,nome_beneficiario from beneficiariorerct where id_contaexterior = @id order by id", "@id", id).Rows)
                {
                    gridBeneficiarios.Rows.Add(r[0].ToString(), r[1].ToString());
                }
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "Select * from contaexterior where id_declarante = @id_declarante order by nome_declarado";
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            // tabela keeps the full unfiltered result, which txtInformacao_TextChanged filters in
            // memory without querying again.
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            long resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = this.id_declarante;
            dto.Id_declarado = txtIDDecla.Text;
            dto.Nome_declarado = txtDeclarado.Text;
            dto.Id_banco = txtIDBanco.Text;
            dto.Nome_banco = txtBanco.Text;
            dto.Tipoconta = txtTipoConta.Text;
            dto.Numeroconta = txtNumeroConta.Text;
            double valor;
            // Text that does not parse is saved as 0.
            dto.Valor = double.TryParse(txtValor.Text, out valor) ? valor : 0;
            // Both the blank item (index 0) and no selection (-1) save an empty currency.
            dto.Moeda = cboMoeda.SelectedIndex > 0 ? cboMoeda.Text.Substring(0, 3) : "";

            // A new record goes to the data layer with id "0" and status "G". From here on, "G"
            // means insert and "A" means update, both for InserirDados and for the audit label.
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
            }

            // The save goes ahead only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                // A positive result means success. On insert it is also the new row id, which the
                // child rows must reference.
                resultado = this.dal.InserirDados(dto, status);
                if (resultado > 0)
                {
                    if (status.Equals("G"))
                    {
                        dto.Id = resultado.ToString();
                    }
                    // The children are replaced as a whole: every existing holder and beneficiary
                    // is deleted, then each grid row is inserted again. This must follow the id
                    // assignment above, or a new account's children would be linked to id 0.
                    dal.RemoveTitulares(dto);
                    dal.RemoveBeneficiarios(dto);
                    foreach (DataGridViewRow r in gridTitulares.Rows)
                    {
                        dal.InserirTitular(new dto_titular { Id_declarante = id_declarante, Id = r.Cells[0].Value.ToString(), Nome = r.Cells[1].Value.ToString() }, dto.Id);
                    }
                    foreach (DataGridViewRow r in gridBeneficiarios.Rows)
                    {
                        dal.InserirBeneficiario(new dto_beneficiario { Id_declarante = id_declarante, Id = r.Cells[0].Value.ToString(), Nome = r.Cells[1].Value.ToString() }, dto.Id);
                    }

                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    // The audit entry stores the property values of the saved dto, built by
                    // funn.GetValuesProp.
                    rastro.Registro = funn.GetValuesProp(dto);
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                    // The base handler finishes the save state, then ReloadDados refreshes the
                    // grid so it shows the stored row.
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Id_declarante = id_declarante;

            // Nothing is deleted or logged unless the user confirms.
            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // A negative result shows an error and writes no audit entry. The base handler and
                // the reload below still run in both cases.
                if (resultado < 0)
                {
                    MessageBox.Show("Erro ao excluir o registro!", "Erro!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = "EXCLUSÃO";
                    rastro.Registro = "ID-" + dto.Id;
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                }

                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";
            // Single quotes are doubled because the text is placed inside a quoted literal of a
            // DataTable.Select expression.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("DECLARADO"))
            {
                consulta = "nome_declarado LIKE '%" + texto + "%'";
            }
            // Any other filter choice leaves the expression empty, which selects all rows.
            if (cboFiltro.Text.Equals("BANCO"))
            {
                consulta = "nome_banco LIKE '%" + texto + "%'";
            }
            try
            {
                // The grid is bound to a copy, so tabela stays complete for the next keystroke.
                // CopyToDataTable throws when no rows match, and the catch then hides the grid.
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
