/*
 * A Windows Forms screen for maintaining patrocinado records that belong to one declarante, and
 * for picking one of them when used as a search. On load it checks permission, then fills the grid
 * with that declarante's rows through a parameterised query. Selecting a row copies its cells into
 * the edit fields. Saving packs the fields into the dto, runs the bll check and the dal write, and
 * adds an audit entry through dal_rastro. In search mode, a double-click or Sair leaves the chosen
 * row's nome and id in public fields for the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.dal;
using efinanceira.dto;

namespace efinanceira.view
{
    public partial class view_patrocinado : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Set by the caller before the form loads; it filters the query in ReloadDados and is
        /// stamped onto every saved record and audit entry.
        /// </summary>
        public string id_declarante;
        public string nome_declarante;
        /// <summary>
        /// Output fields: btnSair_Click copies the current name and ID here before closing, so the
        /// caller can read them after ShowDialog returns.
        /// </summary>
        public string nome;
        public string id;

        private dto.dto_patrocinado dto;
        private bll.bll_patrocinado bll;
        private dal.dal_patrocinado dal;
        private dal_rastro dalRastro = new dal_rastro();

        public bool modo_pesquisa = false;
        /// <summary>
        /// Used both for the permission checks and as the user recorded in each audit entry.
        /// </summary>
        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "PATROCINADO";

        #endregion

        public view_patrocinado()
        {
            InitializeComponent();

            this.dto = new dto.dto_patrocinado();
            this.bll = new bll.bll_patrocinado();
            this.dal = new dal.dal_patrocinado();
        }

        private void view_patrocinado_Load(object sender, EventArgs e)
        {
            // Without the node4 permission the form closes before any data is loaded.
            if (!VerificaPermissao(idUser, "node4"))
            {
                this.Close();
                return;
            }
            CarregaUF(cboUF);
            ReloadDados();
            ConfiguraGrid();
            if (modo_pesquisa)
            {
                tabControl.SelectedTab = tabPage2;
            }
        }

        private void btnPesqPais_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            // The code is read only after the modal dialog has closed.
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
            if (!VerificaPermissao(idUser, "node4_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            // The new record's code comes from funn.NewCod for the patrocinado table, filled in
            // after the base handler has prepared the form.
            txtCodigo.Text = funn.NewCod("patrocinado");
            txtCNPJ.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node4_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Keeps the code as it was when editing began, before the user can change the code
            // field.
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
            // An index of -1 leaves a combo box with no selection, which here counts as empty.
            cboUF.SelectedIndex = -1;
            txtCEP.Text = string.Empty;
            txtPais.Text = string.Empty;
            txtPaisRes.Text = string.Empty;
            txtCategoria.Text = string.Empty;
            txtNumNIF.Text = string.Empty;
            txtPaisNIF.Text = string.Empty;
            txtTipoNIF.Text = string.Empty;
            cboReportarCRS.SelectedIndex = -1;
            cboReportarFATCA.SelectedIndex = -1;
            cboTipoNome.SelectedIndex = -1;
            cboTipoEndereco.SelectedIndex = -1;
        }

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
            txtTipoNIF.Enabled = acao;
            cboReportarCRS.Enabled = acao;
            cboReportarFATCA.Enabled = acao;
            cboTipoNome.Enabled = acao;
            cboTipoEndereco.Enabled = acao;
        }

        private void ConfiguraGrid()
        {
            /* 0 id, 1 codigo, 2 id_declarante, 3 nome_declarante, 4 cnpj, 5 giin, 6 nome, 7 endereco, 8 municipio, 9 uf,
               10 pais, 11 paisres, 12 cep, 13 categoria, 14 numnif, 15 paisnif, 16 tiponif, 17 reportarcrs,
               18 reportarfatca, 19 tiponome, 20 tipoendereco */
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[4].HeaderText = "CNPJ";
            this.gridView.Columns[5].HeaderText = "GIIN";
            this.gridView.Columns[6].HeaderText = "NOME";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[4].Width = 130;
            this.gridView.Columns[5].Width = 140;
            this.gridView.Columns[6].Width = 440;
            // Only columns 1 and 4 to 6 (code, CNPJ, GIIN, name) stay visible; the rest still hold
            // data that AtualizaCampos reads.
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                this.gridView.Columns[i].Visible = i == 1 || (i >= 4 && i <= 6);
            }
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is negative only when the grid has no rows, and then the fields are
            // cleared instead.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                txtCNPJ.Text = c[4].Value.ToString();
                txtGIIN.Text = c[5].Value.ToString();
                txtNome.Text = c[6].Value.ToString();
                txtEndereco.Text = c[7].Value.ToString();
                txtMunicipio.Text = c[8].Value.ToString();
                // UF needs an exact match, while the four combos below take the first item that
                // starts with the stored text. A value not found gives -1 and leaves that combo
                // empty.
                cboUF.SelectedIndex = cboUF.FindStringExact(c[9].Value.ToString());
                txtPais.Text = c[10].Value.ToString();
                txtPaisRes.Text = c[11].Value.ToString();
                txtCEP.Text = c[12].Value.ToString();
                txtCategoria.Text = c[13].Value.ToString();
                txtNumNIF.Text = c[14].Value.ToString();
                txtPaisNIF.Text = c[15].Value.ToString();
                txtTipoNIF.Text = c[16].Value.ToString();
                cboReportarCRS.SelectedIndex = cboReportarCRS.FindString(c[17].Value.ToString());
                cboReportarFATCA.SelectedIndex = cboReportarFATCA.FindString(c[18].Value.ToString());
                cboTipoNome.SelectedIndex = cboTipoNome.FindString(c[19].Value.ToString());
                cboTipoEndereco.SelectedIndex = cboTipoEndereco.FindString(c[20].Value.ToString());
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "";
            sql = "Select * from patrocinado where id_declarante = @id_declarante order by nome";
            // A null id_declarante is sent as an empty string instead of a null parameter.
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            // The layout is reapplied after each rebinding, because binding a new DataSource can
            // rebuild the grid's columns.
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node4_4"))
            {
                return;
            }

            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = id_declarante;
            dto.Nome_declrante = nome_declarante;
            dto.Cnpj = txtCNPJ.Text;
            dto.Giin = txtGIIN.Text;
            dto.Nome = txtNome.Text;
            dto.Endereco = txtEndereco.Text;
            dto.Municipio = txtMunicipio.Text;
            dto.Uf = cboUF.Text;
            dto.Pais = txtPais.Text;
            dto.Paisres = txtPaisRes.Text;
            dto.Cep = txtCEP.Text;
            dto.Categoria = txtCategoria.Text;
            dto.Numnif = txtNumNIF.Text;
            dto.Paisnif = txtPaisNIF.Text;
            dto.Tiponif = txtTipoNIF.Text;
            dto.Reportarcrs = cboReportarCRS.Text;
            dto.Reportarfatca = cboReportarFATCA.Text;
            dto.Tiponome = cboTipoNome.Text;
            dto.Tipoendereco = cboTipoEndereco.Text;

            // A new record is sent with ID "0", and status becomes "G". That value goes to
            // InserirDados and makes the audit entry read INSERÇÃO.
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                // An edit keeps the existing ID, so the write targets that row, and the audit
                // entry reads ALTERAÇÃO.
                dto.Id = this.txtID.Text;
                status = "A";
            }

            // The write runs only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                // The audit entry, the base handler and the reload all run only when InserirDados
                // reports more than zero rows.
                if (resultado > 0)
                {
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    // The audit entry stores the dto's property values as produced by
                    // funn.GetValuesProp.
                    rastro.Registro = funn.GetValuesProp(dto);
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node4_3"))
            {
                return;
            }

            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // Only a negative result counts as failure. A result of 0 is still logged as an
                // exclusion.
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
                    // Only the ID is recorded for an exclusion, unlike saves, which record all dto
                    // values.
                    rastro.Registro = "ID-" + dto.Id;
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                }

                // Once the user confirms, the base handler and the reload run whether the delete
                // succeeded or not.
                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";

            // Apostrophes are doubled so the text stays one string literal inside the
            // DataTable.Select filter expression.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            // If cboFiltro holds neither NOME nor CNPJ, consulta stays empty and Select returns
            // every row.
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
                // The grid is bound to a copy of the matching rows, while tabela keeps the full
                // list for the next filter.
                gridView.DataSource = (tabela.Select(consulta).CopyToDataTable());
                ConfiguraGrid();
                this.gridView.Visible = true;
            }
            catch (Exception)
            {
                // CopyToDataTable throws when no row matches, so an empty result hides the grid
                // instead of showing it.
                this.gridView.Visible = false;
                ConfiguraGrid();
            }
        }

        // Como pesquisa (modo_pesquisa), o duplo clique na lista escolhe o patrocinado.
        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row. The check on status lets a row be picked only
            // while no edit is under way, and AtualizaCampos runs first so btnSair_Click reads
            // that row's name and ID.
            if (modo_pesquisa && e.RowIndex >= 0 && status == "")
            {
                AtualizaCampos(e.RowIndex);
                btnSair_Click(sender, e);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            nome = txtNome.Text;
            id = txtID.Text;
            Close();
        }
    }
}
