using System.ComponentModel;
using System.Windows.Forms;

namespace efinanceira.view
{
    partial class view_valida
    {
        private System.Windows.Forms.Label lblStatusValidacao;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DataGridView gridViewValidacao;
        private System.Windows.Forms.Button btnValidacao;
        private System.Windows.Forms.Button btnProcurar;
        private System.Windows.Forms.TextBox txtLocal;
        private System.Windows.Forms.Label label1;
        private TreeView treeView;
        private Button btnCarregar;

        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_valida));
            this.lblStatusValidacao = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gridViewValidacao = new System.Windows.Forms.DataGridView();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnValidacao = new System.Windows.Forms.Button();
            this.btnProcurar = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.treeView = new System.Windows.Forms.TreeView();
            this.btnCarregar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewValidacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatusValidacao
            // 
            this.lblStatusValidacao.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblStatusValidacao.AutoSize = true;
            this.lblStatusValidacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusValidacao.ForeColor = System.Drawing.Color.FromArgb(227,83,65);
            this.lblStatusValidacao.Location = new System.Drawing.Point(246, 595);
            this.lblStatusValidacao.Name = "lblStatusValidacao";
            this.lblStatusValidacao.Size = new System.Drawing.Size(126, 15);
            this.lblStatusValidacao.TabIndex = 30;
            this.lblStatusValidacao.Text = "Status : Aguardando...";
            // 
            // label25
            // 
            this.label25.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
            this.label25.Location = new System.Drawing.Point(141, 597);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(99, 13);
            this.label25.TabIndex = 29;
            this.label25.Text = "XML contém erro(s)";
            // 
            // label24
            // 
            this.label24.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
            this.label24.Location = new System.Drawing.Point(34, 597);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(83, 13);
            this.label24.TabIndex = 27;
            this.label24.Text = "XML sem erro(s)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(9, 334);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "XMLs carregados";
            // 
            // gridViewValidacao
            // 
            this.gridViewValidacao.AllowUserToAddRows = false;
            this.gridViewValidacao.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gridViewValidacao.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridViewValidacao.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridViewValidacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewValidacao.Location = new System.Drawing.Point(12, 351);
            this.gridViewValidacao.Name = "gridViewValidacao";
            this.gridViewValidacao.ReadOnly = true;
            this.gridViewValidacao.RowHeadersVisible = false;
            this.gridViewValidacao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewValidacao.Size = new System.Drawing.Size(1071, 236);
            this.gridViewValidacao.TabIndex = 22;
            this.gridViewValidacao.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridViewValidacao_CellClick);
            // 
            // txtLocal
            // 
            this.txtLocal.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtLocal.Enabled = false;
            this.txtLocal.Location = new System.Drawing.Point(12, 21);
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.Size = new System.Drawing.Size(1036, 20);
            this.txtLocal.TabIndex = 32;
            this.txtLocal.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Repositório";
            // 
            // btnValidacao
            // 
            this.btnValidacao.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnValidacao.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            this.btnValidacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnValidacao.ForeColor = System.Drawing.Color.White;
            this.btnValidacao.Location = new System.Drawing.Point(938, 593);
            this.btnValidacao.Name = "btnValidacao";
            this.btnValidacao.Size = new System.Drawing.Size(145, 24);
            this.btnValidacao.TabIndex = 21;
            this.btnValidacao.Text = "&Validar Documentos";
            this.btnValidacao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnValidacao.UseVisualStyleBackColor = false;
            this.btnValidacao.Click += new System.EventHandler(this.btnValidacao_Click);
            // 
            // btnProcurar
            // 
            this.btnProcurar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnProcurar.Enabled = false;
            this.btnProcurar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcurar.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
            this.btnProcurar.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnProcurar.Location = new System.Drawing.Point(1054, 20);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(29, 23);
            this.btnProcurar.TabIndex = 33;
            this.btnProcurar.UseVisualStyleBackColor = true;
            this.btnProcurar.Visible = false;
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pictureBox2.Image = global::efinanceira.Properties.Resources.nao;
            this.pictureBox2.Location = new System.Drawing.Point(119, 594);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 28;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pictureBox1.Image = global::efinanceira.Properties.Resources.sim;
            this.pictureBox1.Location = new System.Drawing.Point(12, 594);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // treeView
            // 
            this.treeView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.treeView.CheckBoxes = true;
            this.treeView.Location = new System.Drawing.Point(12, 21);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(1071, 295);
            this.treeView.TabIndex = 216;
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // btnCarregar
            // 
            this.btnCarregar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCarregar.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            this.btnCarregar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCarregar.ForeColor = System.Drawing.Color.White;
            this.btnCarregar.Location = new System.Drawing.Point(937, 322);
            this.btnCarregar.Name = "btnCarregar";
            this.btnCarregar.Size = new System.Drawing.Size(146, 23);
            this.btnCarregar.TabIndex = 217;
            this.btnCarregar.Text = "Carregar XMLs";
            this.btnCarregar.UseVisualStyleBackColor = false;
            this.btnCarregar.Click += new System.EventHandler(this.btnCarregar_Click);
            // 
            // view_valida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1093, 623);
            this.Controls.Add(this.btnCarregar);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.txtLocal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblStatusValidacao);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gridViewValidacao);
            this.Controls.Add(this.btnValidacao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_valida";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Valida XMLs";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.view_valida_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewValidacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
