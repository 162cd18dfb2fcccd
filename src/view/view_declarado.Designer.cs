namespace efinanceira.view
{
    partial class view_declarado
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
            this.cboTpNI = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNumNI = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTpDeclarado = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDtNasc = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboTpNome = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboTpPartSoc = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboIndDecPropCRS = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtEndereco = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPaisEnd = new System.Windows.Forms.TextBox();
            this.btnPesqPaisEnd = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPaisRes = new System.Windows.Forms.TextBox();
            this.btnPesqPaisRes = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPaisNac = new System.Windows.Forms.TextBox();
            this.btnPesqPaisNac = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNumNIF = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPaisNIF = new System.Windows.Forms.TextBox();
            this.btnPesqPaisNIF = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTpNIF = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMotivo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.gridNif = new System.Windows.Forms.DataGridView();
            this.gridNifNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridNifPais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridNifTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridNifMotivo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label19 = new System.Windows.Forms.Label();
            this.gridPaisRes = new System.Windows.Forms.DataGridView();
            this.gridPaisResPais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label20 = new System.Windows.Forms.Label();
            this.gridPaisNac = new System.Windows.Forms.DataGridView();
            this.gridPaisNacPais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridNif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPaisRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPaisNac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSair
            // 
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "NÚMERO NI",
            "NOME"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cboTpNI);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtNumNI);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtTpDeclarado);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtDtNasc);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.cboTpNome);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtNome);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.cboTpPartSoc);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.cboIndDecPropCRS);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtEndereco);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtPaisEnd);
            this.tabPage1.Controls.Add(this.btnPesqPaisEnd);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtPaisRes);
            this.tabPage1.Controls.Add(this.btnPesqPaisRes);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.txtPaisNac);
            this.tabPage1.Controls.Add(this.btnPesqPaisNac);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.txtNumNIF);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txtPaisNIF);
            this.tabPage1.Controls.Add(this.btnPesqPaisNIF);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.txtTpNIF);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.txtMotivo);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.gridNif);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.gridPaisRes);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.gridPaisNac);
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(12, 470);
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
            this.label2.Text = "Tipo NI";
            // 
            // cboTpNI
            // 
            this.cboTpNI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTpNI.Enabled = false;
            this.cboTpNI.FormattingEnabled = true;
            this.cboTpNI.Items.AddRange(new object[] {
            "1 - CPF",
            "2 - CNPJ",
            "3 - NIF Pessoa Física",
            "4 - NIF Pessoa Jurídica",
            "5 - Passaporte",
            "6 - Número do PIS",
            "7 - Identidade Mercosul",
            "99 - Sem NI"});
            this.cboTpNI.Location = new System.Drawing.Point(84, 20);
            this.cboTpNI.Name = "cboTpNI";
            this.cboTpNI.Size = new System.Drawing.Size(160, 21);
            this.cboTpNI.TabIndex = 3;
            this.cboTpNI.SelectedValueChanged += new System.EventHandler(this.cboTpNI_SelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(248, 4);
            this.label3.Name = "label3";
            this.label3.Text = "Número NI";
            // 
            // txtNumNI
            // 
            this.txtNumNI.Enabled = false;
            this.txtNumNI.Location = new System.Drawing.Point(250, 20);
            this.txtNumNI.Name = "txtNumNI";
            this.txtNumNI.Size = new System.Drawing.Size(150, 20);
            this.txtNumNI.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(404, 4);
            this.label4.Name = "label4";
            this.label4.Text = "Tipo Declarado";
            // 
            // txtTpDeclarado
            // 
            this.txtTpDeclarado.Enabled = false;
            this.txtTpDeclarado.Location = new System.Drawing.Point(406, 20);
            this.txtTpDeclarado.MaxLength = 8;
            this.txtTpDeclarado.Name = "txtTpDeclarado";
            this.txtTpDeclarado.Size = new System.Drawing.Size(90, 20);
            this.txtTpDeclarado.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(500, 4);
            this.label5.Name = "label5";
            this.label5.Text = "Data Nascimento";
            // 
            // txtDtNasc
            // 
            this.txtDtNasc.Enabled = false;
            this.txtDtNasc.Location = new System.Drawing.Point(502, 20);
            this.txtDtNasc.Mask = "00/00/0000";
            this.txtDtNasc.Name = "txtDtNasc";
            this.txtDtNasc.Size = new System.Drawing.Size(90, 20);
            this.txtDtNasc.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(596, 4);
            this.label6.Name = "label6";
            this.label6.Text = "Tipo de Nome";
            // 
            // cboTpNome
            // 
            this.cboTpNome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboTpNome.Enabled = false;
            this.cboTpNome.FormattingEnabled = true;
            this.cboTpNome.Items.AddRange(new object[] {
            "OECD202",
            "OECD203",
            "OECD204",
            "OECD205",
            "OECD206",
            "OECD207",
            "OECD208"});
            this.cboTpNome.Location = new System.Drawing.Point(598, 20);
            this.cboTpNome.Name = "cboTpNome";
            this.cboTpNome.Size = new System.Drawing.Size(100, 21);
            this.cboTpNome.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 47);
            this.label7.Name = "label7";
            this.label7.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Enabled = false;
            this.txtNome.Location = new System.Drawing.Point(6, 63);
            this.txtNome.MaxLength = 100;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(500, 20);
            this.txtNome.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(510, 47);
            this.label8.Name = "label8";
            this.label8.Text = "Part. Societária";
            // 
            // cboTpPartSoc
            // 
            this.cboTpPartSoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboTpPartSoc.Enabled = false;
            this.cboTpPartSoc.FormattingEnabled = true;
            this.cboTpPartSoc.Items.AddRange(new object[] {
            "CRS401",
            "CRS402",
            "CRS403",
            "CRS404",
            "CRS405",
            "CRS406",
            "CRS407",
            "CRS408",
            "CRS409",
            "CRS410"});
            this.cboTpPartSoc.Location = new System.Drawing.Point(512, 63);
            this.cboTpPartSoc.Name = "cboTpPartSoc";
            this.cboTpPartSoc.Size = new System.Drawing.Size(100, 21);
            this.cboTpPartSoc.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(616, 47);
            this.label9.Name = "label9";
            this.label9.Text = "Decl. Própria CRS";
            // 
            // cboIndDecPropCRS
            // 
            this.cboIndDecPropCRS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboIndDecPropCRS.Enabled = false;
            this.cboIndDecPropCRS.FormattingEnabled = true;
            this.cboIndDecPropCRS.Items.AddRange(new object[] {
            "CRS901",
            "CRS902"});
            this.cboIndDecPropCRS.Location = new System.Drawing.Point(618, 63);
            this.cboIndDecPropCRS.Name = "cboIndDecPropCRS";
            this.cboIndDecPropCRS.Size = new System.Drawing.Size(100, 21);
            this.cboIndDecPropCRS.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 90);
            this.label10.Name = "label10";
            this.label10.Text = "Endereço";
            // 
            // txtEndereco
            // 
            this.txtEndereco.Enabled = false;
            this.txtEndereco.Location = new System.Drawing.Point(6, 106);
            this.txtEndereco.MaxLength = 200;
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.Size = new System.Drawing.Size(500, 20);
            this.txtEndereco.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(510, 90);
            this.label11.Name = "label11";
            this.label11.Text = "País End.";
            // 
            // txtPaisEnd
            // 
            this.txtPaisEnd.Enabled = false;
            this.txtPaisEnd.Location = new System.Drawing.Point(512, 106);
            this.txtPaisEnd.Name = "txtPaisEnd";
            this.txtPaisEnd.Size = new System.Drawing.Size(40, 20);
            this.txtPaisEnd.TabIndex = 12;
            // 
            // btnPesqPaisEnd
            // 
            this.btnPesqPaisEnd.Enabled = false;
            this.btnPesqPaisEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisEnd.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisEnd.Location = new System.Drawing.Point(556, 104);
            this.btnPesqPaisEnd.Name = "btnPesqPaisEnd";
            this.btnPesqPaisEnd.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisEnd.TabIndex = 13;
            this.btnPesqPaisEnd.UseVisualStyleBackColor = true;
            this.btnPesqPaisEnd.Click += new System.EventHandler(this.btnPesqPaisEnd_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(594, 90);
            this.label12.Name = "label12";
            this.label12.Text = "País Resid.";
            // 
            // txtPaisRes
            // 
            this.txtPaisRes.Enabled = false;
            this.txtPaisRes.Location = new System.Drawing.Point(596, 106);
            this.txtPaisRes.Name = "txtPaisRes";
            this.txtPaisRes.Size = new System.Drawing.Size(40, 20);
            this.txtPaisRes.TabIndex = 14;
            // 
            // btnPesqPaisRes
            // 
            this.btnPesqPaisRes.Enabled = false;
            this.btnPesqPaisRes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisRes.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisRes.Location = new System.Drawing.Point(640, 104);
            this.btnPesqPaisRes.Name = "btnPesqPaisRes";
            this.btnPesqPaisRes.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisRes.TabIndex = 15;
            this.btnPesqPaisRes.UseVisualStyleBackColor = true;
            this.btnPesqPaisRes.Click += new System.EventHandler(this.btnPesqPaisRes_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(678, 90);
            this.label13.Name = "label13";
            this.label13.Text = "País Nac.";
            // 
            // txtPaisNac
            // 
            this.txtPaisNac.Enabled = false;
            this.txtPaisNac.Location = new System.Drawing.Point(680, 106);
            this.txtPaisNac.Name = "txtPaisNac";
            this.txtPaisNac.Size = new System.Drawing.Size(40, 20);
            this.txtPaisNac.TabIndex = 16;
            // 
            // btnPesqPaisNac
            // 
            this.btnPesqPaisNac.Enabled = false;
            this.btnPesqPaisNac.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisNac.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisNac.Location = new System.Drawing.Point(724, 104);
            this.btnPesqPaisNac.Name = "btnPesqPaisNac";
            this.btnPesqPaisNac.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisNac.TabIndex = 17;
            this.btnPesqPaisNac.UseVisualStyleBackColor = true;
            this.btnPesqPaisNac.Click += new System.EventHandler(this.btnPesqPaisNac_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 133);
            this.label14.Name = "label14";
            this.label14.Text = "Número NIF";
            // 
            // txtNumNIF
            // 
            this.txtNumNIF.Enabled = false;
            this.txtNumNIF.Location = new System.Drawing.Point(6, 149);
            this.txtNumNIF.MaxLength = 100;
            this.txtNumNIF.Name = "txtNumNIF";
            this.txtNumNIF.Size = new System.Drawing.Size(150, 20);
            this.txtNumNIF.TabIndex = 18;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(160, 133);
            this.label15.Name = "label15";
            this.label15.Text = "País NIF";
            // 
            // txtPaisNIF
            // 
            this.txtPaisNIF.Enabled = false;
            this.txtPaisNIF.Location = new System.Drawing.Point(162, 149);
            this.txtPaisNIF.Name = "txtPaisNIF";
            this.txtPaisNIF.Size = new System.Drawing.Size(40, 20);
            this.txtPaisNIF.TabIndex = 19;
            // 
            // btnPesqPaisNIF
            // 
            this.btnPesqPaisNIF.Enabled = false;
            this.btnPesqPaisNIF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisNIF.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisNIF.Location = new System.Drawing.Point(206, 147);
            this.btnPesqPaisNIF.Name = "btnPesqPaisNIF";
            this.btnPesqPaisNIF.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisNIF.TabIndex = 20;
            this.btnPesqPaisNIF.UseVisualStyleBackColor = true;
            this.btnPesqPaisNIF.Click += new System.EventHandler(this.btnPesqPaisNIF_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(244, 133);
            this.label16.Name = "label16";
            this.label16.Text = "Tipo NIF";
            // 
            // txtTpNIF
            // 
            this.txtTpNIF.Enabled = false;
            this.txtTpNIF.Location = new System.Drawing.Point(246, 149);
            this.txtTpNIF.MaxLength = 30;
            this.txtTpNIF.Name = "txtTpNIF";
            this.txtTpNIF.Size = new System.Drawing.Size(120, 20);
            this.txtTpNIF.TabIndex = 21;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(370, 133);
            this.label17.Name = "label17";
            this.label17.Text = "Motivo da falta do NIF";
            // 
            // txtMotivo
            // 
            this.txtMotivo.Enabled = false;
            this.txtMotivo.Location = new System.Drawing.Point(372, 149);
            this.txtMotivo.MaxLength = 200;
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.Size = new System.Drawing.Size(438, 20);
            this.txtMotivo.TabIndex = 22;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(6, 180);
            this.label18.Name = "label18";
            this.label18.Text = "NIFs";
            // 
            // gridNif
            // 
            this.gridNif.AllowUserToAddRows = true;
            this.gridNif.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridNif.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNif.RowHeadersWidth = 25;
            this.gridNif.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridNifNumero,
            this.gridNifPais,
            this.gridNifTipo,
            this.gridNifMotivo});
            this.gridNif.Enabled = false;
            this.gridNif.Location = new System.Drawing.Point(6, 198);
            this.gridNif.Name = "gridNif";
            this.gridNif.Size = new System.Drawing.Size(520, 180);
            this.gridNif.TabIndex = 23;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(532, 180);
            this.label19.Name = "label19";
            this.label19.Text = "Países de Residência";
            // 
            // gridPaisRes
            // 
            this.gridPaisRes.AllowUserToAddRows = true;
            this.gridPaisRes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPaisRes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPaisRes.RowHeadersWidth = 25;
            this.gridPaisRes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridPaisResPais});
            this.gridPaisRes.Enabled = false;
            this.gridPaisRes.Location = new System.Drawing.Point(532, 198);
            this.gridPaisRes.Name = "gridPaisRes";
            this.gridPaisRes.Size = new System.Drawing.Size(135, 180);
            this.gridPaisRes.TabIndex = 24;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(673, 180);
            this.label20.Name = "label20";
            this.label20.Text = "Nacionalidades";
            // 
            // gridPaisNac
            // 
            this.gridPaisNac.AllowUserToAddRows = true;
            this.gridPaisNac.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPaisNac.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPaisNac.RowHeadersWidth = 25;
            this.gridPaisNac.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridPaisNacPais});
            this.gridPaisNac.Enabled = false;
            this.gridPaisNac.Location = new System.Drawing.Point(673, 198);
            this.gridPaisNac.Name = "gridPaisNac";
            this.gridPaisNac.Size = new System.Drawing.Size(137, 180);
            this.gridPaisNac.TabIndex = 25;
            // 
            // gridNifNumero
            // 
            this.gridNifNumero.HeaderText = "NÚMERO NIF";
            this.gridNifNumero.Name = "gridNifNumero";
            this.gridNifNumero.Width = 140;
            // 
            // gridNifPais
            // 
            this.gridNifPais.HeaderText = "PAÍS";
            this.gridNifPais.Name = "gridNifPais";
            this.gridNifPais.Width = 50;
            // 
            // gridNifTipo
            // 
            this.gridNifTipo.HeaderText = "TIPO NIF";
            this.gridNifTipo.Name = "gridNifTipo";
            this.gridNifTipo.Width = 100;
            // 
            // gridNifMotivo
            // 
            this.gridNifMotivo.HeaderText = "MOTIVO";
            this.gridNifMotivo.Name = "gridNifMotivo";
            this.gridNifMotivo.Width = 200;
            // 
            // gridPaisResPais
            // 
            this.gridPaisResPais.HeaderText = "PAÍS";
            this.gridPaisResPais.Name = "gridPaisResPais";
            this.gridPaisResPais.Width = 100;
            // 
            // gridPaisNacPais
            // 
            this.gridPaisNacPais.HeaderText = "PAÍS";
            this.gridPaisNacPais.Name = "gridPaisNacPais";
            this.gridPaisNacPais.Width = 100;
            // 
            // view_declarado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_declarado";
            this.Text = "Cadastro de Declarados";
            this.Load += new System.EventHandler(this.view_declarado_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPaisRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPaisNac)).EndInit();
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
        private System.Windows.Forms.ComboBox cboTpNI;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox txtNumNI;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTpDeclarado;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox txtDtNasc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboTpNome;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboTpPartSoc;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboIndDecPropCRS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtEndereco;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtPaisEnd;
        private System.Windows.Forms.Button btnPesqPaisEnd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPaisRes;
        private System.Windows.Forms.Button btnPesqPaisRes;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPaisNac;
        private System.Windows.Forms.Button btnPesqPaisNac;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtNumNIF;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPaisNIF;
        private System.Windows.Forms.Button btnPesqPaisNIF;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtTpNIF;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMotivo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.DataGridView gridNif;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridNifNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridNifPais;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridNifTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridNifMotivo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridView gridPaisRes;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridPaisResPais;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DataGridView gridPaisNac;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridPaisNacPais;
    }
}
