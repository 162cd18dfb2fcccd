using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace efinanceira.view
{
    partial class view_cambio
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
            this.label4 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDeclarado = new System.Windows.Forms.TextBox();
            this.btnPesquisaDeclarado = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAnoMes = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNumProcJud = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtVara = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSecao = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSubSecao = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDtConcessao = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDtCassacao = new System.Windows.Forms.MaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTotalCompra = new NumericBox.NumericBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTotalVenda = new NumericBox.NumericBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotalTransf = new NumericBox.NumericBox();
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            this.txtIDDecla = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "DECLARADO",
            "ANO/MÊS"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtIDDecla);
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.txtTotalTransf);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtTotalVenda);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtTotalCompra);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtDtCassacao);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtDtConcessao);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtSubSecao);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtSecao);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtVara);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtNumProcJud);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtAnoMes);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.btnPesquisaDeclarado);
            this.tabPage1.Controls.Add(this.txtDeclarado);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label4);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 4);
            this.label4.Name = "label4";
            this.label4.Text = "Cód. Controle";
            this.label4.ForeColor = System.Drawing.Color.Red;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(6, 20);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(72, 20);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Mask = "000000000";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 4);
            this.label1.Name = "label1";
            this.label1.Text = "Declarado";
            // 
            // txtDeclarado
            // 
            this.txtDeclarado.Location = new System.Drawing.Point(84, 20);
            this.txtDeclarado.Name = "txtDeclarado";
            this.txtDeclarado.Size = new System.Drawing.Size(400, 20);
            this.txtDeclarado.TabIndex = 1;
            this.txtDeclarado.Enabled = false;
            // 
            // btnPesquisaDeclarado
            // 
            this.btnPesquisaDeclarado.Location = new System.Drawing.Point(490, 18);
            this.btnPesquisaDeclarado.Name = "btnPesquisaDeclarado";
            this.btnPesquisaDeclarado.Size = new System.Drawing.Size(31, 23);
            this.btnPesquisaDeclarado.TabIndex = 2;
            this.btnPesquisaDeclarado.Enabled = false;
            this.btnPesquisaDeclarado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisaDeclarado.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesquisaDeclarado.UseVisualStyleBackColor = true;
            this.btnPesquisaDeclarado.Click += new System.EventHandler(this.btnPesquisaDeclarado_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(527, 4);
            this.label2.Name = "label2";
            this.label2.Text = "Ano/Mês";
            // 
            // txtAnoMes
            // 
            this.txtAnoMes.Location = new System.Drawing.Point(530, 20);
            this.txtAnoMes.Name = "txtAnoMes";
            this.txtAnoMes.Size = new System.Drawing.Size(60, 20);
            this.txtAnoMes.TabIndex = 3;
            this.txtAnoMes.Enabled = false;
            this.txtAnoMes.Mask = "9999/99";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 47);
            this.label3.Name = "label3";
            this.label3.Text = "Nº Processo Judicial";
            // 
            // txtNumProcJud
            // 
            this.txtNumProcJud.Location = new System.Drawing.Point(6, 63);
            this.txtNumProcJud.Name = "txtNumProcJud";
            this.txtNumProcJud.Size = new System.Drawing.Size(150, 20);
            this.txtNumProcJud.TabIndex = 4;
            this.txtNumProcJud.Enabled = false;
            this.txtNumProcJud.MaxLength = 21;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(159, 47);
            this.label5.Name = "label5";
            this.label5.Text = "Vara";
            // 
            // txtVara
            // 
            this.txtVara.Location = new System.Drawing.Point(162, 63);
            this.txtVara.Name = "txtVara";
            this.txtVara.Size = new System.Drawing.Size(40, 20);
            this.txtVara.TabIndex = 5;
            this.txtVara.Enabled = false;
            this.txtVara.MaxLength = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(205, 47);
            this.label6.Name = "label6";
            this.label6.Text = "Seção";
            // 
            // txtSecao
            // 
            this.txtSecao.Location = new System.Drawing.Point(208, 63);
            this.txtSecao.Name = "txtSecao";
            this.txtSecao.Size = new System.Drawing.Size(40, 20);
            this.txtSecao.TabIndex = 6;
            this.txtSecao.Enabled = false;
            this.txtSecao.MaxLength = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(251, 47);
            this.label7.Name = "label7";
            this.label7.Text = "Subseção";
            // 
            // txtSubSecao
            // 
            this.txtSubSecao.Location = new System.Drawing.Point(254, 63);
            this.txtSubSecao.Name = "txtSubSecao";
            this.txtSubSecao.Size = new System.Drawing.Size(200, 20);
            this.txtSubSecao.TabIndex = 7;
            this.txtSubSecao.Enabled = false;
            this.txtSubSecao.MaxLength = 40;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(457, 47);
            this.label8.Name = "label8";
            this.label8.Text = "Dt. Concessão";
            // 
            // txtDtConcessao
            // 
            this.txtDtConcessao.Location = new System.Drawing.Point(460, 63);
            this.txtDtConcessao.Name = "txtDtConcessao";
            this.txtDtConcessao.Size = new System.Drawing.Size(80, 20);
            this.txtDtConcessao.TabIndex = 8;
            this.txtDtConcessao.Enabled = false;
            this.txtDtConcessao.Mask = "00/00/0000";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(543, 47);
            this.label9.Name = "label9";
            this.label9.Text = "Dt. Cassação";
            // 
            // txtDtCassacao
            // 
            this.txtDtCassacao.Location = new System.Drawing.Point(546, 63);
            this.txtDtCassacao.Name = "txtDtCassacao";
            this.txtDtCassacao.Size = new System.Drawing.Size(80, 20);
            this.txtDtCassacao.TabIndex = 9;
            this.txtDtCassacao.Enabled = false;
            this.txtDtCassacao.Mask = "00/00/0000";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 90);
            this.label10.Name = "label10";
            this.label10.Text = "Total Compra";
            // 
            // txtTotalCompra
            // 
            this.txtTotalCompra.Location = new System.Drawing.Point(6, 106);
            this.txtTotalCompra.Name = "txtTotalCompra";
            this.txtTotalCompra.Size = new System.Drawing.Size(150, 20);
            this.txtTotalCompra.TabIndex = 10;
            this.txtTotalCompra.Enabled = false;
            this.txtTotalCompra.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalCompra.Text = "0,00";
            this.txtTotalCompra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(159, 90);
            this.label11.Name = "label11";
            this.label11.Text = "Total Venda";
            // 
            // txtTotalVenda
            // 
            this.txtTotalVenda.Location = new System.Drawing.Point(162, 106);
            this.txtTotalVenda.Name = "txtTotalVenda";
            this.txtTotalVenda.Size = new System.Drawing.Size(150, 20);
            this.txtTotalVenda.TabIndex = 11;
            this.txtTotalVenda.Enabled = false;
            this.txtTotalVenda.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalVenda.Text = "0,00";
            this.txtTotalVenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(315, 90);
            this.label12.Name = "label12";
            this.label12.Text = "Total Transferência";
            // 
            // txtTotalTransf
            // 
            this.txtTotalTransf.Location = new System.Drawing.Point(318, 106);
            this.txtTotalTransf.Name = "txtTotalTransf";
            this.txtTotalTransf.Size = new System.Drawing.Size(150, 20);
            this.txtTotalTransf.TabIndex = 12;
            this.txtTotalTransf.Enabled = false;
            this.txtTotalTransf.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalTransf.Text = "0,00";
            this.txtTotalTransf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(12, 300);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.TabIndex = 13;
            this.txtID.Enabled = false;
            this.txtID.Visible = false;
            // 
            // txtIDDecla
            // 
            this.txtIDDecla.Location = new System.Drawing.Point(60, 300);
            this.txtIDDecla.Name = "txtIDDecla";
            this.txtIDDecla.Size = new System.Drawing.Size(43, 20);
            this.txtIDDecla.TabIndex = 14;
            this.txtIDDecla.Enabled = false;
            this.txtIDDecla.Visible = false;
            // 
            // view_cambio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_cambio";
            this.Text = "Câmbio";
            this.Load += new System.EventHandler(this.view_cambio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Label label4;
        private MaskedTextBox txtCodigo;
        private Label label1;
        private TextBox txtDeclarado;
        private Button btnPesquisaDeclarado;
        private Label label2;
        private MaskedTextBox txtAnoMes;
        private Label label3;
        private TextBox txtNumProcJud;
        private Label label5;
        private TextBox txtVara;
        private Label label6;
        private TextBox txtSecao;
        private Label label7;
        private TextBox txtSubSecao;
        private Label label8;
        private MaskedTextBox txtDtConcessao;
        private Label label9;
        private MaskedTextBox txtDtCassacao;
        private Label label10;
        private NumericBox.NumericBox txtTotalCompra;
        private Label label11;
        private NumericBox.NumericBox txtTotalVenda;
        private Label label12;
        private NumericBox.NumericBox txtTotalTransf;
        private MaskedTextBox txtID;
        private TextBox txtIDDecla;
    }
}
