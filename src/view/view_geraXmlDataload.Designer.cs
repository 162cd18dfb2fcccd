namespace efinanceira.view
{
    partial class view_geraXmlDataload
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_geraXmlDataload));
            this.label1 = new System.Windows.Forms.Label();
            this.cboTransmissao = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboAmbiente = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboAplicacao = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.btnLocal = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAno = new System.Windows.Forms.MaskedTextBox();
            this.chkMovimento = new System.Windows.Forms.CheckBox();
            this.chkPrevidencia = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnGerar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipo de Transmissão";
            // 
            // cboTransmissao
            // 
            this.cboTransmissao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransmissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboTransmissao.FormattingEnabled = true;
            this.cboTransmissao.Items.AddRange(new object[] {
            "1 - Para arquivo Original",
            "2 - Para arquivo de Retificação Espontânea",
            "3 - Para arquivo de Retificação a pedido"});
            this.cboTransmissao.Location = new System.Drawing.Point(9, 25);
            this.cboTransmissao.Name = "cboTransmissao";
            this.cboTransmissao.Size = new System.Drawing.Size(247, 21);
            this.cboTransmissao.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(259, 9);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Tipo de Ambiente";
            // 
            // cboAmbiente
            // 
            this.cboAmbiente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmbiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAmbiente.FormattingEnabled = true;
            this.cboAmbiente.Items.AddRange(new object[] {
            "1 - Produção",
            "2 - Homologação"});
            this.cboAmbiente.Location = new System.Drawing.Point(262, 25);
            this.cboAmbiente.Name = "cboAmbiente";
            this.cboAmbiente.Size = new System.Drawing.Size(109, 21);
            this.cboAmbiente.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(374, 9);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Aplicação Emissora";
            // 
            // cboAplicacao
            // 
            this.cboAplicacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAplicacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAplicacao.FormattingEnabled = true;
            this.cboAplicacao.Items.AddRange(new object[] {
            "1 - Aplicativo da Empresa",
            "2 - Outros"});
            this.cboAplicacao.Location = new System.Drawing.Point(377, 25);
            this.cboAplicacao.Name = "cboAplicacao";
            this.cboAplicacao.Size = new System.Drawing.Size(161, 21);
            this.cboAplicacao.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Local onde serão gravados os XMLs";
            // 
            // txtLocal
            // 
            this.txtLocal.Location = new System.Drawing.Point(9, 70);
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.Size = new System.Drawing.Size(492, 20);
            this.txtLocal.TabIndex = 7;
            // 
            // btnLocal
            // 
            this.btnLocal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocal.Image = ((System.Drawing.Image)(resources.GetObject("btnLocal.Image")));
            this.btnLocal.Location = new System.Drawing.Point(507, 68);
            this.btnLocal.Name = "btnLocal";
            this.btnLocal.Size = new System.Drawing.Size(31, 23);
            this.btnLocal.TabIndex = 8;
            this.btnLocal.UseVisualStyleBackColor = true;
            this.btnLocal.Click += new System.EventHandler(this.btnLocal_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 99);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Ano/Mês";
            // 
            // txtAno
            // 
            this.txtAno.Location = new System.Drawing.Point(9, 115);
            this.txtAno.Mask = "0000/00";
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(60, 20);
            this.txtAno.TabIndex = 10;
            // 
            // chkMovimento
            // 
            this.chkMovimento.AutoSize = true;
            this.chkMovimento.Checked = true;
            this.chkMovimento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMovimento.Location = new System.Drawing.Point(90, 117);
            this.chkMovimento.Name = "chkMovimento";
            this.chkMovimento.TabIndex = 11;
            this.chkMovimento.Text = "Movimento Financeiro (movimento e câmbio)";
            this.chkMovimento.UseVisualStyleBackColor = true;
            // 
            // chkPrevidencia
            // 
            this.chkPrevidencia.AutoSize = true;
            this.chkPrevidencia.Checked = true;
            this.chkPrevidencia.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrevidencia.Location = new System.Drawing.Point(360, 117);
            this.chkPrevidencia.Name = "chkPrevidencia";
            this.chkPrevidencia.TabIndex = 12;
            this.chkPrevidencia.Text = "Previdência Privada";
            this.chkPrevidencia.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(6, 150);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 13;
            this.lblStatus.Text = "";
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(227, 83, 65);
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(382, 175);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 14;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnGerar
            // 
            this.btnGerar.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            this.btnGerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGerar.ForeColor = System.Drawing.Color.White;
            this.btnGerar.Location = new System.Drawing.Point(463, 175);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(75, 23);
            this.btnGerar.TabIndex = 15;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = false;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // view_geraXmlDataload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 207);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.chkPrevidencia);
            this.Controls.Add(this.chkMovimento);
            this.Controls.Add(this.txtAno);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnLocal);
            this.Controls.Add(this.txtLocal);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboAplicacao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboAmbiente);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboTransmissao);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_geraXmlDataload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Geração XMLs por DataLoad";
            this.Load += new System.EventHandler(this.view_geraXmlDataload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboTransmissao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboAmbiente;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboAplicacao;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLocal;
        private System.Windows.Forms.Button btnLocal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox txtAno;
        private System.Windows.Forms.CheckBox chkMovimento;
        private System.Windows.Forms.CheckBox chkPrevidencia;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnGerar;
    }
}
