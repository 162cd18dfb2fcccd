/*
 * Maintains the bank records of one declarant, built on the shared view_padrao form. ReloadDados
 * loads the declarant's rows into tabela and the grid, and AtualizaCampos copies a grid row into
 * the edit fields. The overridden save and delete handlers read the base status flag, call
 * dal_banco, and write an audit entry through dal_rastro after a change succeeds. Typing in the
 * search box filters the loaded tabela in memory and does not query again. On exit the current
 * name and id are left in public fields for the opener.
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
    public partial class view_banco : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// ReloadDados reads this when the form loads, so it must be set before the form is shown.
        /// A null value is treated as an empty string in the query.
        /// </summary>
        public string id_declarante;
        public string cnpj_declarante;
        /// <summary>
        /// nome and id are filled only by btnSair_Click, for the opener to read after the form
        /// closes.
        /// </summary>
        public string nome;
        public string id;

        private funcoes funcoes;
        private dto.dto_banco dto;
        private bll.bll_banco bll;
        private dal.dal_banco dal;
        private dal_rastro dalRastro = new dal_rastro();

        public bool modo_pesquisa = false;
        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "BANCO";

        #endregion

        public view_banco()
        {  
            InitializeComponent();

            this.funcoes = new funcoes();
            this.dto = new dto.dto_banco();
            this.bll = new bll.bll_banco();
            this.dal = new dal.dal_banco();
        }

        /// <summary>
        /// cod_ret is copied however the dialog was closed, so the country box takes whatever the
        /// search form left in it.
        /// </summary>
        private void btnPesquisarOrigem_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisOrigem.Text = view.cod_ret;
        }

        private void view_banco_Load(object sender, EventArgs e)
        {
            ReloadDados();
            ConfiguraGrid();
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            base.btnNovo_Click(sender, e);
            // The new code comes from funn.NewCod for the banco table. txtCodigo stays disabled,
            // so the user cannot change it.
            txtCodigo.Text = funn.NewCod("banco");
            txtNomeBanco.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            base.btnAlterar_Click(sender, e);
            // Keeps the code as it stood before editing in Codigo_aux, next to the edited value.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtNomeBanco.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtNomeBanco.Text = string.Empty;
            txtPaisOrigem.Text = string.Empty;
            txtBicBancoOrigem.Text = string.Empty;
        }

        /// <summary>
        /// txtCodigo and txtPaisOrigem are left out, so the code is never typed and the country is
        /// set only through the search button.
        /// </summary>
        public override void HabilitaCampos(bool acao)
        {
            txtNomeBanco.Enabled = acao;
            btnPesquisarOrigem.Enabled = acao;
            txtBicBancoOrigem.Enabled = acao;
        }


        /// <summary>
        /// Assumes at least six columns, ordered id, code, name, country, BIC and one more hidden
        /// column. This form calls it again after every DataSource assignment.
        /// </summary>
        private void ConfiguraGrid()
        {
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[2].HeaderText = "NOME BANCO";
            this.gridView.Columns[3].HeaderText = "PAIS ORIGEM";
            this.gridView.Columns[4].HeaderText = "BIC BANCO";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[2].Width = 350;
            this.gridView.Columns[3].Width = 100;
            this.gridView.Columns[4].Width = 270;
            this.gridView.Columns[0].Visible = false;
            this.gridView.Columns[5].Visible= false;
       }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is zero or more only when the grid has a row. With an empty grid every
            // field is cleared instead.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                txtID.Text = gridView.Rows[indice].Cells[0].Value.ToString();
                txtCodigo.Text = gridView.Rows[indice].Cells[1].Value.ToString();
                txtNomeBanco.Text = gridView.Rows[indice].Cells[2].Value.ToString();
                txtPaisOrigem.Text = gridView.Rows[indice].Cells[3].Value.ToString();
                txtBicBancoOrigem.Text = gridView.Rows[indice].Cells[4].Value.ToString();
            }
            else
            {
                txtID.Text = string.Empty;
                txtCodigo.Text = string.Empty;
                txtNomeBanco.Text = string.Empty;
                txtPaisOrigem.Text = string.Empty;
                txtBicBancoOrigem.Text = string.Empty;
            }
        }

        public override void ReloadDados()
        {
            String sql = "";
            // Quotes in id_declarante are doubled to keep it inside the literal. Rows come back
            // sorted by bank name.
            sql = "Select * from banco where id_declarante = '" + (id_declarante ?? "").Replace("'", "''") + "' order by nomeBanco";
            tabela = conexao.executeQuery(sql);
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            int indice = -1;
            int resultado = -1;
            int linhas = this.gridView.Rows.Count - 1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = this.id_declarante;
            dto.NomeBanco = txtNomeBanco.Text;
            dto.PaisOrigem = txtPaisOrigem.Text;
            dto.BicBanco = txtBicBancoOrigem.Text;
          
            if (status == "N")
            {
                // A new id is the last row's id plus one. If that row holds id 7, the new record
                // gets 8. An empty grid starts at 1.
                if (this.gridView.Rows.Count > 0)
                {
                    indice = Convert.ToInt32(gridView.Rows[linhas].Cells[0].Value.ToString()) + 1;
                }
                else
                {
                    if (this.gridView.Rows.Count == 0)
                    {
                        indice = 1;
                    }
                    else
                    {
                        indice = 0;
                    }
                }

                dto.Id = indice.ToString();
                // Status turns from N to G before the save. InserirDados therefore receives G for
                // an insert and A for an update, and the audit text below is chosen from the same
                // value.
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
                status = "A";
            }

            // The save goes ahead only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                // A positive result marks success. Only then is the audit row written, the base
                // save handler run and the grid reloaded.
                if (resultado > 0)
                {
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    rastro.Registro =funn.GetValuesProp(dto);
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                    base.btnGravar_Click(sender, e);
                    ReloadDados();


                }

            }

        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (System.Windows.Forms.MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // A negative result shows an error. Otherwise the audit entry records the id, for
                // example ID-12. The base handler and the reload run after any confirmed attempt.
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

            // Quotes are doubled for DataTable filter syntax: typing O'B gives nomeBanco LIKE
            // '%O''B%'. If cboFiltro holds neither option, the filter stays empty and Select
            // returns every row.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("NOME BANCO"))
            {
                consulta = "nomeBanco LIKE '%" + texto + "%'";
            }
            if (cboFiltro.Text.Equals("BIC BANCO"))
            {
                consulta = "bicBanco LIKE '%" + texto + "%'";
            }
            try
            {
                // CopyToDataTable throws when no row matches, so the catch hides the grid.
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
            nome = txtNomeBanco.Text;
            id = txtID.Text;  
            Close();
        }
    }
}
