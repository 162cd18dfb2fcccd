/*
 * Maintains the fechamento records of one declarante, given through id_declarante, along with a
 * child grid of its patrocinados kept in patrocinado_fechamento. Picking a fechamento row fills
 * the edit controls and reloads its child rows, mapping stored codes to combo items through
 * ItemLista. A save writes the fechamento through dal_fechamento, then deletes and reinserts every
 * child row under the resulting ID; a delete removes the child rows before the fechamento. Each
 * action checks a permission node for idUser, and successful writes add an audit row through
 * dal_rastro.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.dal;
using efinanceira.dto;

namespace efinanceira.view
{
    public partial class view_fechamento : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Scopes the screen: the list, the patrocinado lookup for new records and each audit row
        /// all use this ID, and the queries send null as an empty string.
        /// </summary>
        public string id_declarante;
        public string nome_declarante;
        public string cnpj_declarante;

        private dto.dto_fechamento dto;
        private bll.bll_fechamento bll;
        private dal.dal_fechamento dal;
        /// <summary>
        /// Reads and writes the patrocinado_fechamento child rows shown in gridPatrocinado.
        /// </summary>
        private dal.dal_patrocinadoFechamento dalPatrocinado;
        private dal_rastro dalRastro = new dal_rastro();

        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "FECHAMENTO";

        #endregion

        public view_fechamento()
        {
            InitializeComponent();

            this.dto = new dto.dto_fechamento();
            this.bll = new bll.bll_fechamento();
            this.dal = new dal.dal_fechamento();
            this.dalPatrocinado = new dal.dal_patrocinadoFechamento();
        }

        private void view_fechamento_Load(object sender, EventArgs e)
        {
            // Permission node8 gates opening; without it the form closes before loading.
            if (!VerificaPermissao(idUser, "node8"))
            {
                this.Close();
                return;
            }
            ReloadDados();
            ConfiguraGrid();
        }

        // o valor gravado ("1 - Sim" ou só o código) como item da coluna da lista
        private string ItemLista(DataGridViewComboBoxColumn coluna, string valor)
        {
            // Matches on the first character only, so "1" and "1 - Sim" both map to "1 - Sim", and
            // "0" maps to "0 - Não". An empty or unmatched value returns "", which is also one of
            // the column's items, so the cell value stays within the list.
            foreach (object item in coluna.Items)
            {
                if (!valor.Equals("") && item.ToString().StartsWith(valor.Substring(0, 1)))
                {
                    return item.ToString();
                }
            }
            return "";
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node8_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            txtCodigo.Text = funn.NewCod("fechamento");

            // uma linha por patrocinado do declarante
            DataTable patrocinados = conexao.executeQueryParametros("Select cnpj, giin from patrocinado where id_declarante = @id_declarante order by nome", "@id_declarante", id_declarante ?? "");
            // Rows come from the declarante's current patrocinado table, not from earlier
            // fechamentos, and rows are only appended here.
            foreach (DataRow row in patrocinados.Rows)
            {
                // CNPJ punctuation is stripped, e.g. 12.345.678/0001-90 becomes 12345678000190,
                // and commas in the GIIN become dots. The three combo cells start blank.
                string cnpj = row[0].ToString().Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                gridPatrocinado.Rows.Add(cnpj, row[1].ToString().Replace(",", "."), "", "", "");
            }
            cboSemestre.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node8_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Captured when editing starts, so it holds the code as loaded, not any later edit.
            dto.Codigo_aux = this.txtCodigo.Text;
            cboSemestre.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            cboSemestre.SelectedIndex = -1;
            txtAno.Text = string.Empty;
            cboSituacao.SelectedIndex = -1;
            chkReportarCRS.Checked = false;
            chkReportarFATCA.Checked = false;
            // Clearing the child rows matters because btnNovo_Click only appends to
            // gridPatrocinado.
            gridPatrocinado.Rows.Clear();
        }

        public override void HabilitaCampos(bool acao)
        {
            cboSemestre.Enabled = acao;
            txtAno.Enabled = acao;
            cboSituacao.Enabled = acao;
            chkReportarCRS.Enabled = acao;
            chkReportarFATCA.Enabled = acao;
            // Enabling the grid lets the three combo columns be edited; the designer makes the
            // CNPJ and GIIN columns read-only.
            gridPatrocinado.Enabled = acao;
        }

        private void ConfiguraGrid()
        {
            /* 0 id, 1 codigo, 2 id_declarante, 3 nome_declarante, 4 semestre, 5 ano, 6 situacao, 7 idxml,
               8 reportarcrs, 9 reportarfatca */
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[4].HeaderText = "SEMESTRE";
            this.gridView.Columns[5].HeaderText = "ANO";
            this.gridView.Columns[6].HeaderText = "SITUAÇÃO";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[4].Width = 80;
            this.gridView.Columns[5].Width = 60;
            this.gridView.Columns[6].Width = 80;
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                // Only columns 1 and 4 to 6 stay visible, e.g. column 3 (nome_declarante) and
                // column 7 (idxml) are hidden.
                this.gridView.Columns[i].Visible = i == 1 || (i >= 4 && i <= 6);
            }
        }

        public override void AtualizaCampos(int indice)
        {
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                // Semestre needs an exact match. Situacao is stored as its code, so FindString's
                // prefix match turns "2" into "2 - Fusão", and an empty value clears the
                // selection.
                cboSemestre.SelectedIndex = cboSemestre.FindStringExact(c[4].Value.ToString());
                txtAno.Text = c[5].Value.ToString();
                cboSituacao.SelectedIndex = c[6].Value.ToString().Equals("") ? -1 : cboSituacao.FindString(c[6].Value.ToString());
                // A box is ticked when its stored value is not empty, which matches the save
                // writing "0" when ticked and "" otherwise.
                chkReportarCRS.Checked = !c[8].Value.ToString().Equals("");
                chkReportarFATCA.Checked = !c[9].Value.ToString().Equals("");

                // The child grid is rebuilt from patrocinado_fechamento for this ID, ordered by
                // CNPJ.
                gridPatrocinado.Rows.Clear();
                DataTable linhas = conexao.executeQueryParametros("Select cnpj, giin, contasreport, patencerrado, giinencerrado from patrocinado_fechamento where id_fechamento = @id_fechamento order by cnpj", "@id_fechamento", txtID.Text);
                foreach (DataRow row in linhas.Rows)
                {
                    gridPatrocinado.Rows.Add(row[0].ToString(), row[1].ToString(),
                        ItemLista(gridPatrocinadoContas, row[2].ToString()),
                        ItemLista(gridPatrocinadoPatEncerrado, row[3].ToString()),
                        ItemLista(gridPatrocinadoGiinEncerrado, row[4].ToString()));
                }
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "";
            sql = "Select * from fechamento where id_declarante = @id_declarante order by ano,semestre";
            // The result becomes tabela, which the text filter searches in memory.
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node8_4"))
            {
                return;
            }

            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = id_declarante;
            dto.Nome_declrante = nome_declarante;
            dto.Semestre = cboSemestre.Text;
            dto.Ano = txtAno.Text;
            // Only the first character is stored, e.g. "3 - Incorporação/Incorporada" becomes "3";
            // an empty selection stays empty.
            dto.Situacao = cboSituacao.Text.Equals("") ? "" : cboSituacao.Text.Substring(0, 1);
            dto.Reportarcrs = chkReportarCRS.Checked ? "0" : "";
            dto.Reportarfatca = chkReportarFATCA.Checked ? "0" : "";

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
                if (resultado > 0)
                {
                    // gravando, o dal devolve o id do novo fechamento
                    string idFechamento = status.Equals("G") ? resultado.ToString() : dto.Id;
                    // Child rows are replaced as a whole: all rows for this fechamento are
                    // deleted, then one is inserted per grid line, so rows that are no longer in
                    // the grid do not survive a save.
                    dalPatrocinado.ExcluirDados(new dto.dto_patrocinado_fechamento { IdFechmaneto = idFechamento });
                    foreach (DataGridViewRow linha in gridPatrocinado.Rows)
                    {
                        dto.dto_patrocinado_fechamento pf = new dto.dto_patrocinado_fechamento();
                        pf.IdFechmaneto = idFechamento;
                        // Convert.ToString turns a null cell into an empty string. Combo cells
                        // keep the full item text, such as "1 - Sim", which ItemLista accepts when
                        // reading back.
                        pf.Cnpj = Convert.ToString(linha.Cells[0].Value);
                        pf.Giin = Convert.ToString(linha.Cells[1].Value);
                        pf.ContasAReportar = Convert.ToString(linha.Cells[2].Value);
                        pf.PatEncerrado = Convert.ToString(linha.Cells[3].Value);
                        pf.GiinEncerrado = Convert.ToString(linha.Cells[4].Value);
                        dalPatrocinado.InserirDados(pf, "G");
                    }

                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    rastro.Registro = funn.GetValuesProp(dto);
                    // The audit row is tied to the form's declarante, not the fechamento ID.
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node8_3"))
            {
                return;
            }

            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The child rows for this ID are removed before the fechamento itself.
                dalPatrocinado.ExcluirDados(new dto.dto_patrocinado_fechamento { IdFechmaneto = dto.Id });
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

                // The reset and reload run after both outcomes.
                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";

            // Single quotes are doubled so the text stays inside the quoted Select literal.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("ANO"))
            {
                // Without the ANO filter the expression is empty and every row comes back; if no
                // row matches, CopyToDataTable throws and the catch hides the grid.
                consulta = "ano LIKE '%" + texto + "%'";
            }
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
