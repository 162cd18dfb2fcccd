namespace efinanceira.view
{
    partial class view_parametros_rel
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
            this.lblDe = new System.Windows.Forms.Label();
            this.txtDe = new System.Windows.Forms.MaskedTextBox();
            this.lblAte = new System.Windows.Forms.Label();
            this.txtAte = new System.Windows.Forms.MaskedTextBox();
            this.lblDeclarado = new System.Windows.Forms.Label();
            this.txtDeclarado = new System.Windows.Forms.TextBox();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.btnGerar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDe
            // 
            this.lblDe.AutoSize = true;
            this.lblDe.Location = new System.Drawing.Point(12, 9);
            this.lblDe.Name = "lblDe";
            this.lblDe.Size = new System.Drawing.Size(66, 13);
            this.lblDe.TabIndex = 0;
            this.lblDe.Text = "Ano/Mês de:";
            // 
            // txtDe
            // 
            this.txtDe.Location = new System.Drawing.Point(15, 26);
            this.txtDe.Mask = "9999/99";
            this.txtDe.Name = "txtDe";
            this.txtDe.Size = new System.Drawing.Size(73, 20);
            this.txtDe.TabIndex = 1;
            // 
            // lblAte
            // 
            this.lblAte.AutoSize = true;
            this.lblAte.Location = new System.Drawing.Point(91, 9);
            this.lblAte.Name = "lblAte";
            this.lblAte.Size = new System.Drawing.Size(26, 13);
            this.lblAte.TabIndex = 2;
            this.lblAte.Text = "Até:";
            // 
            // txtAte
            // 
            this.txtAte.Location = new System.Drawing.Point(94, 26);
            this.txtAte.Mask = "9999/99";
            this.txtAte.Name = "txtAte";
            this.txtAte.Size = new System.Drawing.Size(73, 20);
            this.txtAte.TabIndex = 3;
            // 
            // lblDeclarado
            // 
            this.lblDeclarado.AutoSize = true;
            this.lblDeclarado.Location = new System.Drawing.Point(12, 61);
            this.lblDeclarado.Name = "lblDeclarado";
            this.lblDeclarado.Size = new System.Drawing.Size(160, 13);
            this.lblDeclarado.TabIndex = 4;
            this.lblDeclarado.Text = "Declarado (em branco = todos)";
            // 
            // txtDeclarado
            // 
            this.txtDeclarado.Enabled = false;
            this.txtDeclarado.Location = new System.Drawing.Point(15, 78);
            this.txtDeclarado.Name = "txtDeclarado";
            this.txtDeclarado.Size = new System.Drawing.Size(479, 20);
            this.txtDeclarado.TabIndex = 5;
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisar.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesquisar.Location = new System.Drawing.Point(500, 75);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(31, 23);
            this.btnPesquisar.TabIndex = 6;
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // btnGerar
            // 
            this.btnGerar.BackColor = System.Drawing.Color.SeaGreen;
            this.btnGerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGerar.ForeColor = System.Drawing.Color.White;
            this.btnGerar.Location = new System.Drawing.Point(537, 76);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(110, 23);
            this.btnGerar.TabIndex = 7;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = false;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // view_parametros_rel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 108);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.btnPesquisar);
            this.Controls.Add(this.txtDeclarado);
            this.Controls.Add(this.lblDeclarado);
            this.Controls.Add(this.txtAte);
            this.Controls.Add(this.lblAte);
            this.Controls.Add(this.txtDe);
            this.Controls.Add(this.lblDe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_parametros_rel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parâmetros do Relatório";
            this.Load += new System.EventHandler(this.view_parametros_rel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDe;
        private System.Windows.Forms.MaskedTextBox txtDe;
        private System.Windows.Forms.Label lblAte;
        private System.Windows.Forms.MaskedTextBox txtAte;
        private System.Windows.Forms.Label lblDeclarado;
        private System.Windows.Forms.TextBox txtDeclarado;
        private System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.Button btnGerar;
    }
}
