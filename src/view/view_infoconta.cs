/*
 * A Windows Forms screen for listing, creating, editing and deleting account movement records that
 * belong to one declarant, with an optional filter to one declared person. On load it checks
 * permission, fills the intermediary, fund and currency combos, and binds the movement grid.
 * Picking a row copies its cells into the editing controls. Saving reads those controls into a
 * movement DTO, writes it through the movement DAL, replaces the record's accumulated-payment
 * types and appends an audit entry. The intermediary and fund tables loaded at startup must keep
 * their row order, because each combo index is that row's position plus one, after a leading
 * "Nenhum" entry.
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
    public partial class view_infoconta : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// The caller sets these public fields before showing the form. idUser drives every
        /// permission check, id_declarante scopes every query, and a non-empty id_declarado both
        /// narrows the grid and pre-fills new records.
        /// </summary>
        public string idUser = "";
        public string banco = "";
        public string nomeUser = "";
        public string id_declarado = "";
        public string nome_declarado = "";
        public string id_declarante = "";
        public string cnpj_declarante = "";

        private dto.dto_movimento dto;
        private bll.bll_movimento bll;
        private dal.dal_movimento dal;
        private dal_pagacumulado dalPagAcum = new dal_pagacumulado();
        private dal_rastro dalRastro = new dal_rastro();
        /// <summary>
        /// Starts as an empty table so that Indice and the save code see zero rows if they run
        /// before the load handler has queried the database.
        /// </summary>
        private DataTable intermediarios = new DataTable();
        private DataTable fundos = new DataTable();

        public string modulo = "MOVIMENTO";

        #endregion

        public view_infoconta()
        {
            InitializeComponent();

            this.dto = new dto.dto_movimento();
            this.bll = new bll.bll_movimento();
            this.dal = new dal.dal_movimento();
        }

        private void view_infoconta_Load(object sender, EventArgs e)
        {
            // Without the base permission the form closes before any query runs, so the combos and
            // grid are never filled.
            if (!VerificaPermissao(idUser, "node7_1"))
            {
                this.Close();
                return;
            }
            string dec = id_declarante ?? "";
            intermediarios = conexao.executeQueryParametros("Select id,nome,giin,tpni,numni from intermediario where id_declarante = @id_declarante order by nome", "@id_declarante", dec);
            // "Nenhum" takes index 0 in this combo and in the fund combo. Row i of the matching
            // DataTable therefore sits at combo index i + 1, and Indice and btnGravar_Click both
            // rely on that offset.
            cboIntermediario.Items.Add("Nenhum");
            foreach (DataRow r in intermediarios.Rows) cboIntermediario.Items.Add(r["nome"].ToString());
            fundos = conexao.executeQueryParametros("Select id,nome,giin,cnpj from patrocinado where id_declarante = @id_declarante order by nome", "@id_declarante", dec);
            cboFundo.Items.Add("Nenhum");
            foreach (DataRow r in fundos.Rows) cboFundo.Items.Add(r["nome"].ToString());
            // The blank first currency item leaves a way to pick no currency. Codigo turns it into
            // an empty code.
            cboMoeda.Items.Add("");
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
            // A null id means the search dialog closed without a choice, so the current declared
            // person is kept.
            if (pesquisa.id != null)
            {
                txtIDDecla.Text = pesquisa.id;
                txtDeclarado.Text = pesquisa.nome;
            }
        }

        private void btnPesquisaPais_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais pesquisa = new view_pesquisa_pais();
            pesquisa.ShowDialog();
            // The country code is copied whatever the dialog returns, so closing it without a
            // choice also overwrites the field.
            txtReportavel.Text = pesquisa.cod_ret;
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_1_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            // These values are set after the base handler runs, so they are the last thing written
            // to the fields for a new record.
            txtCodigo.Text = funn.NewCod("movimento");
            // When the form was opened for a single declared person, each new record starts linked
            // to that person.
            if (!id_declarado.Equals(""))
            {
                txtIDDecla.Text = id_declarado;
                txtDeclarado.Text = nome_declarado;
            }
            txtAnoMes.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_1_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Records the code shown at the moment editing starts, before the user can change
            // txtCodigo.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtAnoMes.Focus();
        }

        public override void LimpaCampos()
        {
            foreach (Control c in tabPage1.Controls)
            {
                if (c is TextBoxBase) c.Text = string.Empty;
                if (c is ComboBox) ((ComboBox)c).SelectedIndex = -1;
                // Numeric boxes are reset to a formatted zero rather than left empty.
                if (c is NumericBox.NumericBox) c.Text = "0,00";
            }
            // The intermediary and fund combos go back to index 0 ("Nenhum") rather than to no
            // selection, which btnGravar_Click reads as no link and saves as id "-1".
            cboIntermediario.SelectedIndex = cboIntermediario.Items.Count > 0 ? 0 : -1;
            cboFundo.SelectedIndex = cboFundo.Items.Count > 0 ? 0 : -1;
            gridPagAcum.Rows.Clear();
        }

        public override void HabilitaCampos(bool acao)
        {
            foreach (Control c in tabPage1.Controls)
            {
                // The code, declared-person name and country code are never enabled, because they
                // are filled only by NewCod or the search dialogs. Labels are left alone.
                if (c != txtCodigo && c != txtDeclarado && c != txtReportavel && !(c is Label)) c.Enabled = acao;
            }
            gridPagAcum.ReadOnly = !acao;
            gridPagAcum.AllowUserToAddRows = acao;
        }

        private void ConfiguraGrid()
        {
            string[,] colunas = { { "codigo", "CÓDIGO" }, { "nome_declarado", "DECLARADO" }, { "anomes", "ANO/MÊS" }, { "tipoconta", "TIPO" }, { "subtipoconta", "SUBTIPO" }, { "numeroconta", "Nº CONTA" }, { "totalcredito", "TOTAL CRÉDITOS" }, { "totaldebito", "TOTAL DÉBITOS" }, { "geradoXML", "GERADO XML" } };
            // All columns are hidden first, so only the columns listed above appear, using those
            // captions. A listed column that the bound table lacks is skipped instead of failing.
            foreach (DataGridViewColumn c in this.gridView.Columns) c.Visible = false;
            for (int i = 0; i < colunas.GetLength(0); i++)
            {
                if (this.gridView.Columns[colunas[i, 0]] == null) continue;
                this.gridView.Columns[colunas[i, 0]].HeaderText = colunas[i, 1];
                this.gridView.Columns[colunas[i, 0]].Visible = true;
            }
        }

        // Combo items start with the code ("1 - Conta de Depósito"): the item whose code is `codigo`.
        private static void SelecionaCodigo(ComboBox cbo, string codigo)
        {
            // An empty code, or one that matches no item, leaves the combo with nothing selected.
            // If several items share the code, the last one wins, because the loop never stops
            // early.
            cbo.SelectedIndex = -1;
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                // The code is the text before the first space. For example, "1 - Conta de
                // Depósito" splits to "1", which matches codigo "1".
                if (!codigo.Equals("") && cbo.Items[i].ToString().Split(' ')[0].Equals(codigo)) cbo.SelectedIndex = i;
            }
        }

        private static string Codigo(ComboBox cbo)
        {
            // Reverses SelecionaCodigo: "1 - Conta de Depósito" gives "1". With no selection the
            // result is "". The blank currency item also gives "".
            return cbo.SelectedIndex < 0 ? "" : cbo.Text.Split(' ')[0];
        }

        private static int Indice(DataTable t, string id)
        {
            for (int i = 0; i < t.Rows.Count; i++)
            {
                // Adds one to skip the leading "Nenhum" item. For example, an id found in table
                // row 2 selects combo index 3, and an id not found (such as "-1") selects 0,
                // "Nenhum".
                if (t.Rows[i]["id"].ToString().Equals(id)) return i + 1;
            }
            return 0;
        }

        private static double Valor(object valor)
        {
            double v;
            // Null, DBNull and unparsable text all come through Convert.ToString as text that
            // TryParse rejects, so they count as 0 and never throw.
            return double.TryParse(Convert.ToString(valor), out v) ? v : 0;
        }

        public override void AtualizaCampos(int indice)
        {
            // An empty grid gives -1 here, and the else branch then clears the form instead of
            // reading a row.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                Func<string, string> v = col => c[col].Value.ToString();
                txtID.Text = v("id");
                txtCodigo.Text = v("codigo");
                txtIDDecla.Text = v("id_declarado");
                txtDeclarado.Text = v("nome_declarado");
                txtAnoMes.Text = v("anomes");
                txtNumProcJud.Text = v("numprocjud");
                txtVara.Text = v("numvara");
                txtSecao.Text = v("numsecao");
                txtSubSecao.Text = v("numsubsecao");
                txtDtConcessao.Text = v("dtconcessao");
                txtDtCassacao.Text = v("dtcassacao");
                txtReportavel.Text = v("reportavel");
                SelecionaCodigo(cboTipoConta, v("tipoconta"));
                SelecionaCodigo(cboSubTipoConta, v("subtipoconta"));
                SelecionaCodigo(cboTipoNumConta, v("tiponumconta"));
                txtNumeroConta.Text = v("numeroconta");
                SelecionaCodigo(cboTipoRelacao, v("tiporeldecla"));
                cboIntermediario.SelectedIndex = Indice(intermediarios, v("idint"));
                txtNumTitular.Text = v("numtitular");
                txtDtEncerramento.Text = v("dtencerramento");
                cboFundo.SelectedIndex = Indice(fundos, v("idpat"));
                // Money columns pass through Valor, so a missing or non-numeric value shows as 0
                // formatted with two decimals.
                txtTotalCredito.Text = Valor(c["totalcredito"].Value).ToString("N2");
                txtTotalDebito.Text = Valor(c["totaldebito"].Value).ToString("N2");
                txtTotalCreditoM.Text = Valor(c["totalcreditom"].Value).ToString("N2");
                txtTotalDebitoM.Text = Valor(c["totaldebitom"].Value).ToString("N2");
                txtValorUltDia.Text = Valor(c["valorultdia"].Value).ToString("N2");
                txtTotalPagAcum.Text = Valor(c["totalpagacum"].Value).ToString("N2");
                SelecionaCodigo(cboMoeda, v("moeda"));
                txtDataAbertura.Text = v("dtabertura");
                SelecionaCodigo(cboFormaAbertura, v("forma"));
                txtCelular.Text = v("celular");
                txtMacadress.Text = v("macadress");
                txtInatividade.Text = v("inatividade");
                txtNaoDocumentada.Text = v("ndocumentada");
                gridPagAcum.Rows.Clear();
                // The accumulated-payment grid is rebuilt from the pagacumulado rows linked to
                // this movement id, in the order they were inserted.
                foreach (DataRow r in conexao.executeQueryParametros("Select tipo from pagacumulado where id_movimento = @id_movimento order by id", "@id_movimento", txtID.Text).Rows)
                {
                    gridPagAcum.Rows.Add(r[0].ToString());
                }
            }
            else
            {
                LimpaCampos();
            }
        }

        public override void ReloadDados()
        {
            String sql = "Select id,codigo,id_declarado,nome_declarado,anomes,numprocjud,numvara,numsecao,numsubsecao,dtconcessao,dtcassacao,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,idint,numtitular,dtencerramento,idpat,totalcredito,totaldebito,totalcreditom,totaldebitom,valorultdia,totalpagacum,geradoXML,moeda,dtabertura,forma,celular,macadress,inatividade,ndocumentada from movimento where id_declarante = @id_declarante";
            // The declared-person condition is added only when that field is set. Both parameters
            // are always passed, and the unused one is simply ignored by the query.
            if (!(id_declarado ?? "").Equals(""))
            {
                sql = sql + " and id_declarado = @id_declarado";
            }
            sql = sql + " order by anomes, nome_declarado";
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "", "@id_declarado", id_declarado ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            // Captions and visibility are applied again after the new data source is bound.
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_1_4"))
            {
                return;
            }
            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = this.id_declarante;
            dto.Id_declarado = txtIDDecla.Text;
            dto.Nome_declarado = txtDeclarado.Text;
            dto.Anomes = txtAnoMes.Text;
            dto.Numprocjud = txtNumProcJud.Text;
            dto.Numvara = txtVara.Text;
            dto.Numsecao = txtSecao.Text;
            dto.Numsubsecao = txtSubSecao.Text;
            // A date is saved only when its mask is fully filled. A partly typed date is stored as
            // empty text.
            dto.Dtconcessao = txtDtConcessao.MaskCompleted ? txtDtConcessao.Text : "";
            dto.Dtcassacao = txtDtCassacao.MaskCompleted ? txtDtCassacao.Text : "";
            dto.Reportavel = txtReportavel.Text;
            dto.Tipoconta = Codigo(cboTipoConta);
            dto.Subtipoconta = Codigo(cboSubTipoConta);
            dto.Tiponumconta = Codigo(cboTipoNumConta);
            dto.Numeroconta = txtNumeroConta.Text;
            dto.Tiporeldecla = Codigo(cboTipoRelacao);
            // The offset of one maps the combo back to its DataTable row. Index 0 ("Nenhum") or no
            // selection gives no row, stored as id "-1" with empty name, GIIN and NI fields.
            DataRow inter = cboIntermediario.SelectedIndex > 0 ? intermediarios.Rows[cboIntermediario.SelectedIndex - 1] : null;
            dto.Idint = inter == null ? "-1" : inter["id"].ToString();
            dto.Nomeint = inter == null ? "" : inter["nome"].ToString();
            dto.Giinint = inter == null ? "" : inter["giin"].ToString();
            dto.Tpniint = inter == null ? "" : inter["tpni"].ToString();
            dto.Numniint = inter == null ? "" : inter["numni"].ToString();
            dto.Numtitular = txtNumTitular.Text;
            dto.Dtencerramento = txtDtEncerramento.MaskCompleted ? txtDtEncerramento.Text : "";
            DataRow fundo = cboFundo.SelectedIndex > 0 ? fundos.Rows[cboFundo.SelectedIndex - 1] : null;
            dto.Idpat = fundo == null ? "-1" : fundo["id"].ToString();
            dto.Nomepat = fundo == null ? "" : fundo["nome"].ToString();
            dto.Giinpat = fundo == null ? "" : fundo["giin"].ToString();
            dto.Cnpjpat = fundo == null ? "" : fundo["cnpj"].ToString();
            dto.Totalcredito = Valor(txtTotalCredito.Text);
            dto.Totaldebito = Valor(txtTotalDebito.Text);
            dto.Totalcreditom = Valor(txtTotalCreditoM.Text);
            dto.Totaldebitom = Valor(txtTotalDebitoM.Text);
            dto.Valorultdia = Valor(txtValorUltDia.Text);
            dto.Totalpagacum = Valor(txtTotalPagAcum.Text);
            dto.Moeda = Codigo(cboMoeda);
            dto.DataAbertura = txtDataAbertura.MaskCompleted ? txtDataAbertura.Text : "";
            dto.FormaAbertura = Codigo(cboFormaAbertura);
            dto.Celular = txtCelular.Text;
            dto.Macadress = txtMacadress.Text;
            dto.Inatividade = txtInatividade.Text;
            dto.NaoDocumentada = txtNaoDocumentada.Text;
            // The grid's placeholder new row and blank or whitespace-only cells are dropped, and
            // the rest are trimmed. The first remaining type goes into the movement itself, and
            // every type is saved later as a pagacumulado row.
            var tipos = gridPagAcum.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && !Convert.ToString(r.Cells[0].Value).Trim().Equals("")).Select(r => Convert.ToString(r.Cells[0].Value).Trim()).ToList();
            dto.TpPagAcum = tipos.Count > 0 ? tipos[0] : "";
            // Every save marks the record as not yet exported and clears its event id and stored
            // XML.
            dto.GeradoXML = "NAO";
            dto.Idevento = "";
            dto.Xml = "";

            // A new record ("N") gets id "0" and is switched to status "G" before the DAL call.
            // The DAL insert, the id lookup below and the audit label all use "G".
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
            }

            bool valido = this.bll.ValidaDados(dto);
            // Saving continues only when ValidaDados returns false. Otherwise nothing is written
            // and the form stays in its current state.
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                if (resultado > 0)
                {
                    if (status.Equals("G"))
                    {
                        // After an insert the new id is read back as the highest id with this code
                        // and declarant. The "|" characters are stripped from the string the query
                        // helper returns.
                        dto.Id = conexao.executeQueryComStringRetornoParametros("Select max(id) from movimento where codigo = @codigo and id_declarante = @id_declarante", 1, "@codigo", dto.Codigo, "@id_declarante", dto.Id_declarante).Replace("|", "");
                    }
                    // Existing accumulated-payment rows are deleted first, so the rows written
                    // below replace them instead of adding duplicates on each edit.
                    dalPagAcum.ExcluirDados(new dto_pagacumulado { Id_movimento = dto.Id });
                    foreach (string tipo in tipos)
                    {
                        dalPagAcum.InserirDados(new dto_pagacumulado { Codigo = funn.NewCod("pagacumulado"), Id_movimento = dto.Id, Anomes = dto.Anomes, Tipo = tipo, Id_declarante = dto.Id_declarante }, "G");
                    }

                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    // The audit entry stores the DTO's property values as produced by
                    // GetValuesProp, under the operation chosen from the status.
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
            if (!VerificaPermissao(idUser, "node7_1_3"))
            {
                return;
            }
            int resultado = -1;

            dto.Id = txtID.Text;

            // Nothing is deleted or logged unless the user confirms.
            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // An audit entry is written only when the delete succeeds. The base handler and
                // the reload still run after a failure.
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
            // Single quotes are doubled because the text is placed inside a DataTable filter
            // expression. For example, O'Neil becomes O''Neil.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("DECLARADO"))
            {
                consulta = "nome_declarado LIKE '%" + texto + "%'";
            }
            // With any other filter choice the expression stays empty, and Select("") returns
            // every row.
            if (cboFiltro.Text.Equals("ANO/MÊS"))
            {
                consulta = "anomes LIKE '%" + texto + "%'";
            }
            try
            {
                // Filtering runs on the cached tabela, not the database. When nothing matches,
                // CopyToDataTable throws, and the catch hides the grid instead of showing an empty
                // list.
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
