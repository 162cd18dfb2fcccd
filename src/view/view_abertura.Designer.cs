namespace efinanceira.view
{
    partial class view_abertura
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
            this.cboSemestre = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAno = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCNPJ = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCpf = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSetor = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDdd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTelefone = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRamal = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLogradouro = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtComplemento = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBairro = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCep = new System.Windows.Forms.MaskedTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMunicipio = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboUf = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtCpfR = new System.Windows.Forms.MaskedTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtSetorR = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtDddR = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTelefoneR = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtRamalR = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtCpfInfo = new System.Windows.Forms.MaskedTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtNomeInfo = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtSetorInfo = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtDddInfo = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtTelefoneInfo = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtLogradouroInfo = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtNumeroInfo = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtEmailInfo = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtBairroInfo = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtCepInfo = new System.Windows.Forms.MaskedTextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtMunicipioInfo = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cboUfInfo = new System.Windows.Forms.ComboBox();
            this.chkPrevidencia = new System.Windows.Forms.CheckBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cboTipoPrevidencia = new System.Windows.Forms.ComboBox();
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
            "ANO"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cboSemestre);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtAno);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtCNPJ);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtCpf);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtNome);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtSetor);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtDdd);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtTelefone);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtRamal);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtLogradouro);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.txtNumero);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.txtComplemento);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txtBairro);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.txtCep);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.txtMunicipio);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cboUf);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.txtCpfR);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.txtSetorR);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.txtDddR);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.txtTelefoneR);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.txtRamalR);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.txtCpfInfo);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.txtNomeInfo);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.txtSetorInfo);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.txtDddInfo);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.txtTelefoneInfo);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.txtLogradouroInfo);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtNumeroInfo);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.txtEmailInfo);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.txtBairroInfo);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.txtCepInfo);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.txtMunicipioInfo);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.cboUfInfo);
            this.tabPage1.Controls.Add(this.chkPrevidencia);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.cboTipoPrevidencia);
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
            this.label2.Text = "Semestre";
            // 
            // cboSemestre
            // 
            this.cboSemestre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSemestre.Enabled = false;
            this.cboSemestre.FormattingEnabled = true;
            this.cboSemestre.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cboSemestre.Location = new System.Drawing.Point(84, 20);
            this.cboSemestre.Name = "cboSemestre";
            this.cboSemestre.Size = new System.Drawing.Size(60, 21);
            this.cboSemestre.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(148, 4);
            this.label3.Name = "label3";
            this.label3.Text = "Ano";
            // 
            // txtAno
            // 
            this.txtAno.Enabled = false;
            this.txtAno.Location = new System.Drawing.Point(150, 20);
            this.txtAno.Mask = "0000";
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(50, 20);
            this.txtAno.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 4);
            this.label4.Name = "label4";
            this.label4.Text = "CNPJ RMF";
            // 
            // txtCNPJ
            // 
            this.txtCNPJ.Enabled = false;
            this.txtCNPJ.Location = new System.Drawing.Point(206, 20);
            this.txtCNPJ.Mask = "99.999.999/9999-99";
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.Size = new System.Drawing.Size(120, 20);
            this.txtCNPJ.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Text = "Responsável pela RMF";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 69);
            this.label6.Name = "label6";
            this.label6.Text = "CPF";
            // 
            // txtCpf
            // 
            this.txtCpf.Enabled = false;
            this.txtCpf.Location = new System.Drawing.Point(6, 85);
            this.txtCpf.Mask = "999.999.999-99";
            this.txtCpf.Name = "txtCpf";
            this.txtCpf.Size = new System.Drawing.Size(100, 20);
            this.txtCpf.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(110, 69);
            this.label7.Name = "label7";
            this.label7.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Enabled = false;
            this.txtNome.Location = new System.Drawing.Point(112, 85);
            this.txtNome.MaxLength = 100;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(400, 20);
            this.txtNome.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(516, 69);
            this.label8.Name = "label8";
            this.label8.Text = "Setor";
            // 
            // txtSetor
            // 
            this.txtSetor.Enabled = false;
            this.txtSetor.Location = new System.Drawing.Point(518, 85);
            this.txtSetor.MaxLength = 90;
            this.txtSetor.Name = "txtSetor";
            this.txtSetor.Size = new System.Drawing.Size(292, 20);
            this.txtSetor.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 109);
            this.label9.Name = "label9";
            this.label9.Text = "DDD";
            // 
            // txtDdd
            // 
            this.txtDdd.Enabled = false;
            this.txtDdd.Location = new System.Drawing.Point(6, 125);
            this.txtDdd.MaxLength = 3;
            this.txtDdd.Name = "txtDdd";
            this.txtDdd.Size = new System.Drawing.Size(40, 20);
            this.txtDdd.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(50, 109);
            this.label10.Name = "label10";
            this.label10.Text = "Telefone";
            // 
            // txtTelefone
            // 
            this.txtTelefone.Enabled = false;
            this.txtTelefone.Location = new System.Drawing.Point(52, 125);
            this.txtTelefone.MaxLength = 10;
            this.txtTelefone.Name = "txtTelefone";
            this.txtTelefone.Size = new System.Drawing.Size(90, 20);
            this.txtTelefone.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(146, 109);
            this.label11.Name = "label11";
            this.label11.Text = "Ramal";
            // 
            // txtRamal
            // 
            this.txtRamal.Enabled = false;
            this.txtRamal.Location = new System.Drawing.Point(148, 125);
            this.txtRamal.MaxLength = 4;
            this.txtRamal.Name = "txtRamal";
            this.txtRamal.Size = new System.Drawing.Size(50, 20);
            this.txtRamal.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(202, 109);
            this.label12.Name = "label12";
            this.label12.Text = "Logradouro";
            // 
            // txtLogradouro
            // 
            this.txtLogradouro.Enabled = false;
            this.txtLogradouro.Location = new System.Drawing.Point(204, 125);
            this.txtLogradouro.MaxLength = 100;
            this.txtLogradouro.Name = "txtLogradouro";
            this.txtLogradouro.Size = new System.Drawing.Size(376, 20);
            this.txtLogradouro.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(584, 109);
            this.label13.Name = "label13";
            this.label13.Text = "Número";
            // 
            // txtNumero
            // 
            this.txtNumero.Enabled = false;
            this.txtNumero.Location = new System.Drawing.Point(586, 125);
            this.txtNumero.MaxLength = 20;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(80, 20);
            this.txtNumero.TabIndex = 13;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(670, 109);
            this.label14.Name = "label14";
            this.label14.Text = "Complemento";
            // 
            // txtComplemento
            // 
            this.txtComplemento.Enabled = false;
            this.txtComplemento.Location = new System.Drawing.Point(672, 125);
            this.txtComplemento.MaxLength = 20;
            this.txtComplemento.Name = "txtComplemento";
            this.txtComplemento.Size = new System.Drawing.Size(138, 20);
            this.txtComplemento.TabIndex = 14;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 149);
            this.label15.Name = "label15";
            this.label15.Text = "Bairro";
            // 
            // txtBairro
            // 
            this.txtBairro.Enabled = false;
            this.txtBairro.Location = new System.Drawing.Point(6, 165);
            this.txtBairro.MaxLength = 100;
            this.txtBairro.Name = "txtBairro";
            this.txtBairro.Size = new System.Drawing.Size(300, 20);
            this.txtBairro.TabIndex = 15;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(310, 149);
            this.label16.Name = "label16";
            this.label16.Text = "CEP";
            // 
            // txtCep
            // 
            this.txtCep.Enabled = false;
            this.txtCep.Location = new System.Drawing.Point(312, 165);
            this.txtCep.Mask = "99999-999";
            this.txtCep.Name = "txtCep";
            this.txtCep.Size = new System.Drawing.Size(80, 20);
            this.txtCep.TabIndex = 16;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(396, 149);
            this.label17.Name = "label17";
            this.label17.Text = "Município";
            // 
            // txtMunicipio
            // 
            this.txtMunicipio.Enabled = false;
            this.txtMunicipio.Location = new System.Drawing.Point(398, 165);
            this.txtMunicipio.MaxLength = 100;
            this.txtMunicipio.Name = "txtMunicipio";
            this.txtMunicipio.Size = new System.Drawing.Size(340, 20);
            this.txtMunicipio.TabIndex = 17;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(742, 149);
            this.label18.Name = "label18";
            this.label18.Text = "UF";
            // 
            // cboUf
            // 
            this.cboUf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUf.Enabled = false;
            this.cboUf.Location = new System.Drawing.Point(744, 165);
            this.cboUf.Name = "cboUf";
            this.cboUf.Size = new System.Drawing.Size(66, 21);
            this.cboUf.TabIndex = 18;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(6, 195);
            this.label19.Name = "label19";
            this.label19.Text = "Representante Legal";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 214);
            this.label20.Name = "label20";
            this.label20.Text = "CPF";
            // 
            // txtCpfR
            // 
            this.txtCpfR.Enabled = false;
            this.txtCpfR.Location = new System.Drawing.Point(6, 230);
            this.txtCpfR.Mask = "999.999.999-99";
            this.txtCpfR.Name = "txtCpfR";
            this.txtCpfR.Size = new System.Drawing.Size(100, 20);
            this.txtCpfR.TabIndex = 19;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(110, 214);
            this.label21.Name = "label21";
            this.label21.Text = "Setor";
            // 
            // txtSetorR
            // 
            this.txtSetorR.Enabled = false;
            this.txtSetorR.Location = new System.Drawing.Point(112, 230);
            this.txtSetorR.MaxLength = 90;
            this.txtSetorR.Name = "txtSetorR";
            this.txtSetorR.Size = new System.Drawing.Size(400, 20);
            this.txtSetorR.TabIndex = 20;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(516, 214);
            this.label22.Name = "label22";
            this.label22.Text = "DDD";
            // 
            // txtDddR
            // 
            this.txtDddR.Enabled = false;
            this.txtDddR.Location = new System.Drawing.Point(518, 230);
            this.txtDddR.MaxLength = 3;
            this.txtDddR.Name = "txtDddR";
            this.txtDddR.Size = new System.Drawing.Size(40, 20);
            this.txtDddR.TabIndex = 21;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(562, 214);
            this.label23.Name = "label23";
            this.label23.Text = "Telefone";
            // 
            // txtTelefoneR
            // 
            this.txtTelefoneR.Enabled = false;
            this.txtTelefoneR.Location = new System.Drawing.Point(564, 230);
            this.txtTelefoneR.MaxLength = 10;
            this.txtTelefoneR.Name = "txtTelefoneR";
            this.txtTelefoneR.Size = new System.Drawing.Size(90, 20);
            this.txtTelefoneR.TabIndex = 22;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(658, 214);
            this.label24.Name = "label24";
            this.label24.Text = "Ramal";
            // 
            // txtRamalR
            // 
            this.txtRamalR.Enabled = false;
            this.txtRamalR.Location = new System.Drawing.Point(660, 230);
            this.txtRamalR.MaxLength = 4;
            this.txtRamalR.Name = "txtRamalR";
            this.txtRamalR.Size = new System.Drawing.Size(50, 20);
            this.txtRamalR.TabIndex = 23;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(6, 260);
            this.label25.Name = "label25";
            this.label25.Text = "Responsável pelas Informações";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(4, 279);
            this.label26.Name = "label26";
            this.label26.Text = "CPF";
            // 
            // txtCpfInfo
            // 
            this.txtCpfInfo.Enabled = false;
            this.txtCpfInfo.Location = new System.Drawing.Point(6, 295);
            this.txtCpfInfo.Mask = "999.999.999-99";
            this.txtCpfInfo.Name = "txtCpfInfo";
            this.txtCpfInfo.Size = new System.Drawing.Size(100, 20);
            this.txtCpfInfo.TabIndex = 24;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(110, 279);
            this.label27.Name = "label27";
            this.label27.Text = "Nome";
            // 
            // txtNomeInfo
            // 
            this.txtNomeInfo.Enabled = false;
            this.txtNomeInfo.Location = new System.Drawing.Point(112, 295);
            this.txtNomeInfo.MaxLength = 100;
            this.txtNomeInfo.Name = "txtNomeInfo";
            this.txtNomeInfo.Size = new System.Drawing.Size(400, 20);
            this.txtNomeInfo.TabIndex = 25;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(516, 279);
            this.label28.Name = "label28";
            this.label28.Text = "Setor";
            // 
            // txtSetorInfo
            // 
            this.txtSetorInfo.Enabled = false;
            this.txtSetorInfo.Location = new System.Drawing.Point(518, 295);
            this.txtSetorInfo.MaxLength = 100;
            this.txtSetorInfo.Name = "txtSetorInfo";
            this.txtSetorInfo.Size = new System.Drawing.Size(292, 20);
            this.txtSetorInfo.TabIndex = 26;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(4, 319);
            this.label29.Name = "label29";
            this.label29.Text = "DDD";
            // 
            // txtDddInfo
            // 
            this.txtDddInfo.Enabled = false;
            this.txtDddInfo.Location = new System.Drawing.Point(6, 335);
            this.txtDddInfo.MaxLength = 3;
            this.txtDddInfo.Name = "txtDddInfo";
            this.txtDddInfo.Size = new System.Drawing.Size(40, 20);
            this.txtDddInfo.TabIndex = 27;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(50, 319);
            this.label30.Name = "label30";
            this.label30.Text = "Telefone";
            // 
            // txtTelefoneInfo
            // 
            this.txtTelefoneInfo.Enabled = false;
            this.txtTelefoneInfo.Location = new System.Drawing.Point(52, 335);
            this.txtTelefoneInfo.MaxLength = 20;
            this.txtTelefoneInfo.Name = "txtTelefoneInfo";
            this.txtTelefoneInfo.Size = new System.Drawing.Size(90, 20);
            this.txtTelefoneInfo.TabIndex = 28;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(146, 319);
            this.label31.Name = "label31";
            this.label31.Text = "Logradouro";
            // 
            // txtLogradouroInfo
            // 
            this.txtLogradouroInfo.Enabled = false;
            this.txtLogradouroInfo.Location = new System.Drawing.Point(148, 335);
            this.txtLogradouroInfo.MaxLength = 200;
            this.txtLogradouroInfo.Name = "txtLogradouroInfo";
            this.txtLogradouroInfo.Size = new System.Drawing.Size(432, 20);
            this.txtLogradouroInfo.TabIndex = 29;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(584, 319);
            this.label32.Name = "label32";
            this.label32.Text = "Número";
            // 
            // txtNumeroInfo
            // 
            this.txtNumeroInfo.Enabled = false;
            this.txtNumeroInfo.Location = new System.Drawing.Point(586, 335);
            this.txtNumeroInfo.MaxLength = 50;
            this.txtNumeroInfo.Name = "txtNumeroInfo";
            this.txtNumeroInfo.Size = new System.Drawing.Size(80, 20);
            this.txtNumeroInfo.TabIndex = 30;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(670, 319);
            this.label33.Name = "label33";
            this.label33.Text = "E-mail";
            // 
            // txtEmailInfo
            // 
            this.txtEmailInfo.Enabled = false;
            this.txtEmailInfo.Location = new System.Drawing.Point(672, 335);
            this.txtEmailInfo.MaxLength = 150;
            this.txtEmailInfo.Name = "txtEmailInfo";
            this.txtEmailInfo.Size = new System.Drawing.Size(138, 20);
            this.txtEmailInfo.TabIndex = 31;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(4, 359);
            this.label34.Name = "label34";
            this.label34.Text = "Bairro";
            // 
            // txtBairroInfo
            // 
            this.txtBairroInfo.Enabled = false;
            this.txtBairroInfo.Location = new System.Drawing.Point(6, 375);
            this.txtBairroInfo.MaxLength = 150;
            this.txtBairroInfo.Name = "txtBairroInfo";
            this.txtBairroInfo.Size = new System.Drawing.Size(300, 20);
            this.txtBairroInfo.TabIndex = 32;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(310, 359);
            this.label35.Name = "label35";
            this.label35.Text = "CEP";
            // 
            // txtCepInfo
            // 
            this.txtCepInfo.Enabled = false;
            this.txtCepInfo.Location = new System.Drawing.Point(312, 375);
            this.txtCepInfo.Mask = "99999-999";
            this.txtCepInfo.Name = "txtCepInfo";
            this.txtCepInfo.Size = new System.Drawing.Size(80, 20);
            this.txtCepInfo.TabIndex = 33;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(396, 359);
            this.label36.Name = "label36";
            this.label36.Text = "Município";
            // 
            // txtMunicipioInfo
            // 
            this.txtMunicipioInfo.Enabled = false;
            this.txtMunicipioInfo.Location = new System.Drawing.Point(398, 375);
            this.txtMunicipioInfo.MaxLength = 150;
            this.txtMunicipioInfo.Name = "txtMunicipioInfo";
            this.txtMunicipioInfo.Size = new System.Drawing.Size(340, 20);
            this.txtMunicipioInfo.TabIndex = 34;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(742, 359);
            this.label37.Name = "label37";
            this.label37.Text = "UF";
            // 
            // cboUfInfo
            // 
            this.cboUfInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUfInfo.Enabled = false;
            this.cboUfInfo.Location = new System.Drawing.Point(744, 375);
            this.cboUfInfo.Name = "cboUfInfo";
            this.cboUfInfo.Size = new System.Drawing.Size(66, 21);
            this.cboUfInfo.TabIndex = 35;
            // 
            // chkPrevidencia
            // 
            this.chkPrevidencia.Enabled = false;
            this.chkPrevidencia.Location = new System.Drawing.Point(6, 415);
            this.chkPrevidencia.Name = "chkPrevidencia";
            this.chkPrevidencia.AutoSize = true;
            this.chkPrevidencia.Size = new System.Drawing.Size(180, 17);
            this.chkPrevidencia.TabIndex = 36;
            this.chkPrevidencia.Text = "Previdência Privada";
            this.chkPrevidencia.UseVisualStyleBackColor = true;
            this.chkPrevidencia.CheckedChanged += new System.EventHandler(this.chkPrevidencia_CheckedChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(198, 399);
            this.label38.Name = "label38";
            this.label38.Text = "Tipo de Previdência";
            // 
            // cboTipoPrevidencia
            // 
            this.cboTipoPrevidencia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoPrevidencia.Enabled = false;
            this.cboTipoPrevidencia.FormattingEnabled = true;
            this.cboTipoPrevidencia.Items.AddRange(new object[] {
            "1 - Entidade Aberta de Previdência Complementar",
            "2 - Sociedade Seguradora"});
            this.cboTipoPrevidencia.Location = new System.Drawing.Point(200, 415);
            this.cboTipoPrevidencia.Name = "cboTipoPrevidencia";
            this.cboTipoPrevidencia.Size = new System.Drawing.Size(350, 21);
            this.cboTipoPrevidencia.TabIndex = 37;
            // 
            // view_abertura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_abertura";
            this.Text = "Cadastro de Abertura";
            this.Load += new System.EventHandler(this.view_abertura_Load);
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
        private System.Windows.Forms.ComboBox cboSemestre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox txtAno;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox txtCNPJ;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MaskedTextBox txtCpf;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSetor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDdd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTelefone;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRamal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtLogradouro;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtComplemento;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtBairro;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.MaskedTextBox txtCep;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMunicipio;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboUf;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.MaskedTextBox txtCpfR;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtSetorR;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtDddR;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTelefoneR;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtRamalR;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.MaskedTextBox txtCpfInfo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtNomeInfo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtSetorInfo;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtDddInfo;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtTelefoneInfo;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtLogradouroInfo;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtNumeroInfo;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtEmailInfo;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtBairroInfo;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.MaskedTextBox txtCepInfo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtMunicipioInfo;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cboUfInfo;
        private System.Windows.Forms.CheckBox chkPrevidencia;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cboTipoPrevidencia;
    }
}
