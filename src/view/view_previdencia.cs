/*
 * Windows Forms screen that lists, edits and deletes pension plan records belonging to one
 * declarant, each with four child tables (aplicacao, resgate, beneficio, portabilidade) shown in
 * their own grids. ReloadDados fills the inherited `tabela` and binds it to gridView,
 * AtualizaCampos copies the chosen row into the fields and reloads the four child grids from the
 * database, and btnGravar_Click writes the main record before replacing its children and logging
 * an audit entry. The filter box works only on the in-memory `tabela`, so it reflects the last
 * ReloadDados. Each button handler first checks its own permission key for `idUser`.
 */
using efinanceira.classe;
using System;
using System.Collections.Generic;
using efinanceira.dal;
using efinanceira.dto;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_previdencia : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Public so the opening form can set them before the screen is shown; they are read in
        /// Load and the handlers, so setting them afterwards has no effect on data already loaded.
        /// </summary>
        public string idUser = "";
        public string banco = "";
        public string nomeUser = "";
        public string id_declarado = "";
        public string nome_declarado = "";
        /// <summary>
        /// Scopes every query and every inserted child and audit row; ReloadDados passes an empty
        /// string when it is null.
        /// </summary>
        public string id_declarante = "";
        public string cnpj_declarante = "";

        private dto.dto_previdencia dto;
        private bll.bll_previdencia bll;
        private dal.dal_previdencia dal;
        /// <summary>
        /// Child and audit data-access objects are created once per form and reused by every save
        /// and delete.
        /// </summary>
        private dal_aplicacao dalAplicacao = new dal_aplicacao();
        private dal_resgate dalResgate = new dal_resgate();
        private dal_beneficio dalBeneficio = new dal_beneficio();
        private dal_portabilidade dalPortabilidade = new dal_portabilidade();
        private dal_rastro dalRastro = new dal_rastro();

        /// <summary>
        /// Written into each audit row as the module that made the change.
        /// </summary>
        public string modulo = "PREVIDENCIA";

        #endregion

        /// <summary>
        /// The dto, bll and dal objects are built once here, so the same dto instance is refilled
        /// on every save and delete rather than recreated.
        /// </summary>
        public view_previdencia()
        {
            InitializeComponent();

            this.dto = new dto.dto_previdencia();
            this.bll = new bll.bll_previdencia();
            this.dal = new dal.dal_previdencia();
        }

        /// <summary>
        /// The check runs before any query, so a user without the key gets the form closed without
        /// loading data.
        /// </summary>
        private void view_previdencia_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_3"))
            {
                this.Close();
                return;
            }
            ReloadDados();
            ConfiguraGrid();
        }

        /// <summary>
        /// The dialog is scoped to the current declarant; fields change only if the dialog left a
        /// non-null `id`, so cancelling keeps the previous choice.
        /// </summary>
        private void btnPesquisaDeclarado_Click(object sender, EventArgs e)
        {
            view_pesquisa_declarado pesquisa = new view_pesquisa_declarado();
            pesquisa.id_declarante = id_declarante;
            pesquisa.idUser = idUser;
            pesquisa.ShowDialog();
            if (pesquisa.id != null)
            {
                txtIDDecla.Text = pesquisa.id;
                txtDeclarado.Text = pesquisa.nome;
            }
        }

        /// <summary>
        /// After the base resets the form, a new code is drawn for the "previdencia" sequence, and
        /// when the screen was opened for a fixed declarado that person is prefilled.
        /// </summary>
        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_3_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            txtCodigo.Text = funn.NewCod("previdencia");
            if (!id_declarado.Equals(""))
            {
                txtIDDecla.Text = id_declarado;
                txtDeclarado.Text = nome_declarado;
            }
            txtAnoMes.Focus();
        }

        /// <summary>
        /// `Codigo_aux` keeps the code as it was when editing began, before the user can change
        /// `txtCodigo`.
        /// </summary>
        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_3_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            dto.Codigo_aux = this.txtCodigo.Text;
            txtAnoMes.Focus();
        }

        /// <summary>
        /// Single list of child grids so clearing, enabling and saving treat the four tables the
        /// same way.
        /// </summary>
        private DataGridView[] Filhos()
        {
            return new DataGridView[] { gridAplicacao, gridResgate, gridBeneficio, gridPortabilidade };
        }

        /// <summary>
        /// Only direct children of tabPage1 are reset; controls nested in other containers are
        /// untouched here.
        /// </summary>
        public override void LimpaCampos()
        {
            foreach (Control c in tabPage1.Controls)
            {
                if (c is TextBoxBase) c.Text = string.Empty;
                if (c is ComboBox) ((ComboBox)c).SelectedIndex = -1;
                if (c is NumericBox.NumericBox) c.Text = "0,00";
            }
            foreach (DataGridView g in Filhos()) g.Rows.Clear();
        }

        /// <summary>
        /// txtCodigo and txtDeclarado are skipped, so they keep their current enabled state; the
        /// declarado is changed through the search dialog. Grids become editable, and gain the
        /// add/delete rows, only when `acao` is true.
        /// </summary>
        public override void HabilitaCampos(bool acao)
        {
            foreach (Control c in tabPage1.Controls)
            {
                if (c != txtCodigo && c != txtDeclarado && !(c is Label) && !(c is TabControl)) c.Enabled = acao;
            }
            foreach (DataGridView g in Filhos())
            {
                g.ReadOnly = !acao;
                g.AllowUserToAddRows = acao;
                g.AllowUserToDeleteRows = acao;
            }
        }

        /// <summary>
        /// All columns are hidden first, then only the listed ones get a caption and are shown; a
        /// listed name absent from the bound table is skipped instead of throwing.
        /// </summary>
        private void ConfiguraGrid()
        {
            string[,] colunas = { { "codigo", "CÓDIGO" }, { "nome_declarado", "DECLARADO" }, { "anomes", "ANO/MÊS" }, { "num_proposta", "Nº PROPOSTA" }, { "tp_produto", "PRODUTO" }, { "geradoXML", "GERADO XML" } };
            foreach (DataGridViewColumn c in this.gridView.Columns) c.Visible = false;
            for (int i = 0; i < colunas.GetLength(0); i++)
            {
                if (this.gridView.Columns[colunas[i, 0]] == null) continue;
                this.gridView.Columns[colunas[i, 0]].HeaderText = colunas[i, 1];
                this.gridView.Columns[colunas[i, 0]].Visible = true;
            }
        }

        /// <summary>
        /// Null, empty or unparseable input yields 0, e.g. null becomes "" through
        /// Convert.ToString, TryParse fails and 0 is returned; parsing uses the current culture.
        /// </summary>
        private static double Valor(object valor)
        {
            double v;
            return double.TryParse(Convert.ToString(valor), out v) ? v : 0;
        }

        /// <summary>
        /// Convert.ToString turns a null cell into "", so Trim does not fail on empty cells.
        /// </summary>
        private static string Texto(DataGridViewRow r, int i)
        {
            return Convert.ToString(r.Cells[i].Value).Trim();
        }

        /// <summary>
        /// Drops the placeholder row that AllowUserToAddRows adds, so it is never saved as a child
        /// record.
        /// </summary>
        private static List<DataGridViewRow> Linhas(DataGridView g)
        {
            return g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
        }

        // Fills a child grid with the rows of `tabela` that belong to the plan, in the grid's column order.
        private void CarregaFilho(DataGridView g, string sql, params object[] parametros)
        {
            // Values are added by position, so the SELECT column order must match the grid's
            // column order and the cell indexes read in btnGravar_Click.
            g.Rows.Clear();
            foreach (DataRow r in conexao.executeQueryParametros(sql, parametros).Rows)
            {
                // Decimals become "N2" text, e.g. 1500 shows as 1,500.00 or 1.500,00 depending on
                // culture, so Valor can parse them back on save.
                object[] valores = r.ItemArray.Select(v => v is decimal ? (object)((decimal)v).ToString("N2") : Convert.ToString(v)).ToArray();
                g.Rows.Add(valores);
            }
        }

        /// <summary>
        /// Fills the edit fields from gridView row `indice`, then reloads the four child grids for
        /// that record's id.
        /// </summary>
        public override void AtualizaCampos(int indice)
        {
            // A non-negative count means at least one row exists; otherwise the fields are
            // cleared.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                // DBNull cells convert to "" through ToString.
                Func<string, string> v = col => c[col].Value.ToString();
                txtID.Text = v("id");
                txtCodigo.Text = v("codigo");
                txtIDDecla.Text = v("id_declarado");
                txtDeclarado.Text = v("nome_declarado");
                txtAnoMes.Text = v("anomes");
                txtNumProposta.Text = v("num_proposta");
                txtNumProcesso.Text = v("num_processo");
                // FindStringExact returns -1 when the stored text is not an item, which leaves the
                // combo with no selection.
                cboTipoProduto.SelectedIndex = cboTipoProduto.FindStringExact(v("tp_produto"));
                cboTipoPlano.SelectedIndex = cboTipoPlano.FindStringExact(v("tp_plano"));
                cboOpcTributacao.SelectedIndex = cboOpcTributacao.FindStringExact(v("opc_tributacao"));
                txtSdIniPrin.Text = Valor(c["sdini_valpri"].Value).ToString("N2");
                txtSdIniRen.Text = Valor(c["sdini_valren"].Value).ToString("N2");
                txtSdFimPrin.Text = Valor(c["sdfim_valpri"].Value).ToString("N2");
                txtSdFimRen.Text = Valor(c["sdfim_valren"].Value).ToString("N2");
                cboPlanoFechado.SelectedIndex = cboPlanoFechado.FindStringExact(v("plano_fechado"));
                txtCnpjPlano.Text = v("cnpj_plano");
                txtTpPlanoFechado.Text = v("tpplano_fechado");
                // The id is taken from the field just filled, so all four child queries use the
                // same record.
                string id = txtID.Text;
                CarregaFilho(gridAplicacao, "Select valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart from aplicacao where id_previdencia = @id order by id", "@id", id);
                CarregaFilho(gridResgate, "Select valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf from resgate where id_previdencia = @id order by id", "@id", id);
                CarregaFilho(gridBeneficio, "Select cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc from beneficio where id_previdencia = @id order by id", "@id", id);
                CarregaFilho(gridPortabilidade, "Select indicativo,cnpj,cnpb,valor from portabilidade where id_previdencia = @id order by id", "@id", id);
            }
            else
            {
                LimpaCampos();
            }
        }

        /// <summary>
        /// Reloads the list from the database into `tabela`, which the filter box later searches.
        /// </summary>
        public override void ReloadDados()
        {
            String sql = "Select id,codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,sdini_valpri,sdini_valren,sdfim_valpri,sdfim_valren,opc_tributacao,geradoXML,plano_fechado,cnpj_plano,tpplano_fechado from previdencia where id_declarante = @id_declarante";
            // The declarado filter is added only when one is set; both parameters are always
            // passed, even when the second goes unused.
            if (!(id_declarado ?? "").Equals(""))
            {
                sql = sql + " and id_declarado = @id_declarado";
            }
            sql = sql + " order by anomes, nome_declarado";
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "", "@id_declarado", id_declarado ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            // Rebinding can regenerate the grid columns, so captions and visibility are applied
            // again after it.
            ConfiguraGrid();
        }

        /// <summary>
        /// Saves the main record and then rewrites all its child rows; nothing after InserirDados
        /// runs unless it returns a positive value.
        /// </summary>
        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_3_4"))
            {
                return;
            }
            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = this.id_declarante;
            dto.Id_declarado = txtIDDecla.Text;
            dto.Nome_declarado = txtDeclarado.Text;
            dto.Anomes = txtAnoMes.Text;
            dto.Num_proposta = txtNumProposta.Text;
            dto.Num_processo = txtNumProcesso.Text;
            dto.Tipo_produto = cboTipoProduto.Text;
            dto.Tipo_plano = cboTipoPlano.Text;
            dto.OpcTributacao = cboOpcTributacao.Text;
            dto.Sdiniprin = Valor(txtSdIniPrin.Text);
            dto.Sdiniren = Valor(txtSdIniRen.Text);
            dto.Sdfimprin = Valor(txtSdFimPrin.Text);
            dto.Sdfimren = Valor(txtSdFimRen.Text);
            dto.Planofechado = cboPlanoFechado.Text;
            dto.Cnpjplano = txtCnpjPlano.Text;
            dto.Tpplanofechado = txtTpPlanoFechado.Text;
            dto.GeradoXML = "NAO";

            // Grid rows are read by cell index in the same order CarregaFilho loaded them; empty
            // or unparseable numeric cells become 0.
            List<dto_aplicacao> aplicacoes = Linhas(gridAplicacao).Select(r => new dto_aplicacao { Valtotcontri = Valor(r.Cells[0].Value), Valtotmanu = Valor(r.Cells[1].Value), Valpartpf = Valor(r.Cells[2].Value), Valpartpj = Valor(r.Cells[3].Value), Cnpjpart = Texto(r, 4) }).ToList();
            List<dto_resgate> resgates = Linhas(gridResgate).Select(r => new dto_resgate { Valaliqirrf = Valor(r.Cells[0].Value), Anoscaren = Valor(r.Cells[1].Value), Valprincipal = Valor(r.Cells[2].Value), Valredimento = Valor(r.Cells[3].Value), Valirrf = Valor(r.Cells[4].Value) }).ToList();
            List<dto_beneficio> beneficios = Linhas(gridBeneficio).Select(r => new dto_beneficio { Cpf = Texto(r, 0), Codrec = Texto(r, 1), Prazo = Texto(r, 2), Valmensalini = Valor(r.Cells[3].Value), Valbruto = Valor(r.Cells[4].Value), Valliqui = Valor(r.Cells[5].Value), Valiirf = Valor(r.Cells[6].Value), Aliqirrf = Valor(r.Cells[7].Value), Mesparc = Texto(r, 8) }).ToList();
            List<dto_portabilidade> portabilidades = Linhas(gridPortabilidade).Select(r => new dto_portabilidade { Indicativo = Texto(r, 0), Cnpj = Texto(r, 1), Cnpb = Texto(r, 2), Valor = Valor(r.Cells[3].Value) }).ToList();

            // A new record is sent with id "0" and status "G"; "G" later decides both where the id
            // comes from and the audit operation name.
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
            }

            // Saving continues only when ValidaDados returns false, and stops when any aplicacao,
            // resgate or portabilidade row returns true from its own ValidaDados; beneficio rows
            // are not passed to a validator.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                bll.bll_aplicacao bllAplicacao = new bll.bll_aplicacao();
                bll.bll_resgate bllResgate = new bll.bll_resgate();
                bll.bll_portabilidade bllPortabilidade = new bll.bll_portabilidade();
                if (aplicacoes.Any(a => bllAplicacao.ValidaDados(a)) || resgates.Any(r => bllResgate.ValidaDados(r)) || portabilidades.Any(p => bllPortabilidade.ValidaDados(p)))
                {
                    return;
                }

                resultado = this.dal.InserirDados(dto, status);
                if (resultado > 0)
                {
                    // For an insert the new id is the value InserirDados returned; for an edit it
                    // is the id already in txtID.
                    string id = status.Equals("G") ? resultado.ToString() : dto.Id;
                    dto.Id = id;
                    // Children are replaced rather than updated: every existing row for this id is
                    // deleted, then each grid row is inserted again with a fresh code and the
                    // parent's id, anomes and declarante.
                    dalAplicacao.ExcluirDados(new dto_aplicacao { Id_previdencia = id });
                    dalResgate.ExcluirDados(new dto_resgate { Id_previdencia = id });
                    dalBeneficio.ExcluirDados(new dto_beneficio { Id_previdencia = id });
                    dalPortabilidade.ExcluirDados(new dto_portabilidade { Id_previdencia = id });
                    foreach (dto_aplicacao a in aplicacoes)
                    {
                        a.Codigo = funn.NewCod("aplicacao"); a.Id_previdencia = id; a.Anomes = dto.Anomes; a.Id_declarante = id_declarante;
                        dalAplicacao.InserirDados(a, "G");
                    }
                    foreach (dto_resgate r in resgates)
                    {
                        r.Codigo = funn.NewCod("resgate"); r.Id_previdencia = id; r.Anomes = dto.Anomes; r.Id_declarante = id_declarante;
                        dalResgate.InserirDados(r, "G");
                    }
                    foreach (dto_beneficio b in beneficios)
                    {
                        b.Codigo = funn.NewCod("beneficio"); b.Id_previdencia = id; b.Anomes = dto.Anomes; b.Id_declarante = id_declarante;
                        dalBeneficio.InserirDados(b, "G");
                    }
                    foreach (dto_portabilidade p in portabilidades)
                    {
                        p.Codigo = funn.NewCod("portabilidade"); p.Id_previdencia = id; p.Anomes = dto.Anomes; p.Id_declarante = id_declarante;
                        dalPortabilidade.InserirDados(p, "G");
                    }

                    // One audit row per save, storing the dto's property values as returned by
                    // GetValuesProp.
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    rastro.Registro = funn.GetValuesProp(dto);
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                    // The base handler runs only after a successful save, then the list is
                    // reloaded so the new or changed record appears.
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        /// <summary>
        /// Deletes the record whose id is in txtID after the user confirms.
        /// </summary>
        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_3_3"))
            {
                return;
            }
            int resultado = -1;

            dto.Id = txtID.Text;

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // A negative result is treated as failure and no audit row is written; for example
                // id 42 is logged as "ID-42" on success.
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

                // These run whether or not the delete succeeded, so the list is refreshed from the
                // database either way.
                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        /// <summary>
        /// Filters the in-memory `tabela` with a DataTable.Select expression built from the text
        /// and the chosen filter column.
        /// </summary>
        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";
            // Doubling single quotes keeps the text inside the quoted literal of the expression,
            // e.g. O'BRIEN becomes O''BRIEN.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            // If neither filter option is chosen the expression stays empty, and Select("")
            // returns every row.
            if (cboFiltro.Text.Equals("DECLARADO"))
            {
                consulta = "nome_declarado LIKE '%" + texto + "%'";
            }
            if (cboFiltro.Text.Equals("ANO/MÊS"))
            {
                consulta = "anomes LIKE '%" + texto + "%'";
            }
            try
            {
                gridView.DataSource = (tabela.Select(consulta).CopyToDataTable());
                ConfiguraGrid();
                this.gridView.Visible = true;
            }
            catch (Exception)
            {
                // CopyToDataTable throws when no row matches, so an empty result hides the grid
                // instead of showing an empty one.
                this.gridView.Visible = false;
                ConfiguraGrid();
            }
        }
    }
}
