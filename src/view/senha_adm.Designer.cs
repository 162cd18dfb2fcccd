namespace efinanceira.view
{
    partial class senha_adm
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.btnEntrar = new System.Windows.Forms.Button();
            this.btnS3 = new System.Windows.Forms.Button();
            this.btnConsultaRest = new System.Windows.Forms.Button();
            this.btnAnaliseRecibos = new System.Windows.Forms.Button();
            this.btnTransmitir = new System.Windows.Forms.Button();
            this.btnUnificaXml = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Senha do Administrador";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(12, 27);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(301, 20);
            this.txtSenha.TabIndex = 1;
            // 
            // btnEntrar
            // 
            this.btnEntrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnEntrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEntrar.ForeColor = System.Drawing.Color.White;
            this.btnEntrar.Location = new System.Drawing.Point(319, 25);
            this.btnEntrar.Name = "btnEntrar";
            this.btnEntrar.Size = new System.Drawing.Size(75, 23);
            this.btnEntrar.TabIndex = 2;
            this.btnEntrar.Text = "Entrar";
            this.btnEntrar.UseVisualStyleBackColor = false;
            this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
            // 
            // btnS3
            // 
            this.btnS3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnS3.Enabled = false;
            this.btnS3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnS3.ForeColor = System.Drawing.Color.White;
            this.btnS3.Location = new System.Drawing.Point(12, 62);
            this.btnS3.Name = "btnS3";
            this.btnS3.Size = new System.Drawing.Size(382, 23);
            this.btnS3.TabIndex = 3;
            this.btnS3.Text = "Conexão S3";
            this.btnS3.UseVisualStyleBackColor = false;
            this.btnS3.Click += new System.EventHandler(this.btnS3_Click);
            // 
            // btnConsultaRest
            // 
            this.btnConsultaRest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnConsultaRest.Enabled = false;
            this.btnConsultaRest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConsultaRest.ForeColor = System.Drawing.Color.White;
            this.btnConsultaRest.Location = new System.Drawing.Point(12, 91);
            this.btnConsultaRest.Name = "btnConsultaRest";
            this.btnConsultaRest.Size = new System.Drawing.Size(382, 23);
            this.btnConsultaRest.TabIndex = 4;
            this.btnConsultaRest.Text = "Consulta REST";
            this.btnConsultaRest.UseVisualStyleBackColor = false;
            this.btnConsultaRest.Click += new System.EventHandler(this.btnConsultaRest_Click);
            // 
            // btnAnaliseRecibos
            // 
            this.btnAnaliseRecibos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnAnaliseRecibos.Enabled = false;
            this.btnAnaliseRecibos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnaliseRecibos.ForeColor = System.Drawing.Color.White;
            this.btnAnaliseRecibos.Location = new System.Drawing.Point(12, 120);
            this.btnAnaliseRecibos.Name = "btnAnaliseRecibos";
            this.btnAnaliseRecibos.Size = new System.Drawing.Size(382, 23);
            this.btnAnaliseRecibos.TabIndex = 5;
            this.btnAnaliseRecibos.Text = "Análise de Recibos";
            this.btnAnaliseRecibos.UseVisualStyleBackColor = false;
            this.btnAnaliseRecibos.Click += new System.EventHandler(this.btnAnaliseRecibos_Click);
            // 
            // btnTransmitir
            // 
            this.btnTransmitir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnTransmitir.Enabled = false;
            this.btnTransmitir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransmitir.ForeColor = System.Drawing.Color.White;
            this.btnTransmitir.Location = new System.Drawing.Point(12, 149);
            this.btnTransmitir.Name = "btnTransmitir";
            this.btnTransmitir.Size = new System.Drawing.Size(382, 23);
            this.btnTransmitir.TabIndex = 6;
            this.btnTransmitir.Text = "Transmitir XML";
            this.btnTransmitir.UseVisualStyleBackColor = false;
            this.btnTransmitir.Click += new System.EventHandler(this.btnTransmitir_Click);
            // 
            // btnUnificaXml
            // 
            this.btnUnificaXml.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnUnificaXml.Enabled = false;
            this.btnUnificaXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnificaXml.ForeColor = System.Drawing.Color.White;
            this.btnUnificaXml.Location = new System.Drawing.Point(12, 178);
            this.btnUnificaXml.Name = "btnUnificaXml";
            this.btnUnificaXml.Size = new System.Drawing.Size(382, 23);
            this.btnUnificaXml.TabIndex = 7;
            this.btnUnificaXml.Text = "Unificar XML";
            this.btnUnificaXml.UseVisualStyleBackColor = false;
            this.btnUnificaXml.Click += new System.EventHandler(this.btnUnificaXml_Click);
            // 
            // senha_adm
            // 
            this.AcceptButton = this.btnEntrar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 213);
            this.Controls.Add(this.btnUnificaXml);
            this.Controls.Add(this.btnTransmitir);
            this.Controls.Add(this.btnAnaliseRecibos);
            this.Controls.Add(this.btnConsultaRest);
            this.Controls.Add(this.btnS3);
            this.Controls.Add(this.btnEntrar);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "senha_adm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gerencial";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Button btnEntrar;
        private System.Windows.Forms.Button btnS3;
        private System.Windows.Forms.Button btnConsultaRest;
        private System.Windows.Forms.Button btnAnaliseRecibos;
        private System.Windows.Forms.Button btnTransmitir;
        private System.Windows.Forms.Button btnUnificaXml;
    }
}
