/*
 * Maintains declarante records on a Windows Forms screen built on view_padrao. The grid lists the
 * declarante table, and picking a row copies its cells, by position, into the edit controls. Save
 * and delete send a dto_declarante through bll_declarante validation and dal_declarante
 * persistence. Every action first checks a permission node for idUser, and each successful insert,
 * change or delete writes an audit row through dal_rastro. The inherited status value ("N" or "A")
 * decides between insert and update, and every write ends by reloading the table and reconfiguring
 * the grid.
 */
using System;
using efinanceira.dal;
using efinanceira.dto;
using System.Data;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_declarante : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Set to the current record's ID in btnSair_Click just before closing, so a caller can
        /// read it after the form closes.
        /// </summary>
        public string id_declarante = "";
        /// <summary>
        /// When not null or empty, the load handler selects the grid row whose CNPJ column equals
        /// this value exactly.
        /// </summary>
        public string cnpj_declarante = "";

        /// <summary>
        /// Reused by save and delete; each one overwrites the fields it needs before passing the
        /// dto on.
        /// </summary>
        private dto.dto_declarante dto;
        private bll.bll_declarante bll;
        private dal.dal_declarante dal;
        private dal_rastro dalRastro = new dal_rastro();

        /// <summary>
        /// Checked against every permission node and stored in each audit row, together with
        /// nomeUser and modulo.
        /// </summary>
        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "DECLARANTE";

        #endregion

        public view_declarante()
        {
            InitializeComponent();

            this.dto = new dto.dto_declarante();
            this.bll = new bll.bll_declarante();
            this.dal = new dal.dal_declarante();
        }

        private void view_declarante_Load(object sender, EventArgs e)
        {
            // Permission node1 gates the whole screen; without it the form closes before any data
            // is loaded.
            if (!VerificaPermissao(idUser, "node1"))
            {
                this.Close();
                return;
            }
            CarregaUF(cboUF);
            ReloadDados();
            ConfiguraGrid();

            // abre no declarante do login, quando houver
            for (int i = 0; i < gridView.RowCount; i++)
            {
                // Column 2 holds the CNPJ and the comparison is exact, so formatted and
                // unformatted values do not match. The loop never stops early, so with duplicate
                // CNPJs the last matching row is the one left selected.
                if (!(cnpj_declarante ?? "").Equals("") && gridView.Rows[i].Cells[2].Value.ToString().Equals(cnpj_declarante))
                {
                    // Column 1 is used because ConfiguraGrid hides column 0, and WinForms will not
                    // make a hidden cell current.
                    gridView.CurrentCell = gridView.Rows[i].Cells[1];
                    AtualizaCampos(i);
                }
            }
        }

        private void btnPesqPais_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            // The field takes cod_ret unconditionally, so it is overwritten however the dialog was
            // closed; the other two search buttons behave the same way.
            txtPais.Text = view.cod_ret;
        }

        private void btnPesqPaisRes_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisRes.Text = view.cod_ret;
        }

        private void btnPesqPaisNIF_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisNIF.Text = view.cod_ret;
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node1_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            // The code comes from funn.NewCod for the declarante table; the ID is only known after
            // the save.
            txtCodigo.Text = funn.NewCod("declarante");
            txtCNPJ.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node1_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Captured when editing starts, so it holds the code as loaded, not any later edit.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtCNPJ.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtCNPJ.Text = string.Empty;
            txtGIIN.Text = string.Empty;
            txtNome.Text = string.Empty;
            txtEndereco.Text = string.Empty;
            txtMunicipio.Text = string.Empty;
            // Index -1 clears a combo box's selection, as for the four combo boxes below.
            cboUF.SelectedIndex = -1;
            txtCEP.Text = string.Empty;
            txtPais.Text = string.Empty;
            txtPaisRes.Text = string.Empty;
            txtCategoria.Text = string.Empty;
            txtNumNIF.Text = string.Empty;
            txtPaisNIF.Text = string.Empty;
            txtTpNIF.Text = string.Empty;
            cboIndCRS.SelectedIndex = -1;
            cboIndFATCA.SelectedIndex = -1;
            cboTipoEntidade.SelectedIndex = -1;
            cboTipoEndereco.SelectedIndex = -1;
        }

        /// <summary>
        /// txtID, txtCodigo, txtPais, txtPaisRes and txtPaisNIF are left out of this toggle; only
        /// the three country search buttons follow acao.
        /// </summary>
        public override void HabilitaCampos(bool acao)
        {
            txtCNPJ.Enabled = acao;
            txtGIIN.Enabled = acao;
            txtNome.Enabled = acao;
            txtEndereco.Enabled = acao;
            txtMunicipio.Enabled = acao;
            cboUF.Enabled = acao;
            txtCEP.Enabled = acao;
            btnPesqPais.Enabled = acao;
            btnPesqPaisRes.Enabled = acao;
            txtCategoria.Enabled = acao;
            txtNumNIF.Enabled = acao;
            btnPesqPaisNIF.Enabled = acao;
            txtTpNIF.Enabled = acao;
            cboIndCRS.Enabled = acao;
            cboIndFATCA.Enabled = acao;
            cboTipoEntidade.Enabled = acao;
            cboTipoEndereco.Enabled = acao;
        }

        /// <summary>
        /// Column positions follow the column order of the table returned by Select *; if that
        /// order changes, these headers and the cell indexes in AtualizaCampos all shift.
        /// </summary>
        private void ConfiguraGrid()
        {
            /* 0 id, 1 codigo, 2 cnpj, 3 giin, 4 nome, 5 endereco, 6 municipio, 7 uf, 8 pais, 9 paisres, 10 cep, 11 idxml,
               12 categoria, 13 numnif, 14 paisnif, 15 tpnif, 16 indcrs, 17 indfatca, 18 tpentidad, 19 tpendereco */
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[2].HeaderText = "CNPJ";
            this.gridView.Columns[3].HeaderText = "GIIN";
            this.gridView.Columns[4].HeaderText = "NOME";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[2].Width = 130;
            this.gridView.Columns[3].Width = 140;
            this.gridView.Columns[4].Width = 440;
            // Only columns 1 to 4 stay visible: column 0 is hidden here and the loop hides 5
            // onwards, e.g. 5 through 19 for 20 columns.
            this.gridView.Columns[0].Visible = false;
            for (int i = 5; i < this.gridView.Columns.Count; i++)
            {
                this.gridView.Columns[i].Visible = false;
            }
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount minus one is 0 or more exactly when the grid has a row; an empty grid
            // clears the fields instead.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                // Cells are read by position, and column 11 (idxml) has no edit control, so it is
                // skipped. A DBNull cell yields an empty string through ToString.
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                txtCNPJ.Text = c[2].Value.ToString();
                txtGIIN.Text = c[3].Value.ToString();
                txtNome.Text = c[4].Value.ToString();
                txtEndereco.Text = c[5].Value.ToString();
                txtMunicipio.Text = c[6].Value.ToString();
                // UF needs an exact match. The combo boxes below use FindString, a
                // case-insensitive prefix match, so a stored code such as "1" selects the first
                // item starting with "1"; no match gives -1, an empty selection.
                cboUF.SelectedIndex = cboUF.FindStringExact(c[7].Value.ToString());
                txtPais.Text = c[8].Value.ToString();
                txtPaisRes.Text = c[9].Value.ToString();
                txtCEP.Text = c[10].Value.ToString();
                txtCategoria.Text = c[12].Value.ToString();
                txtNumNIF.Text = c[13].Value.ToString();
                txtPaisNIF.Text = c[14].Value.ToString();
                txtTpNIF.Text = c[15].Value.ToString();
                cboIndCRS.SelectedIndex = cboIndCRS.FindString(c[16].Value.ToString());
                cboIndFATCA.SelectedIndex = cboIndFATCA.FindString(c[17].Value.ToString());
                cboTipoEntidade.SelectedIndex = cboTipoEntidade.FindString(c[18].Value.ToString());
                cboTipoEndereco.SelectedIndex = cboTipoEndereco.FindString(c[19].Value.ToString());
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "";
            // The full table, ordered by nome, becomes the inherited tabela, which the text filter
            // later searches in memory.
            sql = "Select * from declarante order by nome";
            tabela = conexao.executeQuery(sql);
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            // Rebinding the DataSource regenerates the columns, so headers, widths and visibility
            // have to be reapplied.
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node1_4"))
            {
                return;
            }

            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Cnpj = txtCNPJ.Text;
            dto.Giin = txtGIIN.Text;
            dto.Nome = txtNome.Text;
            dto.Endereco = txtEndereco.Text;
            dto.Municipio = txtMunicipio.Text;
            dto.Uf = cboUF.Text;
            dto.Pais = txtPais.Text;
            dto.Paisres = txtPaisRes.Text;
            dto.Cep = txtCEP.Text;
            dto.Categotia = txtCategoria.Text;
            dto.Numnif = txtNumNIF.Text;
            dto.Paisnif = txtPaisNIF.Text;
            dto.Tpnif = txtTpNIF.Text;
            dto.IndicativoCRS = cboIndCRS.Text;
            dto.IndicativoFATCA = cboIndFATCA.Text;
            dto.TipoEntidade = cboTipoEntidade.Text;
            dto.TipoEndereco = cboTipoEndereco.Text;

            // A new record gets ID "0" and status "G", the value passed to InserirDados and
            // checked below for an insert; "A" keeps the edited record's ID.
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
                status = "A";
            }

            // The save proceeds only when ValidaDados returns false; on true nothing is written.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                // Only a result above zero leads to the audit row and the reload.
                resultado = this.dal.InserirDados(dto, status);
                if (resultado > 0)
                {
                    if (status.Equals("G"))
                    {
                        // The new ID is read back as the highest id with this CNPJ, with the "|"
                        // characters removed from the returned string. This must run before the
                        // audit row so that Id_declarante is filled.
                        dto.Id = conexao.executeQueryComStringRetornoParametros("Select max(id) from declarante where cnpj = @cnpj", 1, "@cnpj", dto.Cnpj).Replace("|", "");
                    }
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    // funn.GetValuesProp builds the audit text from the dto just saved.
                    rastro.Registro = funn.GetValuesProp(dto);
                    rastro.Id_declarante = dto.Id;
                    dalRastro.InserirDados(rastro, "G");
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node1_3"))
            {
                return;
            }

            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            // Everything below, including the reload, runs only after a Yes answer.
            if (MessageBox.Show("Deseja excluir este registro?" + Environment.NewLine + "Todos os dados do declarante serão excluídos.", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // Only a negative result counts as failure; zero still writes an audit row.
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
                    rastro.Id_declarante = dto.Id;
                    dalRastro.InserirDados(rastro, "G");
                }

                // Runs after both outcomes, so the form resets and reloads even when the delete
                // failed.
                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";

            // Single quotes are doubled so the text stays inside the quoted DataTable.Select
            // literal, e.g. a'b becomes a''b.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            // With any other filter choice, consulta stays empty and Select("") returns every row.
            if (cboFiltro.Text.Equals("NOME"))
            {
                consulta = "nome LIKE '%" + texto + "%'";
            }
            if (cboFiltro.Text.Equals("CNPJ"))
            {
                consulta = "cnpj LIKE '%" + texto + "%'";
            }
            try
            {
                // Filters the in-memory tabela, not the database. CopyToDataTable throws when no
                // row matches, and the catch then hides the grid instead of showing it empty.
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

        private void btnSair_Click(object sender, EventArgs e)
        {
            id_declarante = txtID.Text;
            Close();
        }
    }
}
