/*
 * Maintains the beneficiario records of one declarante on top of view_padrao, using that form's
 * status, tabela, conexao, gridView and button handlers. ReloadDados loads the declarante's rows
 * into tabela and the grid, and AtualizaCampos copies the selected row into the fields. The Novo,
 * Alterar, Gravar and Excluir handlers fill dto, save or delete through dal, and write a trail
 * record through dalRastro. Typing in txtInformacao filters tabela in memory, and on exit the form
 * leaves the current record's name and id in public fields.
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
    public partial class view_beneficiario : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Filters every query and is copied into each saved dto and trail record; a null value is
        /// queried as an empty string.
        /// </summary>
        public string id_declarante;
        public string cnpj_declarante;
        /// <summary>
        /// Filled only by btnSair_Click, from the fields showing when the form closes.
        /// </summary>
        public string nome;
        public string id;

        private dto.dto_beneficiario dto;
        private bll.bll_beneficiario bll;
        private dal.dal_beneficiario dal;
        private dal_rastro dalRastro = new dal_rastro();

        /// <summary>
        /// These identify the user in each trail record written after an insert, edit or delete.
        /// </summary>
        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "BENEFICIARIO";

        #endregion

        public view_beneficiario()
        {
            InitializeComponent();

            this.dto = new dto.dto_beneficiario();
            this.bll = new bll.bll_beneficiario();
            this.dal = new dal.dal_beneficiario();
        }

        private void view_beneficiario_Load(object sender, EventArgs e)
        {
            ReloadDados();
            ConfiguraGrid();
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            base.btnNovo_Click(sender, e);
            txtCodigo.Text = funn.NewCod("beneficiario");
            txtNome.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            base.btnAlterar_Click(sender, e);
            // Keeps the code as it was before editing in Codigo_aux, alongside the code later
            // copied into Codigo.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtNome.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtNome.Text = string.Empty;
            txtCpf.Text = string.Empty;
            txtNif.Text = string.Empty;
        }

        public override void HabilitaCampos(bool acao)
        {
            txtNome.Enabled = acao;
            txtCpf.Enabled = acao;
            txtNif.Enabled = acao;
        }

        /// <summary>
        /// Assumes the grid has at least six columns from select *; column 0, which AtualizaCampos
        /// copies into txtID, and column 5 are hidden.
        /// </summary>
        private void ConfiguraGrid()
        {
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[2].HeaderText = "NOME";
            this.gridView.Columns[3].HeaderText = "CPF";
            this.gridView.Columns[4].HeaderText = "NIF";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[2].Width = 350;
            this.gridView.Columns[3].Width = 150;
            this.gridView.Columns[4].Width = 220;
            this.gridView.Columns[0].Visible = false;
            this.gridView.Columns[5].Visible = false;
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is zero or more exactly when the grid has a row; with none, the fields
            // are cleared instead of reading row indice.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                txtID.Text = gridView.Rows[indice].Cells[0].Value.ToString();
                txtCodigo.Text = gridView.Rows[indice].Cells[1].Value.ToString();
                txtNome.Text = gridView.Rows[indice].Cells[2].Value.ToString();
                txtCpf.Text = gridView.Rows[indice].Cells[3].Value.ToString();
                txtNif.Text = gridView.Rows[indice].Cells[4].Value.ToString();
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "Select * from beneficiario where id_declarante = @id_declarante order by nome";
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = this.id_declarante;
            dto.Nome = txtNome.Text;
            dto.Cpf = txtCpf.Text;
            dto.Nif = txtNif.Text;

            // A new record is saved with Id "0", and status switches to "G", which InserirDados
            // receives and the trail turns into INSERÇÃO; an edit keeps "A" and the id of the
            // loaded row.
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
            }

            // The save runs only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                // Only a positive result writes the trail, resets the buttons through the base
                // handler and reloads the grid.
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
            int resultado = -1;

            dto.Id = txtID.Text;

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // A negative result shows an error and writes no trail; otherwise the trail
                // records only "ID-" plus the id. The base handler and the reload run in both
                // cases.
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
            // Single quotes are doubled for the DataTable.Select expression, so D'Ávila gives nome
            // LIKE '%D''Ávila%'. With neither filter chosen, consulta stays empty and Select
            // returns every row.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("NOME"))
            {
                consulta = "nome LIKE '%" + texto + "%'";
            }
            if (cboFiltro.Text.Equals("CPF"))
            {
                consulta = "cpf LIKE '%" + texto + "%'";
            }
            try
            {
                // The grid gets a filtered copy, so tabela keeps all rows for the next keystroke.
                // CopyToDataTable throws when no row matches, and the catch then hides the grid.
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
            // Copied before Close so the chosen beneficiary can still be read once the form is
            // gone.
            nome = txtNome.Text;
            id = txtID.Text;
            Close();
        }
    }
}
