/*
 * Maintains the cambio records of one declarante in a grid-and-form screen built on view_padrao.
 * ReloadDados queries the table into tabela and binds it to gridView, ConfiguraGrid labels and
 * hides columns by position, and AtualizaCampos copies the chosen row into the text boxes. New,
 * edit, save and delete each first check a permission node for idUser; save and delete then go
 * through dal_cambio and write an audit record through dal_rastro. The public fields must be set
 * by the caller before the form loads, since Load checks permissions and queries with them.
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
    public partial class view_cambio : view_padrao
    {
        #region VARIAVEIS
        public string idUser = "";
        public string banco = "";
        public string nomeUser = "";
        /// <summary>
        /// When non-empty, limits the listing to this declarado and pre-fills it, with
        /// nome_declarado, on new records.
        /// </summary>
        public string id_declarado = "";
        public string nome_declarado = "";
        /// <summary>
        /// Scopes every query, save and audit record, so it must be set before the form loads.
        /// </summary>
        public string id_declarante = "";
        public string cnpj_declarante = "";

        /// <summary>
        /// One dto is reused for every save and delete, so a field set earlier, such as Codigo_aux,
        /// stays until overwritten.
        /// </summary>
        private dto.dto_cambio dto;
        private bll.bll_cambio bll;
        private dal.dal_cambio dal;
        private dal_rastro dalRastro = new dal_rastro();

        /// <summary>
        /// Module label written into every audit record.
        /// </summary>
        public string modulo = "CAMBIO";

        #endregion

        public view_cambio()
        {
            InitializeComponent();

            this.dto = new dto.dto_cambio();
            this.bll = new bll.bll_cambio();
            this.dal = new dal.dal_cambio();
        }

        private void view_cambio_Load(object sender, EventArgs e)
        {
            // Without the node7_2 permission the form closes before any data is read.
            if (!VerificaPermissao(idUser, "node7_2"))
            {
                this.Close();
                return;
            }
            ReloadDados();
            ConfiguraGrid();
        }

        private void btnPesquisaDeclarado_Click(object sender, EventArgs e)
        {
            view_pesquisa_declarado pesquisa = new view_pesquisa_declarado();
            pesquisa.id_declarante = id_declarante;
            pesquisa.idUser = idUser;
            pesquisa.ShowDialog();
            // A null id means the search dialog closed without a selection, so the current
            // declarado is kept.
            if (pesquisa.id != null)
            {
                txtIDDecla.Text = pesquisa.id;
                txtDeclarado.Text = pesquisa.nome;
            }
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_2_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            txtCodigo.Text = funn.NewCod("cambio");
            // A fixed declarado is copied in only when the form was opened for one.
            if (!id_declarado.Equals(""))
            {
                txtIDDecla.Text = id_declarado;
                txtDeclarado.Text = nome_declarado;
            }
            txtAnoMes.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_2_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Keeps the code shown when editing starts in Codigo_aux, so the save carries both it
            // and whatever is then typed into Codigo.
            dto.Codigo_aux = this.txtCodigo.Text;
            txtAnoMes.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtIDDecla.Text = string.Empty;
            txtDeclarado.Text = string.Empty;
            txtAnoMes.Text = string.Empty;
            txtNumProcJud.Text = string.Empty;
            txtVara.Text = string.Empty;
            txtSecao.Text = string.Empty;
            txtSubSecao.Text = string.Empty;
            txtDtConcessao.Text = string.Empty;
            txtDtCassacao.Text = string.Empty;
            // Totals reset to 0,00, which Valor reads as 0 when saving.
            txtTotalCompra.Text = "0,00";
            txtTotalVenda.Text = "0,00";
            txtTotalTransf.Text = "0,00";
        }

        public override void HabilitaCampos(bool acao)
        {
            btnPesquisaDeclarado.Enabled = acao;
            txtAnoMes.Enabled = acao;
            txtNumProcJud.Enabled = acao;
            txtVara.Enabled = acao;
            txtSecao.Enabled = acao;
            txtSubSecao.Enabled = acao;
            txtDtConcessao.Enabled = acao;
            txtDtCassacao.Enabled = acao;
            txtTotalCompra.Enabled = acao;
            txtTotalVenda.Enabled = acao;
            txtTotalTransf.Enabled = acao;
        }

        /// <summary>
        /// Column positions follow the column order of the SELECT in ReloadDados (0 id through 14
        /// geradoXML); only codigo, nome_declarado, anomes, the three totals and geradoXML stay
        /// visible, so reordering that SELECT shifts every label and visibility rule here and every
        /// field in AtualizaCampos.
        /// </summary>
        private void ConfiguraGrid()
        {
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[3].HeaderText = "DECLARADO";
            this.gridView.Columns[4].HeaderText = "ANO/MÊS";
            this.gridView.Columns[11].HeaderText = "TOTAL COMPRA";
            this.gridView.Columns[12].HeaderText = "TOTAL VENDA";
            this.gridView.Columns[13].HeaderText = "TOTAL TRANSF.";
            this.gridView.Columns[14].HeaderText = "GERADO XML";

            this.gridView.Columns[1].Width = 80;
            this.gridView.Columns[3].Width = 250;
            this.gridView.Columns[4].Width = 70;
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                this.gridView.Columns[i].Visible = (i == 1 || i == 3 || i == 4 || (i >= 11 && i <= 14));
            }
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is non-negative only when the grid has at least one row; an empty grid
            // clears the fields instead.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                txtIDDecla.Text = c[2].Value.ToString();
                txtDeclarado.Text = c[3].Value.ToString();
                txtAnoMes.Text = c[4].Value.ToString();
                txtNumProcJud.Text = c[5].Value.ToString();
                txtVara.Text = c[6].Value.ToString();
                txtSecao.Text = c[7].Value.ToString();
                txtSubSecao.Text = c[8].Value.ToString();
                txtDtConcessao.Text = c[9].Value.ToString();
                txtDtCassacao.Text = c[10].Value.ToString();
                // Totals are re-formatted with N2, e.g. 1234.5 shows as 1,234.50 or 1.234,50
                // depending on the current culture.
                txtTotalCompra.Text = Valor(c[11].Value).ToString("N2");
                txtTotalVenda.Text = Valor(c[12].Value).ToString("N2");
                txtTotalTransf.Text = Valor(c[13].Value).ToString("N2");
            }
            else
            {
                LimpaCampos();
            }
        }

        /// <summary>
        /// Parses with the current culture; null, DBNull and any text that is not a number become
        /// 0, so a blank total is saved as 0.
        /// </summary>
        private static double Valor(object valor)
        {
            double v;
            return double.TryParse(Convert.ToString(valor), out v) ? v : 0;
        }

        public override void ReloadDados()
        {
            String sql = "Select id,codigo,id_declarado,nome_declarado,anomes,numprocjud,numvara,numsecao,numsubsecao,dtconcessao,dtcassacao,totalcompra,totalvenda,totaltransf,geradoXML from cambio where id_declarante = @id_declarante";
            // The declarado filter is appended only when id_declarado is non-empty; results sort
            // by anomes, then declarado name.
            if (!(id_declarado ?? "").Equals(""))
            {
                sql = sql + " and id_declarado = @id_declarado";
            }
            sql = sql + " order by anomes, nome_declarado";
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "", "@id_declarado", id_declarado ?? "");
            // tabela keeps the full result so txtInformacao_TextChanged can filter it in memory
            // without querying again.
            gridView.DataSource = tabela;
            gridView.Refresh();
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node7_2_4"))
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
            // A date is kept only when its mask is fully filled; a partly typed date is saved as
            // empty.
            dto.Dtconcessao = txtDtConcessao.MaskCompleted ? txtDtConcessao.Text : "";
            dto.Dtcassacao = txtDtCassacao.MaskCompleted ? txtDtCassacao.Text : "";
            dto.Totalcompra = Valor(txtTotalCompra.Text);
            dto.Totalvenda = Valor(txtTotalVenda.Text);
            dto.Totaltransf = Valor(txtTotalTransf.Text);
            // Every save resets GeradoXML to NAO and clears IdEvento and Xml.
            dto.GeradoXML = "NAO";
            dto.IdEvento = "";
            dto.Xml = "";

            // A new record goes to the dal with id 0 and status G, an edit with status A and the
            // id from txtID; the audit operation further down is chosen from this same status.
            if (status == "N")
            {
                dto.Id = "0";
                status = "G";
            }

            if (status == "A")
            {
                dto.Id = this.txtID.Text;
            }

            // Saving proceeds only when ValidaDados returns false.
            bool valido = this.bll.ValidaDados(dto);
            if (valido == false)
            {
                resultado = this.dal.InserirDados(dto, status);
                // The audit entry, base handling and reload happen only on a positive result from
                // InserirDados.
                if (resultado > 0)
                {
                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    // Registro holds funn.GetValuesProp of the dto just saved.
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
            if (!VerificaPermissao(idUser, "node7_2_3"))
            {
                return;
            }
            int resultado = -1;

            dto.Id = txtID.Text;

            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);
                // A negative result shows an error and skips the audit entry; the base handler and
                // reload run either way once the user confirmed.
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
                    // Deletions log only the id, e.g. ID-42.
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

            // With any other filter choice consulta stays empty and Select returns every row.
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
                // CopyToDataTable throws when no row matches, so the catch hides the grid instead
                // of showing an empty one; an invalid expression also lands there.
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
