/*
 * Windows Forms screen for the proprietario records that belong to one declarante (id_declarante).
 * The records are loaded into the inherited DataTable tabela and bound to gridView, and the
 * selected row is copied into the edit controls. On save, the controls are copied into
 * dto_proprietario, checked through bll_proprietario, written through dal_proprietario, and logged
 * as an audit row through dal_rastro. Each action first checks a permission code for idUser. When
 * the user's LGPD flag is "S", sensitive fields are masked and the NI column is hidden.
 */
using System;
using System.Data;

namespace efinanceira.view
{
    public class view_proprietario : view_padrao
    {
        private classe.funcoes funcoes;
        private dto.dto_proprietario dto;
        private bll.bll_proprietario bll;
        private dal.dal_proprietario dal;
        /// <summary>
        /// Set by the caller before the form opens. When it is not empty, btnNovo_Click copies it
        /// and nome_declarado into the new record.
        /// </summary>
        public string id_declarado;

        public string nome_declarado;
        /// <summary>
        /// Limits every grid query to one declarante and is stamped on each saved record and each
        /// audit entry.
        /// </summary>
        public string id_declarante;

        private dal.dal_rastro dalRastro = new dal.dal_rastro();

        public string idUser = "";
        public string nomeUser = "";
        /// <summary>
        /// Module label written into every audit entry this form creates.
        /// </summary>
        public string modulo = "PROPRIETARIO";
        /// <summary>
        /// Stays empty until LoadConfigsLGPD runs, then holds the stored flag or "N". Only the
        /// value "S" masks fields and hides the NI column.
        /// </summary>
        private string LGPD = "";

        private System.Windows.Forms.Button btnPesquisaRep;
        private System.Windows.Forms.TextBox txtPaisReporta;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTextoDeclarante;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnPesquisaNacio;
        private System.Windows.Forms.TextBox txtPaisNacio;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.MaskedTextBox txtDtNasc;
        private System.Windows.Forms.Button btnPesqNIF;
        private System.Windows.Forms.TextBox txtPaisNIF;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.MaskedTextBox txtNumNIF;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MaskedTextBox txtNumNI;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox txtIDDecla;
        private System.Windows.Forms.MaskedTextBox txtID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboTpNI;
        private System.Windows.Forms.Button btnPesquisarRes;
        private System.Windows.Forms.Button btnPesquisarPais;
        private System.Windows.Forms.TextBox txtPaisRes;
        private System.Windows.Forms.TextBox txtPaisEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPais;
        private System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDeclarado;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox txtCodigo;
        private System.Windows.Forms.TextBox txtEndereco;
        private System.Windows.Forms.Label lblEndereco;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label lblNome;

        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public view_proprietario()
        {
            InitializeComponent();
            funcoes = new classe.funcoes();
            dto = new dto.dto_proprietario();
            bll = new bll.bll_proprietario();
            dal = new dal.dal_proprietario();
        }

        /// <summary>
        /// Opens the declarado search limited to the current declarante and user. After the dialog
        /// closes, its nome and id are copied back as they are, so the fields show whatever the
        /// dialog holds at that point.
        /// </summary>
        private void btnPesquisar_Click(object sender, System.EventArgs e)
        {
            view_pesquisa_declarado pesquisa = new view_pesquisa_declarado();
            pesquisa.id_declarante = id_declarante;
            pesquisa.idUser = idUser;
            pesquisa.ShowDialog();

            txtDeclarado.Text = pesquisa.nome;
            txtIDDecla.Text = pesquisa.id;
        }

        /// <summary>
        /// Country picker: shows the country search modally and copies its cod_ret into the paired
        /// text box. The other country buttons below follow the same pattern, one box each, because
        /// those boxes are never enabled for typing.
        /// </summary>
        private void btnPesqNIF_Click(object sender, System.EventArgs e)
        {
            view_pesquisa_pais pesquisa = new view_pesquisa_pais();
            pesquisa.ShowDialog();

            txtPaisNIF.Text = pesquisa.cod_ret;
        }

        private void btnPesquisaRep_Click(object sender, System.EventArgs e)
        {
            view_pesquisa_pais pesquisa = new view_pesquisa_pais();
            pesquisa.ShowDialog();

            txtPaisReporta.Text = pesquisa.cod_ret;
        }

        private void btnPesquisarPais_Click(object sender, System.EventArgs e)
        {
            view_pesquisa_pais pesquisa = new view_pesquisa_pais();
            pesquisa.ShowDialog();

            txtPaisEnd.Text = pesquisa.cod_ret;
        }

        private void btnPesquisarRes_Click(object sender, System.EventArgs e)
        {
            view_pesquisa_pais pesquisa = new view_pesquisa_pais();
            pesquisa.ShowDialog();

            txtPaisRes.Text = pesquisa.cod_ret;
        }

        private void btnPesquisaNacio_Click(object sender, System.EventArgs e)
        {
            view_pesquisa_pais pesquisa = new view_pesquisa_pais();
            pesquisa.ShowDialog();

            txtPaisNacio.Text = pesquisa.cod_ret;
        }

        /// <summary>
        /// Changes the NI input mask to match the chosen document type, so CPF and CNPJ can only be
        /// typed in their fixed formats.
        /// </summary>
        private void cboTpNI_SelectedValueChanged(object sender, System.EventArgs e)
        {
            /*  1 - CPF
                2 - CNPJ
                3 - NIF Pessoa Física
                4 - NIF Pessoa Jurídica
                5 - Passaporte
                6 - Número do PIS
                7 - Identidade Mercosul
                99 - Sem NI */
            if (!cboTpNI.Text.Equals(""))
            {
                // Cleared before the mask changes so digits typed for the previous type are not
                // refitted into the new mask.
                txtNumNI.Text = "";
                // The type code is the first two characters, trimmed: "1 - CPF" gives "1 " then
                // "1", and "99 - Sem NI" gives "99".
                if (cboTpNI.Text.Substring(0, 2).Trim().Equals("1")) //CPF
                {
                    txtNumNI.Mask = "999.999.999-99";
                }
                if (cboTpNI.Text.Substring(0, 2).Trim().Equals("2")) //CNPJ
                {
                    txtNumNI.Mask = "99.999.999/9999-99";
                }
                // Every type other than CPF and CNPJ (NIF, passport, PIS, Mercosul, none) gets no
                // mask and accepts free text.
                if (!cboTpNI.Text.Substring(0, 2).Trim().Equals("2") && !cboTpNI.Text.Substring(0, 2).Trim().Equals("1"))
                {
                    txtNumNI.Mask = "";
                }

            } //fim if
        }

        private void view_proprietario_Load(object sender, System.EventArgs e)
        {
            // "node6" is the permission for opening the screen; without it the form closes before
            // any data is read.
            if (!VerificaPermissao(idUser, "node6"))
            {
                this.Close();
                return;
            }
            ReloadDados();
            ConfiguraGrid();
            // Runs last, so the first ConfiguraGrid call still sees an empty LGPD. That is why
            // LoadConfigsLGPD hides column 5 itself.
            LoadConfigsLGPD();
        }

        /// <summary>
        /// Permission codes used by this form: node6_1 new, node6_2 edit, node6_3 delete, node6_4
        /// save.
        /// </summary>
        public override void btnNovo_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node6_1"))
            {
                return;
            }
            base.btnNovo_Click(sender, e);

            txtCodigo.Text = funn.NewCod("proprietario");

            btnPesquisar.Focus();
            // Selecting index 0 ("1 - CPF") raises cboTpNI_SelectedValueChanged, so a new record
            // starts with the CPF mask.
            cboTpNI.SelectedIndex = 0;
            if (!id_declarado.Equals(""))
            {
                txtIDDecla.Text = id_declarado;
                txtDeclarado.Text = nome_declarado;
            }


        }

        public override void btnAlterar_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node6_2"))
            {
                return;
            }
            base.btnAlterar_Click(sender, e);
            // Keeps the code as it is when editing starts, before the user changes any field.
            dto.Codigo_aux = txtCodigo.Text;
            btnPesquisar.Focus();
        }

        /// <summary>
        /// Setting SelectedIndex to -1 leaves cboTpNI.Text empty, so the change handler's
        /// empty-text guard skips the mask logic.
        /// </summary>
        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtIDDecla.Text = string.Empty;
            txtDeclarado.Text = string.Empty;
            cboTpNI.SelectedIndex = -1;
            txtNumNI.Text = string.Empty;
            txtPaisReporta.Text = string.Empty;
            txtNumNI.Text = string.Empty;
            txtNumNIF.Text = string.Empty;
            txtPaisNIF.Text = string.Empty;
            txtNome.Text = string.Empty;
            txtDtNasc.Text = string.Empty;
            txtEndereco.Text = string.Empty;
            txtPaisEnd.Text = string.Empty;
            txtPaisRes.Text = string.Empty;
            txtPaisNacio.Text = string.Empty;

        }

        /// <summary>
        /// Code, declarado and the country boxes are left out on purpose. They stay disabled and
        /// are filled only by code or by the search buttons.
        /// </summary>
        public override void HabilitaCampos(bool acao)
        {
            cboTpNI.Enabled = acao;
            txtNumNI.Enabled = acao;
            txtNumNIF.Enabled = acao;
            btnPesqNIF.Enabled = acao;
            txtNome.Enabled = acao;
            txtDtNasc.Enabled = acao;
            txtEndereco.Enabled = acao;
            btnPesquisar.Enabled = acao;
            btnPesquisarPais.Enabled = acao;
            btnPesquisarRes.Enabled = acao;
            btnPesquisaNacio.Enabled = acao;
            btnPesquisaRep.Enabled = acao;
        }

        /// <summary>
        /// The indices follow the column order of the proprietario table as returned by "Select *".
        /// If a column is added or moved there, these indices and the ones in AtualizaCampos must
        /// change too.
        /// </summary>
        private void ConfiguraGrid()
        {
            /*  0 - id
               1 - codigo
               2 - id_declarado
               3 - nome
               4 - tpni
               5 - numni
               6 - numnif
               7 - paisnif
               8 - nome
               9 - dt_nasc
               10 - endereco
               11 - paisend
               12 - paisres
               13 - paisnac
               14 - reportavel
               15 - id_declarante   */

            gridView.Columns[1].HeaderText = "CÓDIGO";
            gridView.Columns[5].HeaderText = "NÚMERO DO NI";
            gridView.Columns[8].HeaderText = "NOME";

            gridView.Columns[1].Width = 100;
            gridView.Columns[5].Width = 120;
            gridView.Columns[8].Width = 580;

            gridView.Columns[0].Visible = false;
            gridView.Columns[2].Visible = false;
            gridView.Columns[3].Visible = false;
            gridView.Columns[4].Visible = false;
            // With LGPD "S" the NI number column stays hidden every time the grid is reconfigured.
            gridView.Columns[5].Visible = !LGPD.Equals("S");
            gridView.Columns[6].Visible = false;
            gridView.Columns[7].Visible = false;
            gridView.Columns[9].Visible = false;
            gridView.Columns[10].Visible = false;
            gridView.Columns[11].Visible = false;
            gridView.Columns[12].Visible = false;
            gridView.Columns[13].Visible = false;
            gridView.Columns[14].Visible = false;
            gridView.Columns[15].Visible = false;

        }

        /// <summary>
        /// Copies row indice of the grid into the edit controls, or clears them when the grid is
        /// empty. indice is assumed to be a valid row.
        /// </summary>
        public override void AtualizaCampos(int indice)
        {
            // RowCount 0 gives -1, which sends control to the clearing branch.
            int total = gridView.RowCount - 1;

            if (total >= 0)
            {
                /*  0 - id
                   1 - codigo
                   2 - id_declarado
                   3 - nome
                   4 - tpni
                   5 - numni
                   6 - numnif
                   7 - paisnif
                   8 - nome
                   9 - dt_nasc
                   10 - endereco
                   11 - paisend
                   12 - paisres
                   13 - paisnac
                   14 - reportavel
                   15 - id_declarante   */
                txtID.Text = gridView.Rows[indice].Cells[0].Value.ToString();
                txtCodigo.Text = gridView.Rows[indice].Cells[1].Value.ToString();
                txtIDDecla.Text = gridView.Rows[indice].Cells[2].Value.ToString();
                txtDeclarado.Text = gridView.Rows[indice].Cells[3].Value.ToString();
                // FindString matches the first item that starts with the stored code. "1" matches
                // "1 - CPF" and "99" matches "99 - Sem NI". This must run before the NI number is
                // set, because the change handler it fires clears txtNumNI.
                cboTpNI.SelectedIndex = cboTpNI.FindString(gridView.Rows[indice].Cells[4].Value.ToString());
                txtNumNI.Text = gridView.Rows[indice].Cells[5].Value.ToString();
                txtNumNIF.Text = gridView.Rows[indice].Cells[6].Value.ToString();
                txtPaisNIF.Text = gridView.Rows[indice].Cells[7].Value.ToString();
                txtNome.Text = gridView.Rows[indice].Cells[8].Value.ToString();
                txtDtNasc.Text = gridView.Rows[indice].Cells[9].Value.ToString();
                txtEndereco.Text = gridView.Rows[indice].Cells[10].Value.ToString();
                txtPaisEnd.Text = gridView.Rows[indice].Cells[11].Value.ToString();
                txtPaisRes.Text = gridView.Rows[indice].Cells[12].Value.ToString();
                txtPaisNacio.Text = gridView.Rows[indice].Cells[13].Value.ToString();
                txtPaisReporta.Text = gridView.Rows[indice].Cells[14].Value.ToString();
            }
            else
            {
                txtID.Text = string.Empty;
                txtCodigo.Text = string.Empty;
                txtIDDecla.Text = string.Empty;
                txtDeclarado.Text = string.Empty;
                cboTpNI.SelectedIndex = -1;
                txtNumNI.Text = string.Empty;
                txtNumNI.Text = string.Empty;
                txtNumNIF.Text = string.Empty;
                txtPaisNIF.Text = string.Empty;
                txtNome.Text = string.Empty;
                txtDtNasc.Text = string.Empty;
                txtEndereco.Text = string.Empty;
                txtPaisEnd.Text = string.Empty;
                txtPaisRes.Text = string.Empty;
                txtPaisNacio.Text = string.Empty;
                txtPaisReporta.Text = string.Empty;
            }
        }

        /// <summary>
        /// Prepares a value for a quoted SQL literal: null becomes "", backslashes are doubled and
        /// single quotes are doubled. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return (valor ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Reloads all of this declarante's records, sorted by codigo and then nome, and rebinds
        /// the grid.
        /// </summary>
        public override void ReloadDados()
        {
            string sql = "Select * from proprietario where id_declarante = '" + EscapaSql(id_declarante) + "' order by codigo,nome";
            tabela = conexao.executeQuery(sql); //carrega o DataTable tabela

            gridView.DataSource = tabela; //muda a visualização de tabela para grid
            gridView.Refresh();
            ControlaBotoesDados(0);
            // Applied again after each rebinding, because a new DataSource rebuilds the columns
            // with their default headers and visibility.
            ConfiguraGrid();
        }

        /// <summary>
        /// Order of steps: permission check, copy the controls into the dto, choose the id by
        /// status, validate, write, then audit, reset the form and reload.
        /// </summary>
        public override void btnGravar_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node6_4"))
            {
                return;
            }

            int maxValue = -1;
            int resultado = -1;




            dto.Codigo = txtCodigo.Text;
            dto.Id_declarado = txtIDDecla.Text;
            dto.Id_declarante = id_declarante;
            dto.Nome_declarado = txtDeclarado.Text;
            // Stores only the numeric type code, taken the same way as in
            // cboTpNI_SelectedValueChanged ("2 - CNPJ" becomes "2").
            dto.Tpni = cboTpNI.Text.Substring(0, 2).Trim();
            dto.Numni = txtNumNI.Text;
            dto.Numnif = txtNumNIF.Text;
            dto.Paisnif = txtPaisNIF.Text;
            dto.Nome = txtNome.Text;
            dto.Dtnasc = txtDtNasc.Text;
            dto.Endereco = txtEndereco.Text;
            dto.Paisend = txtPaisEnd.Text;
            dto.Paisres = txtPaisRes.Text;
            dto.Paisnac = txtPaisNacio.Text;
            dto.Reportavel = txtPaisReporta.Text;

            // Status "N" means a new record. Its id is the largest id in tabela plus one; for
            // example, ids 1, 2 and 5 give 6. tabela still holds the full set loaded for this
            // declarante even when the grid shows a filtered copy.
            if (status == "N")
            {
                if (gridView.Rows.Count > 0) //Possiu registros
                {
                    maxValue = Convert.ToInt32(tabela.Compute("max(id)", "")) + 1;
                }
                else if (gridView.Rows.Count == 0) //Não possui registros
                {
                    // No rows are loaded, so numbering starts at 1.
                    maxValue = 1;
                }
                else
                {
                    maxValue = 0;
                }

                dto.Id = maxValue.ToString();
                // "G" is passed to InserirDados as an insert, and it also selects the "INSERÇÃO"
                // label for the audit entry.
                status = "G";
            }
            if (status == "A")
            {
                // When editing, the record keeps the id of the row loaded into the form.
                dto.Id = txtID.Text;
                status = "A";
            }

            bool result = bll.ValidaDados(dto);

            // The write goes ahead only when ValidaDados returns false.
            if (result == false)
            {
                resultado = dal.InserirDados(dto, status);
                // Only a positive result leads to the audit entry, the form reset and the reload.
                // Any other result leaves the form as it was.
                if (resultado > 0)
                {
                    dto.dto_rastro d = new dto.dto_rastro();
                    d.Id_user = idUser;
                    d.Nome_user = nomeUser;
                    d.Data_hora = DateTime.Now;
                    d.Modulo = modulo;
                    d.Operacao = status.Equals("G") ? "INSERÇÃO" : "ALTERAÇÃO";
                    d.Registro = funn.GetValuesProp(dto);
                    d.Id_declarante = id_declarante;

                    dalRastro.InserirDados(d, "G");

                    // Runs after the audit entry is written and before the reload, so the grid is
                    // rebound after the form is reset.
                    base.btnGravar_Click(sender, e);
                    ReloadDados();
                }
            }
        }

        /// <summary>
        /// Deletes the record shown in the form after the user confirms, and logs the delete on
        /// success.
        /// </summary>
        public override void btnExcluir_Click(object sender, System.EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node6_3"))
            {
                return;
            }


            int resultado = -1;
            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text.Trim();

            if (System.Windows.Forms.MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                resultado = dal.ExcluirDados(dto);

                // A negative result shows an error. Any other result is treated as success and is
                // logged.
                if (resultado < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Erro ao excluir o registro!", "Erro!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    dto.dto_rastro d = new dto.dto_rastro();
                    d.Id_user = idUser;
                    d.Nome_user = nomeUser;
                    d.Data_hora = DateTime.Now;
                    d.Modulo = modulo;
                    d.Operacao = "EXCLUSÃO";
                    // For deletes, the audit entry records only the id; for example, id 7 is
                    // logged as "ID-7".
                    d.Registro = "ID-" + dto.Id;
                    d.Id_declarante = id_declarante;

                    dalRastro.InserirDados(d, "G");
                }

                // Reached after a confirmed delete whether or not it succeeded, so the form always
                // returns to idle with fresh data.
                base.btnExcluir_Click(sender, e); //limpa campos e desabilita os campos e ativa o botão novo
                ReloadDados(); //recarrega grid
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Filters the already loaded rows in memory as the user types. The database is not queried
        /// again.
        /// </summary>
        private void txtInformacao_TextChanged(object sender, System.EventArgs e)
        {
            string comandochave = "";
            // Doubles single quotes so the value fits inside the DataTable.Select string literal.
            string valor = txtInformacao.Text.Trim().Replace("'", "''");

            if (cboFiltro.Text.Equals("NÚMERO NI"))
            {
                // Contains-match: typing 123 keeps rows whose numni has 123 anywhere in it. If no
                // filter option is chosen, the expression stays empty and Select returns every
                // row.
                comandochave = "numni LIKE '%" + valor + "%'";
            }
            if (cboFiltro.Text.Equals("NOME"))
            {
                comandochave = "nome LIKE '%" + valor + "%'";
            }



            try
            {
                // CopyToDataTable throws when no row matches, so the catch block doubles as the
                // "no results" path and hides the grid.
                gridView.DataSource = tabela.Select(comandochave).CopyToDataTable();
                ConfiguraGrid();
                gridView.Visible = true;
            }
            catch (System.Exception)
            {
                gridView.Visible = false;
                ConfiguraGrid(); //Restaura as configurações originais do grindView
            }
        }

        /// <summary>
        /// Reads the user's lgpd flag from permissao. An empty result counts as "N".
        /// </summary>
        private void LoadConfigsLGPD()
        {
            string selectNotificacao = "Select lgpd from permissao where id_usuario = '" + EscapaSql(idUser) + "'";
            string result = conexao.executeQueryComStringRetorno(selectNotificacao);

            if (!result.Equals(""))
            {
                LGPD = result;
                if (LGPD.Equals("S"))
                {
                    // Only the display is masked with '*'. The Text values are unchanged, so
                    // saving still writes the real data.
                    txtNumNI.PasswordChar = '*';
                    txtNumNIF.PasswordChar = '*';
                    txtPaisNIF.PasswordChar = '*';
                    txtPaisReporta.PasswordChar = '*';
                    txtDtNasc.PasswordChar = '*';
                    txtEndereco.PasswordChar = '*';
                    txtPaisEnd.PasswordChar = '*';
                    txtPaisRes.PasswordChar = '*';
                    txtPaisNacio.PasswordChar = '*';


                    // Needed here because the ConfiguraGrid call that ran just before this method
                    // saw LGPD still empty.
                    gridView.Columns[5].Visible = false;
                }

            }
            else
            {
                LGPD = "N";
            }
        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that need disposal; the inherited form
            // handles the rest through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_proprietario));
            panel1 = new System.Windows.Forms.Panel();
            lblTextoDeclarante = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            btnPesquisaNacio = new System.Windows.Forms.Button();
            txtPaisNacio = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            txtDtNasc = new System.Windows.Forms.MaskedTextBox();
            btnPesqNIF = new System.Windows.Forms.Button();
            txtPaisNIF = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            txtNumNIF = new System.Windows.Forms.MaskedTextBox();
            label7 = new System.Windows.Forms.Label();
            txtNumNI = new System.Windows.Forms.MaskedTextBox();
            label5 = new System.Windows.Forms.Label();
            txtIDDecla = new System.Windows.Forms.MaskedTextBox();
            txtID = new System.Windows.Forms.MaskedTextBox();
            label3 = new System.Windows.Forms.Label();
            cboTpNI = new System.Windows.Forms.ComboBox();
            btnPesquisarRes = new System.Windows.Forms.Button();
            btnPesquisarPais = new System.Windows.Forms.Button();
            txtPaisRes = new System.Windows.Forms.TextBox();
            txtPaisEnd = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            lblPais = new System.Windows.Forms.Label();
            btnPesquisar = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            txtDeclarado = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtCodigo = new System.Windows.Forms.MaskedTextBox();
            txtEndereco = new System.Windows.Forms.TextBox();
            lblEndereco = new System.Windows.Forms.Label();
            txtNome = new System.Windows.Forms.TextBox();
            lblNome = new System.Windows.Forms.Label();
            btnPesquisaRep = new System.Windows.Forms.Button();
            txtPaisReporta = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)tabela).BeginInit();
            tabControl.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // txtInformacao
            // 
            txtInformacao.TextChanged += new System.EventHandler(txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFiltro.Items.AddRange(new object[] { "NÚMERO NI", "NOME" });
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(btnPesquisaRep);
            tabPage1.Controls.Add(txtPaisReporta);
            tabPage1.Controls.Add(label6);
            tabPage1.Controls.Add(panel1);
            tabPage1.Controls.Add(btnPesquisaNacio);
            tabPage1.Controls.Add(txtPaisNacio);
            tabPage1.Controls.Add(label10);
            tabPage1.Controls.Add(label9);
            tabPage1.Controls.Add(txtDtNasc);
            tabPage1.Controls.Add(btnPesqNIF);
            tabPage1.Controls.Add(txtPaisNIF);
            tabPage1.Controls.Add(label8);
            tabPage1.Controls.Add(txtNumNIF);
            tabPage1.Controls.Add(label7);
            tabPage1.Controls.Add(txtNumNI);
            tabPage1.Controls.Add(label5);
            tabPage1.Controls.Add(txtIDDecla);
            tabPage1.Controls.Add(txtID);
            tabPage1.Controls.Add(label3);
            tabPage1.Controls.Add(cboTpNI);
            tabPage1.Controls.Add(btnPesquisarRes);
            tabPage1.Controls.Add(btnPesquisarPais);
            tabPage1.Controls.Add(txtPaisRes);
            tabPage1.Controls.Add(txtPaisEnd);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(lblPais);
            tabPage1.Controls.Add(btnPesquisar);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(txtDeclarado);
            tabPage1.Controls.Add(label4);
            tabPage1.Controls.Add(txtCodigo);
            tabPage1.Controls.Add(txtEndereco);
            tabPage1.Controls.Add(lblEndereco);
            tabPage1.Controls.Add(txtNome);
            tabPage1.Controls.Add(lblNome);
            // 
            // panel1
            // 
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(lblTextoDeclarante);
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new System.Drawing.Point(10, 205);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(801, 281);
            panel1.TabIndex = 337;
            // 
            // lblTextoDeclarante
            // 
            lblTextoDeclarante.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTextoDeclarante.ForeColor = System.Drawing.Color.DimGray;
            lblTextoDeclarante.Location = new System.Drawing.Point(53, 12);
            lblTextoDeclarante.Name = "lblTextoDeclarante";
            lblTextoDeclarante.Size = new System.Drawing.Size(743, 231);
            lblTextoDeclarante.TabIndex = 1;
            lblTextoDeclarante.Text = resources.GetString("lblTextoDeclarante.Text");
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.info32x32;
            pictureBox1.Location = new System.Drawing.Point(12, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(32, 32);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // btnPesquisaNacio
            // 
            btnPesquisaNacio.Enabled = false;
            btnPesquisaNacio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPesquisaNacio.Image = (System.Drawing.Image)resources.GetObject("btnPesquisaNacio.Image");
            btnPesquisaNacio.Location = new System.Drawing.Point(778, 164);
            btnPesquisaNacio.Name = "btnPesquisaNacio";
            btnPesquisaNacio.Size = new System.Drawing.Size(31, 23);
            btnPesquisaNacio.TabIndex = 18;
            btnPesquisaNacio.UseVisualStyleBackColor = true;
            btnPesquisaNacio.Click += new System.EventHandler(btnPesquisaNacio_Click);
            // 
            // txtPaisNacio
            // 
            txtPaisNacio.Enabled = false;
            txtPaisNacio.Location = new System.Drawing.Point(712, 166);
            txtPaisNacio.Name = "txtPaisNacio";
            txtPaisNacio.Size = new System.Drawing.Size(60, 20);
            txtPaisNacio.TabIndex = 17;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(709, 150);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(100, 13);
            label10.TabIndex = 336;
            label10.Text = "País Nacionalidade";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(691, 55);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(89, 13);
            label9.TabIndex = 335;
            label9.Text = "Data Nascimento";
            // 
            // txtDtNasc
            // 
            txtDtNasc.Enabled = false;
            txtDtNasc.Location = new System.Drawing.Point(694, 71);
            txtDtNasc.Mask = "99/99/9999";
            txtDtNasc.Name = "txtDtNasc";
            txtDtNasc.Size = new System.Drawing.Size(115, 20);
            txtDtNasc.TabIndex = 10;
            // 
            // btnPesqNIF
            // 
            btnPesqNIF.Enabled = false;
            btnPesqNIF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPesqNIF.Image = (System.Drawing.Image)resources.GetObject("btnPesqNIF.Image");
            btnPesqNIF.Location = new System.Drawing.Point(573, 69);
            btnPesqNIF.Name = "btnPesqNIF";
            btnPesqNIF.Size = new System.Drawing.Size(31, 23);
            btnPesqNIF.TabIndex = 7;
            btnPesqNIF.UseVisualStyleBackColor = true;
            btnPesqNIF.Click += new System.EventHandler(btnPesqNIF_Click);
            // 
            // txtPaisNIF
            // 
            txtPaisNIF.Enabled = false;
            txtPaisNIF.Location = new System.Drawing.Point(526, 71);
            txtPaisNIF.Name = "txtPaisNIF";
            txtPaisNIF.Size = new System.Drawing.Size(41, 20);
            txtPaisNIF.TabIndex = 6;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Location = new System.Drawing.Point(523, 53);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(49, 13);
            label8.TabIndex = 334;
            label8.Text = "País NIF";
            // 
            // txtNumNIF
            // 
            txtNumNIF.Enabled = false;
            txtNumNIF.Location = new System.Drawing.Point(321, 71);
            txtNumNIF.Name = "txtNumNIF";
            txtNumNIF.Size = new System.Drawing.Size(199, 20);
            txtNumNIF.TabIndex = 5;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(318, 54);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(64, 13);
            label7.TabIndex = 333;
            label7.Text = "Número NIF";
            // 
            // txtNumNI
            // 
            txtNumNI.Enabled = false;
            txtNumNI.Location = new System.Drawing.Point(161, 71);
            txtNumNI.Name = "txtNumNI";
            txtNumNI.Size = new System.Drawing.Size(154, 20);
            txtNumNI.TabIndex = 4;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(158, 54);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(58, 13);
            label5.TabIndex = 331;
            label5.Text = "Número NI";
            // 
            // txtIDDecla
            // 
            txtIDDecla.Enabled = false;
            txtIDDecla.Location = new System.Drawing.Point(768, 440);
            txtIDDecla.Name = "txtIDDecla";
            txtIDDecla.Size = new System.Drawing.Size(43, 20);
            txtIDDecla.TabIndex = 330;
            txtIDDecla.Visible = false;
            // 
            // txtID
            // 
            txtID.Enabled = false;
            txtID.Location = new System.Drawing.Point(768, 466);
            txtID.Name = "txtID";
            txtID.Size = new System.Drawing.Size(43, 20);
            txtID.TabIndex = 329;
            txtID.Visible = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(8, 54);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 13);
            label3.TabIndex = 328;
            label3.Text = "Tipo de NI";
            // 
            // cboTpNI
            // 
            cboTpNI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTpNI.Enabled = false;
            cboTpNI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboTpNI.FormattingEnabled = true;
            cboTpNI.Items.AddRange(new object[] { "1 - CPF", "2 - CNPJ", "3 - NIF Pessoa Física", "4 - NIF Pessoa Jurídica", "5 - Passaporte", "6 - Número do PIS", "7 - Identidade Mercosul", "99 - Sem NI" });
            cboTpNI.Location = new System.Drawing.Point(8, 70);
            cboTpNI.Name = "cboTpNI";
            cboTpNI.Size = new System.Drawing.Size(144, 21);
            cboTpNI.TabIndex = 3;
            cboTpNI.SelectedValueChanged += new System.EventHandler(cboTpNI_SelectedValueChanged);
            // 
            // btnPesquisarRes
            // 
            btnPesquisarRes.Enabled = false;
            btnPesquisarRes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPesquisarRes.Image = (System.Drawing.Image)resources.GetObject("btnPesquisarRes.Image");
            btnPesquisarRes.Location = new System.Drawing.Point(675, 164);
            btnPesquisarRes.Name = "btnPesquisarRes";
            btnPesquisarRes.Size = new System.Drawing.Size(31, 23);
            btnPesquisarRes.TabIndex = 16;
            btnPesquisarRes.UseVisualStyleBackColor = true;
            btnPesquisarRes.Click += new System.EventHandler(btnPesquisarRes_Click);
            // 
            // btnPesquisarPais
            // 
            btnPesquisarPais.Enabled = false;
            btnPesquisarPais.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPesquisarPais.Image = (System.Drawing.Image)resources.GetObject("btnPesquisarPais.Image");
            btnPesquisarPais.Location = new System.Drawing.Point(591, 164);
            btnPesquisarPais.Name = "btnPesquisarPais";
            btnPesquisarPais.Size = new System.Drawing.Size(31, 23);
            btnPesquisarPais.TabIndex = 14;
            btnPesquisarPais.UseVisualStyleBackColor = true;
            btnPesquisarPais.Click += new System.EventHandler(btnPesquisarPais_Click);
            // 
            // txtPaisRes
            // 
            txtPaisRes.Enabled = false;
            txtPaisRes.Location = new System.Drawing.Point(628, 166);
            txtPaisRes.Name = "txtPaisRes";
            txtPaisRes.Size = new System.Drawing.Size(41, 20);
            txtPaisRes.TabIndex = 15;
            // 
            // txtPaisEnd
            // 
            txtPaisEnd.Enabled = false;
            txtPaisEnd.Location = new System.Drawing.Point(544, 166);
            txtPaisEnd.Name = "txtPaisEnd";
            txtPaisEnd.Size = new System.Drawing.Size(41, 20);
            txtPaisEnd.TabIndex = 13;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(625, 150);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(85, 13);
            label1.TabIndex = 327;
            label1.Text = "País Residência";
            // 
            // lblPais
            // 
            lblPais.AutoSize = true;
            lblPais.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPais.ForeColor = System.Drawing.Color.Black;
            lblPais.Location = new System.Drawing.Point(541, 150);
            lblPais.Name = "lblPais";
            lblPais.Size = new System.Drawing.Size(78, 13);
            lblPais.TabIndex = 326;
            lblPais.Text = "País Endereço";
            // 
            // btnPesquisar
            // 
            btnPesquisar.Enabled = false;
            btnPesquisar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPesquisar.Image = (System.Drawing.Image)resources.GetObject("btnPesquisar.Image");
            btnPesquisar.Location = new System.Drawing.Point(778, 24);
            btnPesquisar.Name = "btnPesquisar";
            btnPesquisar.Size = new System.Drawing.Size(31, 23);
            btnPesquisar.TabIndex = 2;
            btnPesquisar.UseVisualStyleBackColor = true;
            btnPesquisar.Click += new System.EventHandler(btnPesquisar_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(89, 10);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 13);
            label2.TabIndex = 325;
            label2.Text = "Declarado";
            // 
            // txtDeclarado
            // 
            txtDeclarado.Enabled = false;
            txtDeclarado.Location = new System.Drawing.Point(89, 25);
            txtDeclarado.Name = "txtDeclarado";
            txtDeclarado.Size = new System.Drawing.Size(683, 20);
            txtDeclarado.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.Red;
            label4.Location = new System.Drawing.Point(11, 9);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(71, 13);
            label4.TabIndex = 324;
            label4.Text = "Cód. Controle";
            // 
            // txtCodigo
            // 
            txtCodigo.Enabled = false;
            txtCodigo.ForeColor = System.Drawing.Color.Red;
            txtCodigo.Location = new System.Drawing.Point(8, 25);
            txtCodigo.Mask = "000000000";
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new System.Drawing.Size(72, 20);
            txtCodigo.TabIndex = 0;
            // 
            // txtEndereco
            // 
            txtEndereco.Enabled = false;
            txtEndereco.Location = new System.Drawing.Point(8, 166);
            txtEndereco.Name = "txtEndereco";
            txtEndereco.Size = new System.Drawing.Size(527, 20);
            txtEndereco.TabIndex = 12;
            // 
            // lblEndereco
            // 
            lblEndereco.AutoSize = true;
            lblEndereco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblEndereco.ForeColor = System.Drawing.Color.Black;
            lblEndereco.Location = new System.Drawing.Point(8, 150);
            lblEndereco.Name = "lblEndereco";
            lblEndereco.Size = new System.Drawing.Size(53, 13);
            lblEndereco.TabIndex = 323;
            lblEndereco.Text = "Endereco";
            // 
            // txtNome
            // 
            txtNome.Enabled = false;
            txtNome.Location = new System.Drawing.Point(8, 120);
            txtNome.Name = "txtNome";
            txtNome.Size = new System.Drawing.Size(801, 20);
            txtNome.TabIndex = 11;
            // 
            // lblNome
            // 
            lblNome.AutoSize = true;
            lblNome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNome.ForeColor = System.Drawing.Color.Black;
            lblNome.Location = new System.Drawing.Point(8, 104);
            lblNome.Name = "lblNome";
            lblNome.Size = new System.Drawing.Size(35, 13);
            lblNome.TabIndex = 322;
            lblNome.Text = "Nome";
            // 
            // btnPesquisaRep
            // 
            btnPesquisaRep.Enabled = false;
            btnPesquisaRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPesquisaRep.Image = (System.Drawing.Image)resources.GetObject("btnPesquisaRep.Image");
            btnPesquisaRep.Location = new System.Drawing.Point(657, 69);
            btnPesquisaRep.Name = "btnPesquisaRep";
            btnPesquisaRep.Size = new System.Drawing.Size(31, 23);
            btnPesquisaRep.TabIndex = 9;
            btnPesquisaRep.UseVisualStyleBackColor = true;
            btnPesquisaRep.Click += new System.EventHandler(btnPesquisaRep_Click);
            // 
            // txtPaisReporta
            // 
            txtPaisReporta.Enabled = false;
            txtPaisReporta.Location = new System.Drawing.Point(610, 71);
            txtPaisReporta.Name = "txtPaisReporta";
            txtPaisReporta.Size = new System.Drawing.Size(41, 20);
            txtPaisReporta.TabIndex = 8;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(607, 53);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(84, 13);
            label6.TabIndex = 340;
            label6.Text = "País Reportavel";
            // 
            // view_proprietario
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(829, 561);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "view_proprietario";
            Text = "Cadastro de Proprietários";
            Load += new System.EventHandler(view_proprietario_Load);
            ((System.ComponentModel.ISupportInitialize)tabela).EndInit();
            tabControl.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
