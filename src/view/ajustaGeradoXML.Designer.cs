namespace efinanceira.view
{
    partial class ajustaGeradoXML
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
            this.txtAno = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeclarado = new System.Windows.Forms.TextBox();
            this.btnDeclarado = new System.Windows.Forms.Button();
            this.txtIDDecla = new System.Windows.Forms.TextBox();
            this.btnAjustar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ano/Mês";
            // 
            // txtAno
            // 
            this.txtAno.Location = new System.Drawing.Point(12, 25);
            this.txtAno.Mask = "9999/99";
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(70, 20);
            this.txtAno.TabIndex = 1;
            this.txtAno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(163, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Declarado (vazio = todos do mês)";
            // 
            // txtDeclarado
            // 
            this.txtDeclarado.Enabled = false;
            this.txtDeclarado.Location = new System.Drawing.Point(12, 69);
            this.txtDeclarado.Name = "txtDeclarado";
            this.txtDeclarado.Size = new System.Drawing.Size(290, 20);
            this.txtDeclarado.TabIndex = 3;
            // 
            // btnDeclarado
            // 
            this.btnDeclarado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeclarado.Image = global::efinanceira.Properties.Resources.declarados16x16;
            this.btnDeclarado.Location = new System.Drawing.Point(308, 67);
            this.btnDeclarado.Name = "btnDeclarado";
            this.btnDeclarado.Size = new System.Drawing.Size(31, 23);
            this.btnDeclarado.TabIndex = 4;
            this.btnDeclarado.UseVisualStyleBackColor = true;
            this.btnDeclarado.Click += new System.EventHandler(this.btnDeclarado_Click);
            // 
            // txtIDDecla
            // 
            this.txtIDDecla.Location = new System.Drawing.Point(250, 25);
            this.txtIDDecla.Name = "txtIDDecla";
            this.txtIDDecla.Size = new System.Drawing.Size(50, 20);
            this.txtIDDecla.TabIndex = 5;
            this.txtIDDecla.Visible = false;
            // 
            // btnAjustar
            // 
            this.btnAjustar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjustar.Location = new System.Drawing.Point(158, 104);
            this.btnAjustar.Name = "btnAjustar";
            this.btnAjustar.Size = new System.Drawing.Size(100, 25);
            this.btnAjustar.TabIndex = 6;
            this.btnAjustar.Text = "Ajustar";
            this.btnAjustar.UseVisualStyleBackColor = true;
            this.btnAjustar.Click += new System.EventHandler(this.btnAjustar_Click);
            // 
            // btnSair
            // 
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.Location = new System.Drawing.Point(264, 104);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 25);
            this.btnSair.TabIndex = 7;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // ajustaGeradoXML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 141);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnAjustar);
            this.Controls.Add(this.txtIDDecla);
            this.Controls.Add(this.btnDeclarado);
            this.Controls.Add(this.txtDeclarado);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAno);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ajustaGeradoXML";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ajusta GeradoXML";
            this.Load += new System.EventHandler(this.ajustaGeradoXML_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox txtAno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDeclarado;
        private System.Windows.Forms.Button btnDeclarado;
        private System.Windows.Forms.TextBox txtIDDecla;
        private System.Windows.Forms.Button btnAjustar;
        private System.Windows.Forms.Button btnSair;
    }
}
