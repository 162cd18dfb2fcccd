namespace efinanceira.view
{
    partial class view_transmissao_assincrona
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_transmissao_assincrona));
            this.label2 = new System.Windows.Forms.Label();
            this.btnCarregar = new System.Windows.Forms.Button();
            this.treeView = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTransmissao = new System.Windows.Forms.Button();
            this.gridViewTransmissao = new System.Windows.Forms.DataGridView();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.txtTimeOut = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label38 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label39 = new System.Windows.Forms.Label();
            this.btnInfoTimeout = new System.Windows.Forms.Button();
            this.btnProcurar = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransmissao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeOut)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(9, 287);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 225;
            this.label2.Text = "XMLs carregados";
            // 
            // btnCarregar
            // 
            this.btnCarregar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCarregar.BackColor = System.Drawing.Color.Brown;
            this.btnCarregar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCarregar.ForeColor = System.Drawing.Color.White;
            this.btnCarregar.Location = new System.Drawing.Point(915, 274);
            this.btnCarregar.Name = "btnCarregar";
            this.btnCarregar.Size = new System.Drawing.Size(146, 23);
            this.btnCarregar.TabIndex = 224;
            this.btnCarregar.Text = "Carregar XMLs";
            this.btnCarregar.UseVisualStyleBackColor = false;
            this.btnCarregar.Click += new System.EventHandler(this.btnCarregar_Click);
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.CheckBoxes = true;
            this.treeView.Location = new System.Drawing.Point(9, 33);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(1052, 235);
            this.treeView.TabIndex = 223;
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 222;
            this.label1.Text = "Repositório";
            // 
            // btnTransmissao
            // 
            this.btnTransmissao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransmissao.BackColor = System.Drawing.Color.Brown;
            this.btnTransmissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransmissao.ForeColor = System.Drawing.Color.White;
            this.btnTransmissao.Location = new System.Drawing.Point(902, 604);
            this.btnTransmissao.Name = "btnTransmissao";
            this.btnTransmissao.Size = new System.Drawing.Size(159, 24);
            this.btnTransmissao.TabIndex = 221;
            this.btnTransmissao.Text = "&Transmitir Documentos";
            this.btnTransmissao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTransmissao.UseVisualStyleBackColor = false;
            this.btnTransmissao.Click += new System.EventHandler(this.btnTransmissao_Click);
            // 
            // gridViewTransmissao
            // 
            this.gridViewTransmissao.AllowUserToAddRows = false;
            this.gridViewTransmissao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridViewTransmissao.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridViewTransmissao.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridViewTransmissao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewTransmissao.Location = new System.Drawing.Point(9, 306);
            this.gridViewTransmissao.Name = "gridViewTransmissao";
            this.gridViewTransmissao.ReadOnly = true;
            this.gridViewTransmissao.RowHeadersVisible = false;
            this.gridViewTransmissao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewTransmissao.Size = new System.Drawing.Size(1052, 292);
            this.gridViewTransmissao.TabIndex = 220;
            // 
            // txtLocal
            // 
            this.txtLocal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocal.Enabled = false;
            this.txtLocal.Location = new System.Drawing.Point(12, 46);
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.Size = new System.Drawing.Size(410, 20);
            this.txtLocal.TabIndex = 226;
            this.txtLocal.Visible = false;
            // 
            // txtTimeOut
            // 
            this.txtTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTimeOut.Enabled = false;
            this.txtTimeOut.Location = new System.Drawing.Point(363, 9);
            this.txtTimeOut.Maximum = new decimal(new int[] { 800, 0, 0, 0 });
            this.txtTimeOut.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            this.txtTimeOut.Name = "txtTimeOut";
            this.txtTimeOut.Size = new System.Drawing.Size(58, 20);
            this.txtTimeOut.TabIndex = 229;
            this.txtTimeOut.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.txtTimeOut.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(106, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(255, 13);
            this.label3.TabIndex = 228;
            this.label3.Text = "Timeout Envio/Retorno de cada Lote em Segundos:";
            this.label3.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.label38);
            this.panel1.Location = new System.Drawing.Point(828, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 23);
            this.panel1.TabIndex = 231;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.ForeColor = System.Drawing.Color.Red;
            this.radioButton2.Location = new System.Drawing.Point(157, 3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(70, 17);
            this.radioButton2.TabIndex = 26;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Produção";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(60, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(90, 17);
            this.radioButton1.TabIndex = 25;
            this.radioButton1.Text = "Homologação";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.ForeColor = System.Drawing.Color.Red;
            this.label38.Location = new System.Drawing.Point(3, 5);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(57, 13);
            this.label38.TabIndex = 24;
            this.label38.Text = "Ambiente :";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.radioButton4);
            this.panel2.Controls.Add(this.radioButton3);
            this.panel2.Controls.Add(this.label39);
            this.panel2.Location = new System.Drawing.Point(91, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(366, 23);
            this.panel2.TabIndex = 232;
            this.panel2.Visible = false;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Enabled = false;
            this.radioButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton4.Location = new System.Drawing.Point(188, 3);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(174, 17);
            this.radioButton4.TabIndex = 27;
            this.radioButton4.Text = "Lote Criptografado Compactado";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton3.Location = new System.Drawing.Point(102, 3);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(87, 17);
            this.radioButton3.TabIndex = 26;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Criptografado";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(3, 5);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(88, 13);
            this.label39.TabIndex = 25;
            this.label39.Text = "Tipo de Arquivo :";
            // 
            // btnInfoTimeout
            // 
            this.btnInfoTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfoTimeout.BackColor = System.Drawing.Color.Transparent;
            this.btnInfoTimeout.Enabled = false;
            this.btnInfoTimeout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoTimeout.ForeColor = System.Drawing.Color.Transparent;
            this.btnInfoTimeout.Image = global::efinanceira.Properties.Resources.atencao16x16;
            this.btnInfoTimeout.Location = new System.Drawing.Point(428, 6);
            this.btnInfoTimeout.Name = "btnInfoTimeout";
            this.btnInfoTimeout.Size = new System.Drawing.Size(30, 23);
            this.btnInfoTimeout.TabIndex = 230;
            this.btnInfoTimeout.UseVisualStyleBackColor = false;
            this.btnInfoTimeout.Visible = false;
            this.btnInfoTimeout.Click += new System.EventHandler(this.btnInfoTimeout_Click);
            // 
            // btnProcurar
            // 
            this.btnProcurar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcurar.Enabled = false;
            this.btnProcurar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcurar.ForeColor = System.Drawing.Color.Black;
            this.btnProcurar.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnProcurar.Location = new System.Drawing.Point(428, 44);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(29, 23);
            this.btnProcurar.TabIndex = 227;
            this.btnProcurar.UseVisualStyleBackColor = true;
            this.btnProcurar.Visible = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(9, 608);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 233;
            this.label4.Text = "Status:";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(50, 611);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(845, 9);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 349;
            // 
            // view_transmissao_assincrona
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1071, 638);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnInfoTimeout);
            this.Controls.Add(this.txtTimeOut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCarregar);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTransmissao);
            this.Controls.Add(this.gridViewTransmissao);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.txtLocal);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "view_transmissao_assincrona";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transmitir XMLs - Assíncrono";
            this.Load += new System.EventHandler(this.view_transmissao_assincrona_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransmissao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeOut)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCarregar;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnTransmissao;
        public System.Windows.Forms.DataGridView gridViewTransmissao;
        private System.Windows.Forms.Button btnProcurar;
        private System.Windows.Forms.TextBox txtLocal;
        private System.Windows.Forms.Button btnInfoTimeout;
        private System.Windows.Forms.NumericUpDown txtTimeOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
