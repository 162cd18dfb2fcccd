namespace efinanceira.view
{
    partial class view_patrocinado
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCNPJ = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGIIN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEndereco = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMunicipio = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboUF = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCEP = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPais = new System.Windows.Forms.TextBox();
            this.btnPesqPais = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPaisRes = new System.Windows.Forms.TextBox();
            this.btnPesqPaisRes = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCategoria = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNumNIF = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPaisNIF = new System.Windows.Forms.TextBox();
            this.btnPesqPaisNIF = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTipoNIF = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboReportarCRS = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboReportarFATCA = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboTipoNome = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboTipoEndereco = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSair
            // 
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "NOME",
            "CNPJ"});
            // 
            // gridView
            // 
            this.gridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellDoubleClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtCNPJ);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtGIIN);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtNome);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtEndereco);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtMunicipio);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.cboUF);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtCEP);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtPais);
            this.tabPage1.Controls.Add(this.btnPesqPais);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtPaisRes);
            this.tabPage1.Controls.Add(this.btnPesqPaisRes);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtCategoria);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtNumNIF);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.txtPaisNIF);
            this.tabPage1.Controls.Add(this.btnPesqPaisNIF);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.txtTipoNIF);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.cboReportarCRS);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.cboReportarFATCA);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cboTipoNome);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cboTipoEndereco);
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(12, 400);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.TabIndex = 1;
            this.txtID.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Text = "Cód. Controle";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.ForeColor = System.Drawing.Color.Red;
            this.txtCodigo.Location = new System.Drawing.Point(6, 20);
            this.txtCodigo.Mask = "000000000";
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(72, 20);
            this.txtCodigo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(82, 4);
            this.label2.Name = "label2";
            this.label2.Text = "CNPJ";
            // 
            // txtCNPJ
            // 
            this.txtCNPJ.Enabled = false;
            this.txtCNPJ.Location = new System.Drawing.Point(84, 20);
            this.txtCNPJ.Mask = "99.999.999/9999-99";
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.Size = new System.Drawing.Size(120, 20);
            this.txtCNPJ.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(208, 4);
            this.label3.Name = "label3";
            this.label3.Text = "GIIN";
            // 
            // txtGIIN
            // 
            this.txtGIIN.Enabled = false;
            this.txtGIIN.Location = new System.Drawing.Point(210, 20);
            this.txtGIIN.MaxLength = 19;
            this.txtGIIN.Name = "txtGIIN";
            this.txtGIIN.Size = new System.Drawing.Size(150, 20);
            this.txtGIIN.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(364, 4);
            this.label4.Name = "label4";
            this.label4.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Enabled = false;
            this.txtNome.Location = new System.Drawing.Point(366, 20);
            this.txtNome.MaxLength = 100;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(444, 20);
            this.txtNome.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 47);
            this.label5.Name = "label5";
            this.label5.Text = "Endereço";
            // 
            // txtEndereco
            // 
            this.txtEndereco.Enabled = false;
            this.txtEndereco.Location = new System.Drawing.Point(6, 63);
            this.txtEndereco.MaxLength = 200;
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.Size = new System.Drawing.Size(440, 20);
            this.txtEndereco.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(450, 47);
            this.label6.Name = "label6";
            this.label6.Text = "Município";
            // 
            // txtMunicipio
            // 
            this.txtMunicipio.Enabled = false;
            this.txtMunicipio.Location = new System.Drawing.Point(452, 63);
            this.txtMunicipio.MaxLength = 100;
            this.txtMunicipio.Name = "txtMunicipio";
            this.txtMunicipio.Size = new System.Drawing.Size(200, 20);
            this.txtMunicipio.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(656, 47);
            this.label7.Name = "label7";
            this.label7.Text = "UF";
            // 
            // cboUF
            // 
            this.cboUF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUF.Enabled = false;
            this.cboUF.Location = new System.Drawing.Point(658, 63);
            this.cboUF.Name = "cboUF";
            this.cboUF.Size = new System.Drawing.Size(60, 21);
            this.cboUF.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(722, 47);
            this.label8.Name = "label8";
            this.label8.Text = "CEP";
            // 
            // txtCEP
            // 
            this.txtCEP.Enabled = false;
            this.txtCEP.Location = new System.Drawing.Point(724, 63);
            this.txtCEP.Mask = "99999-999";
            this.txtCEP.Name = "txtCEP";
            this.txtCEP.Size = new System.Drawing.Size(86, 20);
            this.txtCEP.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 90);
            this.label9.Name = "label9";
            this.label9.Text = "País";
            // 
            // txtPais
            // 
            this.txtPais.Enabled = false;
            this.txtPais.Location = new System.Drawing.Point(6, 106);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(40, 20);
            this.txtPais.TabIndex = 10;
            // 
            // btnPesqPais
            // 
            this.btnPesqPais.Enabled = false;
            this.btnPesqPais.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPais.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPais.Location = new System.Drawing.Point(50, 104);
            this.btnPesqPais.Name = "btnPesqPais";
            this.btnPesqPais.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPais.TabIndex = 11;
            this.btnPesqPais.UseVisualStyleBackColor = true;
            this.btnPesqPais.Click += new System.EventHandler(this.btnPesqPais_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(88, 90);
            this.label10.Name = "label10";
            this.label10.Text = "País Resid.";
            // 
            // txtPaisRes
            // 
            this.txtPaisRes.Enabled = false;
            this.txtPaisRes.Location = new System.Drawing.Point(90, 106);
            this.txtPaisRes.Name = "txtPaisRes";
            this.txtPaisRes.Size = new System.Drawing.Size(40, 20);
            this.txtPaisRes.TabIndex = 12;
            // 
            // btnPesqPaisRes
            // 
            this.btnPesqPaisRes.Enabled = false;
            this.btnPesqPaisRes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisRes.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisRes.Location = new System.Drawing.Point(134, 104);
            this.btnPesqPaisRes.Name = "btnPesqPaisRes";
            this.btnPesqPaisRes.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisRes.TabIndex = 13;
            this.btnPesqPaisRes.UseVisualStyleBackColor = true;
            this.btnPesqPaisRes.Click += new System.EventHandler(this.btnPesqPaisRes_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(174, 90);
            this.label11.Name = "label11";
            this.label11.Text = "Categoria";
            // 
            // txtCategoria
            // 
            this.txtCategoria.Enabled = false;
            this.txtCategoria.Location = new System.Drawing.Point(176, 106);
            this.txtCategoria.MaxLength = 8;
            this.txtCategoria.Name = "txtCategoria";
            this.txtCategoria.Size = new System.Drawing.Size(80, 20);
            this.txtCategoria.TabIndex = 14;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(260, 90);
            this.label12.Name = "label12";
            this.label12.Text = "Número NIF";
            // 
            // txtNumNIF
            // 
            this.txtNumNIF.Enabled = false;
            this.txtNumNIF.Location = new System.Drawing.Point(262, 106);
            this.txtNumNIF.MaxLength = 25;
            this.txtNumNIF.Name = "txtNumNIF";
            this.txtNumNIF.Size = new System.Drawing.Size(150, 20);
            this.txtNumNIF.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(416, 90);
            this.label13.Name = "label13";
            this.label13.Text = "País NIF";
            // 
            // txtPaisNIF
            // 
            this.txtPaisNIF.Enabled = false;
            this.txtPaisNIF.Location = new System.Drawing.Point(418, 106);
            this.txtPaisNIF.Name = "txtPaisNIF";
            this.txtPaisNIF.Size = new System.Drawing.Size(40, 20);
            this.txtPaisNIF.TabIndex = 16;
            // 
            // btnPesqPaisNIF
            // 
            this.btnPesqPaisNIF.Enabled = false;
            this.btnPesqPaisNIF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisNIF.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisNIF.Location = new System.Drawing.Point(462, 104);
            this.btnPesqPaisNIF.Name = "btnPesqPaisNIF";
            this.btnPesqPaisNIF.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisNIF.TabIndex = 17;
            this.btnPesqPaisNIF.UseVisualStyleBackColor = true;
            this.btnPesqPaisNIF.Click += new System.EventHandler(this.btnPesqPaisNIF_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(498, 90);
            this.label14.Name = "label14";
            this.label14.Text = "Tipo NIF";
            // 
            // txtTipoNIF
            // 
            this.txtTipoNIF.Enabled = false;
            this.txtTipoNIF.Location = new System.Drawing.Point(500, 106);
            this.txtTipoNIF.MaxLength = 30;
            this.txtTipoNIF.Name = "txtTipoNIF";
            this.txtTipoNIF.Size = new System.Drawing.Size(120, 20);
            this.txtTipoNIF.TabIndex = 18;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 133);
            this.label15.Name = "label15";
            this.label15.Text = "Declarante CRS";
            // 
            // cboReportarCRS
            // 
            this.cboReportarCRS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportarCRS.Enabled = false;
            this.cboReportarCRS.FormattingEnabled = true;
            this.cboReportarCRS.Items.AddRange(new object[] {
            "0 - Não",
            "1 - Sim"});
            this.cboReportarCRS.Location = new System.Drawing.Point(6, 149);
            this.cboReportarCRS.Name = "cboReportarCRS";
            this.cboReportarCRS.Size = new System.Drawing.Size(150, 21);
            this.cboReportarCRS.TabIndex = 19;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(160, 133);
            this.label16.Name = "label16";
            this.label16.Text = "Declarante FATCA";
            // 
            // cboReportarFATCA
            // 
            this.cboReportarFATCA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportarFATCA.Enabled = false;
            this.cboReportarFATCA.FormattingEnabled = true;
            this.cboReportarFATCA.Items.AddRange(new object[] {
            "0 - Não",
            "1 - Sim"});
            this.cboReportarFATCA.Location = new System.Drawing.Point(162, 149);
            this.cboReportarFATCA.Name = "cboReportarFATCA";
            this.cboReportarFATCA.Size = new System.Drawing.Size(150, 21);
            this.cboReportarFATCA.TabIndex = 20;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(316, 133);
            this.label17.Name = "label17";
            this.label17.Text = "Tipo de Nome";
            // 
            // cboTipoNome
            // 
            this.cboTipoNome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoNome.Enabled = false;
            this.cboTipoNome.FormattingEnabled = true;
            this.cboTipoNome.Items.AddRange(new object[] {
            "OECD202 - Individual",
            "OECD203 - Alias",
            "OECD204 - Apelido",
            "OECD205 - Também conhecido como",
            "OECD206 - Nome fantasia",
            "OECD207 - Nome legal",
            "OECD208 - Nome de nascimento"});
            this.cboTipoNome.Location = new System.Drawing.Point(318, 149);
            this.cboTipoNome.Name = "cboTipoNome";
            this.cboTipoNome.Size = new System.Drawing.Size(230, 21);
            this.cboTipoNome.TabIndex = 21;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(552, 133);
            this.label18.Name = "label18";
            this.label18.Text = "Tipo de Endereço";
            // 
            // cboTipoEndereco
            // 
            this.cboTipoEndereco.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoEndereco.Enabled = false;
            this.cboTipoEndereco.FormattingEnabled = true;
            this.cboTipoEndereco.Items.AddRange(new object[] {
            "OECD301 - Residencial ou Comercial",
            "OECD302 - Residencial",
            "OECD303 - Comercial",
            "OECD304 - Sede Registrada",
            "OECD305 - Não especificado"});
            this.cboTipoEndereco.Location = new System.Drawing.Point(554, 149);
            this.cboTipoEndereco.Name = "cboTipoEndereco";
            this.cboTipoEndereco.Size = new System.Drawing.Size(256, 21);
            this.cboTipoEndereco.TabIndex = 22;
            // 
            // view_patrocinado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_patrocinado";
            this.Text = "Cadastro de Patrocinados";
            this.Load += new System.EventHandler(this.view_patrocinado_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox txtID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox txtCodigo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MaskedTextBox txtCNPJ;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtGIIN;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEndereco;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMunicipio;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboUF;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.MaskedTextBox txtCEP;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPais;
        private System.Windows.Forms.Button btnPesqPais;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPaisRes;
        private System.Windows.Forms.Button btnPesqPaisRes;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtCategoria;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNumNIF;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPaisNIF;
        private System.Windows.Forms.Button btnPesqPaisNIF;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTipoNIF;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cboReportarCRS;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboReportarFATCA;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboTipoNome;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboTipoEndereco;
    }
}
