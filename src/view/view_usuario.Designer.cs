namespace efinanceira.view
{
    partial class view_usuario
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
            this.label4 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDtini = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDtfim = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRenova = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDtvenc = new System.Windows.Forms.TextBox();
            this.chkAdmin = new System.Windows.Forms.CheckBox();
            this.chkTroca = new System.Windows.Forms.CheckBox();
            this.chkAD = new System.Windows.Forms.CheckBox();
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "NOME USUÁRIO"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.chkAD);
            this.tabPage1.Controls.Add(this.chkTroca);
            this.tabPage1.Controls.Add(this.chkAdmin);
            this.tabPage1.Controls.Add(this.txtDtvenc);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtRenova);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtDtfim);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtDtini);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtSenha);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtNome);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label4);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(9, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.Text = "Cód. Controle";
            this.label4.TabIndex = 0;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.ForeColor = System.Drawing.Color.Red;
            this.txtCodigo.Mask = "000000000";
            this.txtCodigo.Location = new System.Drawing.Point(6, 20);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(72, 20);
            this.txtCodigo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.Text = "Nome Usuário";
            this.label1.TabIndex = 2;
            // 
            // txtNome
            // 
            this.txtNome.Enabled = false;
            this.txtNome.MaxLength = 100;
            this.txtNome.Location = new System.Drawing.Point(84, 20);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(726, 20);
            this.txtNome.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.Text = "Senha";
            this.label2.TabIndex = 4;
            // 
            // txtSenha
            // 
            this.txtSenha.Enabled = false;
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Location = new System.Drawing.Point(6, 63);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(200, 20);
            this.txtSenha.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(209, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.Text = "Validade Inicial";
            this.label3.TabIndex = 6;
            // 
            // txtDtini
            // 
            this.txtDtini.Enabled = false;
            this.txtDtini.Mask = "00/00/0000";
            this.txtDtini.Location = new System.Drawing.Point(212, 63);
            this.txtDtini.Name = "txtDtini";
            this.txtDtini.Size = new System.Drawing.Size(90, 20);
            this.txtDtini.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(305, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.Text = "Validade Final";
            this.label5.TabIndex = 8;
            // 
            // txtDtfim
            // 
            this.txtDtfim.Enabled = false;
            this.txtDtfim.Mask = "00/00/0000";
            this.txtDtfim.Location = new System.Drawing.Point(308, 63);
            this.txtDtfim.Name = "txtDtfim";
            this.txtDtfim.Size = new System.Drawing.Size(90, 20);
            this.txtDtfim.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(401, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.Text = "Renova Senha (dias)";
            this.label6.TabIndex = 10;
            // 
            // txtRenova
            // 
            this.txtRenova.Enabled = false;
            this.txtRenova.Mask = "99";
            this.txtRenova.Location = new System.Drawing.Point(404, 63);
            this.txtRenova.Name = "txtRenova";
            this.txtRenova.Size = new System.Drawing.Size(60, 20);
            this.txtRenova.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(515, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.Text = "Vencimento da Senha";
            this.label7.TabIndex = 12;
            // 
            // txtDtvenc
            // 
            this.txtDtvenc.Enabled = false;
            this.txtDtvenc.Location = new System.Drawing.Point(518, 63);
            this.txtDtvenc.Name = "txtDtvenc";
            this.txtDtvenc.Size = new System.Drawing.Size(110, 20);
            this.txtDtvenc.TabIndex = 13;
            // 
            // chkAdmin
            // 
            this.chkAdmin.AutoSize = true;
            this.chkAdmin.Enabled = false;
            this.chkAdmin.Location = new System.Drawing.Point(6, 96);
            this.chkAdmin.Name = "chkAdmin";
            this.chkAdmin.Size = new System.Drawing.Size(100, 17);
            this.chkAdmin.Text = "Administrador";
            this.chkAdmin.UseVisualStyleBackColor = true;
            this.chkAdmin.TabIndex = 14;
            // 
            // chkTroca
            // 
            this.chkTroca.AutoSize = true;
            this.chkTroca.Enabled = false;
            this.chkTroca.Location = new System.Drawing.Point(130, 96);
            this.chkTroca.Name = "chkTroca";
            this.chkTroca.Size = new System.Drawing.Size(100, 17);
            this.chkTroca.Text = "Trocar a senha no próximo acesso";
            this.chkTroca.UseVisualStyleBackColor = true;
            this.chkTroca.TabIndex = 15;
            // 
            // chkAD
            // 
            this.chkAD.AutoSize = true;
            this.chkAD.Enabled = false;
            this.chkAD.Location = new System.Drawing.Point(380, 96);
            this.chkAD.Name = "chkAD";
            this.chkAD.Size = new System.Drawing.Size(100, 17);
            this.chkAD.Text = "Usuário do AD (Active Directory)";
            this.chkAD.UseVisualStyleBackColor = true;
            this.chkAD.TabIndex = 16;
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(12, 135);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.Visible = false;
            this.txtID.TabIndex = 17;
            // 
            // view_usuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_usuario";
            this.Text = "Cadastro de Usuários";
            this.Load += new System.EventHandler(this.view_usuario_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox txtCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox txtDtini;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox txtDtfim;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MaskedTextBox txtRenova;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDtvenc;
        private System.Windows.Forms.CheckBox chkAdmin;
        private System.Windows.Forms.CheckBox chkTroca;
        private System.Windows.Forms.CheckBox chkAD;
        private System.Windows.Forms.MaskedTextBox txtID;
    }
}
