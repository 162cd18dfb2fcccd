/*
 * Maintains the abertura records of one declarante in a grid-and-form screen built on view_padrao.
 * ReloadDados loads that declarante's rows into the inherited tabela and the grid, and
 * AtualizaCampos copies the selected row into the controls by column position. On save,
 * btnGravar_Click copies the controls into a dto, checks it with bll, writes it through dal and
 * records a trail entry with dal_rastro. Each action first calls VerificaPermissao with its own
 * node key, so the opener must set idUser, id_declarante and nome_declarante before the form
 * loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.dal;
using efinanceira.dto;

namespace efinanceira.view
{
    public partial class view_abertura : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Filters the query in ReloadDados and is copied into every saved dto and trail entry; a
        /// null value is sent as an empty string, so the query only matches rows whose
        /// id_declarante is empty.
        /// </summary>
        public string id_declarante;
        public string nome_declarante;

        /// <summary>
        /// One dto instance is reused for every save and delete, so only the fields assigned in
        /// each handler are refreshed; Codigo_aux keeps the last value set by btnAlterar_Click.
        /// </summary>
        private dto.dto_abertura dto;
        private bll.bll_abertura bll;
        private dal.dal_abertura dal;
        private dal_rastro dalRastro = new dal_rastro();

        public string idUser = "";
        public string nomeUser = "";
        /// <summary>
        /// Written into every trail entry as the module name.
        /// </summary>
        public string modulo = "ABERTURA";

        #endregion

        public view_abertura()
        {
            InitializeComponent();

            this.dto = new dto.dto_abertura();
            this.bll = new bll.bll_abertura();
            this.dal = new dal.dal_abertura();
        }

        private void view_abertura_Load(object sender, EventArgs e)
        {
            // Returning right after Close keeps the grid from being loaded and configured for a
            // form that is closing.
            if (!VerificaPermissao(idUser, "node2"))
            {
                this.Close();
                return;
            }
            // ReloadDados binds the grid first so that the columns exist before ConfiguraGrid
            // indexes them by position.
            CarregaUF(cboUf, cboUfInfo);
            ReloadDados();
            ConfiguraGrid();
        }

        private void chkPrevidencia_CheckedChanged(object sender, EventArgs e)
        {
            // The combo also depends on chkPrevidencia.Enabled, so loading a checked record while
            // the fields are locked does not make the type editable.
            cboTipoPrevidencia.Enabled = chkPrevidencia.Enabled && chkPrevidencia.Checked;
            if (!chkPrevidencia.Checked)
            {
                // Clearing the selection leaves cboTipoPrevidencia.Text empty, which matches the
                // blank type that btnGravar_Click stores when the box is unchecked.
                cboTipoPrevidencia.SelectedIndex = -1;
            }
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node2_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            txtCodigo.Text = funn.NewCod("abertura");
            cboSemestre.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node2_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Records the code as it stood when editing began, before the user can change any
            // field.
            dto.Codigo_aux = this.txtCodigo.Text;
            cboSemestre.Focus();
        }

        public override void LimpaCampos()
        {
            // Only direct children of tabPage1 are visited, so controls inside nested containers
            // or on other tabs keep their values.
            foreach (Control c in tabPage1.Controls)
            {
                if (c is TextBoxBase)
                {
                    c.Text = string.Empty;
                }
                if (c is ComboBox)
                {
                    ((ComboBox)c).SelectedIndex = -1;
                }
            }
            // Unchecking fires chkPrevidencia_CheckedChanged, which also clears
            // cboTipoPrevidencia; nothing fires if the box was already unchecked.
            chkPrevidencia.Checked = false;
        }

        public override void HabilitaCampos(bool acao)
        {
            foreach (Control c in tabPage1.Controls)
            {
                // txtID and txtCodigo stay disabled, so their values only ever come from the grid
                // or from btnNovo_Click.
                if (c != txtID && c != txtCodigo && (c is TextBoxBase || c is ComboBox || c is CheckBox))
                {
                    c.Enabled = acao;
                }
            }
            // The loop above enables every combo, cboTipoPrevidencia included, so this line
            // restores the rule that the type is editable only while the box is checked.
            cboTipoPrevidencia.Enabled = acao && chkPrevidencia.Checked;
        }

        /// <summary>
        /// Indexes columns by position, so it depends on the column order that "Select * from
        /// abertura" returns, as listed in the block comment.
        /// </summary>
        private void ConfiguraGrid()
        {
            /* 0 id, 1 codigo, 2 id_declarante, 3 nome_declarante, 4 semestre, 5 ano, 6 cpf, 7 nome, 8 setor, 9 ddd,
               10 telefone, 11 ramal, 12 logradouro, 13 numero, 14 complemento, 15 bairro, 16 cep, 17 municipio, 18 uf,
               19 cpfR, 20 setorR, 21 dddR, 22 telefoneR, 23 ramalR, 24 cpfinfo, 25 nomeinfo, 26 setorinfo, 27 dddinfo,
               28 telefoneinfo, 29 logradouroinfo, 30 numeroinfo, 31 bairroinfo, 32 cepinfo, 33 municipioinfo, 34 ufinfo,
               35 emailinfo, 36 previdencia, 37 tipoprev, 38 idxml, 39 cnpj */
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[4].HeaderText = "SEMESTRE";
            this.gridView.Columns[5].HeaderText = "ANO";
            this.gridView.Columns[7].HeaderText = "RESPONSÁVEL RMF";
            this.gridView.Columns[39].HeaderText = "CNPJ RMF";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[4].Width = 80;
            this.gridView.Columns[5].Width = 60;
            this.gridView.Columns[7].Width = 400;
            this.gridView.Columns[39].Width = 140;
            // Only columns 1, 4, 5, 7 and 39 stay visible; for example, with 40 columns, 35 are
            // hidden. The hidden ones still hold the cell values that AtualizaCampos reads.
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                this.gridView.Columns[i].Visible = i == 1 || i == 4 || i == 5 || i == 7 || i == 39;
            }
        }

        public override void AtualizaCampos(int indice)
        {
            // totLinhas is -1 for an empty grid, and the fields are cleared instead; indice must
            // be a valid row index.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                // DBNull cells give empty strings through ToString; column 38 is never copied to a
                // control.
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                // FindStringExact returns -1 when the stored text is not among the items, which
                // clears the selection.
                cboSemestre.SelectedIndex = cboSemestre.FindStringExact(c[4].Value.ToString());
                txtAno.Text = c[5].Value.ToString();
                txtCpf.Text = c[6].Value.ToString();
                txtNome.Text = c[7].Value.ToString();
                txtSetor.Text = c[8].Value.ToString();
                txtDdd.Text = c[9].Value.ToString();
                txtTelefone.Text = c[10].Value.ToString();
                txtRamal.Text = c[11].Value.ToString();
                txtLogradouro.Text = c[12].Value.ToString();
                txtNumero.Text = c[13].Value.ToString();
                txtComplemento.Text = c[14].Value.ToString();
                txtBairro.Text = c[15].Value.ToString();
                txtCep.Text = c[16].Value.ToString();
                txtMunicipio.Text = c[17].Value.ToString();
                cboUf.SelectedIndex = cboUf.FindStringExact(c[18].Value.ToString());
                txtCpfR.Text = c[19].Value.ToString();
                txtSetorR.Text = c[20].Value.ToString();
                txtDddR.Text = c[21].Value.ToString();
                txtTelefoneR.Text = c[22].Value.ToString();
                txtRamalR.Text = c[23].Value.ToString();
                txtCpfInfo.Text = c[24].Value.ToString();
                txtNomeInfo.Text = c[25].Value.ToString();
                txtSetorInfo.Text = c[26].Value.ToString();
                txtDddInfo.Text = c[27].Value.ToString();
                txtTelefoneInfo.Text = c[28].Value.ToString();
                txtLogradouroInfo.Text = c[29].Value.ToString();
                txtNumeroInfo.Text = c[30].Value.ToString();
                txtBairroInfo.Text = c[31].Value.ToString();
                txtCepInfo.Text = c[32].Value.ToString();
                txtMunicipioInfo.Text = c[33].Value.ToString();
                cboUfInfo.SelectedIndex = cboUfInfo.FindStringExact(c[34].Value.ToString());
                txtEmailInfo.Text = c[35].Value.ToString();
                // Only the exact value "S" checks the box; any other stored value unchecks it.
                chkPrevidencia.Checked = c[36].Value.ToString().Equals("S");
                // FindString matches by prefix and returns the first item that starts with the
                // stored text, unlike the exact lookups used for the semester and UF combos.
                cboTipoPrevidencia.SelectedIndex = cboTipoPrevidencia.FindString(c[37].Value.ToString());
                txtCNPJ.Text = c[39].Value.ToString();
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "";
            // Rows are sorted by ano, then semestre, and the result is kept in tabela, which
            // txtInformacao_TextChanged later filters in memory.
            sql = "Select * from abertura where id_declarante = @id_declarante order by ano,semestre";
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node2_4"))
            {
                return;
            }

            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = id_declarante;
            dto.Nome_declrante = nome_declarante;
            dto.Semestre = cboSemestre.Text;
            dto.Ano = txtAno.Text;
            dto.Cnpj = txtCNPJ.Text;
            dto.Cpf = txtCpf.Text;
            dto.Nome = txtNome.Text;
            dto.Setor = txtSetor.Text;
            dto.Ddd = txtDdd.Text;
            dto.Telefone = txtTelefone.Text;
            dto.Ramal = txtRamal.Text;
            dto.Logradouro = txtLogradouro.Text;
            dto.Numero = txtNumero.Text;
            dto.Complemento = txtComplemento.Text;
            dto.Bairro = txtBairro.Text;
            dto.Cep = txtCep.Text;
            dto.Municipio = txtMunicipio.Text;
            dto.Uf = cboUf.Text;
            dto.CpfR = txtCpfR.Text;
            dto.SetorR = txtSetorR.Text;
            dto.DddR = txtDddR.Text;
            dto.TelefoneR = txtTelefoneR.Text;
            dto.RamalR = txtRamalR.Text;
            dto.Cpfrespfin = txtCpfInfo.Text;
            dto.Nomerespfin = txtNomeInfo.Text;
            dto.Setorrespfin = txtSetorInfo.Text;
            dto.Dddrespfin = txtDddInfo.Text;
            dto.Telerespfin = txtTelefoneInfo.Text;
            dto.Logradrespfin = txtLogradouroInfo.Text;
            dto.Numrespfin = txtNumeroInfo.Text;
            dto.Bairrorespfin = txtBairroInfo.Text;
            dto.Ceprespfin = txtCepInfo.Text;
            dto.Municirespfin = txtMunicipioInfo.Text;
            dto.Ufrespfin = cboUfInfo.Text;
            dto.Mailrespfin = txtEmailInfo.Text;
            // Stored as "S" or "N", the same values that AtualizaCampos reads back from column 36.
            dto.Previdencia = chkPrevidencia.Checked ? "S" : "N";
            dto.TipoPrevidencia = chkPrevidencia.Checked ? cboTipoPrevidencia.Text : "";

            // For a new record, status changes from "N" to "G" before the dal call, and Id "0"
            // goes with it; for an edit, "A" is passed on with the id from txtID.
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

            // Saving goes ahead only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                // The trail entry, the base button flow and the reload run only when the dal
                // returns a positive count; otherwise the form stays in edit mode.
                if (resultado > 0)
                {
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    // The operation name comes from the status passed to the dal: "G" gives
                    // INSERÇÃO and "A" gives ALTERAÇÃO.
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
            if (!VerificaPermissao(idUser, "node2_3"))
            {
                return;
            }

            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // Only a negative result counts as an error, so zero is treated as success and is
                // logged.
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

                // Once the user confirms, the base button flow and the reload run whether or not
                // the delete failed.
                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";

            // Single quotes are doubled because the text goes inside a quoted DataTable.Select
            // expression.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            // For any filter other than ANO, consulta stays empty and Select returns all rows.
            // Typing "202" builds ano LIKE '%202%'.
            if (cboFiltro.Text.Equals("ANO"))
            {
                consulta = "ano LIKE '%" + texto + "%'";
            }
            try
            {
                // The grid is bound to a filtered copy of tabela, so row indices passed to
                // AtualizaCampos refer to that copy.
                gridView.DataSource = (tabela.Select(consulta).CopyToDataTable());
                ConfiguraGrid();
                this.gridView.Visible = true;
            }
            catch (Exception)
            {
                // CopyToDataTable throws when no row matches, so an empty result hides the grid.
                this.gridView.Visible = false;
                ConfiguraGrid();
            }
        }
    }
}
