namespace efinanceira.view
{
    partial class view_assinar
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblStatusAssinatura;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.PictureBox pictureBox4;
        public System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.Button btnAssinar;
        private System.Windows.Forms.Button btnProcurar;
        private System.Windows.Forms.TextBox txtLocal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCompact;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.CheckBox chkMultiThread;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Button btnCarregar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboPrioridadeThread;
        private System.Windows.Forms.Button btnAssinarNew;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_assinar));
            this.lblStatusAssinatura = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAssinar = new System.Windows.Forms.Button();
            this.chkCompact = new System.Windows.Forms.CheckBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.chkMultiThread = new System.Windows.Forms.CheckBox();
            this.treeView = new System.Windows.Forms.TreeView();
            this.btnCarregar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cboPrioridadeThread = new System.Windows.Forms.ComboBox();
            this.btnAssinarNew = new System.Windows.Forms.Button();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btnProcurar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatusAssinatura
            // 
            this.lblStatusAssinatura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatusAssinatura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusAssinatura.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(83)))), ((int)(((byte)(65)))));
            this.lblStatusAssinatura.Location = new System.Drawing.Point(238, 599);
            this.lblStatusAssinatura.Name = "lblStatusAssinatura";
            this.lblStatusAssinatura.Size = new System.Drawing.Size(349, 19);
            this.lblStatusAssinatura.TabIndex = 29;
            this.lblStatusAssinatura.Text = "Status : ";
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.DimGray;
            this.label26.Location = new System.Drawing.Point(137, 601);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(95, 13);
            this.label26.TabIndex = 28;
            this.label26.Text = "XML não assinado";
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.DimGray;
            this.label27.Location = new System.Drawing.Point(30, 601);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(74, 13);
            this.label27.TabIndex = 26;
            this.label27.Text = "XML assinado";
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Location = new System.Drawing.Point(8, 377);
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(1073, 211);
            this.gridView.TabIndex = 24;
            // 
            // txtLocal
            // 
            this.txtLocal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocal.Enabled = false;
            this.txtLocal.Location = new System.Drawing.Point(8, 22);
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.Size = new System.Drawing.Size(886, 20);
            this.txtLocal.TabIndex = 21;
            this.txtLocal.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Repositório";
            // 
            // btnAssinar
            // 
            this.btnAssinar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAssinar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnAssinar.Enabled = false;
            this.btnAssinar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAssinar.ForeColor = System.Drawing.Color.White;
            this.btnAssinar.Location = new System.Drawing.Point(783, 347);
            this.btnAssinar.Name = "btnAssinar";
            this.btnAssinar.Size = new System.Drawing.Size(146, 24);
            this.btnAssinar.TabIndex = 23;
            this.btnAssinar.Text = "&Assinar Documentos";
            this.btnAssinar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAssinar.UseVisualStyleBackColor = false;
            this.btnAssinar.Visible = false;
            this.btnAssinar.Click += new System.EventHandler(this.btnAssinar_Click);
            // 
            // chkCompact
            // 
            this.chkCompact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCompact.AutoSize = true;
            this.chkCompact.Enabled = false;
            this.chkCompact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCompact.ForeColor = System.Drawing.Color.DimGray;
            this.chkCompact.Location = new System.Drawing.Point(960, 26);
            this.chkCompact.Name = "chkCompact";
            this.chkCompact.Size = new System.Drawing.Size(121, 17);
            this.chkCompact.TabIndex = 33;
            this.chkCompact.Text = "Compactar Lotes";
            this.chkCompact.UseVisualStyleBackColor = true;
            this.chkCompact.Visible = false;
            // 
            // timer
            // 
            this.timer.Interval = 60000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // chkMultiThread
            // 
            this.chkMultiThread.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMultiThread.AutoSize = true;
            this.chkMultiThread.Enabled = false;
            this.chkMultiThread.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(83)))), ((int)(((byte)(65)))));
            this.chkMultiThread.Location = new System.Drawing.Point(333, 350);
            this.chkMultiThread.Name = "chkMultiThread";
            this.chkMultiThread.Size = new System.Drawing.Size(296, 17);
            this.chkMultiThread.TabIndex = 34;
            this.chkMultiThread.Text = "Assinar usando MultiThread (Somente certificado tipo A1)";
            this.chkMultiThread.UseVisualStyleBackColor = true;
            this.chkMultiThread.Visible = false;
            this.chkMultiThread.CheckedChanged += new System.EventHandler(this.chkMultiThread_CheckedChanged);
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.CheckBoxes = true;
            this.treeView.Location = new System.Drawing.Point(8, 22);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(1073, 320);
            this.treeView.TabIndex = 214;
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseClick);
            // 
            // btnCarregar
            // 
            this.btnCarregar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCarregar.BackColor = System.Drawing.Color.Goldenrod;
            this.btnCarregar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCarregar.ForeColor = System.Drawing.Color.White;
            this.btnCarregar.Location = new System.Drawing.Point(935, 348);
            this.btnCarregar.Name = "btnCarregar";
            this.btnCarregar.Size = new System.Drawing.Size(146, 23);
            this.btnCarregar.TabIndex = 215;
            this.btnCarregar.Text = "Carregar XMLs";
            this.btnCarregar.UseVisualStyleBackColor = false;
            this.btnCarregar.Click += new System.EventHandler(this.btnCarregar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 357);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 216;
            this.label2.Text = "XMLs carregados";
            // 
            // cboPrioridadeThread
            // 
            this.cboPrioridadeThread.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrioridadeThread.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrioridadeThread.Enabled = false;
            this.cboPrioridadeThread.FormattingEnabled = true;
            this.cboPrioridadeThread.Items.AddRange(new object[] {
            "1 - Normal",
            "2 - Baixa",
            "3 - Alta",
            "4 - Acima do Normal",
            "5 - Abaixo do Normal"});
            this.cboPrioridadeThread.Location = new System.Drawing.Point(635, 350);
            this.cboPrioridadeThread.Name = "cboPrioridadeThread";
            this.cboPrioridadeThread.Size = new System.Drawing.Size(142, 21);
            this.cboPrioridadeThread.TabIndex = 217;
            this.cboPrioridadeThread.Visible = false;
            // 
            // btnAssinarNew
            // 
            this.btnAssinarNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAssinarNew.BackColor = System.Drawing.Color.Goldenrod;
            this.btnAssinarNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAssinarNew.ForeColor = System.Drawing.Color.White;
            this.btnAssinarNew.Location = new System.Drawing.Point(935, 595);
            this.btnAssinarNew.Name = "btnAssinarNew";
            this.btnAssinarNew.Size = new System.Drawing.Size(146, 24);
            this.btnAssinarNew.TabIndex = 218;
            this.btnAssinarNew.Text = "&Assinar Documentos";
            this.btnAssinarNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAssinarNew.UseVisualStyleBackColor = false;
            this.btnAssinarNew.Click += new System.EventHandler(this.btnAssinarNew_Click);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(938, 25);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 16);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 32;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox3.Image = global::efinanceira.Properties.Resources.nao16;
            this.pictureBox3.Location = new System.Drawing.Point(115, 598);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 27;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox4.Image = global::efinanceira.Properties.Resources.sim16;
            this.pictureBox4.Location = new System.Drawing.Point(8, 598);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 25;
            this.pictureBox4.TabStop = false;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcurar.Enabled = false;
            this.btnProcurar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcurar.ForeColor = System.Drawing.Color.Black;
            this.btnProcurar.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnProcurar.Location = new System.Drawing.Point(900, 32);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(32, 23);
            this.btnProcurar.TabIndex = 22;
            this.btnProcurar.UseVisualStyleBackColor = true;
            this.btnProcurar.Visible = false;
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // view_assinar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1093, 623);
            this.Controls.Add(this.btnAssinarNew);
            this.Controls.Add(this.cboPrioridadeThread);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCarregar);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.chkMultiThread);
            this.Controls.Add(this.chkCompact);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.lblStatusAssinatura);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.btnAssinar);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.txtLocal);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_assinar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assinar Documentos XMLs";
            this.Load += new System.EventHandler(this.view_assinar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
