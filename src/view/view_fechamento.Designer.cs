namespace efinanceira.view
{
    partial class view_fechamento
    {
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
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboSemestre = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAno = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboSituacao = new System.Windows.Forms.ComboBox();
            this.chkReportarCRS = new System.Windows.Forms.CheckBox();
            this.chkReportarFATCA = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gridPatrocinado = new System.Windows.Forms.DataGridView();
            this.gridPatrocinadoCnpj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridPatrocinadoGiin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridPatrocinadoContas = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.gridPatrocinadoPatEncerrado = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.gridPatrocinadoGiinEncerrado = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridPatrocinado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSair
            // 
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "ANO"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cboSemestre);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtAno);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.cboSituacao);
            this.tabPage1.Controls.Add(this.chkReportarCRS);
            this.tabPage1.Controls.Add(this.chkReportarFATCA);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.gridPatrocinado);
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(12, 470);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.TabIndex = 1;
            this.txtID.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Text = "Cód. Controle";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.ForeColor = System.Drawing.Color.Red;
            this.txtCodigo.Location = new System.Drawing.Point(6, 20);
            this.txtCodigo.Mask = "000000000";
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(72, 20);
            this.txtCodigo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(82, 4);
            this.label2.Name = "label2";
            this.label2.Text = "Semestre";
            // 
            // cboSemestre
            // 
            this.cboSemestre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSemestre.Enabled = false;
            this.cboSemestre.FormattingEnabled = true;
            this.cboSemestre.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cboSemestre.Location = new System.Drawing.Point(84, 20);
            this.cboSemestre.Name = "cboSemestre";
            this.cboSemestre.Size = new System.Drawing.Size(60, 21);
            this.cboSemestre.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(148, 4);
            this.label3.Name = "label3";
            this.label3.Text = "Ano";
            // 
            // txtAno
            // 
            this.txtAno.Enabled = false;
            this.txtAno.Location = new System.Drawing.Point(150, 20);
            this.txtAno.Mask = "0000";
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(50, 20);
            this.txtAno.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 4);
            this.label4.Name = "label4";
            this.label4.Text = "Situação Especial";
            // 
            // cboSituacao
            // 
            this.cboSituacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSituacao.Enabled = false;
            this.cboSituacao.FormattingEnabled = true;
            this.cboSituacao.Items.AddRange(new object[] {
            "0 - Não se aplica",
            "1 - Extinção",
            "2 - Fusão",
            "3 - Incorporação/Incorporada",
            "5 - Cisão Total"});
            this.cboSituacao.Location = new System.Drawing.Point(206, 20);
            this.cboSituacao.Name = "cboSituacao";
            this.cboSituacao.Size = new System.Drawing.Size(220, 21);
            this.cboSituacao.TabIndex = 5;
            // 
            // chkReportarCRS
            // 
            this.chkReportarCRS.Enabled = false;
            this.chkReportarCRS.Location = new System.Drawing.Point(440, 22);
            this.chkReportarCRS.Name = "chkReportarCRS";
            this.chkReportarCRS.AutoSize = true;
            this.chkReportarCRS.Size = new System.Drawing.Size(170, 17);
            this.chkReportarCRS.TabIndex = 6;
            this.chkReportarCRS.Text = "Sem contas a reportar CRS";
            this.chkReportarCRS.UseVisualStyleBackColor = true;
            // 
            // chkReportarFATCA
            // 
            this.chkReportarFATCA.Enabled = false;
            this.chkReportarFATCA.Location = new System.Drawing.Point(620, 22);
            this.chkReportarFATCA.Name = "chkReportarFATCA";
            this.chkReportarFATCA.AutoSize = true;
            this.chkReportarFATCA.Size = new System.Drawing.Size(180, 17);
            this.chkReportarFATCA.TabIndex = 7;
            this.chkReportarFATCA.Text = "Sem contas a reportar FATCA";
            this.chkReportarFATCA.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 55);
            this.label5.Name = "label5";
            this.label5.Text = "Patrocinados";
            // 
            // gridPatrocinado
            // 
            this.gridPatrocinado.AllowUserToAddRows = false;
            this.gridPatrocinado.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPatrocinado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPatrocinado.RowHeadersWidth = 25;
            this.gridPatrocinado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridPatrocinadoCnpj,
            this.gridPatrocinadoGiin,
            this.gridPatrocinadoContas,
            this.gridPatrocinadoPatEncerrado,
            this.gridPatrocinadoGiinEncerrado});
            this.gridPatrocinado.Enabled = false;
            this.gridPatrocinado.Location = new System.Drawing.Point(6, 75);
            this.gridPatrocinado.Name = "gridPatrocinado";
            this.gridPatrocinado.Size = new System.Drawing.Size(804, 300);
            this.gridPatrocinado.TabIndex = 8;
            // 
            // gridPatrocinadoCnpj
            // 
            this.gridPatrocinadoCnpj.HeaderText = "CNPJ";
            this.gridPatrocinadoCnpj.Name = "gridPatrocinadoCnpj";
            this.gridPatrocinadoCnpj.Width = 130;
            this.gridPatrocinadoCnpj.ReadOnly = true;
            // 
            // gridPatrocinadoGiin
            // 
            this.gridPatrocinadoGiin.HeaderText = "GIIN";
            this.gridPatrocinadoGiin.Name = "gridPatrocinadoGiin";
            this.gridPatrocinadoGiin.Width = 200;
            this.gridPatrocinadoGiin.ReadOnly = true;
            // 
            // gridPatrocinadoContas
            // 
            this.gridPatrocinadoContas.HeaderText = "CONTAS A REPORTAR";
            this.gridPatrocinadoContas.Name = "gridPatrocinadoContas";
            this.gridPatrocinadoContas.Width = 150;
            this.gridPatrocinadoContas.Items.AddRange(new object[] {"", "0 - Não", "1 - Sim"});
            // 
            // gridPatrocinadoPatEncerrado
            // 
            this.gridPatrocinadoPatEncerrado.HeaderText = "CADASTRO ENCERRADO";
            this.gridPatrocinadoPatEncerrado.Name = "gridPatrocinadoPatEncerrado";
            this.gridPatrocinadoPatEncerrado.Width = 150;
            this.gridPatrocinadoPatEncerrado.Items.AddRange(new object[] {"", "0 - Não", "1 - Sim"});
            // 
            // gridPatrocinadoGiinEncerrado
            // 
            this.gridPatrocinadoGiinEncerrado.HeaderText = "GIIN ENCERRADO";
            this.gridPatrocinadoGiinEncerrado.Name = "gridPatrocinadoGiinEncerrado";
            this.gridPatrocinadoGiinEncerrado.Width = 150;
            this.gridPatrocinadoGiinEncerrado.Items.AddRange(new object[] {"", "0 - Não", "1 - Sim"});
            // 
            // view_fechamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_fechamento";
            this.Text = "Cadastro de Fechamento";
            this.Load += new System.EventHandler(this.view_fechamento_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPatrocinado)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox txtID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox txtCodigo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboSemestre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox txtAno;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboSituacao;
        private System.Windows.Forms.CheckBox chkReportarCRS;
        private System.Windows.Forms.CheckBox chkReportarFATCA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView gridPatrocinado;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridPatrocinadoCnpj;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridPatrocinadoGiin;
        private System.Windows.Forms.DataGridViewComboBoxColumn gridPatrocinadoContas;
        private System.Windows.Forms.DataGridViewComboBoxColumn gridPatrocinadoPatEncerrado;
        private System.Windows.Forms.DataGridViewComboBoxColumn gridPatrocinadoGiinEncerrado;
    }
}
