using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NumericBox;
using efinanceira.classe;
namespace efinanceira.view
{
    partial class view_banco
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_banco));
            this.label4 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.txtNomeBanco = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPesquisarOrigem = new System.Windows.Forms.Button();
            this.txtPaisOrigem = new System.Windows.Forms.TextBox();
            this.lblPais = new System.Windows.Forms.Label();
            this.txtBicBancoOrigem = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSair
            // 
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "NOME BANCO",
            "BIC BANCO"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtBicBancoOrigem);
            this.tabPage1.Controls.Add(this.btnPesquisarOrigem);
            this.tabPage1.Controls.Add(this.txtPaisOrigem);
            this.tabPage1.Controls.Add(this.lblPais);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtNomeBanco);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtCodigo);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(9, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 326;
            this.label4.Text = "Cód. Controle";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.ForeColor = System.Drawing.Color.Red;
            this.txtCodigo.Location = new System.Drawing.Point(6, 20);
            this.txtCodigo.Mask = "000000000";
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(72, 20);
            this.txtCodigo.TabIndex = 0;
            // 
            // txtNomeBanco
            // 
            this.txtNomeBanco.Enabled = false;
            this.txtNomeBanco.Location = new System.Drawing.Point(84, 20);
            this.txtNomeBanco.Name = "txtNomeBanco";
            this.txtNomeBanco.Size = new System.Drawing.Size(726, 20);
            this.txtNomeBanco.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 328;
            this.label1.Text = "Nome Banco Origem";
            // 
            // btnPesquisarOrigem
            // 
            this.btnPesquisarOrigem.Enabled = false;
            this.btnPesquisarOrigem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisarOrigem.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisarOrigem.Image")));
            this.btnPesquisarOrigem.Location = new System.Drawing.Point(84, 61);
            this.btnPesquisarOrigem.Name = "btnPesquisarOrigem";
            this.btnPesquisarOrigem.Size = new System.Drawing.Size(31, 23);
            this.btnPesquisarOrigem.TabIndex = 3;
            this.btnPesquisarOrigem.UseVisualStyleBackColor = true;
            this.btnPesquisarOrigem.Click += new System.EventHandler(this.btnPesquisarOrigem_Click);
            // 
            // txtPaisOrigem
            // 
            this.txtPaisOrigem.Enabled = false;
            this.txtPaisOrigem.Location = new System.Drawing.Point(6, 63);
            this.txtPaisOrigem.Name = "txtPaisOrigem";
            this.txtPaisOrigem.Size = new System.Drawing.Size(72, 20);
            this.txtPaisOrigem.TabIndex = 2;
            // 
            // lblPais
            // 
            this.lblPais.AutoSize = true;
            this.lblPais.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPais.ForeColor = System.Drawing.Color.Black;
            this.lblPais.Location = new System.Drawing.Point(3, 47);
            this.lblPais.Name = "lblPais";
            this.lblPais.Size = new System.Drawing.Size(65, 13);
            this.lblPais.TabIndex = 331;
            this.lblPais.Text = "País Origem";
            // 
            // txtBicBancoOrigem
            // 
            this.txtBicBancoOrigem.Enabled = false;
            this.txtBicBancoOrigem.Location = new System.Drawing.Point(121, 63);
            this.txtBicBancoOrigem.Name = "txtBicBancoOrigem";
            this.txtBicBancoOrigem.Size = new System.Drawing.Size(689, 20);
            this.txtBicBancoOrigem.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(118, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 333;
            this.label2.Text = "BIC Banco Origem";
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(12, 115);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.TabIndex = 393;
            this.txtID.Visible = false;
            // 
            // view_banco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 561);
            this.Name = "view_banco";
            this.Text = "Cadastro de Bancos";
            this.Load += new System.EventHandler(this.view_banco_Load);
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
        private TextBox txtNomeBanco;
        private Label label1;
        private Button btnPesquisarOrigem;
        private TextBox txtPaisOrigem;
        private Label lblPais;
        private Label label2;
        private TextBox txtBicBancoOrigem;
        private MaskedTextBox txtID;
    }
}
