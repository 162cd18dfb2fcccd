namespace efinanceira.view
{
    partial class view_configuracoes
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDeclarante = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboCertificado = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLogs = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboTpGeraId = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIdSeq = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIdMisto = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPathCert = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPassCert = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtLocalRetXml = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtLocalGeraXml = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPathImport = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboTipoDB = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSchemaDB = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtServidorDB = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtUsuarioDB = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSenhaDB = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtServidorApp = new System.Windows.Forms.TextBox();
            this.chkLGPD = new System.Windows.Forms.CheckBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnGravar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDeclarante
            // 
            this.lblDeclarante.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeclarante.ForeColor = System.Drawing.Color.DimGray;
            this.lblDeclarante.Location = new System.Drawing.Point(12, 12);
            this.lblDeclarante.Name = "lblDeclarante";
            this.lblDeclarante.Size = new System.Drawing.Size(776, 18);
            this.lblDeclarante.TabIndex = 0;
            this.lblDeclarante.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Certificado";
            // 
            // cboCertificado
            // 
            this.cboCertificado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCertificado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCertificado.FormattingEnabled = true;
            this.cboCertificado.Items.AddRange(new object[] {
            "USER",
            "MACHINE"});
            this.cboCertificado.Location = new System.Drawing.Point(12, 54);
            this.cboCertificado.Name = "cboCertificado";
            this.cboCertificado.Size = new System.Drawing.Size(382, 21);
            this.cboCertificado.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(406, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Logs";
            // 
            // txtLogs
            // 
            this.txtLogs.Location = new System.Drawing.Point(406, 54);
            this.txtLogs.Name = "txtLogs";
            this.txtLogs.MaxLength = 250;
            this.txtLogs.Size = new System.Drawing.Size(382, 20);
            this.txtLogs.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Tipo de Geração do ID";
            // 
            // cboTpGeraId
            // 
            this.cboTpGeraId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTpGeraId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboTpGeraId.FormattingEnabled = true;
            this.cboTpGeraId.Items.AddRange(new object[] {
            "SEQUENCIAL",
            "PERSONALIZADO"});
            this.cboTpGeraId.Location = new System.Drawing.Point(12, 97);
            this.cboTpGeraId.Name = "cboTpGeraId";
            this.cboTpGeraId.Size = new System.Drawing.Size(382, 21);
            this.cboTpGeraId.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(406, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "ID Sequencial";
            // 
            // txtIdSeq
            // 
            this.txtIdSeq.Location = new System.Drawing.Point(406, 97);
            this.txtIdSeq.Name = "txtIdSeq";
            this.txtIdSeq.MaxLength = 18;
            this.txtIdSeq.Size = new System.Drawing.Size(382, 20);
            this.txtIdSeq.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "ID Personalizado";
            // 
            // txtIdMisto
            // 
            this.txtIdMisto.Location = new System.Drawing.Point(12, 140);
            this.txtIdMisto.Name = "txtIdMisto";
            this.txtIdMisto.MaxLength = 150;
            this.txtIdMisto.Size = new System.Drawing.Size(382, 20);
            this.txtIdMisto.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(406, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Arquivo do Certificado";
            // 
            // txtPathCert
            // 
            this.txtPathCert.Location = new System.Drawing.Point(406, 140);
            this.txtPathCert.Name = "txtPathCert";
            this.txtPathCert.MaxLength = 250;
            this.txtPathCert.Size = new System.Drawing.Size(382, 20);
            this.txtPathCert.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 167);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Senha do Certificado";
            // 
            // txtPassCert
            // 
            this.txtPassCert.Location = new System.Drawing.Point(12, 183);
            this.txtPassCert.Name = "txtPassCert";
            this.txtPassCert.PasswordChar = '*';
            this.txtPassCert.Size = new System.Drawing.Size(382, 20);
            this.txtPassCert.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(406, 167);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Pasta de Retorno dos XML";
            // 
            // txtLocalRetXml
            // 
            this.txtLocalRetXml.Location = new System.Drawing.Point(406, 183);
            this.txtLocalRetXml.Name = "txtLocalRetXml";
            this.txtLocalRetXml.MaxLength = 200;
            this.txtLocalRetXml.Size = new System.Drawing.Size(382, 20);
            this.txtLocalRetXml.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 210);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Pasta de Geração dos XML";
            // 
            // txtLocalGeraXml
            // 
            this.txtLocalGeraXml.Location = new System.Drawing.Point(12, 226);
            this.txtLocalGeraXml.Name = "txtLocalGeraXml";
            this.txtLocalGeraXml.MaxLength = 200;
            this.txtLocalGeraXml.Size = new System.Drawing.Size(382, 20);
            this.txtLocalGeraXml.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(406, 210);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Pasta de Importação";
            // 
            // txtPathImport
            // 
            this.txtPathImport.Location = new System.Drawing.Point(406, 226);
            this.txtPathImport.Name = "txtPathImport";
            this.txtPathImport.MaxLength = 250;
            this.txtPathImport.Size = new System.Drawing.Size(382, 20);
            this.txtPathImport.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 253);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Tipo do Banco de Dados";
            // 
            // cboTipoDB
            // 
            this.cboTipoDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboTipoDB.FormattingEnabled = true;
            this.cboTipoDB.Items.AddRange(new object[] {
            "",
            "MYSQL",
            "SQL SERVER"});
            this.cboTipoDB.Location = new System.Drawing.Point(12, 269);
            this.cboTipoDB.Name = "cboTipoDB";
            this.cboTipoDB.Size = new System.Drawing.Size(382, 21);
            this.cboTipoDB.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(406, 253);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Schema";
            // 
            // txtSchemaDB
            // 
            this.txtSchemaDB.Location = new System.Drawing.Point(406, 269);
            this.txtSchemaDB.Name = "txtSchemaDB";
            this.txtSchemaDB.MaxLength = 100;
            this.txtSchemaDB.Size = new System.Drawing.Size(382, 20);
            this.txtSchemaDB.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 296);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(60, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Servidor do Banco de Dados";
            // 
            // txtServidorDB
            // 
            this.txtServidorDB.Location = new System.Drawing.Point(12, 312);
            this.txtServidorDB.Name = "txtServidorDB";
            this.txtServidorDB.MaxLength = 250;
            this.txtServidorDB.Size = new System.Drawing.Size(382, 20);
            this.txtServidorDB.TabIndex = 26;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(406, 296);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 27;
            this.label14.Text = "Usuário do Banco de Dados";
            // 
            // txtUsuarioDB
            // 
            this.txtUsuarioDB.Location = new System.Drawing.Point(406, 312);
            this.txtUsuarioDB.Name = "txtUsuarioDB";
            this.txtUsuarioDB.MaxLength = 150;
            this.txtUsuarioDB.Size = new System.Drawing.Size(382, 20);
            this.txtUsuarioDB.TabIndex = 28;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 339);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 13);
            this.label15.TabIndex = 29;
            this.label15.Text = "Senha do Banco de Dados";
            // 
            // txtSenhaDB
            // 
            this.txtSenhaDB.Location = new System.Drawing.Point(12, 355);
            this.txtSenhaDB.Name = "txtSenhaDB";
            this.txtSenhaDB.PasswordChar = '*';
            this.txtSenhaDB.Size = new System.Drawing.Size(382, 20);
            this.txtSenhaDB.TabIndex = 30;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(406, 339);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(60, 13);
            this.label16.TabIndex = 31;
            this.label16.Text = "Servidor de Atualização";
            // 
            // txtServidorApp
            // 
            this.txtServidorApp.Location = new System.Drawing.Point(406, 355);
            this.txtServidorApp.Name = "txtServidorApp";
            this.txtServidorApp.MaxLength = 250;
            this.txtServidorApp.Size = new System.Drawing.Size(382, 20);
            this.txtServidorApp.TabIndex = 32;
            // 
            // chkLGPD
            // 
            this.chkLGPD.AutoSize = true;
            this.chkLGPD.Location = new System.Drawing.Point(12, 398);
            this.chkLGPD.Name = "chkLGPD";
            this.chkLGPD.Size = new System.Drawing.Size(100, 17);
            this.chkLGPD.TabIndex = 33;
            this.chkLGPD.Text = "LGPD (ocultar dados pessoais)";
            this.chkLGPD.UseVisualStyleBackColor = true;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(83)))), ((int)(((byte)(65)))));
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(12, 433);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 34;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnGravar
            // 
            this.btnGravar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnGravar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGravar.ForeColor = System.Drawing.Color.White;
            this.btnGravar.Location = new System.Drawing.Point(713, 433);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(75, 23);
            this.btnGravar.TabIndex = 35;
            this.btnGravar.Text = "Gravar";
            this.btnGravar.UseVisualStyleBackColor = false;
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // view_configuracoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 468);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.chkLGPD);
            this.Controls.Add(this.txtServidorApp);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtSenhaDB);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtUsuarioDB);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtServidorDB);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtSchemaDB);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cboTipoDB);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtPathImport);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtLocalGeraXml);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtLocalRetXml);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtPassCert);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtPathCert);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtIdMisto);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtIdSeq);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboTpGeraId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLogs);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboCertificado);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDeclarante);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_configuracoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parâmetros";
            this.Load += new System.EventHandler(this.view_configuracoes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDeclarante;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboCertificado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLogs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboTpGeraId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtIdSeq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtIdMisto;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPathCert;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPassCert;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtLocalRetXml;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtLocalGeraXml;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPathImport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboTipoDB;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtSchemaDB;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtServidorDB;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtUsuarioDB;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSenhaDB;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtServidorApp;
        private System.Windows.Forms.CheckBox chkLGPD;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnGravar;
    }
}
