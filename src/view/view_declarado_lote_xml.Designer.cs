namespace efinanceira.view
{
    partial class view_declarado_lote_xml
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_declarado_lote_xml));
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeclarado = new System.Windows.Forms.TextBox();
            this.txtAno = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.btnConsultaRFB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisar.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesquisar.Location = new System.Drawing.Point(706, 23);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(31, 23);
            this.btnPesquisar.TabIndex = 347;
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(88, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 348;
            this.label2.Text = "Declarado";
            // 
            // txtDeclarado
            // 
            this.txtDeclarado.Enabled = false;
            this.txtDeclarado.Location = new System.Drawing.Point(88, 25);
            this.txtDeclarado.Name = "txtDeclarado";
            this.txtDeclarado.Size = new System.Drawing.Size(612, 20);
            this.txtDeclarado.TabIndex = 346;
            // 
            // txtAno
            // 
            this.txtAno.Location = new System.Drawing.Point(12, 25);
            this.txtAno.Mask = "9999/99";
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(70, 20);
            this.txtAno.TabIndex = 354;
            this.txtAno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(12, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 353;
            this.label8.Text = "Ano/Mês";
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Location = new System.Drawing.Point(12, 52);
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridView.Size = new System.Drawing.Size(810, 401);
            this.gridView.TabIndex = 355;
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Location = new System.Drawing.Point(743, 22);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(79, 23);
            this.btnFiltrar.TabIndex = 356;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.UseVisualStyleBackColor = false;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // btnConsultaRFB
            // 
            this.btnConsultaRFB.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnConsultaRFB.Enabled = false;
            this.btnConsultaRFB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConsultaRFB.ForeColor = System.Drawing.Color.White;
            this.btnConsultaRFB.Location = new System.Drawing.Point(64, 566);
            this.btnConsultaRFB.Name = "btnConsultaRFB";
            this.btnConsultaRFB.Size = new System.Drawing.Size(152, 23);
            this.btnConsultaRFB.TabIndex = 407;
            this.btnConsultaRFB.Text = "Consulta Recibo RFB";
            this.btnConsultaRFB.UseVisualStyleBackColor = false;
            this.btnConsultaRFB.Visible = false;
            this.btnConsultaRFB.Click += new System.EventHandler(this.btnConsultaRFB_Click);
            // 
            // view_declarado_lote_xml
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 467);
            this.Controls.Add(this.btnConsultaRFB);
            this.Controls.Add(this.btnFiltrar);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.txtAno);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnPesquisar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDeclarado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_declarado_lote_xml";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Visualização Declarado / Lote XML";
            this.Load += new System.EventHandler(this.view_declarado_lote_xml_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDeclarado;
        private System.Windows.Forms.MaskedTextBox txtAno;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.Button btnFiltrar;
        private System.Windows.Forms.Button btnConsultaRFB;
    }
}
