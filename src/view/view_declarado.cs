/*
 * Implements a Windows Forms screen for maintaining the declarado records of one declarante, each
 * with child lists of NIFs, countries of residence and nationalities. On load it checks
 * permission, fills the main grid from the declarado table, and applies the user's LGPD masking
 * setting. Selecting a grid row copies its cells into the edit fields and queries the three child
 * tables into their own grids. Saving validates the record and its children, writes the declarado,
 * then deletes and reinserts all of its child rows and logs an audit entry. Deleting asks for
 * confirmation and logs on success, and a text box filters the loaded table in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using efinanceira.dal;
using efinanceira.dto;

namespace efinanceira.view
{
    public partial class view_declarado : view_padrao
    {
        #region VARIAVEIS
        /// <summary>
        /// Set by the caller before the form loads; it scopes the query in ReloadDados and is
        /// stamped on every save and audit entry.
        /// </summary>
        public string id_declarante;
        public string nome_declarante;

        private dto.dto_declarado dto;
        private bll.bll_declarado bll;
        private dal.dal_declarado dal;
        private dal.dal_nif dalNif = new dal.dal_nif();
        private dal.dal_paisresid dalPaisResid = new dal.dal_paisresid();
        private dal.dal_paisnacionalidade dalPaisNac = new dal.dal_paisnacionalidade();
        private dal_rastro dalRastro = new dal_rastro();

        public string idUser = "";
        public string nomeUser = "";
        public string modulo = "DECLARADO";
        /// <summary>
        /// Stays empty until LoadConfigsLGPD runs, so the first ConfigureGrid call during Load
        /// still shows column 5.
        /// </summary>
        private string LGPD = "";

        #endregion

        public view_declarado()
        {
            InitializeComponent();

            this.dto = new dto.dto_declarado();
            this.bll = new bll.bll_declarado();
            this.dal = new dal.dal_declarado();
        }

        private void view_declarado_Load(object sender, EventArgs e)
        {
            // Opening the screen requires permission "node3"; without it the form closes before
            // any data is read.
            if (!VerificaPermissao(idUser, "node3"))
            {
                this.Close();
                return;
            }
            ReloadDados();
            ConfiguraGrid();
            LoadConfigsLGPD();
        }

        private void btnPesqPaisEnd_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisEnd.Text = view.cod_ret;
        }

        private void btnPesqPaisRes_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisRes.Text = view.cod_ret;
        }

        private void btnPesqPaisNac_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisNac.Text = view.cod_ret;
        }

        private void btnPesqPaisNIF_Click(object sender, EventArgs e)
        {
            view_pesquisa_pais view = new view_pesquisa_pais();
            view.ShowDialog();
            txtPaisNIF.Text = view.cod_ret;
        }

        private void cboTpNI_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!cboTpNI.Text.Equals(""))
            {
                txtNumNI.Text = "";
                // Uses the first two characters of the combo text, trimmed, as the type code, so
                // text starting "1 " gives "1" and selects the CPF mask.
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
                    // Any other type clears the mask so the number can be typed freely.
                    txtNumNI.Mask = "";
                }
            }
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            // Each action checks its own permission node; on failure the handler returns silently.
            if (!VerificaPermissao(idUser, "node3_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);
            // The new record's code comes from funn.NewCod before the type combo is reset to its
            // first item.
            txtCodigo.Text = funn.NewCod("declarado");
            cboTpNI.SelectedIndex = 0;
            cboTpNI.Focus();
        }

        public override void btnAlterar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node3_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Keeps the code shown when editing began in Codigo_aux, before the user can change
            // the fields.
            dto.Codigo_aux = this.txtCodigo.Text;
            cboTpNI.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            cboTpNI.SelectedIndex = -1;
            txtNumNI.Text = string.Empty;
            txtTpDeclarado.Text = string.Empty;
            txtDtNasc.Text = string.Empty;
            cboTpNome.Text = string.Empty;
            txtNome.Text = string.Empty;
            cboTpPartSoc.Text = string.Empty;
            cboIndDecPropCRS.Text = string.Empty;
            txtEndereco.Text = string.Empty;
            txtPaisEnd.Text = string.Empty;
            txtPaisRes.Text = string.Empty;
            txtPaisNac.Text = string.Empty;
            txtNumNIF.Text = string.Empty;
            txtPaisNIF.Text = string.Empty;
            txtTpNIF.Text = string.Empty;
            txtMotivo.Text = string.Empty;
            // The three child grids are emptied too, so a new record starts without NIF or country
            // rows.
            gridNif.Rows.Clear();
            gridPaisRes.Rows.Clear();
            gridPaisNac.Rows.Clear();
        }

        public override void HabilitaCampos(bool acao)
        {
            cboTpNI.Enabled = acao;
            txtNumNI.Enabled = acao;
            txtTpDeclarado.Enabled = acao;
            txtDtNasc.Enabled = acao;
            cboTpNome.Enabled = acao;
            txtNome.Enabled = acao;
            cboTpPartSoc.Enabled = acao;
            cboIndDecPropCRS.Enabled = acao;
            txtEndereco.Enabled = acao;
            btnPesqPaisEnd.Enabled = acao;
            btnPesqPaisRes.Enabled = acao;
            btnPesqPaisNac.Enabled = acao;
            txtNumNIF.Enabled = acao;
            btnPesqPaisNIF.Enabled = acao;
            txtTpNIF.Enabled = acao;
            txtMotivo.Enabled = acao;
            gridNif.Enabled = acao;
            gridPaisRes.Enabled = acao;
            gridPaisNac.Enabled = acao;
        }

        /// <summary>
        /// The comment below lists the column order of the declarado table as bound to gridView;
        /// the indexes used here and in AtualizaCampos depend on it.
        /// </summary>
        private void ConfiguraGrid()
        {
            /* 0 id, 1 codigo, 2 id_declarante, 3 nome_declarante, 4 tpni, 5 numni, 6 tpdecla, 7 numnif, 8 paisnif,
               9 nome, 10 dtnasc, 11 endereco, 12 paisend, 13 paisres, 14 paisnac, 15 tppartsoc, 16 tpnif,
               17 motivonotin, 18 inddecpropcrs, 19 tpnome */
            this.gridView.Columns[1].HeaderText = "CÓDIGO";
            this.gridView.Columns[5].HeaderText = "NÚMERO DO NI";
            this.gridView.Columns[9].HeaderText = "NOME";

            this.gridView.Columns[1].Width = 100;
            this.gridView.Columns[5].Width = 140;
            this.gridView.Columns[9].Width = 540;
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                // Only code, name and, unless LGPD is "S", the NI number stay visible; all other
                // columns are hidden.
                this.gridView.Columns[i].Visible = i == 1 || (i == 5 && !LGPD.Equals("S")) || i == 9;
            }
        }

        public override void AtualizaCampos(int indice)
        {
            // RowCount - 1 is at least 0 only when the grid has a row; an empty grid falls to
            // LimpaCampos instead.
            int totLinhas = gridView.RowCount - 1;
            if (totLinhas >= 0)
            {
                DataGridViewCellCollection c = gridView.Rows[indice].Cells;
                txtID.Text = c[0].Value.ToString();
                txtCodigo.Text = c[1].Value.ToString();
                // Searches for the stored code followed by a space, so code "1" matches an item
                // beginning "1 " but not one beginning "12"; if nothing matches, FindString
                // returns -1 and the selection is cleared.
                cboTpNI.SelectedIndex = cboTpNI.FindString(c[4].Value.ToString() + " ");
                txtNumNI.Text = c[5].Value.ToString();
                txtTpDeclarado.Text = c[6].Value.ToString();
                txtNumNIF.Text = c[7].Value.ToString();
                txtPaisNIF.Text = c[8].Value.ToString();
                txtNome.Text = c[9].Value.ToString();
                txtDtNasc.Text = c[10].Value.ToString();
                txtEndereco.Text = c[11].Value.ToString();
                txtPaisEnd.Text = c[12].Value.ToString();
                txtPaisRes.Text = c[13].Value.ToString();
                txtPaisNac.Text = c[14].Value.ToString();
                cboTpPartSoc.Text = c[15].Value.ToString();
                txtTpNIF.Text = c[16].Value.ToString();
                txtMotivo.Text = c[17].Value.ToString();
                cboIndDecPropCRS.Text = c[18].Value.ToString();
                cboTpNome.Text = c[19].Value.ToString();

                // The child grids are reloaded from the database by the selected record's id,
                // ordered by id so rows come back in insertion order.
                string idDeclarado = txtID.Text;
                gridNif.Rows.Clear();
                foreach (DataRow row in conexao.executeQueryParametros("Select numeronif, paisnif, tpnif, motivonotinreasonb from nif where id_declarado = @id_declarado order by id", "@id_declarado", idDeclarado).Rows)
                {
                    // Each NIF row holds number, country, type and reason, the same column order
                    // MontaListas reads back.
                    gridNif.Rows.Add(row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString());
                }
                gridPaisRes.Rows.Clear();
                foreach (DataRow row in conexao.executeQueryParametros("Select pais from paisresid where id_declarado = @id_declarado order by id", "@id_declarado", idDeclarado).Rows)
                {
                    gridPaisRes.Rows.Add(row[0].ToString());
                }
                gridPaisNac.Rows.Clear();
                foreach (DataRow row in conexao.executeQueryParametros("Select pais from paisnacionalidade where id_declarado = @id_declarado order by id", "@id_declarado", idDeclarado).Rows)
                {
                    gridPaisNac.Rows.Add(row[0].ToString());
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
            sql = "Select * from declarado where id_declarante = @id_declarante order by nome";
            // A null declarante is sent as an empty string rather than as a null parameter.
            tabela = conexao.executeQueryParametros(sql, "@id_declarante", id_declarante ?? "");
            gridView.DataSource = tabela;
            gridView.Refresh();
            // ControlaBotoesDados(0) is called with 0 after every reload, and ConfiguraGrid reruns
            // because rebinding the DataSource rebuilds the columns.
            ControlaBotoesDados(0);
            ConfiguraGrid();
        }

        private static string Celula(DataGridViewRow linha, int coluna)
        {
            // Convert.ToString turns a null cell value into an empty string, so blank cells trim
            // to "" instead of throwing.
            return Convert.ToString(linha.Cells[coluna].Value).Trim();
        }

        // As linhas preenchidas das listas de NIF, países de residência e nacionalidades
        private void MontaListas(string idDeclarado)
        {
            // The lists are rebuilt from scratch on each call, so calling it twice replaces rather
            // than appends.
            dto.NifList = new List<dto_nif>();
            dto.PaisResidList = new List<dto_paisresid>();
            dto.PaisNacionalidadeList = new List<dto_paisnacionalidade>();
            foreach (DataGridViewRow linha in gridNif.Rows)
            {
                // A NIF row is kept when any of its four cells has text after trimming; the grid's
                // blank new-row placeholder is always skipped.
                if (!linha.IsNewRow && (Celula(linha, 0) + Celula(linha, 1) + Celula(linha, 2) + Celula(linha, 3)) != "")
                {
                    dto.NifList.Add(new dto_nif { Id_declarado = idDeclarado, Numeronif = Celula(linha, 0), Paisnif = Celula(linha, 1).ToUpper(), Tpnif = Celula(linha, 2), Motivonotinreasonb = Celula(linha, 3) });
                }
            }
            foreach (DataGridViewRow linha in gridPaisRes.Rows)
            {
                if (!linha.IsNewRow && Celula(linha, 0) != "")
                {
                    dto.PaisResidList.Add(new dto_paisresid { Id_declarado = idDeclarado, Pais = Celula(linha, 0).ToUpper() });
                }
            }
            foreach (DataGridViewRow linha in gridPaisNac.Rows)
            {
                if (!linha.IsNewRow && Celula(linha, 0) != "")
                {
                    dto.PaisNacionalidadeList.Add(new dto_paisnacionalidade { Id_declarado = idDeclarado, Pais = Celula(linha, 0).ToUpper() });
                }
            }
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node3_4"))
            {
                return;
            }

            int resultado = -1;

            dto.Codigo = txtCodigo.Text;
            dto.Id_declarante = id_declarante;
            dto.Nome_declrante = nome_declarante;
            // Only the leading type code is stored, taken the same way as in
            // cboTpNI_SelectedValueChanged; an empty combo stores "".
            dto.Tpni = cboTpNI.Text.Equals("") ? "" : cboTpNI.Text.Substring(0, 2).Trim();
            dto.Numni = txtNumNI.Text;
            dto.Tpdeclarado = txtTpDeclarado.Text;
            dto.Numnif = txtNumNIF.Text;
            dto.Paisnif = txtPaisNIF.Text;
            dto.Nome = txtNome.Text;
            dto.Dtnasc = txtDtNasc.Text;
            dto.Endereco = txtEndereco.Text;
            dto.Paisend = txtPaisEnd.Text;
            dto.Paisres = txtPaisRes.Text;
            dto.Paisnac = txtPaisNac.Text;
            dto.Tppartsoc = cboTpPartSoc.Text.Trim();
            dto.Tpnif = txtTpNIF.Text;
            dto.Motivonotin = txtMotivo.Text;
            dto.Inddecpropcrs = cboIndDecPropCRS.Text.Trim();
            dto.Tpnome = cboTpNome.Text.Trim();

            // A new record is saved with id "0" and status "G"; an edit keeps status "A" and uses
            // the id from txtID.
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

            // This first build uses the provisional id so the child rows can be validated before
            // anything is written.
            MontaListas(dto.Id);
            bool valido = this.bll.ValidaDados(dto);
            bll.bll_nif bllNif = new bll.bll_nif();
            bll.bll_paisresid bllPaisResid = new bll.bll_paisresid();
            bll.bll_paisnacionalidade bllPaisNac = new bll.bll_paisnacionalidade();
            // The save goes ahead only when ValidaDados returns false for the declarado and for
            // every child entry; a single true result from any of them stops it.
            valido = valido || dto.NifList.Any(n => bllNif.ValidaDados(n))
                || dto.PaisResidList.Any(p => bllPaisResid.ValidaDados(p))
                || dto.PaisNacionalidadeList.Any(p => bllPaisNac.ValidaDados(p));
            if (valido == false)
            {
                // Nothing past this point runs unless InserirDados returns a positive result.
                resultado = this.dal.InserirDados(dto, status);
                if (resultado > 0)
                {
                    if (status.Equals("G"))
                    {
                        // After an insert the new id is read back as the highest id for this
                        // declarante and NI number, with any "|" characters stripped from the
                        // returned text.
                        dto.Id = conexao.executeQueryComStringRetornoParametros("Select max(id) from declarado where id_declarante = @id_declarante and numni = @numni", 1, "@id_declarante", id_declarante ?? "", "@numni", dto.Numni).Replace("|", "");
                    }
                    // Rebuilding the lists with the real id stamps it on every child entry before
                    // insertion.
                    MontaListas(dto.Id);
                    // Child rows are replaced wholesale: all existing rows for this id are
                    // deleted, then every current grid row is inserted again with "G".
                    dalNif.ExcluirPorDeclarado(dto.Id);
                    dalPaisResid.ExcluirPorDeclarado(dto.Id);
                    dalPaisNac.ExcluirPorDeclarado(dto.Id);
                    dto.NifList.ForEach(n => dalNif.InserirDados(n, "G"));
                    dto.PaisResidList.ForEach(p => dalPaisResid.InserirDados(p, "G"));
                    dto.PaisNacionalidadeList.ForEach(p => dalPaisNac.InserirDados(p, "G"));

                    dto_rastro rastro = new dto_rastro();
                    rastro.Id_user = idUser;
                    rastro.Nome_user = nomeUser;
                    rastro.Data_hora = DateTime.Now;
                    rastro.Modulo = modulo;
                    // Status is still "G" for inserts and "A" for edits here, which chooses the
                    // audit operation text.
                    rastro.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    rastro.Registro = funn.GetValuesProp(dto);
                    rastro.Id_declarante = id_declarante;
                    dalRastro.InserirDados(rastro, "G");
                    // The base handler and ReloadDados run only after the record, its children and
                    // the audit row have all been written.
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node3_3"))
            {
                return;
            }

            int resultado = -1;

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (MessageBox.Show("Deseja excluir este registro?" + Environment.NewLine + "Os movimentos do declarado também serão excluídos.", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A negative result shows an error and writes no audit entry; zero or more counts
                // as success and logs "ID-" plus the id.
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

                // Once the user confirms, the base handler and the reload run whether or not the
                // delete succeeded.
                base.btnExcluir_Click(sender, e);
                this.ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            String consulta = "";

            // Single quotes are doubled because the text is inlined into a DataTable.Select filter
            // expression.
            String texto = txtInformacao.Text.Trim().Replace("'", "''");

            // Any filter choice other than these two leaves the expression empty, which makes
            // Select return every row.
            if (cboFiltro.Text.Equals("NÚMERO NI"))
            {
                consulta = "numni LIKE '%" + texto + "%'";
            }
            if (cboFiltro.Text.Equals("NOME"))
            {
                consulta = "nome LIKE '%" + texto + "%'";
            }
            try
            {
                // CopyToDataTable throws when no rows match, so an empty result, like a bad
                // filter, goes to the catch and hides the grid.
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

        private void LoadConfigsLGPD()
        {
            // Reads this user's lgpd flag from permissao with "|" removed; no value is treated as
            // "N".
            string result = conexao.executeQueryComStringRetornoParametros("Select lgpd from permissao where id_usuario = @id_usuario", 1, "@id_usuario", idUser).Replace("|", "");
            LGPD = result.Equals("") ? "N" : result;
            if (LGPD.Equals("S"))
            {
                // With "S" the sensitive fields show '*' instead of their text, and column 5 is
                // hidden directly because ConfiguraGrid already ran during Load.
                txtNumNI.PasswordChar = '*';
                txtNumNIF.PasswordChar = '*';
                txtDtNasc.PasswordChar = '*';
                txtEndereco.PasswordChar = '*';
                gridView.Columns[5].Visible = false;
            }
        }
    }
}
