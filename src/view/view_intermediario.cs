/*
 * Edits the records tied to one declarant and binds them to the grid inherited from view_padrao.
 * On load it checks permission, fills the state combo, queries the rows whose id_declarante
 * matches and sets up the grid. The base class's buttons call back into the overridden hooks here:
 * clearing, enabling and filling the fields, reloading, and the new, edit, save and delete
 * handlers. Saves and deletes go through dal after bll validation, and each successful one writes
 * an audit row through dalRastro. The search box filters the in-memory tabela that ReloadDados
 * last loaded, without querying the database again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.dal;
using efinanceira.dto;

namespace efinanceira.view
{
    public partial class view_intermediario : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Set by the caller before the form is shown; ReloadDados filters on id_declarante and
        /// btnGravar_Click copies both values into the saved record and the audit row.
        /// </summary>
        public string id_declarante;
        public string nome_declarante;

        /// <summary>
        /// One dto instance is reused by edit, save and delete, so Codigo_aux set in
        /// btnAlterar_Click is still on it when btnGravar_Click runs.
        /// </summary>
        private dto.dto_intermediario dto;
        private bll.bll_intermediario bll;
        private dal.dal_intermediario dal;
        private dal_rastro dalRastro = new dal_rastro();

        /// <summary>
        /// Used for every permission check and audit row.
        /// </summary>
        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "INTERMEDIARIO";

        #endregion

        public view_intermediario()
        {
            InitializeComponent();

            this.dto = new dto.dto_intermediario();
            this.bll = new bll.bll_intermediario();
            this.dal = new dal.dal_intermediario();
        }

        /// <summary>
        /// Without permission "node5" the form closes before anything is loaded. CarregaUF must
        /// fill cboUF before any row is shown, because AtualizaCampos looks the state up with
        /// FindStringExact.
        /// </summary>
        private void view_intermediario_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node5"))
            {
                this.Close();
                return;
            }
            CarregaUF(cboUF);
            ReloadDados();
            ConfiguraGrid();
        }

        /// <summary>
        /// The dialog is modal, so cod_ret is read only after it closes, and whatever it holds then
        /// replaces the country text.
        /// </summary>
        private void btnPesqPais_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPais.Text = view.cod_ret;
        }

        private void btnPesqPaisRes_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisRes.Text = view.cod_ret;
        }

        /// <summary>
        /// The type code is the first two characters of the item, trimmed: "1 - CPF" gives "1" and
        /// "99 - Sem NI" gives "99". The number is cleared before the mask changes. The empty-text
        /// check skips the case where LimpaCampos sets SelectedIndex to -1.
        /// </summary>
        private void cboTpNI_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!cboTpNI.Text.Equals(""))
            {
                txtNumNI.Text = "";
                if (cboTpNI.Text.Substring(0, 2).Trim().Equals("1")) //CPF
                {
                    txtNumNI.Mask = "999.999.999-99";
                }
                else if (cboTpNI.Text.Substring(0, 2).Trim().Equals("2")) //CNPJ
                {
                    txtNumNI.Mask = "99.999.999/9999-99";
                }
                else
                {
                    txtNumNI.Mask = "";
                }
            }
        }

        /// <summary>
        /// Selecting index 0 (CPF) fires cboTpNI_SelectedValueChanged, so a new record starts with
        /// the CPF mask on the number field.
        /// </summary>
        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node5_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            txtCodigo.Text = funn.NewCod("intermediario");
            cboTpNI.SelectedIndex = 0;
            txtGIIN.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node5_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Keeps the code as it was before editing, alongside the record being saved.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtGIIN.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtGIIN.Text = string.Empty;
            cboTpNI.SelectedIndex = -1;
            txtNumNI.Text = string.Empty;
            txtNome.Text = string.Empty;
            txtEndereco.Text = string.Empty;
            txtMunicipio.Text = string.Empty;
            cboUF.SelectedIndex = -1;
            txtPais.Text = string.Empty;
            txtPaisRes.Text = string.Empty;
        }

        public override void HabilitaCampos(bool acao)
        {
            txtGIIN.Enabled = acao;
            cboTpNI.Enabled = acao;
            txtNumNI.Enabled = acao;
            txtNome.Enabled = acao;
            txtEndereco.Enabled = acao;
            txtMunicipio.Enabled = acao;
            cboUF.Enabled = acao;
            btnPesqPais.Enabled = acao;
            btnPesqPaisRes.Enabled = acao;
        }

        /// <summary>
        /// Columns are addressed by position in the result of the select, as listed below. Only
        /// code, GIIN, NI number and name stay visible. This runs again after every DataSource
        /// change.
        /// </summary>
        private void ConfiguraGrid()
        {
            /* 0 id, 1 codigo, 2 id_declarante, 3 nome_declarante, 4 giin, 5 tpni, 6 numni, 7 nome, 8 endereco,
               9 municipio, 10 uf, 11 pais, 12 paisres */
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[4].HeaderText = "GIIN";
            this.gridView.Columns[6].HeaderText = "NÚMERO NI";
            this.gridView.Columns[7].HeaderText = "NOME";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[4].Width = 140;
            this.gridView.Columns[6].Width = 130;
            this.gridView.Columns[7].Width = 440;
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                this.gridView.Columns[i].Visible = i == 1 || i == 4 || i == 6 || i == 7;
            }
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is non-negative only when the grid has at least one row; otherwise the
            // fields are cleared.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                txtGIIN.Text = c[4].Value.ToString();
                // FindString matches a prefix, so a space is appended to the code: "9" becomes "9
                // ", which does not match "99 - Sem NI". Setting the type fires the handler that
                // clears txtNumNI, so the number has to be assigned after this line.
                cboTpNI.SelectedIndex = cboTpNI.FindString(c[5].Value.ToString() + " ");
                txtNumNI.Text = c[6].Value.ToString();
                txtNome.Text = c[7].Value.ToString();
                txtEndereco.Text = c[8].Value.ToString();
                txtMunicipio.Text = c[9].Value.ToString();
                cboUF.SelectedIndex = cboUF.FindStringExact(c[10].Value.ToString());
                txtPais.Text = c[11].Value.ToString();
                txtPaisRes.Text = c[12].Value.ToString();
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "";
            sql = "Select * from intermediario where id_declarante = @id_declarante order by nome";
            // The id is passed as a parameter, and a null id is sent as an empty string. The
            // result is kept in tabela, which txtInformacao_TextChanged filters.
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node5_4"))
            {
                return;
            }

            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = id_declarante;
            dto.Nome_declrante = nome_declarante;
            dto.Giin = txtGIIN.Text;
            // Stores only the code taken from the item text, as in cboTpNI_SelectedValueChanged,
            // or an empty string when no type is selected.
            dto.Tpni = cboTpNI.Text.Equals("") ? "" : cboTpNI.Text.Substring(0, 2).Trim();
            dto.Numni = txtNumNI.Text;
            dto.Nome = txtNome.Text;
            dto.Endereco = txtEndereco.Text;
            dto.Municipio = txtMunicipio.Text;
            dto.Uf = cboUF.Text;
            dto.Pais = txtPais.Text;
            dto.Paisres = txtPaisRes.Text;

            // For a new record status changes from "N" to "G" before InserirDados receives it. The
            // audit label below tests for "G" to tell an insert from an update.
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

            // The save proceeds only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                // The audit row, the base save handling and the reload run only when InserirDados
                // reports more than zero affected rows.
                if (resultado > 0)
                {
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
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
            if (!VerificaPermissao(idUser, "node5_3"))
            {
                return;
            }

            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A negative result shows an error and writes no audit row. The base handler and
                // the reload run after any confirmed delete, whether it succeeded or failed.
                resultado = dal.ExcluirDados(dto);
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

            // Single quotes are doubled for the DataTable.Select expression, so O'Brien becomes
            // O''Brien. If no filter is chosen, consulta stays empty and Select returns every row.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("NÚMERO NI"))
            {
                consulta = "numni LIKE '%" + texto + "%'";
            }
            if (cboFiltro.Text.Equals("NOME"))
            {
                consulta = "nome LIKE '%" + texto + "%'";
            }
            // CopyToDataTable throws when no rows match, so an empty result hides the grid instead
            // of showing an empty one.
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
