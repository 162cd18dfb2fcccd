namespace efinanceira.view
{
    partial class view_erros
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_erros));
            this.txtTodosErros = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtRetError = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.gridViewErro = new System.Windows.Forms.DataGridView();
            this.btnBusca = new System.Windows.Forms.Button();
            this.txtLocalErros = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView = new System.Windows.Forms.TreeView();
            this.btnCarregar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewErro)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTodosErros
            // 
            this.txtTodosErros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTodosErros.Location = new System.Drawing.Point(10, 499);
            this.txtTodosErros.Multiline = true;
            this.txtTodosErros.Name = "txtTodosErros";
            this.txtTodosErros.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTodosErros.Size = new System.Drawing.Size(1071, 112);
            this.txtTodosErros.TabIndex = 24;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(7, 483);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(64, 13);
            this.label37.TabIndex = 23;
            this.label37.Text = "Todos Erros";
            // 
            // txtRetError
            // 
            this.txtRetError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRetError.Location = new System.Drawing.Point(10, 360);
            this.txtRetError.Multiline = true;
            this.txtRetError.Name = "txtRetError";
            this.txtRetError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRetError.Size = new System.Drawing.Size(1071, 120);
            this.txtRetError.TabIndex = 22;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(7, 344);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(76, 13);
            this.label36.TabIndex = 21;
            this.label36.Text = "Erros do Bloco";
            // 
            // gridViewErro
            // 
            this.gridViewErro.AllowUserToAddRows = false;
            this.gridViewErro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridViewErro.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridViewErro.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridViewErro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewErro.Location = new System.Drawing.Point(10, 200);
            this.gridViewErro.Name = "gridViewErro";
            this.gridViewErro.ReadOnly = true;
            this.gridViewErro.RowHeadersVisible = false;
            this.gridViewErro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewErro.Size = new System.Drawing.Size(1071, 141);
            this.gridViewErro.TabIndex = 20;
            this.gridViewErro.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridViewErro_CellClick);
            // 
            // btnBusca
            // 
            this.btnBusca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBusca.Enabled = false;
            this.btnBusca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusca.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnBusca.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnBusca.Location = new System.Drawing.Point(1052, 21);
            this.btnBusca.Name = "btnBusca";
            this.btnBusca.Size = new System.Drawing.Size(29, 23);
            this.btnBusca.TabIndex = 19;
            this.btnBusca.UseVisualStyleBackColor = true;
            this.btnBusca.Visible = false;
            this.btnBusca.Click += new System.EventHandler(this.btnBusca_Click);
            // 
            // txtLocalErros
            // 
            this.txtLocalErros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocalErros.Enabled = false;
            this.txtLocalErros.Location = new System.Drawing.Point(10, 23);
            this.txtLocalErros.Name = "txtLocalErros";
            this.txtLocalErros.Size = new System.Drawing.Size(1036, 20);
            this.txtLocalErros.TabIndex = 18;
            this.txtLocalErros.Visible = false;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(7, 7);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(60, 13);
            this.label35.TabIndex = 17;
            this.label35.Text = "Repositório";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "XMLs carregados";
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.CheckBoxes = true;
            this.treeView.Location = new System.Drawing.Point(10, 23);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(1073, 135);
            this.treeView.TabIndex = 215;
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // btnCarregar
            // 
            this.btnCarregar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCarregar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnCarregar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCarregar.ForeColor = System.Drawing.Color.White;
            this.btnCarregar.Location = new System.Drawing.Point(937, 164);
            this.btnCarregar.Name = "btnCarregar";
            this.btnCarregar.Size = new System.Drawing.Size(146, 23);
            this.btnCarregar.TabIndex = 216;
            this.btnCarregar.Text = "Carregar XMLs";
            this.btnCarregar.UseVisualStyleBackColor = false;
            this.btnCarregar.Click += new System.EventHandler(this.btnCarregar_Click);
            // 
            // view_erros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1093, 623);
            this.Controls.Add(this.btnCarregar);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTodosErros);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.txtRetError);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.gridViewErro);
            this.Controls.Add(this.btnBusca);
            this.Controls.Add(this.txtLocalErros);
            this.Controls.Add(this.label35);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "view_erros";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Análise de Erros XML(s)";
            this.Load += new System.EventHandler(this.view_erros_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewErro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtTodosErros;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtRetError;
        private System.Windows.Forms.Label label36;
        public System.Windows.Forms.DataGridView gridViewErro;
        private System.Windows.Forms.Button btnBusca;
        private System.Windows.Forms.TextBox txtLocalErros;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Button btnCarregar;
    }
}
