namespace efinanceira.view
{
    partial class view_intermediario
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
            this.txtGIIN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboTpNI = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNumNI = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtEndereco = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMunicipio = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboUF = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPais = new System.Windows.Forms.TextBox();
            this.btnPesqPais = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPaisRes = new System.Windows.Forms.TextBox();
            this.btnPesqPaisRes = new System.Windows.Forms.Button();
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
            this.tabPage1.Controls.Add(this.txtGIIN);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.cboTpNI);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtNumNI);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtNome);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtEndereco);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtMunicipio);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.cboUF);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtPais);
            this.tabPage1.Controls.Add(this.btnPesqPais);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtPaisRes);
            this.tabPage1.Controls.Add(this.btnPesqPaisRes);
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
            this.label2.Text = "GIIN";
            // 
            // txtGIIN
            // 
            this.txtGIIN.Enabled = false;
            this.txtGIIN.Location = new System.Drawing.Point(84, 20);
            this.txtGIIN.MaxLength = 19;
            this.txtGIIN.Name = "txtGIIN";
            this.txtGIIN.Size = new System.Drawing.Size(150, 20);
            this.txtGIIN.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(238, 4);
            this.label3.Name = "label3";
            this.label3.Text = "Tipo NI";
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
            this.cboTpNI.Location = new System.Drawing.Point(240, 20);
            this.cboTpNI.Name = "cboTpNI";
            this.cboTpNI.Size = new System.Drawing.Size(160, 21);
            this.cboTpNI.TabIndex = 4;
            this.cboTpNI.SelectedValueChanged += new System.EventHandler(this.cboTpNI_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(404, 4);
            this.label4.Name = "label4";
            this.label4.Text = "Número NI";
            // 
            // txtNumNI
            // 
            this.txtNumNI.Enabled = false;
            this.txtNumNI.Location = new System.Drawing.Point(406, 20);
            this.txtNumNI.Name = "txtNumNI";
            this.txtNumNI.Size = new System.Drawing.Size(150, 20);
            this.txtNumNI.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 47);
            this.label5.Name = "label5";
            this.label5.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Enabled = false;
            this.txtNome.Location = new System.Drawing.Point(6, 63);
            this.txtNome.MaxLength = 100;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(804, 20);
            this.txtNome.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 90);
            this.label6.Name = "label6";
            this.label6.Text = "Endereço";
            // 
            // txtEndereco
            // 
            this.txtEndereco.Enabled = false;
            this.txtEndereco.Location = new System.Drawing.Point(6, 106);
            this.txtEndereco.MaxLength = 200;
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.Size = new System.Drawing.Size(500, 20);
            this.txtEndereco.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(510, 90);
            this.label7.Name = "label7";
            this.label7.Text = "Município";
            // 
            // txtMunicipio
            // 
            this.txtMunicipio.Enabled = false;
            this.txtMunicipio.Location = new System.Drawing.Point(512, 106);
            this.txtMunicipio.MaxLength = 100;
            this.txtMunicipio.Name = "txtMunicipio";
            this.txtMunicipio.Size = new System.Drawing.Size(230, 20);
            this.txtMunicipio.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(746, 90);
            this.label8.Name = "label8";
            this.label8.Text = "UF";
            // 
            // cboUF
            // 
            this.cboUF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUF.Enabled = false;
            this.cboUF.Location = new System.Drawing.Point(748, 106);
            this.cboUF.Name = "cboUF";
            this.cboUF.Size = new System.Drawing.Size(62, 21);
            this.cboUF.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 133);
            this.label9.Name = "label9";
            this.label9.Text = "País";
            // 
            // txtPais
            // 
            this.txtPais.Enabled = false;
            this.txtPais.Location = new System.Drawing.Point(6, 149);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(40, 20);
            this.txtPais.TabIndex = 10;
            // 
            // btnPesqPais
            // 
            this.btnPesqPais.Enabled = false;
            this.btnPesqPais.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPais.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPais.Location = new System.Drawing.Point(50, 147);
            this.btnPesqPais.Name = "btnPesqPais";
            this.btnPesqPais.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPais.TabIndex = 11;
            this.btnPesqPais.UseVisualStyleBackColor = true;
            this.btnPesqPais.Click += new System.EventHandler(this.btnPesqPais_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(88, 133);
            this.label10.Name = "label10";
            this.label10.Text = "País Resid.";
            // 
            // txtPaisRes
            // 
            this.txtPaisRes.Enabled = false;
            this.txtPaisRes.Location = new System.Drawing.Point(90, 149);
            this.txtPaisRes.Name = "txtPaisRes";
            this.txtPaisRes.Size = new System.Drawing.Size(40, 20);
            this.txtPaisRes.TabIndex = 12;
            // 
            // btnPesqPaisRes
            // 
            this.btnPesqPaisRes.Enabled = false;
            this.btnPesqPaisRes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqPaisRes.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesqPaisRes.Location = new System.Drawing.Point(134, 147);
            this.btnPesqPaisRes.Name = "btnPesqPaisRes";
            this.btnPesqPaisRes.Size = new System.Drawing.Size(31, 23);
            this.btnPesqPaisRes.TabIndex = 13;
            this.btnPesqPaisRes.UseVisualStyleBackColor = true;
            this.btnPesqPaisRes.Click += new System.EventHandler(this.btnPesqPaisRes_Click);
            // 
            // view_intermediario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_intermediario";
            this.Text = "Cadastro de Intermediários";
            this.Load += new System.EventHandler(this.view_intermediario_Load);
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
        private System.Windows.Forms.TextBox txtGIIN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboTpNI;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox txtNumNI;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtEndereco;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMunicipio;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboUF;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPais;
        private System.Windows.Forms.Button btnPesqPais;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPaisRes;
        private System.Windows.Forms.Button btnPesqPaisRes;
    }
}
